using System.Xml.Serialization;

using Obsaro.F6.Protocol;

namespace Obsaro.F6.Model
{
	/// <summary>
	/// A control panel trigger on a single wired input, optionally negated.
	/// </summary>
	public class CPSimpleTrigger : CPTriggerBase
	{
		private CPInputTrigger m_oTrigger = new CPInputTrigger();

		[XmlElement("input")]
		public CPInputTrigger Trigger
		{
			get { return m_oTrigger; }
			set { m_oTrigger = value; }
		}

		[XmlIgnore]
		public override object[] Children
		{
			get { return AddChildren(base.Children, m_oTrigger); }
		}

		[XmlIgnore]
		public override string ExpressionString
		{
			get { return m_oTrigger.ToString(); }
		}

		/// <summary> The input's name alone, as the trigger's input menu names it; negation is the condition's. </summary>
		[XmlIgnore]
		public override string InputLabel
		{
			get { return (m_oTrigger.Input != null) ? m_oTrigger.Input.ChannelID : string.Empty; }
		}

		public CPSimpleTrigger() { }

		public CPSimpleTrigger(WiredInput oInput)
		{
			m_oTrigger = new CPInputTrigger(oInput);
		}

		/// <summary>
		/// A single input is the first group alone; the second group stays empty.
		/// </summary>
		internal override FpTriggerCfg ToFpTriggerCfg()
		{
			FpTriggerCfg oCfg = new FpTriggerCfg();
			oCfg.OpState = ELogicOperator.OrAndOr;
			oCfg.Mask1 = m_oTrigger.MaskBit(ParentTest);
			oCfg.Mask2 = 0;
			return oCfg;
		}
	}
}
