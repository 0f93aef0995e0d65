namespace Obsaro.PSLib.UI.Wizard
{
	/// <summary>
	/// Names of the method-info properties the add/drop grids bind to.
	/// </summary>
	public static class EStageInfo
	{
		public const string Label = "Label";
		public const string Comment = "Comment";
	}
}
