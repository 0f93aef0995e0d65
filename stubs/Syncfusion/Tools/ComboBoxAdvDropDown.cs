// Stand-in for Syncfusion.Windows.Forms.Tools.ComboBoxAdv (Essential Tools), the library's combo being a ComboDropDown:
// code casts the combo to ComboDropDown to reach its DropDown event. The stand-in's combo is a Windows Forms combo box,
// so the cast gives a ComboDropDown whose DropDown is raised each time the combo drops down.
namespace Syncfusion.Windows.Forms.Tools
{
	public partial class ComboBoxAdv
	{
		public static explicit operator ComboDropDown(ComboBoxAdv oCombo)
		{
			return new DropDownOf(oCombo);
		}

		private class DropDownOf : ComboDropDown
		{
			public DropDownOf(ComboBoxAdv oCombo)
			{
				oCombo.DropDown += delegate(object sender, System.EventArgs e) { OnDropDown(e); };
			}
		}
	}
}
