namespace Obsaro.UI.OuterTabPanels
{
	#region Using Directives

	using System;
	using System.Windows.Forms;
	using System.Drawing;

	using Obsaro.UI.LeafPanels;
	using Obsaro.UI.Shared;
	using CysaRo.LocalizedStrings;
    using Obsaro.Util;
    using System.IO;
    #endregion

	public class HelpTabPanel : OuterTabPanelBase
	{
		private System.ComponentModel.Container components;

		#region Constructor/Dispose

        /// <summary>
        /// If bShowLicenseTab is true, the LicensePanel will no longer appear and will need to be added by the application.
        /// </summary>
        [Obsolete("Use HelpTabPanel(bool bShowDocStuff, bool bShowOnlineHelpButton). If bShowLicenseTab is true, the LicensePanel will no longer appear and will need to be added by the application.", false)]
        public HelpTabPanel(bool bShowDocStuff, bool bShowOnlineHelpButton, bool bShowLicenseTab)
            : this(bShowDocStuff, bShowOnlineHelpButton)
        {
        }

        /// <summary>
        /// If bShowLicenseTab is true, the LicensePanel will no longer appear and will need to be added by the application.
        /// </summary>
        [Obsolete("Use HelpTabPanel(bool bShowDocStuff, bool bShowOnlineHelpButton). If bShowLicenseTab is true, the LicensePanel will no longer appear and will need to be added by the application.", false)]
        public HelpTabPanel(bool bShowDocStuff, bool bShowOnlineHelpButton, bool bShowLicenseTab, bool bUseNewLicensingObject = false)
            : this(bShowDocStuff, bShowOnlineHelpButton)
        {
        }

		/// <summary>
		/// The help file is expected in a "documentation" folder that sits beside the executable's
		/// folder, named after the executable with a .chm extension. For C:\App\bin\Tool.exe this
		/// is C:\App\documentation\Tool.chm.
		/// </summary>
		/// <summary>
		/// The online help button shows when the help file exists.
		/// </summary>
		public HelpTabPanel(bool bShowDocStuff) : this(bShowDocStuff, true)
		{
		}

		public HelpTabPanel(bool bShowDocStuff, bool bShowOnlineHelpButtonIfFileExists) {
			InitializeComponent();

            // An executable placed at a drive root has no parent directory, so the Path.Combine
            // below would receive null and throw.
            string strHelpFileName = Path.GetFileNameWithoutExtension(Application.ExecutablePath) + ".chm";
            string strHelpFileFullPath = Path.Combine(Path.Combine(Path.GetDirectoryName(Path.GetDirectoryName(Application.ExecutablePath)), "documentation"), strHelpFileName);
            bool fileExists = File.Exists(strHelpFileFullPath);

            //Set the helpfile path in ContextSensitiveHelper since ContextSensitiveHelper is what will actually open the file.
            ContextSensitiveHelper.HelpFilePath = strHelpFileFullPath;

            // The help button appears only if the caller asks for it and the file exists when the
            // panel is built.
            BuildUI(bShowDocStuff, bShowOnlineHelpButtonIfFileExists && fileExists);
		}

		/// <summary>
		/// The recent test plans, below the help tabs; hidden until the application shows it.
		/// </summary>
		public RecentTestPlansPanel RecentTestPlansPanel { get; private set; }

		/// <summary>
		/// The kind of file (the application's file type enum) the window shows.
		/// </summary>
		public Enum CurrentFileType { get; set; }

		#region Event Handlers
        /// <summary>
        /// The file is checked again at click time because it can be removed after the panel was
        /// built; in that case a message naming the path is shown instead.
        /// </summary>
        private void onlineHelpBtn_Click(object oSender, EventArgs e)
        {
            if (File.Exists(ContextSensitiveHelper.HelpFilePath))
            {
                // If ShowHelp throws, the cursor stays as the wait cursor, because the reset is
                // not in a finally block.
                Cursor = Cursors.WaitCursor;
                ContextSensitiveHelper.ShowHelp(this, null);
                Cursor = Cursors.Default;
            }
            else
            {
                MessageBox.Show(this, SR.FileNotFound(ContextSensitiveHelper.HelpFilePath), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
		#endregion Event Handlers

		#region Dispose Override

		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#endregion Dispose Override
		#endregion Constructor/Dispose

		#region Private Functions

		#region Component Designer generated code

		private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
		}
		#endregion

        private void BuildUI(bool bShowDocStuff, bool bAddOnlineHelpButton) {
			MaxInnerTabControlSize = new Size(900, 500);
			RecentTestPlansPanel = new RecentTestPlansPanel();
			RecentTestPlansPanel.Dock = DockStyle.Bottom;
			RecentTestPlansPanel.Visible = false;
			Controls.Add(RecentTestPlansPanel);
			HintText = SR.HelpTabHintText;
	
			// The contents, index and search tabs are plain LeafPanelBase placeholders with no
			// content of their own.
			if (bShowDocStuff) {
				// Offline Shortcuts
				AddInnerTabPanel(new LeafPanelBase(), SR.HelpTabContentsTab, EHelpTab.Contents);
				AddInnerTabPanel(new LeafPanelBase(), SR.HelpTabIndexTab, EHelpTab.Index);
				AddInnerTabPanel(new LeafPanelBase(), SR.HelpTabSearchTab, EHelpTab.Search);
			}
			
			// The About tab is always added, whether or not the documentation tabs are shown.
			AddInnerTabPanel(new AboutPanel(), SR.HelpTabAboutTab, EHelpTab.About);
            if (bAddOnlineHelpButton)
            {
                HintPanelButton btn = new HintPanelButton(SR.HintBtn_AppHelp(Application.ProductName), onlineHelpBtn_Click);
                btn.AutofitToText();
                // Fifty pixels are added to the width after fitting the text, to leave room beyond
                // the label; this must stay after AutofitToText, which would otherwise reset the
                // width.
                btn.Width += 50;
                // This replaces the whole HintControls array, so the button is the only hint
                // control.
                HintControls = new Control[] { btn };
            }
		}
		#endregion
	}
}
