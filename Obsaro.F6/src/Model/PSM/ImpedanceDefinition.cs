/*
 * Pairs an impedance location with positive- and zero-sequence impedances for XML serialization,
 * and hands a formula context and a primary/secondary converter to both impedances.
 */
using System.Xml.Serialization;

using Obsaro.FormulaEngine;
using Obsaro.Units;

namespace Obsaro.F6.Model.PSM
{
	/// <summary>
	/// Summary description for ImpedanceDefinition.
	/// </summary>
	public class ImpedanceDefinition : IFormulaOwner
	{
		#region Properties
		private EImpedanceLocation m_eImpedanceLocation;

		[XmlAttribute("impedance-location")]
		public EImpedanceLocation ImpedanceLocation
		{
			get
			{
				return m_eImpedanceLocation;
			}
			set
			{
				m_eImpedanceLocation = value;
			}
		}

		private VectorFormulaImpedance m_oPositiveSeq = new VectorFormulaImpedance("PositiveSeq");
		
		[XmlElement("pos-seq")]
		public VectorFormulaImpedance PositiveSeqImpedance
		{
			get
			{
				return m_oPositiveSeq;
			}
            // The setter replaces the instance, so a converter or context set earlier must be set
            // again on the new one.
            set { m_oPositiveSeq = value; }
		}

		private VectorFormulaImpedance m_oZeroSeq = new VectorFormulaImpedance("ZeroSeq");

		[XmlElement("zero-seq")]
		public VectorFormulaImpedance ZeroSeqImpedance
		{
			get
			{
				return m_oZeroSeq;
			}
            set { m_oZeroSeq = value; }
		}

		internal PriSecConverter ImpedanceConverter
		{
			set
			{
				// Write-only: the one converter is shared by both sequence impedances.
				this.PositiveSeqImpedance.PSConverter = value;
                this.ZeroSeqImpedance.PSConverter = value;
			}
		}

		#endregion

		#region Constructors
		public ImpedanceDefinition()
		{
		}
		#endregion

        public void SetContext(FormulaContext oContext)
        {
            // Passes the context to the two impedance objects the fields reference at the time of
            // the call.
            FormulaContextSupport.SetContexts(oContext, m_oPositiveSeq, m_oZeroSeq);
        }
    }
}
