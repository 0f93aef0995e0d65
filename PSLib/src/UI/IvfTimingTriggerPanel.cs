using System.Windows.Forms;
using Obsaro.UI.Grid;
using CysaRoForm = Obsaro.UI.Shared;

namespace Obsaro.PSLib.UI
{
	/// <summary>
	///  IvfTimingTriggerPanel - Use this panel to allow users to enter the operate time, and triggering for the test.
	/// </summary>
	[DotfuscatorSuppressExtendedRenaming]
	public class IvfTimingTriggerPanel : PSLeafPanelBase
	{
		/// <summary>
		/// components stays null until the designer adds a component, hence the check.
		/// </summary>
		private System.ComponentModel.IContainer components;
		public IvfTimingTriggerPanel()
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
			// IvfTimingTriggerPanel
			// 
			this.Name = "IvfTimingTriggerPanel";
			this.Size = new System.Drawing.Size(923, 631);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
