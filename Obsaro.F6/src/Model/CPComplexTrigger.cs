using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;

using Obsaro.F6.Protocol;

namespace Obsaro.F6.Model
{
	/// <summary>
	/// A control panel trigger over two groups of wired inputs joined by a logic operator:
	/// OrAndOr ORs the inputs of each group and ANDs the groups, AndOrAnd the reverse.
	/// </summary>
	public class CPComplexTrigger : CPTriggerBase
	{
		private ELogicOperator m_eLogicOperator = ELogicOperator.OrAndOr;
		private List<CPInputTrigger> m_cLogicGroup1 = new List<CPInputTrigger>();
		private List<CPInputTrigger> m_cLogicGroup2 = new List<CPInputTrigger>();

		// Kept by Save for Restore, while the expression dialog edits the trigger.
		private ELogicOperator m_eSavedOperator;
		private List<CPInputTrigger> m_cSavedGroup1;
		private List<CPInputTrigger> m_cSavedGroup2;

		[XmlAttribute("logic-operator")]
		public ELogicOperator LogicOperator
		{
			get { return m_eLogicOperator; }
			set { m_eLogicOperator = value; }
		}

		[XmlArray("logic-group-1")]
		[XmlArrayItem("input")]
		public List<CPInputTrigger> LogicGroup1
		{
			get { return m_cLogicGroup1; }
		}

		[XmlArray("logic-group-2")]
		[XmlArrayItem("input")]
		public List<CPInputTrigger> LogicGroup2
		{
			get { return m_cLogicGroup2; }
		}

		[XmlIgnore]
		public override object[] Children
		{
			get { return AddChildren(base.Children, m_cLogicGroup1, m_cLogicGroup2); }
		}

		/// <summary>
		/// For example "(IN1 | IN2) &amp; (!IN3 | !IN4)" for OrAndOr; an empty group is left out.
		/// </summary>
		[XmlIgnore]
		public override string ExpressionString
		{
			get
			{
				bool bOrInside = (m_eLogicOperator == ELogicOperator.OrAndOr);
				string sGroup1 = GroupString(m_cLogicGroup1, bOrInside ? " | " : " & ");
				string sGroup2 = GroupString(m_cLogicGroup2, bOrInside ? " | " : " & ");
				if (sGroup1.Length == 0) return sGroup2;
				if (sGroup2.Length == 0) return sGroup1;
				return sGroup1 + (bOrInside ? " & " : " | ") + sGroup2;
			}
		}

		private static string GroupString(List<CPInputTrigger> cGroup, string sOperator)
		{
			if (cGroup.Count == 0) return string.Empty;
			StringBuilder sb = new StringBuilder();
			foreach (CPInputTrigger oItem in cGroup)
			{
				if (sb.Length > 0) sb.Append(sOperator);
				sb.Append(oItem.ToString());
			}
			return (cGroup.Count > 1) ? "(" + sb.ToString() + ")" : sb.ToString();
		}

		public CPComplexTrigger() { }

		/// <summary> The item of the given group (true for the first) on that input, or null. </summary>
		public CPInputTrigger FindItem(bool bGroup1, WiredInput oInput)
		{
			foreach (CPInputTrigger oItem in (bGroup1 ? m_cLogicGroup1 : m_cLogicGroup2))
			{
				if (oItem.Input == oInput) return oItem;
			}
			return null;
		}

		public CPInputTrigger AddNewLogicItem(bool bGroup1, WiredInput oInput)
		{
			CPInputTrigger oItem = new CPInputTrigger(oInput);
			(bGroup1 ? m_cLogicGroup1 : m_cLogicGroup2).Add(oItem);
			return oItem;
		}

		/// <summary> Keeps the operator and both groups, negation included, for Restore. </summary>
		public void Save()
		{
			m_eSavedOperator = m_eLogicOperator;
			m_cSavedGroup1 = CopyGroup(m_cLogicGroup1);
			m_cSavedGroup2 = CopyGroup(m_cLogicGroup2);
		}

		public void Restore()
		{
			if (m_cSavedGroup1 == null) return;
			m_eLogicOperator = m_eSavedOperator;
			m_cLogicGroup1 = m_cSavedGroup1;
			m_cLogicGroup2 = m_cSavedGroup2;
			m_cSavedGroup1 = m_cSavedGroup2 = null;
		}

		private static List<CPInputTrigger> CopyGroup(List<CPInputTrigger> cGroup)
		{
			List<CPInputTrigger> cCopy = new List<CPInputTrigger>();
			foreach (CPInputTrigger oItem in cGroup)
			{
				CPInputTrigger oNew = new CPInputTrigger(oItem.Input);
				oNew.Negate = oItem.Negate;
				cCopy.Add(oNew);
			}
			return cCopy;
		}

		internal override FpTriggerCfg ToFpTriggerCfg()
		{
			FpTriggerCfg oCfg = new FpTriggerCfg();
			oCfg.OpState = m_eLogicOperator;
			foreach (CPInputTrigger oItem in m_cLogicGroup1) oCfg.Mask1 |= oItem.MaskBit(ParentTest);
			foreach (CPInputTrigger oItem in m_cLogicGroup2) oCfg.Mask2 |= oItem.MaskBit(ParentTest);
			return oCfg;
		}
	}
}
