/*
 * Builds a pass/fail report for the dispatcher's current test from a panel holding a title box and
 * a report styling control. BuildReport fills a ReportParameters object with the title and the
 * styling from ApplyReportSyling, then picks the file the report reads. It saves a temporary copy
 * of the test plan when the file on disk cannot be used as is, shows a modal SimpleReportDialog
 * and deletes the temporary copy afterwards. ReportFileInfo pairs a report source path with its
 * display name, source type and temporary flag.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using Obsaro.Reporting;
using ReportSources = Obsaro.Reporting.Services.Data.ReportParameters.ReportSources;
using CysaRo.LocalizedStrings;
namespace Obsaro.TransWin.Shared
{
	public class PassFailReportPanel : TransWinLeafPanelBase
	{
		private System.ComponentModel.IContainer components = null;
		private Obsaro.F6.UI.ReportStylingControl ctrlStyling;
		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.TextBox txtTitle;
		public PassFailReportPanel() : base()
		{
			InitializeComponent();
			this.PreferredLocation = new Point(10, 10);
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
            // The right margin mirrors the styling control's left offset and 5 pixels are added
            // below it; with the designer layout (Left 3, Right 578, Bottom 377) this gives 581 by
            // 382.
            this.Width   = ctrlStyling.Right + ctrlStyling.Left;
            this.Height  = ctrlStyling.Bottom + 5;
		}

		public void BuildReport(Obsaro.Reporting.Services.Data.ReportParameters.EReportAction eAction)
		{
			// The cast throws if the panel's dispatcher is not a TransWinDispatcherBase.
			TransWinDispatcherBase oDispatcher = (TransWinDispatcherBase)Dispatcher;
			Obsaro.IO.DefaultFileDescriptor oFD = oDispatcher.CurrentFileDescriptor;
			//sanity check
			if (oDispatcher.Test == null || oDispatcher.FileType == EFileType.Recording)
				return;

			Obsaro.Reporting.Services.Data.ReportParameters oParams = new Obsaro.Reporting.Services.Data.ReportParameters();
			oParams.Layout.TitleText = txtTitle.Text;
			// False means the user cancelled the bad-logo warning, so the report is abandoned
			// before the cursor is changed.
			if (!this.ApplyReportSyling(oParams))
				return; // stop the bleeding; user is not ready

			this.TopLevelControl.Cursor = Cursors.WaitCursor;
			this.TopLevelControl.Refresh();

			//don't save the file to disk if there is no actual file yet, OR if the model has changed!
			bool bNeedTemp = !oDispatcher.HasFilename || oDispatcher.IsModelChanged || !oDispatcher.IsNativeTransWinFile;

			// A temporary path is returned when the active plan is saved, and it is deleted once
			// the dialog closes.
			string temp_path = bNeedTemp ? oDispatcher.SaveActiveTestPlanToTemp() : oFD.FullPath;
			// With a real filename the user sees that name even when the report reads the
			// temporary copy; only the file name part is shown.
			string sDisplayName = oDispatcher.HasFilename ? oFD.FullPath : temp_path;
            // Playback files are reported as parts and every other file type as tests.
            ReportSources.ReportSourceType eSourceType = (oDispatcher.FileType == EFileType.Playback) ? ReportSources.ReportSourceType.TransWinPart : ReportSources.ReportSourceType.TransWinTest;

            oParams.Action.Action   = eAction;
            oParams.ReportType      = Obsaro.Reporting.Services.Data.ReportParameters.EReportType.PASS_FAIL;
			oParams.Sources.AddReportSource(temp_path, Path.GetFileName(sDisplayName), eSourceType);

			// The second argument is true for every action except PRINT.
			Obsaro.Reporting.Services.UI.SimpleReportDialog dlg = new Obsaro.Reporting.Services.UI.SimpleReportDialog(oParams, eAction != Obsaro.Reporting.Services.Data.ReportParameters.EReportAction.PRINT);
			// ShowDialog blocks until the dialog closes, so the temporary file stays in place
			// while the report uses it.
			dlg.ShowDialog(this.Dispatcher.MainForm);
			dlg.Dispose();

			if (bNeedTemp)
				File.Delete(temp_path);

			this.TopLevelControl.Cursor = Cursors.Default;
		}

        public bool ApplyReportSyling(Obsaro.Reporting.Services.Data.ReportParameters oParams)
        {
            oParams.Layout.HeaderText = this.ctrlStyling.Header;
            // This assumes Header is never null.
            if (oParams.Layout.HeaderText.Length < 1)
                 oParams.Layout.HeaderText = "   ";  // yuck
            
			// An empty footer leaves the parameters' own default footer in place.
			if(!string.IsNullOrEmpty(ctrlStyling.Footer))
				 oParams.Layout.FooterText = this.ctrlStyling.Footer;
			
			// For the built-in logo only the MIME type is set and no filename is given.
			if(this.ctrlStyling.IconFile == SR.Report_ObsaroIconName)
            {
                oParams.Layout.Logo.MIMEType = "image/gif";
            }
            else
            {
                if (Util.GeneralImagesHelper.IsValidLogoFile(this.ctrlStyling.IconFile))
                {
                    oParams.Layout.Logo.Filename = this.ctrlStyling.IconFile;
                    oParams.Layout.Logo.MIMEType = Util.GeneralImagesHelper.GetMimeType(Path.GetExtension(this.ctrlStyling.IconFile));
                }
                // A logo that fails validation leaves MIMEType empty, so a non-empty IconFile with
                // an empty MIMEType marks an unusable logo.
                if (!string.IsNullOrEmpty(this.ctrlStyling.IconFile) && string.IsNullOrEmpty(oParams.Layout.Logo.MIMEType))  // they thought they had logo but it's actually bad.
                {
                    // OK falls through to the blank logo and Cancel aborts the report.
                    DialogResult resp = MessageBox.Show(this.TopLevelControl, SR.Report_BadLogo, SR.Warning, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
                    if (resp != DialogResult.OK)
                        return false;
                    {
                        oParams.Layout.Logo.Filename = this.ctrlStyling.BlankReportLogoPath;
                        oParams.Layout.Logo.MIMEType = "image/gif";
                    }
                }
            }

			// The font size is always NORMAL, whatever the styling control holds.
			oParams.Layout.SetFontSize(Obsaro.Reporting.Services.Data.ReportParameters.ReportLayout.FontSize.NORMAL);
			// The skip flags are inverted; with the designer default SkipPg1Header true, no header
			// prints on page one.
			oParams.Layout.PrintHeaderOnFirstPage = !this.ctrlStyling.SkipPg1Header;
			oParams.Layout.PrintFooterOnFirstPage = !this.ctrlStyling.SkipPg1Footer;

            return true;
        }

		protected override void Dispose(bool disposing)
		{
			// The container is disposed only on an explicit Dispose call, not from a finalizer.
			if (disposing && components != null)
				components.Dispose();

			base.Dispose(disposing);
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
            this.ctrlStyling     = new Obsaro.F6.UI.ReportStylingControl();
            this.lblTitle        = new System.Windows.Forms.Label();
            this.txtTitle        = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // ctrlStyling
            // 
            this.ctrlStyling.Footer = "";
            this.ctrlStyling.Header = "";
            this.ctrlStyling.IconFile = "<default Obsaro logo>";
            this.ctrlStyling.Location = new System.Drawing.Point(3, 57);
            this.ctrlStyling.Name = "ctrlStyling";
            this.ctrlStyling.Size = new System.Drawing.Size(575, 320);
            this.ctrlStyling.SkipPg1Footer = false;
            this.ctrlStyling.SkipPg1Header = true;
            this.ctrlStyling.TabIndex = 40;
            // 
            // lblTitle
            // 
            this.lblTitle.Location = new System.Drawing.Point(10, 17);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(120, 23);
            this.lblTitle.TabIndex = 41;
            this.lblTitle.Text = "Report Title";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtTitle
            // 
            this.txtTitle.Location = new System.Drawing.Point(139, 18);
            this.txtTitle.Name = "txtTitle";
            this.txtTitle.Size = new System.Drawing.Size(397, 20);
            this.txtTitle.TabIndex = 42;
            this.txtTitle.Text = "TransWin Pass/Fail Report";
            // 
            // PassFailReportPanel
            // 
            this.Controls.Add(this.txtTitle);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.ctrlStyling);
            this.Font = new System.Drawing.Font("Tahoma", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "PassFailReportPanel";
            this.Size = new System.Drawing.Size(590, 388);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

		#endregion
	}

#region class ReportFileInfo

	internal class ReportFileInfo
	{
		public bool IsTemp;
		public string Path;
	    public string DisplayName { get; set; }
		public ReportSources.ReportSourceType ReportType { get; set; }


		/// <summary>
		/// Sources built with this constructor are never marked temporary.
		/// </summary>
		internal ReportFileInfo(string sPath, string sDisplayName, ReportSources.ReportSourceType eType) : this(sPath, sDisplayName, eType, false)
		{ }

		internal ReportFileInfo(string sPath, string sDisplayName, ReportSources.ReportSourceType eType, bool bIsTemp)
		{
			this.Path		 = sPath;
			this.IsTemp		 = bIsTemp;
		    this.ReportType  = eType;
		    this.DisplayName = sDisplayName;
		}
	}

#endregion
}
