/*
 * Shows an about box without minimize or maximize buttons, whose designer texts are replaced by
 * localized strings right after construction; the OK button simply closes it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Obsaro.Forms
{
	/// <summary>
	/// Summary description for About.
	/// </summary>
	public class About : System.Windows.Forms.Form
	{
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label lblVersion;
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.Button cmdOk;
        private System.Windows.Forms.PictureBox picObsaro;
        private ResourceClass resClass;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

        /// <summary>
        /// InitializeComponent must run first because UpdateUI writes into the labels it creates,
        /// and the ResourceClass must exist before UpdateUI reads through it; building it also
        /// switches the thread's UI culture.
        /// </summary>
        public About(string selectedLanguage)
        {
            InitializeComponent();
            resClass = new ResourceClass(selectedLanguage);
            UpdateUI();
        }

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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(About));
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblVersion = new System.Windows.Forms.Label();
            this.lblDescription = new System.Windows.Forms.Label();
            this.cmdOk = new System.Windows.Forms.Button();
            this.picObsaro = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.picObsaro)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Location = new System.Drawing.Point(72, 24);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(212, 16);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "Power System Model";
            // 
            // lblVersion
            // 
            this.lblVersion.Location = new System.Drawing.Point(69, 56);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(267, 32);
            this.lblVersion.TabIndex = 1;
            this.lblVersion.Text = "Power System Model Beta Version 1.0 Build 0023";
            // 
            // lblDescription
            // 
            this.lblDescription.Location = new System.Drawing.Point(72, 97);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(264, 48);
            this.lblDescription.TabIndex = 2;
            this.lblDescription.Text = "Copyright © 2002-2009 Obsaro Engineering Company. All rights reserved. This progra" +
                "m is protected by U.S. and International Copyright Laws.";
            // 
            // cmdOk
            // 
            this.cmdOk.Location = new System.Drawing.Point(264, 160);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(75, 23);
            this.cmdOk.TabIndex = 3;
            this.cmdOk.Text = "&Ok";
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // picObsaro
            // 
            this.picObsaro.Image = ((System.Drawing.Image)(resources.GetObject("picObsaro.Image")));
            this.picObsaro.Location = new System.Drawing.Point(8, 24);
            this.picObsaro.Name = "picObsaro";
            this.picObsaro.Size = new System.Drawing.Size(48, 48);
            this.picObsaro.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picObsaro.TabIndex = 4;
            this.picObsaro.TabStop = false;
            // 
            // About
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(368, 197);
            this.Controls.Add(this.picObsaro);
            this.Controls.Add(this.cmdOk);
            this.Controls.Add(this.lblDescription);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.lblTitle);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "About";
            this.Text = "About Power System Model";
            ((System.ComponentModel.ISupportInitialize)(this.picObsaro)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

        #region Private methods "UpdateUI", "cmdOk_Click"

        /// <summary>
        /// Replaces the designer's English defaults; the title label reads the shared "PSM" key
        /// rather than one named after the label.
        /// </summary>
        private void UpdateUI()
        {
            lblTitle.Text = resClass.m_ResourceManager.GetString("PSM");
            lblVersion.Text = resClass.m_ResourceManager.GetString("lblVersion");
            lblDescription.Text = resClass.m_ResourceManager.GetString("lblDescription");
            cmdOk.Text = resClass.m_ResourceManager.GetString("Ok");
            this.Text = resClass.m_ResourceManager.GetString("AboutTitle");
        }

        /// <summary>
        /// Closing is the only action; the form hands no result back to its caller.
        /// </summary>
        private void cmdOk_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        #endregion

    }
}
