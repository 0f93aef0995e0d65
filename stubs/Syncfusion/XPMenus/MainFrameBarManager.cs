// Stand-in for Syncfusion.Windows.Forms.Tools.XPMenus.MainFrameBarManager (Essential Tools): the owner of a form's
// bar items and their categories. Here it only holds them; the items show through PopupMenu.
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools.XPMenus
{
	public class MainFrameBarManager : Component, ISupportInitialize
	{
		private readonly BarItems m_cItems = new BarItems();
		private readonly StringCollection m_cCategories = new StringCollection();

		public MainFrameBarManager(Form oForm)
		{
			Form = oForm;
		}

		public Form Form { get; set; }
		public BarItems Items { get { return m_cItems; } }
		public StringCollection Categories { get { return m_cCategories; } }
		public MemoryStream BarPositionInfo { get; set; }
		public string CurrentBaseFormType { get; set; }
		public Font Font { get; set; }
		public ImageList ImageList { get; set; }
		public ImageList LargeImageList { get; set; }
		public bool ResetCustomization { get; set; }
		public VisualStyle Style { get; set; }

		public void BeginInit() { }
		public void EndInit() { }
	}
}
