using System;
using System.Drawing;
using System.Windows.Forms;

namespace Obsaro.PSLib.UI
{
	/// <summary>
	/// The start-up launcher: up to three choices and Exit. Any button closes it with OK and sets
	/// Selection to that button's choice (Exit has none); Escape or closing the window gives
	/// Cancel.
	/// </summary>
	public class ObsaroMeatball : Form
	{
		private object[] m_aoChoices;
		private object m_oSelection;

		private Label lblTitle;
		private Label lblVersion;
		private Label lblUserID;
		private TextBox txtUserID;
		private CheckBox chkShowMeatball;
		private Button[] m_abtnChoices;
		private ToolTip toolTip1;

		public ObsaroMeatball(object[] aoChoices, string[] asLabels, string[] asTooltips, string sTitle, string sVersionText, string sShowMeatballText, bool bShowUserID)
		{
			m_aoChoices = aoChoices;
			InitializeComponent(asLabels.Length);

			lblTitle.Text = sTitle;
			lblVersion.Text = sVersionText;
			chkShowMeatball.Text = sShowMeatballText;
			chkShowMeatball.Checked = ProtSuite.SessionF6Preferences.ShowMeatballOnLastFormClose;
			lblUserID.Visible = txtUserID.Visible = bShowUserID;
			txtUserID.Text = ProtSuite.UserName;

			for (int i = 0; i < m_abtnChoices.Length; i++)
			{
				m_abtnChoices[i].Text = asLabels[i];
				m_abtnChoices[i].Tag = i;
				// A slot without a label is not offered.
				m_abtnChoices[i].Visible = !string.IsNullOrEmpty(asLabels[i]);
				toolTip1.SetToolTip(m_abtnChoices[i], asTooltips[i]);
				m_abtnChoices[i].Click += new EventHandler(btnChoice_Click);
			}
		}

		#region Properties
		/// <summary>
		/// The choice of the button that closed the launcher; null for Exit.
		/// </summary>
		public object Selection
		{
			get { return m_oSelection; }
		}

		public string Username
		{
			get { return txtUserID.Text.Trim(); }
		}

		public string VersionText
		{
			get { return lblVersion.Text; }
			set { lblVersion.Text = value; }
		}
		#endregion

		private void InitializeComponent(int cButtons)
		{
			this.lblTitle = new Label();
			this.lblVersion = new Label();
			this.lblUserID = new Label();
			this.txtUserID = new TextBox();
			this.chkShowMeatball = new CheckBox();
			this.toolTip1 = new ToolTip();
			this.SuspendLayout();

			this.lblTitle.Font = new Font("Tahoma", 20F, FontStyle.Bold);
			this.lblTitle.ForeColor = Color.Navy;
			this.lblTitle.Location = new Point(20, 16);
			this.lblTitle.Size = new Size(260, 80);
			this.lblTitle.Name = "lblTitle";

			this.lblVersion.Location = new Point(20, 100);
			this.lblVersion.Size = new Size(260, 56);
			this.lblVersion.Name = "lblVersion";

			m_abtnChoices = new Button[cButtons];
			for (int i = 0; i < cButtons; i++)
			{
				Button oButton = new Button();
				oButton.Name = "btnSelection" + (i + 1);
				oButton.Location = new Point(300, 20 + 44 * i);
				oButton.Size = new Size(180, 36);
				oButton.TabIndex = i;
				m_abtnChoices[i] = oButton;
				this.Controls.Add(oButton);
			}

			this.lblUserID.Text = "User ID";
			this.lblUserID.Location = new Point(20, 166);
			this.lblUserID.Size = new Size(60, 20);
			this.lblUserID.Name = "lblUserID";

			this.txtUserID.Location = new Point(84, 164);
			this.txtUserID.Size = new Size(196, 20);
			this.txtUserID.Name = "txtUserID";

			this.chkShowMeatball.Location = new Point(300, 200);
			this.chkShowMeatball.Size = new Size(180, 20);
			this.chkShowMeatball.Name = "chkShowMeatball";
			this.chkShowMeatball.CheckedChanged += new EventHandler(chkShowMeatball_CheckedChanged);

			this.Controls.Add(this.lblTitle);
			this.Controls.Add(this.lblVersion);
			this.Controls.Add(this.lblUserID);
			this.Controls.Add(this.txtUserID);
			this.Controls.Add(this.chkShowMeatball);

			this.BackColor = Color.AliceBlue;
			this.ClientSize = new Size(500, 230);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.KeyPreview = true;
			this.Name = "ObsaroMeatball";
			this.Text = Application.ProductName;
			this.ResumeLayout(false);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Escape)
			{
				m_oSelection = null;
				this.DialogResult = DialogResult.Cancel;
			}
			base.OnKeyDown(e);
		}

		private void btnChoice_Click(object sender, EventArgs e)
		{
			int ix = (int)((Button)sender).Tag;
			m_oSelection = m_aoChoices[ix];
			this.DialogResult = DialogResult.OK;
		}

		private void chkShowMeatball_CheckedChanged(object sender, EventArgs e)
		{
			ProtSuite.SessionF6Preferences.ShowMeatballOnLastFormClose = chkShowMeatball.Checked;
		}
	}
}
