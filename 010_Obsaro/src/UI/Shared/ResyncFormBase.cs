using System.Windows.Forms;

namespace Obsaro.UI.Shared
{
	/// <summary>
	/// A dialog that shows model data; it fills itself from the model in ResyncToModel.
	/// </summary>
	public class ResyncFormBase : Form
	{
		protected virtual void ResyncToModel()
		{
		}
	}
}
