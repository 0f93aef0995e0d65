/*
 * Holds one fault case for XML serialization: which element faults, the kind of fault, and
 * formula-backed values for the fault position and its two impedances.
 */
using System.Xml.Serialization;

using Obsaro.FormulaEngine;

namespace Obsaro.F6.Model.PSM
{
	/// <summary>
	/// Summary description for FaultDefinition.
	/// </summary>
	public class FaultDefinition : IFormulaOwner
	{
        
		#region Properties

		private EFaultElement m_eFaultLocation;        
        private EPsmFault m_eFaultType;
        private FormulaHolder<double> m_oFaultPosition = new FormulaHolder<double>();
        private FormulaHolder<double> m_oZfg = new FormulaHolder<double>();       
        private FormulaHolder<double> m_oZf = new FormulaHolder<double>();

        [XmlAttribute("faulting-element")]
		public EFaultElement FaultElement
		{
			get
			{
				return m_eFaultLocation;
			}
			set
			{
				m_eFaultLocation = value;
			}
		}

        [XmlAttribute("fault-type")]
        public EPsmFault FaultType
        {
            get
            {
                return m_eFaultType;
            }
            set
            {
                m_eFaultType = value;
            }
        }

        [XmlElement("fault-position")]
        public FormulaHolder<double> FaultPosition
        {
            get
            {
                return m_oFaultPosition;
            }
            // Passes the value to CopyFrom on the existing holder instead of replacing the field,
            // so the field keeps the same instance that SetContext was given.
            set { m_oFaultPosition.CopyFrom(value); }
        }

        [XmlElement("z-fg")]
        public FormulaHolder<double> Zfg
        {
            get
            {
                return m_oZfg;
            }
            // Replaces the holder itself, so a holder assigned after SetContext does not get this
            // class's context until SetContext runs again.
            set { m_oZfg = value; }
        }
        
        [XmlElement("z-f")]
        public FormulaHolder<double> Zf
        {
            get
            {
                return m_oZf;
            }
            // Replaces the holder in the same way as Zfg.
            set { m_oZf = value; }
        }

		#endregion

		#region Constructors
        public FaultDefinition()
            : base()
		{
		}

        public FaultDefinition(EFaultElement eLocation, EPsmFault eFault)
            : this()
        {
            // Gives a new fault its starting values: Zf 0.005, Zfg 0.01 and position 30.0. The
            // parameterless constructor leaves the holders at their own defaults.
            FaultElement = eLocation;
            FaultType = eFault;
            Zf.CurrentValue = 0.005;
            Zfg.CurrentValue = 0.01;
            FaultPosition.CurrentValue = 30.0;
        }
		#endregion

        /// <summary>
        /// Passes a single context to whichever three holders the fields reference at the time of
        /// the call.
        /// </summary>
        public void SetContext(FormulaContext oContext)
        {
            // Context is passed to the fault position, Zfg and Zf.
            FormulaContextSupport.SetContexts(oContext, m_oFaultPosition, m_oZfg, m_oZf);
            
        }


    }
}
