using System;
using System.Xml.Serialization;
using System.ComponentModel;

namespace Obsaro.F6.Model
{
	/// <summary>
	/// One wired input of a control panel trigger, optionally negated. Serialization stores only
	/// the input's id; the reference is restored after load.
	/// </summary>
	public class CPInputTrigger : BusinessBase
	{
		private WiredInput m_oInput;
		private Guid m_oInputId = Guid.Empty;
		private bool m_bNegate;

		[XmlIgnore]
		public WiredInput Input
		{
			get { return m_oInput; }
			set { m_oInput = value; }
		}

		[XmlAttribute("input-guid")]
		public Guid InputId
		{
			get { return GetID(m_oInput); }
			set { m_oInputId = value; }
		}

		[XmlAttribute("negate"), DefaultValue(false)]
		public bool Negate
		{
			get { return m_bNegate; }
			set { m_bNegate = value; }
		}

		/// <summary>
		/// The instrument's trigger masks give bits 0-7 to wired inputs 0-7 and bits 8-15 to their
		/// negated forms.
		/// </summary>
		internal short MaskBit(TestBase oTest)
		{
			int ixInput = oTest.WiredInputs.IndexOf(m_oInput);
			if (ixInput < 0) return 0;
			return (short)(1 << (ixInput + (m_bNegate ? 8 : 0)));
		}

		public CPInputTrigger() { }

		public CPInputTrigger(WiredInput oInput)
		{
			m_oInput = oInput;
		}

		/// <summary>
		/// Needs the step's wired inputs already loaded, or the saved id cannot be resolved.
		/// </summary>
		public override void PostProcessDeserialization(SerializationBase oRoot, SerializationBase oParent)
		{
			base.PostProcessDeserialization(oRoot, oParent);
			TestBase oTest = GetAncestorOfType<TestBase>();
			if (oTest != null && m_oInputId != Guid.Empty)
			{
				m_oInput = oTest.FindWiredInput(m_oInputId);
				m_oInputId = Guid.Empty;
			}
		}

		public override string ToString()
		{
			string sInput = (m_oInput != null) ? m_oInput.ChannelID : "?";
			return m_bNegate ? "!" + sInput : sInput;
		}
	}
}
