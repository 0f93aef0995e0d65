/*
 * Names the formula popup kinds: bar, wizard, error, dependencies, or Undefined.
 */
namespace Obsaro.UI.Formula
{
	public enum EFormulaPopupType
	{
		Undefined,
		FormulaBar,
		Wizard,
		Error,
		Dependencies
	}
}
