using Obsaro.F6.UI;
using Obsaro.PSLib.LocalizedStrings;
using Obsaro.UI.Shared;
using System.ComponentModel;

namespace Obsaro.PSLib.UI
{
	/// <summary>
	/// Displays the history of document steps.
	/// </summary>
	public class DocumentStepHistoryPanel : TestDetailsOuterPanelBase
	{
		#region Instance Fields
		private System.ComponentModel.IContainer components;
		#endregion

		#region Constructors
		/// <summary>
		/// Initializes a new instance of the <see cref="DocumentStepHistoryPanel"/> class.
		/// </summary>
		public DocumentStepHistoryPanel()
		{
			InitializeComponent();
		}
		#endregion

		#region Overridden Methods
		/// <summary>
		/// Builds the UI.
		/// </summary>
		protected override void BuildUI()
		{
			// The maximum size is set before base.BuildUI, so the base build sees it.
			this.MaxInnerTabControlSize = new System.Drawing.Size(1000, 750);
			base.BuildUI();
			
			// Shares its hint text with RecordOnlyHistoryPanel.
			this.HintText = SR.Hint_GRTHistory;

			// Only a browser tab is added here, with no recorded signals tab, unlike the other
			// history panels.
			AddInnerTabPanel(new DocumentHistoryBrowser(), SR.CommonTab_Browser, EResultsTabs.Tabulation);
		}
		#endregion

		#region IDisposable Members

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			((System.ComponentModel.ISupportInitialize)(this.m_oHintPanel)).BeginInit();
			this.m_oInnerTabForm.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_oInnerTabControl)).BeginInit();
			this.SuspendLayout();
			// 
			// m_oInnerTabForm
			// 
			this.m_oInnerTabForm.ClientSize = new System.Drawing.Size(1034, 734);
			this.m_oInnerTabForm.Controls.SetChildIndex(this.m_oInnerTabControl, 0);
			// 
			// m_oInnerTabControl
			// 
			this.m_oInnerTabControl.Size = new System.Drawing.Size(1034, 734);
			// 
			// DocumentStepHistoryPanel
			// 
			this.Name = "DocumentStepHistoryPanel";
			((System.ComponentModel.ISupportInitialize)(this.m_oHintPanel)).EndInit();
			this.m_oInnerTabForm.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.m_oInnerTabControl)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
