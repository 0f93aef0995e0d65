/*
 * The abstract function base adds percent amplitude and time tolerances and registers them with
 * the formula context it inherits. InitializeParameters first runs the base set-up from the relay
 * and then sets every tolerance bound to the session default. Static helpers turn fault types into
 * symbol names and names back into fault types.
 */
using Obsaro.FormulaEngine;
using System.Xml.Serialization;

namespace Obsaro.F6.Model
{
    /// <summary>
    /// Adds amplitude and time tolerances, in percent, shared by the faults of the function.
    /// </summary>
    public abstract class RelayFunctionFaultBase : RelayFunctionBase
    {
        /// <summary>
        /// Both start as TolerancesPercent, so the casts in InitializeParameters and in the
        /// characteristic elements' effective tolerances hold until a setter assigns another type.
        /// </summary>
        private Tolerances m_oAmplitudeTolerances = new TolerancesPercent();
        private Tolerances m_oTimeTolerances = new TolerancesPercent();

        #region Constructors
        protected RelayFunctionFaultBase()
        {
            // The base constructor has already run by this point and registered the nominal
            // holders, so this call only adds the two tolerances.
            FormulaContextSupport.SetContexts(FormulaContext,
                            m_oAmplitudeTolerances, m_oTimeTolerances);
        }
        #endregion
        #region Public Properties

        [XmlElement("amplitude-tolerances-percent", typeof(TolerancesPercent))]
        public Tolerances AmplitudeTolerances
        {
            get { return m_oAmplitudeTolerances; }
            set { FormulaContextSupport.UpdateProperty(ref m_oAmplitudeTolerances, value, FormulaContext); }
        }

        [XmlElement("time-tolerances-percent", typeof(TolerancesPercent))]
        public Tolerances TimeTolerances
        {
            get { return m_oTimeTolerances; }
            set { FormulaContextSupport.UpdateProperty(ref m_oTimeTolerances, value, FormulaContext); }
        }
        #endregion
        #region Protected Methods
        /// <summary>
        /// Both tolerances start at the session default percent on each side; the casts assume the
        /// tolerances are still TolerancesPercent.
        /// </summary>
        protected override void InitializeParameters(Relay oRelay)
        {
            // The base runs first, so the nominal values and the default CT and VT are set before
            // the tolerances.
            base.InitializeParameters(oRelay);
            TolerancesPercent oAmpTol = (TolerancesPercent)m_oAmplitudeTolerances;
            // One preference value fills both sides; for example, a preference of 5 sets Minus to
            // 5 and Plus to 5.
            oAmpTol.Minus.CurrentValue = TestPlanBase.SessionF6Preferences.DefaultFuncTestTolPercent;
            oAmpTol.Plus.CurrentValue = TestPlanBase.SessionF6Preferences.DefaultFuncTestTolPercent;
            TolerancesPercent oTimeTol = (TolerancesPercent)m_oTimeTolerances;
            oTimeTol.Minus.CurrentValue = TestPlanBase.SessionF6Preferences.DefaultFuncTestTolPercent;
            oTimeTol.Plus.CurrentValue = TestPlanBase.SessionF6Preferences.DefaultFuncTestTolPercent;
        }
        #endregion
        #region Static Methods
        /// <summary>
        /// Symbol names for fault types. Multiphase shares "PhPh" with PhaseToPhase, so
        /// SymbolFaultType maps it back as PhaseToPhase, not Multiphase.
        /// </summary>
        protected static string SymbolFaultName(EFaultType eFaultType)
        {
            switch (eFaultType)
            {
                case EFaultType.PhaseToNeutral:
                    return "PhN";
                case EFaultType.PhaseToPhase:
                case EFaultType.Multiphase:
                    return "PhPh";
                case EFaultType.ThreePhase:
                    return "_3Ph";
                case EFaultType.ThreeI0:
                    return "_3I0";
                case EFaultType.ThreeI2:
                    return "_I2";
                case EFaultType.ThreeV0:
                    return "_3V0";
                case EFaultType.V2:
                    return "_V2";
            }
            // Types with no case, such as None or AllFaults, give the empty string.
            return string.Empty;
		}

		/// <summary>
		/// Any unknown name, null included, gives EFaultType.None.
		/// </summary>
		public static EFaultType SymbolFaultType(string sFaultName)
		{
			// Matching is case-sensitive, so "phn" gives None.
			switch (sFaultName)
			{
				case "PhN":
					return EFaultType.PhaseToNeutral;
				case "PhPh":
					return EFaultType.PhaseToPhase;
				case "_3Ph":
					return EFaultType.ThreePhase;
				case "_3I0":
					return EFaultType.ThreeI0;
				case "_I2":
					return EFaultType.ThreeI2;
				case "_3V0":
					return EFaultType.ThreeV0;
				case "_V2":
					return EFaultType.V2;
			}
			return EFaultType.None;
		}
		#endregion
	}
}
