using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace Obsaro.Forms
{
	/// <summary>
	/// Summary description for SaveOpenDialog.
	/// </summary>
	public class SaveOpenDialog : System.Windows.Forms.Form 
	{
		#region Controls
		
        private System.Windows.Forms.ComboBox cboSysConfigNames;
		private System.Windows.Forms.Label lblConfigName;
        private System.Windows.Forms.Button cmdOk;
        private System.Windows.Forms.Button cmdCancel;
		private System.ComponentModel.Container components = null;
		#endregion

		#region Local Variables
        private ArrayList configList;
        private ResourceClass resClass = null;
        private bool saveDialog = true;
        private CmdResult commandResult = CmdResult.Cancel;
        private string configName="";
		#endregion

		#region Constructors and overrides
        /// <summary>
        /// Every entry of configList is cast to string when the form loads. selectedLanguage
        /// chooses the resource strings used for the captions.
        /// </summary>
        public SaveOpenDialog(ArrayList configList, string selectedLanguage)
		{
            this.configList = configList;
            resClass = new ResourceClass(selectedLanguage);

			InitializeComponent();
			UpdateUI();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
        }
		#endregion
		
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SaveOpenDialog));
            this.cboSysConfigNames = new System.Windows.Forms.ComboBox();
            this.lblConfigName = new System.Windows.Forms.Label();
            this.cmdOk = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // cboSysConfigNames
            // 
            this.cboSysConfigNames.Location = new System.Drawing.Point(180, 24);
            this.cboSysConfigNames.Name = "cboSysConfigNames";
            this.cboSysConfigNames.Size = new System.Drawing.Size(168, 21);
            this.cboSysConfigNames.TabIndex = 0;
            this.cboSysConfigNames.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cboSysConfigNames_KeyPress);
            // 
            // lblConfigName
            // 
            this.lblConfigName.Location = new System.Drawing.Point(2, 24);
            this.lblConfigName.Name = "lblConfigName";
            this.lblConfigName.Size = new System.Drawing.Size(172, 23);
            this.lblConfigName.TabIndex = 3;
            this.lblConfigName.Text = "Configuration Name";
            this.lblConfigName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmdOk
            // 
            this.cmdOk.Location = new System.Drawing.Point(77, 64);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(75, 23);
            this.cmdOk.TabIndex = 4;
            this.cmdOk.Text = "Ok";
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.Location = new System.Drawing.Point(238, 64);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 23);
            this.cmdCancel.TabIndex = 5;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // SaveOpenDialog
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(378, 94);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOk);
            this.Controls.Add(this.lblConfigName);
            this.Controls.Add(this.cboSysConfigNames);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SaveOpenDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Save Open Dialog";
            this.Load += new System.EventHandler(this.SaveOpenDialog_Load);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.SaveOpenDialog_KeyPress);
            this.ResumeLayout(false);

		}
		#endregion
		#region Properties
        public bool SaveDialog
        {
            get
            {
                return saveDialog;
            }
            set
            {
                saveDialog = value;
            }
        }
        public CmdResult CommandResult
        {
            get
            {
                return commandResult;
            }
        }
        public string ConfigName
        {
            get
            {
                return configName;
            }
            set
            {
                configName = value;
            }
        }
		#endregion

		#region Private Functions and Events
		//--------------------- f o r m  l o a d -------------------------------
		// Description: This routine Populates Form
		// Parameters
		//	Sender  - System Generated object that represents this form
		//	e		- EventArgs
		//----------------------------------------------------------------------
        private void SaveOpenDialog_Load(object sender, System.EventArgs e)
        {
            for (int j = 0; j < configList.Count; j++)
                cboSysConfigNames.Items.Add((string)configList[j]);

            // SaveDialog is read only here, at Load, so it must be set before the dialog is shown.
            if (SaveDialog)
            {
                this.Text = "Save Configuration";
                // A save dialog allows typing a new name, while an open dialog only allows
                // choosing from the list.
                cboSysConfigNames.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            }
            else
            {
                this.Text = "Open Configuration";
                cboSysConfigNames.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            }
            // With an empty list nothing is selected and focus is not moved.
            if (configList.Count == 0)
                return;
            cboSysConfigNames.SelectedIndex = 0;
            Activate();
            cboSysConfigNames.Focus();

        }
		//--------------------- c m d O k _ C l i c k -------------------------------
		// Description: This routine handles the Event of a cmdOk being pressed
		// Parameters
		//	Sender  - System Generated object that represents this form
		//	e		- EventArgs
		//----------------------------------------------------------------------
        private void cmdOk_Click(object sender, System.EventArgs e)
        {
            configName = cboSysConfigNames.Text;
            // The mode is told apart by the title text set in Load. Changing either string breaks
            // the save checks.
            if (this.Text == "Save Configuration")
            {
                // The duplicate test compares the trimmed name and is case-sensitive, while
                // configName keeps the text exactly as typed.
                String tempItemFNAme = configName.Trim();
                foreach (string s in cboSysConfigNames.Items)
                {
                    if (tempItemFNAme == s)
                    {
                        // Yes continues to the remaining checks. No leaves the dialog open.
                        DialogResult res = MessageBox.Show(configName + " already exists do you want to OverWrite?", "Warning!", MessageBoxButtons.YesNo);
                        if (res == DialogResult.No)
                            return;
                        break;
                    
                    }
                }
                // The blank check comes after the duplicate search, so an all-space name still
                // reaches this message.
                if (tempItemFNAme == "")
                {
                    MessageBox.Show("File name should not be blank", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                    
                }
                //Check if Reseved Name - "default" / "DEFAULT" / "Default"
                if (tempItemFNAme.Equals("Default") || tempItemFNAme.Equals("default") || tempItemFNAme.Equals("DEFAULT"))
                {
                    MessageBox.Show(resClass.m_ResourceManager.GetString("IDS_PSM_FILENAME_DEFAULT")+" '"+tempItemFNAme+"'", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
 
                    return;
                }

                //Validate
                if (!ValidateFileName(tempItemFNAme))
                {
                    MessageBox.Show(resClass.m_ResourceManager.GetString("IDS_PSM_FILENAME_INVALID"), "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                commandResult = CmdResult.OK;
                Close();
            }
            else
            {
                commandResult = CmdResult.OK;
                Close();
            }
        }
		//----------------- V a l i d a t e  F i l e   n a m e ---------------------
		// Description: This function validate input string
		// Parameters : fName
		// Return Value : bool
		//--------------------------------------------------------------------------
       private bool ValidateFileName(string fName)
        {
            for (int i = 0; i < fName.Length; i++)
            {
                char ch = fName[i];
                // Rejects the ASCII punctuation ranges ! through , and / and : through @ and [
                // through ^ and ` and { through ~. Letters, digits, space, '-', '.', '_' and
                // non-ASCII characters pass. For example, "cfg-1_a" passes and "a:b" fails.
                if(((ch >= '!') && (ch <= ',')) ||((ch == '/')) ||((ch > '9') && (ch <= '@')) ||((ch >= '[') && (ch <= '^')) ||((ch == '`')) ||((ch >= '{') && (ch <= '~')))
                    return false;

            }
            return true;
           
        }
		//--------------------- c m d C a n c e l _ C l i c k -------------------------------
		// Description: This routine handles the Event of a cmdCancel being pressed
		// Parameters
		//	Sender  - System Generated object that represents this form
		//	e		- EventArgs
		//----------------------------------------------------------------------
        private void cmdCancel_Click(object sender, System.EventArgs e)
        {
            commandResult = CmdResult.Cancel;
            Close();
        }

		//-------------------- S a v e O p e n D i a l o g _ K e y P r e s s ---------------------
		// Description: This routine handles the Event of a SaveOpenDialog being Keypressed
		// Parameters
		//	Sender	- represents this form
		//	e		- KeyPressEventArgs
		//----------------------------------------------------------------------
        private void SaveOpenDialog_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // 27 is Escape. KeyPreview is true, so the form sees this key even while the combo box
            // has focus.
            if (e.KeyChar == (char)27)
            {
                commandResult = CmdResult.Cancel;
                Close();
            }
        }
		//-------------------- c b o S y s C o n f i g N a m e s _ K e y P r e s s ---------------------
		// Description: This routine handles the Event of a cboSysConfigNames being Keypressed
		// Parameters
		//	Sender	- represents this form
		//	e		- KeyPressEventArgs
		//----------------------------------------------------------------------
        private void cboSysConfigNames_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)27)
            {
                commandResult = CmdResult.Cancel;
                
                Close();
            }
            else if (e.KeyChar == (char)13)
            {
                e.Handled = true;
                cmdOk_Click(cmdOk, EventArgs.Empty);
            }
        }
		#endregion

		#region Private Functions
		//-------------------- U p d a t e U I ---------------------
		// Description: This routine Updates Screen
		//----------------------------------------------------------------------
        private void UpdateUI()
        {
            // The title set here is replaced in Load by the save or open caption.
            lblConfigName.Text = resClass.m_ResourceManager.GetString("ConfigName");
            cmdOk.Text = resClass.m_ResourceManager.GetString("Ok");
            cmdCancel.Text = resClass.m_ResourceManager.GetString("Cancel");
            this.Text = resClass.m_ResourceManager.GetString("SaveOpenDialog");
        }
		#endregion
	}
}
