using System.Xml.Serialization;

using Obsaro.FormulaEngine;

namespace Obsaro.F6.Model
{
	/// <summary>
	/// The settings of a test for one element fault type of its relay function: whether each
	/// faulted element is included. The plain class stands for a function without elements of its
	/// own; subclasses hold the selected fault and the element's test points.
	/// </summary>
	public class ElementFaultInfoBase : SerializationBaseWithParent, IFormulaOwner
	{
		#region Properties

		[XmlAttribute("fault-type")]
		public EFaultType FaultType { get; set; }

		/// <summary>
		/// One flag per faulted element, in the order of the fault's elements.
		/// </summary>
		[XmlArray("enabled")]
		[XmlArrayItem("element")]
		public FormulaOwnerCollection<FormulaHolder<bool>> Enabled { get; } = new FormulaOwnerCollection<FormulaHolder<bool>>();

		[XmlIgnore]
		public TestBase ParentTest
		{
			get { return (TestBase)_Parent; }
			set { _Parent = value; }
		}

		/// <summary>
		/// The relay function's fault that this info tests, or null.
		/// </summary>
		[XmlIgnore]
		public virtual FaultSpecBase SelectedFaultBase
		{
			get { return null; }
		}

		/// <summary>
		/// Number of faulted elements; a plain info stands for the one function.
		/// </summary>
		internal virtual int ElementCount
		{
			get { return 1; }
		}

		#endregion

		/// <summary>
		/// Adds an included flag for each element that has none yet; flags already set are kept.
		/// </summary>
		internal virtual void ReconcileRelayFunction()
		{
			while (Enabled.Count < ElementCount)
			{
				Enabled.Add(new FormulaHolder<bool> { CurrentValue = true });
			}
		}

		public virtual void SetContext(FormulaContext oContext)
		{
			FormulaContextSupport.SetContexts(oContext, Enabled);
		}
	}
}
