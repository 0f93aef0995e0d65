using System;
using System.Windows.Forms;

namespace Obsaro.UI.Shared
{
	/// <summary>
	/// A dialog that shows model data: it shows the model anew each time it is shown.
	/// </summary>
	public class ResyncFormBase : Form
	{
		protected override void OnShown(EventArgs e)
		{
			ResyncToModel();
			base.OnShown(e);
		}

		protected virtual void ResyncToModel()
		{
		}
	}
}
