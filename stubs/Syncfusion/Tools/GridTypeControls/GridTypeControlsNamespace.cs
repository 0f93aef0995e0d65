// Stand-in for the Syncfusion.Windows.Forms.Tools.GridTypeControls namespace (Essential Tools), which 013's plot
// property pages import. They call nothing in it, so it holds only this internal marker, which makes the namespace
// exist for them.
namespace Syncfusion.Windows.Forms.Tools.GridTypeControls
{
	internal static class GridTypeControlsNamespace
	{
	}
}
