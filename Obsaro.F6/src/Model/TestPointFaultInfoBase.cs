using System.Collections.Generic;
using System.Xml.Serialization;

using Obsaro.FormulaEngine;

namespace Obsaro.F6.Model
{
	/// <summary>
	/// The wired outputs of a test for one test-point fault type, with the state of each output in
	/// each test state. Outputs and OutputInfo run in parallel: OutputInfo[i] belongs to Outputs[i].
	/// </summary>
	public class TestPointFaultInfoBase : SerializationBaseWithParent, IFormulaOwner
	{
		#region Properties

		[XmlAttribute("fault-type")]
		public EFaultType FaultType { get; set; }

		[XmlArray("wired-outputs")]
		[XmlArrayItem("wired-output")]
		public List<WiredOutput> Outputs { get; } = new List<WiredOutput>();

		[XmlArray("output-infos")]
		[XmlArrayItem("output-info")]
		public List<OutputInfo> OutputInfo { get; } = new List<OutputInfo>();

		[XmlIgnore]
		public TestBase ParentTest
		{
			get { return (TestBase)_Parent; }
			set { _Parent = value; }
		}

		/// <summary>
		/// The outputs are processed after this info knows its test, since each output finds its
		/// test through the info.
		/// </summary>
		[XmlIgnore]
		public override object[] Children
		{
			get { return AddChildren(base.Children, Outputs); }
		}

		#endregion

		/// <summary>
		/// The outputs' connection formulas resolve in the test's context, like those of the
		/// wired inputs.
		/// </summary>
		public virtual void SetContext(FormulaContext oContext)
		{
			foreach (WiredOutput oOutput in Outputs)
			{
				oOutput.SetContext(oContext);
			}
		}
	}
}
