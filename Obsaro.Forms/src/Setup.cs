/*
 * Runs a modal dialog where the user picks the executable path and a source name scheme. The
 * caller passes the current path and the data path to the constructor and sets SystemConfiguration
 * before ShowDialog, because Setup_Load uses both to load the data object and preselect the stored
 * scheme. The combo handler keeps SelectedSource and SelectedSourceIndex current on every change,
 * while cmdOk_Click alone sets CommandResult to OK, copies the text box into F6CPPath and writes
 * the index back into the data object. Cancel, Esc and the window's close button leave
 * CommandResult at Cancel.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using Obsaro.Data.PowerSystemModelData;

namespace Obsaro.Forms
{
	/// <summary>
	/// Summary description for Setup.
	/// </summary>
	public class Setup : System.Windows.Forms.Form
	{
        private System.Windows.Forms.GroupBox grpSetup;
        private Label lblF6CPFilePath;
        private Button cmdBrowse;
        private System.Windows.Forms.Button cmdOk;
        private System.Windows.Forms.Button cmdCancel;
        private ResourceClass resClass;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
        private TextBox txtFilePath;
        #region Private Fields

        /// <summary>
        /// Starts as Cancel so every way of closing except the OK button reports Cancel to the
        /// caller.
        /// </summary>
        private CmdResult commandResult = CmdResult.Cancel;
        String f6cpPath;
        String xmlDbPath;
        private Label lblSourceNames;
        private ComboBox cboSourceNames;
        int selSourceIndex;
        string selectedSource;
        PSMDataObject _psmDataObject;
        int systemConfiguration;

        #endregion

        #region Constructors

        /// <summary>
        /// Leaves the path fields null, so the path box starts empty and Browse opens in the
        /// dialog's default folder.
        /// </summary>
        public Setup(string selectedLanguage)
        {
            InitializeComponent();
			resClass = new ResourceClass(selectedLanguage);
            UpdateUI();
        }

        /// <summary>
        /// Initializes the necessary components to configure the system.
        /// </summary>
        public Setup(string f6cpPath,string selectedLanguage, string xmlDBPath)
        {
            // The paths are stored after UpdateUI because they are only read after construction,
            // in Setup_Load, cmdBrowse_Click and F6CPPath.
            InitializeComponent();
            resClass = new ResourceClass(selectedLanguage);
            UpdateUI();
            this.f6cpPath = f6cpPath;
            this.xmlDbPath = xmlDBPath;
        }
        #endregion

        #region Public Properties

        public String F6CPPath
        {
            get
            {
                return this.f6cpPath;
            }
            set
            {
                this.f6cpPath = value;
            }
        }

        public CmdResult CommandResult
        {
            get
            {
                return commandResult;
            }
        }

        /// <summary>
        /// Set by the caller before ShowDialog, but Setup_Load replaces it through the combo
        /// handler whenever the stored index differs from the combo's starting index.
        /// </summary>
        public int SelectedSourceIndex
        {
            get { return selSourceIndex; }
            set { selSourceIndex = value; }
        }

        public string SelectedSource
        {
            get { return selectedSource; }
            set { selectedSource = value; }
        }

        /// <summary>
        /// Gets or sets the system configuration to access the required system configuration node.
        /// </summary>
        public int SystemConfiguration
        {
            get { return this.systemConfiguration; }
            set { this.systemConfiguration = value; }
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Performs the required load process and initializes items of f6cp setup.
        /// </summary>
        private void Setup_Load(object sender, System.EventArgs e)
        {
            txtFilePath.Text = f6cpPath;
            // Uses SystemConfiguration and the data path given to the constructor, so both must be
            // set before the form loads.
            _psmDataObject = PSMDataObject.GetInstance(systemConfiguration, this.xmlDbPath);
            // Setting the index raises cboSourceNames_SelectedIndexChanged, so SelectedSource
            // holds the stored scheme's text even if the user never opens the combo.
            cboSourceNames.SelectedIndex = _psmDataObject.relays.selectedSourceNamesIndex;
            // Brings the dialog to the front and puts focus on OK, so Enter or Esc acts on that
            // button at once.
            Activate();
            cmdOk.Focus();
        }

        /// <summary>
        /// Occurs when the user clicks cmdBrowse button.
        /// This function takes in the loads of f6cp.exe file when the user
        /// clicks cmdBrowse button. It shows warning message when the file that user
        /// has selected is other than file named F6ControlPanel.
        /// </summary>
        private void cmdBrowse_Click(object sender, System.EventArgs e)
        {
            OpenFileDialog dlgOpenFile = new OpenFileDialog();
            // The folder is everything before the last backslash, e.g. C:\Tools\app.exe opens in
            // C:\Tools; a path with no backslash, or only one at index 0, keeps the default
            // folder.
            string initialDir = f6cpPath;
            if (!string.IsNullOrEmpty(initialDir) && initialDir.LastIndexOf("\\") > 0)
                dlgOpenFile.InitialDirectory = initialDir.Substring(0, initialDir.LastIndexOf("\\"));
            dlgOpenFile.Filter = "Application files (*.exe)|*.exe";

            if (dlgOpenFile.ShowDialog() == DialogResult.OK)
            {
                string strFileName = dlgOpenFile.FileName;
                strFileName = System.IO.Path.GetFileName(strFileName);
                // Only the bare file name is compared, case-sensitively, so a differently cased
                // name is rejected and the text box keeps its old path.
                if (strFileName != "F6ControlPanel.exe")
                {
                    MessageBox.Show(resClass.m_ResourceManager.GetString("InvalidExe"), "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // The text box is disabled, so this line is the only way the user can change the
                // path.
                this.txtFilePath.Text = dlgOpenFile.FileName;
            }
        }

        /// <summary>
        /// Occurs when the user clicks cmdOk button
        /// This saves the f6cp path, close the setup form.
        /// </summary>
        private void cmdOk_Click(object sender, System.EventArgs e)
        {
            // The path comes from the text box, so an unchanged path and a browsed one both reach
            // F6CPPath.
            this.f6cpPath = this.txtFilePath.Text;
            commandResult = CmdResult.OK;
            selSourceIndex = cboSourceNames.SelectedIndex;
            selectedSource = cboSourceNames.Text;
            // Written into the data object loaded in Setup_Load; the caller also receives the
            // index through SelectedSourceIndex.
            _psmDataObject.relays.selectedSourceNamesIndex = cboSourceNames.SelectedIndex;
            this.Close();
        }

        /// <summary>
        /// Occurs when the user clicks cmdCancel button.
        /// This function close the setup form.
        /// </summary>
        private void cmdCancel_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// cmdBrowse_KeyPress occurs when key is pressed.
        /// </summary>
        private void cmdBrowse_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Each button handles Esc itself, closing with CommandResult still Cancel.
            if (e.KeyChar == 27) //ASCII value for Esc key
            {
                this.Close();
            }
        }

        /// <summary>
        /// cmdOk_KeyPress occurs when key is pressed.
        /// </summary>
        private void cmdOk_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 27) //ASCII value for Esc key
            {
                this.Close();
            }
        }

        /// <summary>
        /// Invokes when the cancel button key is pressed.
        /// </summary>
        private void cmdCancel_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 27) //ASCII value for Esc key
            {
                this.Close();
            }
        }

        #endregion
        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Setup));
            this.grpSetup = new System.Windows.Forms.GroupBox();
            this.cboSourceNames = new System.Windows.Forms.ComboBox();
            this.lblSourceNames = new System.Windows.Forms.Label();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.cmdOk = new System.Windows.Forms.Button();
            this.cmdBrowse = new System.Windows.Forms.Button();
            this.txtFilePath = new System.Windows.Forms.TextBox();
            this.lblF6CPFilePath = new System.Windows.Forms.Label();
            this.grpSetup.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpSetup
            // 
            this.grpSetup.Controls.Add(this.cboSourceNames);
            this.grpSetup.Controls.Add(this.lblSourceNames);
            this.grpSetup.Controls.Add(this.cmdCancel);
            this.grpSetup.Controls.Add(this.cmdOk);
            this.grpSetup.Controls.Add(this.cmdBrowse);
            this.grpSetup.Controls.Add(this.txtFilePath);
            this.grpSetup.Controls.Add(this.lblF6CPFilePath);
            this.grpSetup.Location = new System.Drawing.Point(8, 8);
            this.grpSetup.Name = "grpSetup";
            this.grpSetup.Size = new System.Drawing.Size(698, 136);
            this.grpSetup.TabIndex = 0;
            this.grpSetup.TabStop = false;
            // 
            // cboSourceNames
            // 
            this.cboSourceNames.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSourceNames.Items.AddRange(new object[] {
            "VA, VB, VC, IA, IB, IC",
            "VA, VB, VC, I1, I2, I3",
            "V1, V2, V3, I1, I2, I3"});
            this.cboSourceNames.Location = new System.Drawing.Point(197, 64);
            this.cboSourceNames.Name = "cboSourceNames";
            this.cboSourceNames.Size = new System.Drawing.Size(144, 21);
            this.cboSourceNames.TabIndex = 64;
            this.cboSourceNames.SelectedIndexChanged += new System.EventHandler(this.cboSourceNames_SelectedIndexChanged);
            // 
            // lblSourceNames
            // 
            this.lblSourceNames.Location = new System.Drawing.Point(4, 65);
            this.lblSourceNames.Name = "lblSourceNames";
            this.lblSourceNames.Size = new System.Drawing.Size(187, 16);
            this.lblSourceNames.TabIndex = 63;
            this.lblSourceNames.Text = "Source Name Scheme";
            this.lblSourceNames.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmdCancel
            // 
            this.cmdCancel.Location = new System.Drawing.Point(606, 102);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 24);
            this.cmdCancel.TabIndex = 1;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            this.cmdCancel.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cmdCancel_KeyPress);
            // 
            // cmdOk
            // 
            this.cmdOk.Location = new System.Drawing.Point(461, 102);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(75, 24);
            this.cmdOk.TabIndex = 0;
            this.cmdOk.Text = "Ok";
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            this.cmdOk.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cmdOk_KeyPress);
            // 
            // cmdBrowse
            // 
            this.cmdBrowse.Location = new System.Drawing.Point(606, 23);
            this.cmdBrowse.Name = "cmdBrowse";
            this.cmdBrowse.Size = new System.Drawing.Size(75, 23);
            this.cmdBrowse.TabIndex = 2;
            this.cmdBrowse.Text = "Browse...";
            this.cmdBrowse.Click += new System.EventHandler(this.cmdBrowse_Click);
            this.cmdBrowse.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cmdBrowse_KeyPress);
            // 
            // txtFilePath
            // 
            this.txtFilePath.Enabled = false;
            this.txtFilePath.Location = new System.Drawing.Point(197, 25);
            this.txtFilePath.Name = "txtFilePath";
            this.txtFilePath.ScrollBars = System.Windows.Forms.ScrollBars.Horizontal;
            this.txtFilePath.Size = new System.Drawing.Size(403, 20);
            this.txtFilePath.TabIndex = 3;
            // 
            // lblF6CPFilePath
            // 
            this.lblF6CPFilePath.Location = new System.Drawing.Point(45, 26);
            this.lblF6CPFilePath.Name = "lblF6CPFilePath";
            this.lblF6CPFilePath.Size = new System.Drawing.Size(146, 20);
            this.lblF6CPFilePath.TabIndex = 0;
            this.lblF6CPFilePath.Text = "F6CP File Path";
            this.lblF6CPFilePath.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // Setup
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(718, 152);
            this.Controls.Add(this.grpSetup);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Setup";
            this.Text = "Setup";
            this.Load += new System.EventHandler(this.Setup_Load);
            this.grpSetup.ResumeLayout(false);
            this.grpSetup.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion

        private void UpdateUI()
        {
            // Must run after InitializeComponent has created the controls; it overwrites their
            // designer texts using the UI culture ResourceClass set.
            lblSourceNames.Text = resClass.m_ResourceManager.GetString("lblSourceNames");
            cmdCancel.Text = resClass.m_ResourceManager.GetString("Cancel");
            cmdOk.Text = resClass.m_ResourceManager.GetString("Ok");
            cmdBrowse.Text = resClass.m_ResourceManager.GetString("Browse");
            lblF6CPFilePath.Text = resClass.m_ResourceManager.GetString("lblF6CPFilePath");
            this.Text = resClass.m_ResourceManager.GetString("SetupTitle");
        }

        private void cboSourceNames_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Updates both values on every change, including Setup_Load's preselection, so they
            // can hold a choice the user later cancels.
            selectedSource = cboSourceNames.Text;
            selSourceIndex = cboSourceNames.SelectedIndex;
        }

	}
}
