/*
 * Abstract method info that adds one InjectRatedVoltage flag to its base and passes all
 * constructor arguments through unchanged.
 */
namespace Obsaro.F6.Model.Wizard
{
	public abstract class WizVoltageMethodInfoBase : WizMethodInfoBase
	{
		public WizVoltageMethodInfoBase()
		{
		}

		public WizVoltageMethodInfoBase(EWizMethodType eMethod, WizGroupBase oParentGroup, WizElementBase oParentElement):base(eMethod,oParentGroup,oParentElement)
		{
		}
		
		/// <summary>
		/// Properties
		/// </summary>
		public bool InjectRatedVoltage { get; set; }
	}
}
