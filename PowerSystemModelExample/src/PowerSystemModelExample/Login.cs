/*
 * Modal language picker shown before the standalone model opens. Changing the combo box selection
 * rebuilds the ResourceClass, which switches the thread's UI culture, and relabels the buttons and
 * title through UpdateUI. OK maps the selected index to a culture name in selectedLanguage and
 * sets buttonResult; the caller reads both fields after ShowDialog returns.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Obsaro.Forms;

namespace PowerSystemModelExample
{
	/// <summary>
	/// Select the language in which this stand-alone version of
    /// PSM needs to be opened.
	/// </summary>
	public class Login : System.Windows.Forms.Form
	{
        public enum BtnResult
        {
            OK,
            Cancel
        }
        /// <summary>
        /// Starts as Cancel, so closing the dialog in any way other than the OK button reports
        /// Cancel; the Cancel button itself is hidden by the designer setup.
        /// </summary>
        public Login.BtnResult buttonResult = Login.BtnResult.Cancel;
		private System.ComponentModel.IContainer components = null;	
        private ResourceClass resClass;
        private System.Windows.Forms.ComboBox cboSelectLanguage;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOk;
        public string selectedLanguage;

		public Login()
		{
            InitializeComponent();
            resClass = new ResourceClass("en-US");
            UpdateUI();
            // Changing the index from -1 to 0 raises SelectedIndexChanged, which rebuilds the
            // en-US resources and runs UpdateUI again, so the combo starts on English.
            cboSelectLanguage.SelectedIndex = 0;
		}
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Login));
            this.cboSelectLanguage = new System.Windows.Forms.ComboBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // cboSelectLanguage
            // 
            this.cboSelectLanguage.FormattingEnabled = true;
            this.cboSelectLanguage.Items.AddRange(new object[] {
            "English",
            "Français",
            "German"});
            this.cboSelectLanguage.Location = new System.Drawing.Point(97, 23);
            this.cboSelectLanguage.Name = "cboSelectLanguage";
            this.cboSelectLanguage.Size = new System.Drawing.Size(144, 21);
            this.cboSelectLanguage.TabIndex = 0;
            this.cboSelectLanguage.SelectedIndexChanged += new System.EventHandler(this.cboSelectLanguage_SelectedIndexChanged);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(275, 64);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(71, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Visible = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(129, 64);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "Ok";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // Login
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(348, 107);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.cboSelectLanguage);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Location = new System.Drawing.Point(40, 40);
            this.MinimizeBox = false;
            this.Name = "Login";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Select Language";
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Changes the language of Login form controls .
        /// </summary>
        private void UpdateUI()
        {
            try
            {
                // Lookups use the thread's current UI culture, which the last ResourceClass
                // constructor set; if a lookup throws, the remaining labels keep their previous
                // text.
                btnOk.Text = resClass.m_ResourceManager.GetString("Ok");
                btnCancel.Text = resClass.m_ResourceManager.GetString("Cancel");
                this.Text = resClass.m_ResourceManager.GetString("LoginTitle");
            }
            catch { }
        }

        /// <summary>
        /// To create PowerSystemModel object in selected language.
        /// </summary>
        private void btnOk_Click(object sender, System.EventArgs e)
        {
            buttonResult = BtnResult.OK;
            // Index order matches the combo items: 0 English gives en-US, 1 Français gives fr-FR,
            // 2 German gives de-DE; any other index, such as -1 with nothing selected, falls back
            // to en-US.
            if (cboSelectLanguage.SelectedIndex == 0)
                selectedLanguage = "en-US";
            else if (cboSelectLanguage.SelectedIndex == 1)
                selectedLanguage = "fr-FR";
            else if (cboSelectLanguage.SelectedIndex == 2)
                selectedLanguage = "de-DE";
            else
                selectedLanguage = "en-US";
            this.Close();
        }

        /// <summary>
        /// Changes the language of Login form controls on language changed in 
        /// combobox.
        /// </summary>
        private void cboSelectLanguage_SelectedIndexChanged(object sender,
            System.EventArgs e)
        {
            // Index -1 matches no branch, so the resources and labels stay as they were.
            if (cboSelectLanguage.SelectedIndex == 0)
            {
                resClass = new ResourceClass("en-US");
                UpdateUI();
            }
            else if (cboSelectLanguage.SelectedIndex == 1)
            {
                resClass = new ResourceClass("fr-FR");
                UpdateUI();
            }
            else if (cboSelectLanguage.SelectedIndex == 2)
            {
                resClass = new ResourceClass("de-DE");
                UpdateUI();
            }
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            buttonResult = BtnResult.Cancel;
            this.Close();
        }
    }
}
