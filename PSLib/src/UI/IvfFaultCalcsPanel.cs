using System.Windows.Forms;
using Obsaro.UI.Grid;
using CysaRoForm = Obsaro.UI.Shared;

namespace Obsaro.PSLib.UI
{
	/// <summary>
	///  IvfFaultCalcsPanel - Use this panel to allow users to enter the fault values and derive sym comps.
	/// </summary>
	[DotfuscatorSuppressExtendedRenaming]
	public class IvfFaultCalcsPanel : PSLeafPanelBase
	{
		/// <summary>
		/// components stays null until the designer adds a component, hence the check.
		/// </summary>
		private System.ComponentModel.IContainer components;
		public IvfFaultCalcsPanel()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null){
					components.Dispose();
				}
			}
			// Called on both paths so the base panel always releases its own resources.
			base.Dispose( disposing );
		}
		
		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// IvfFaultCalcsPanel
			// 
			this.Name = "IvfFaultCalcsPanel";
			this.Size = new System.Drawing.Size(923, 631);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
