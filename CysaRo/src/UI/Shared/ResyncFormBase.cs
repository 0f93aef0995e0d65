using System.Windows.Forms;

namespace Obsaro.UI.Shared
{
	/// <summary>
	/// A dialog that shows model data; it fills itself from the model in ResyncToModel.
	/// </summary>
	public class ResyncFormBase : Form
	{
		protected DispatcherBase m_oDispatcher;

		public ResyncFormBase()
		{
		}

		/// <summary>
		/// A dialog of the application that oDispatcher controls.
		/// </summary>
		public ResyncFormBase(DispatcherBase oDispatcher)
		{
			m_oDispatcher = oDispatcher;
		}

		protected virtual void ResyncToModel()
		{
		}
	}
}
