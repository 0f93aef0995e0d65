/*
 * Shows a block of text in a modal dialog, in a multiline, non-wrapping text box that scrolls both
 * ways, and hands the text box contents back to the caller once the dialog closes.
 */
using System.Windows.Forms;
using System.ComponentModel;
using Obsaro.UI.Shared;
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;
using System.Drawing;
using Obsaro.PSLib;
using Obsaro.F6.Model;
using Obsaro.F6.IO;
using CysaRo.LocalizedStrings;
using Obsaro.PSLib.LocalizedStrings;
using Obsaro.Util;
using static Obsaro.F6.F6Shared;

namespace Obsaro.PSLib.UI
{
	public class LogViewer : System.Windows.Forms.Form
	{
		#region Fields
		private System.ComponentModel.IContainer components = null;
		private Obsaro.UI.Shared.HintPanelButton btnOK;
		private System.Windows.Forms.GroupBox grpDefault;
		private System.Windows.Forms.TextBox txtText;
		#endregion Fields

		#region Properties
		#endregion Properties

		#region C-tor
		public LogViewer()
		{
			InitializeComponent();
			IntializeLiterals();
		}
		#endregion C-tor

		#region Overridden Methods
		#endregion Overridden Methods

		#region Public Methods
		/// <summary>
		/// value must not be null, since its Length is read first. The text box is capped at the
		/// incoming length, so edits can never make the text longer than it was.
		/// </summary>
		public DialogResult View(string title, ref string value)
		{
			txtText.MaxLength = value.Length;
			txtText.Text = value;
			this.Text = title;
			DialogResult result = this.ShowDialog();
			// Copied back whatever the dialog result is, so the caller must check the returned
			// result to tell OK apart from a window closed some other way.
			value = txtText.Text;
			return result;
		}
		#endregion Public Methods

		#region Private Methods
		private void IntializeLiterals()
		{
			btnOK.Text = CysaRo.LocalizedStrings.SR.BtnOK;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.btnOK = new Obsaro.UI.Shared.HintPanelButton(this.components);
			this.grpDefault = new System.Windows.Forms.GroupBox();
			this.txtText = new System.Windows.Forms.TextBox();
			this.grpDefault.SuspendLayout();
			this.SuspendLayout();
			this.btnOK.BackColor = System.Drawing.Color.FromArgb(212, 228, 250);
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Font = new System.Drawing.Font("Arial", 9.75F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Bold)), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnOK.ForeColor = System.Drawing.Color.DarkBlue;
			this.btnOK.Location = new System.Drawing.Point(324, 673);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(100, 30);
			this.btnOK.TabIndex = 9;
			this.btnOK.Text = "$OK";
			this.btnOK.UseVisualStyleBackColor = true;
			// 
			// grpDefault
			// 
			this.grpDefault.BackColor = System.Drawing.Color.FromArgb(255, 240, 225);
			this.grpDefault.Controls.Add(this.txtText);
			this.grpDefault.Location = new System.Drawing.Point(12, 12);
			this.grpDefault.Name = "grpDefault";
			this.grpDefault.Size = new System.Drawing.Size(756, 646);
			this.grpDefault.TabIndex = 10;
			this.grpDefault.TabStop = false;
			// 
			// txtText
			// 
			this.txtText.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtText.Location = new System.Drawing.Point(20, 22);
			this.txtText.Multiline = true;
			this.txtText.Name = "txtText";
			this.txtText.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.txtText.Size = new System.Drawing.Size(718, 602);
			this.txtText.TabIndex = 0;
			this.txtText.WordWrap = false;
			// 
			// LogViewer
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.FromArgb(223, 227, 239);
			this.ClientSize = new System.Drawing.Size(780, 721);
			this.Controls.Add(this.grpDefault);
			this.Controls.Add(this.btnOK);
			this.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "LogViewer";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "$View Log";
			this.grpDefault.ResumeLayout(false);
			this.grpDefault.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion Private Methods
	}
}
