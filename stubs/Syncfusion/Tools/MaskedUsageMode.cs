// Stand-in for Syncfusion.Windows.Forms.Tools.MaskedUsageMode (Essential Tools): how a masked entry takes its text.
namespace Syncfusion.Windows.Forms.Tools
{
	public enum MaskedUsageMode { Mask, IntegerWithRange }
}
