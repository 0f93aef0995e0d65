/*
 * Adds a notes view under the inherited test-run list and fills it from the selected run. When a
 * run is chosen, the base class records it with the dispatcher first, and then this class shows
 * that run's originator and user notes.
 */
using Obsaro.F6.Model;
using Obsaro.F6.UI;
using System.Drawing;
using System.Windows.Forms;
using Obsaro.UI.LeafPanels;
using Obsaro.UI.Grid;
using Obsaro.PSLib.LocalizedStrings;
using SI = Obsaro.F6.Model.SettingsInfo;

namespace Obsaro.PSLib.UI
{
	#region class DocumentHistoryBrowser

	public class DocumentHistoryBrowser : HistoryBrowserBase
	{
		#region Constructors

		public DocumentHistoryBrowser()
		{
			InitializeComponent();
			dualNotesControl1.Dock = DockStyle.Fill;

			Dock = DockStyle.Fill;
		}

		#endregion

		protected override void SelectNewTestRun(TestRun oTestRun)
		{
			base.SelectNewTestRun(oTestRun);

			// Assumes the run has at least one test point result and that the first one's primary
			// result is a ResultInfoDocumentStep; otherwise the index or the cast throws before
			// any notes change.
			ResultInfoDocumentStep oStep = (ResultInfoDocumentStep)oTestRun.TestPointResults[0].PrimaryResult;
			dualNotesControl1.OriginatorNotes = oStep.XML_OriginatorNotesRTF;
			dualNotesControl1.UserNotes = oStep.XML_UserNotesRTF;
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DocumentHistoryBrowser));
			this.dualNotesControl1 = new Obsaro.UI.LeafPanels.DualNotesControl();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.SuspendLayout();
			// 
			// splitContainer1
			// 
			this.splitContainer1.Panel2.Controls.Add(this.dualNotesControl1);
			this.splitContainer1.Size = new System.Drawing.Size(1887, 883);
			this.splitContainer1.SplitterDistance = 200;
			// 
			// dualNotesControl1
			// 
			this.dualNotesControl1.BackColor = System.Drawing.Color.AliceBlue;
			this.dualNotesControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dualNotesControl1.Location = new System.Drawing.Point(0, 0);
			this.dualNotesControl1.Name = "dualNotesControl1";
			this.dualNotesControl1.Size = new System.Drawing.Size(1887, 676);
			this.dualNotesControl1.TabIndex = 0;
			// 
			// DocumentHistoryBrowser
			// 
			this.Name = "DocumentHistoryBrowser";
			this.Size = new System.Drawing.Size(1887, 883);
			this.splitContainer1.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
			this.splitContainer1.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		#region Members

		private System.ComponentModel.IContainer components;
		private Obsaro.UI.LeafPanels.DualNotesControl dualNotesControl1;

		#endregion
	}
    #endregion
}
