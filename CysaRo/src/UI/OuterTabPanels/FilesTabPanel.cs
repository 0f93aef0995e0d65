/*
 * Builds a tab panel of file-selection inner tabs for the host passed to the constructor: a browse
 * tab, a recent-files tab and, optionally, a web-service tab. The constructor creates the
 * component container first, then BuildUI reads the host's FileBrowserInfo to choose the browser
 * kind and whether the web-service tab appears. BuildUI adds the tabs in the order browse, recent,
 * web service. The three panels stay in fields exposed read-only, and UpdateMRU and
 * SetSaveToWebEnabled forward calls to them.
 */
namespace Obsaro.UI.OuterTabPanels {
	#region Using Directives

	using System.Windows.Forms;
	using System.Drawing;
	using System.Xml.XPath;

	using Obsaro.UI;
	using Obsaro.UI.LeafPanels;
	using CysaRo.LocalizedStrings;
	using Obsaro.IO;
	using Obsaro.Infrastructure;
	using Obsaro.Util;

	#endregion Using Directives

	public class FilesTabPanel : OuterTabPanelBase {

		#region Private Data

		// Components
		private MruFileBrowser				m_oPnlMruBrowser;
		private WebServiceFileBrowser       m_oPnlWebServiceBrowser;
		/// <summary>
		/// Holds either a TreeFileBrowser or a FileBrowser, chosen once in BuildUI; callers see it
		/// only as FileLeafPanelBase.
		/// </summary>
		private FileLeafPanelBase			m_oPnlFileBrowser;
		private System.ComponentModel.Container components;

		#endregion Private Data

		#region Public Data

		public FileLeafPanelBase FileBrowser
		{
			get { return m_oPnlFileBrowser; }
		}

		public MruFileBrowser MruPanel
		{
			get { return m_oPnlMruBrowser; }
		}

        /// <summary>
        /// Null when the host's FileBrowserInfo turns the web-service tab off, because the panel is
        /// created only when that flag is set.
        /// </summary>
        public WebServiceFileBrowser WebServicePanel
        {
            get { return m_oPnlWebServiceBrowser; }
        }
		#endregion Public Data

		#region Constructor/Dsipose

		public FilesTabPanel(IFileHandler oFileHost) {
			InitializeComponent();
			// BuildUI reads oFileHost.FileBrowserInfo straight away, so a null host or null
			// FileBrowserInfo throws during construction.
			BuildUI(oFileHost);
		}

		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#endregion Constructor/Dispose

		#region Public Functions
		

		public void UpdateMRU(IFileDescriptor oFile) {
			m_oPnlMruBrowser.UpdateMRU(oFile);
		}
        
		#endregion Public Functions

		#region Private Functions

		#region Component Designer generated code

		private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
		}
		#endregion

		private void BuildUI(IFileHandler oFileHost) {
			// Determine the FileScanner
			IFileScanner oCustomScanner = oFileHost.FileBrowserInfo.FileScanner;

			// Determine the types to use
			FileTypeInfo[] oFileTypesHandler = oFileHost.FileBrowserInfo.FileTypesInfo;

			int eDefaultType = oFileHost.FileBrowserInfo.DefaultFileType;
			bool			bExclusiveType = oFileHost.FileBrowserInfo.IsExclusiveTypes;

			MaxInnerTabControlSize = new Size(1050, 700);
			HintText = SR.FileTabHintText;
            // Both browse panel kinds take the same host, so this flag changes only which class
            // fills the Browser tab.
            if (oFileHost.FileBrowserInfo.UseTreeBrowser)
            {
                m_oPnlFileBrowser = new TreeFileBrowser(oFileHost);
            }
            else
            {
                m_oPnlFileBrowser = new FileBrowser(oFileHost);
            }

			m_oPnlMruBrowser = new MruFileBrowser(oFileHost);
			AddInnerTabPanel(m_oPnlFileBrowser, SR.FileTabBrowseTab, EFilePanelTab.Browser);
			AddInnerTabPanel(m_oPnlMruBrowser, SR.FileTabMruTab, EFilePanelTab.Recent);

            if (oFileHost.FileBrowserInfo.ShowlWebServiceTab)
            {
                m_oPnlWebServiceBrowser = new WebServiceFileBrowser(oFileHost);
                AddInnerTabPanel(m_oPnlWebServiceBrowser, SR.FileTabWebDbTab, EFilePanelTab.WebService);
            }
		}

        public void SetSaveToWebEnabled(bool bEnabled)
        {
            // The flag goes to the browse and recent panels only; the web-service panel is not
            // passed it.
            m_oPnlFileBrowser.SetSaveToWebEnabled(bEnabled);
            m_oPnlMruBrowser.SetSaveToWebEnabled(bEnabled);
        }
        #endregion Private Functions
    }
}
