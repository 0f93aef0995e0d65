using System.Xml.Serialization;

using Obsaro.F6.Protocol;

namespace Obsaro.F6.Model
{
	/// <summary>
	/// Base for the triggers of a control panel step: a logic expression over the step's wired
	/// inputs that the instrument evaluates to start or stop its timers.
	/// </summary>
	public abstract class CPTriggerBase : LabelledBusinessBase
	{
		[XmlIgnore]
		public TestBase ParentTest
		{
			get { return (TestBase)_Parent; }
			set { _Parent = value; }
		}

		/// <summary> The expression as shown in grids, menus and reports. </summary>
		[XmlIgnore]
		public abstract string ExpressionString { get; }

		/// <summary> The trigger's input as the Timers tab's Input column shows it: here its expression. </summary>
		[XmlIgnore]
		public virtual string InputLabel
		{
			get { return ExpressionString; }
		}

		/// <summary> The trigger as the instrument's front panel configuration wants it. </summary>
		internal abstract FpTriggerCfg ToFpTriggerCfg();
	}
}
