/*
 * Base for both channel kinds in a recording. It adds phase, circuit component and an in-playback
 * flag as XML attributes, declares the range-edit operations each subclass applies to its own
 * samples, and picks a default color from the phase.
 */
using Obsaro.F6;
using Obsaro.F6.Model.Comtrade;
using Obsaro.Preferences;

namespace Obsaro.F6.Model.Comtrade
{
    public abstract class ComtradeChannelBase : ChannelBase
	{
		#region Swiss Knife private functions and event handlers

		// the constructor
        protected ComtradeChannelBase()
		{
		}

		#endregion

		#region Structures, Classes, Local Parameters, and Enumerations

		#endregion

		#region member variables

        #region serializable member variables

        private string				m_sPhase				= string.Empty;
        private string				m_sCircuitComponent		= string.Empty;
        private bool				m_bInUse;

        #endregion

        #region Protected Local Member variables

		#endregion

        #region local non-serializable member variables

        #endregion

        #endregion

        #region Private & Protected functions

        #endregion

        #region Public methods

        /// <summary>
        /// Index ranges are half-open: ixStart is included and ixEnd is not, as AnalogChannel's
        /// implementations show.
        /// </summary>
        public abstract void DeleteRange(int ixStart, int ixEnd);
        public abstract void CopyRange(int ixStart, int ixEnd, int ixDestination, int icRepeat);
        public abstract void MoveRange(int ixStart, int ixEnd, int ixDestination, int icRepeat);
        public abstract void OpenRange(int ixStart, int icSamples);

		#endregion

        #region Properties

        #region serialized properties

        [System.Xml.Serialization.XmlAttribute("phase-name")]
        public string ChannelPhase
        {
            get { return this.m_sPhase; }
            set { this.m_sPhase = value; }
        }

        [System.Xml.Serialization.XmlAttribute("circuit-component")]
        public string CircuitComponent
        {
            get { return this.m_sCircuitComponent; }
            set { this.m_sCircuitComponent = value; }
        }

        [System.Xml.Serialization.XmlAttribute("use-in-playback")]
        public bool InUse
        {
            get { return m_bInUse; }
            set { m_bInUse = value; }
        }

		#endregion

        #region extended properties

        public void SetDefaultSourceColor(SessionPreferences oPref)
        {
            // A missing or empty phase gets blue.
            if (this.m_sPhase == null || this.m_sPhase.Length < 1)
                DefaultColor = System.Drawing.Color.Blue;
            else
            {
                // Only first characters are compared: phase "B2" with a B symbol of "B" gives
                // yellow, A gives red, and any other first character gives blue.
                char cPhase = this.m_sPhase[0];
                if (oPref.PhaseSymbol_A[0] == cPhase)
                    DefaultColor = System.Drawing.Color.Red;
                else if (oPref.PhaseSymbol_B[0] == cPhase)
                    DefaultColor = System.Drawing.Color.Yellow;
                else 
                    DefaultColor = System.Drawing.Color.Blue;
            }
        }
        #endregion

		#endregion
	}	
}
