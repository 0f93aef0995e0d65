namespace Obsaro.PSLib.UI.Wizard
{
	/// <summary>
	/// Names of the WizTestPoint properties the wizard's test-point grids bind to.
	/// </summary>
	public static class EWizTestPointColumn
	{
		public const string Value = "Value";
		public const string Operation = "Operation";
		public const string ExpectedTime = "ExpectedTime";
	}
}
