/*
 * A fixed-size modal form that asks for one custom-units string. The designer puts placeholder
 * texts starting with "$" on the controls, and the constructor then swaps in localized strings. OK
 * and Cancel each carry a DialogResult and are bound to Enter and Esc, so the caller checks the
 * result of ShowDialog and then reads CustomUnits.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Obsaro.TransWin.Shared
{
	public class CustomUnitsDialog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Label lblCustomUnits;
		private System.Windows.Forms.TextBox txtCustomUnits;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Returns the box's text untrimmed. It is empty when nothing was typed, and it can be read
		/// after either OK or Cancel, so callers should check the DialogResult first.
		/// </summary>
		public string CustomUnits
		{
			get { return txtCustomUnits.Text; }
		}

		public CustomUnitsDialog()
		{
			InitializeComponent();
			// Must run after InitializeComponent, because it overwrites texts on controls that are
			// created only there.
			InitializeLiterals();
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
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.lblCustomUnits = new System.Windows.Forms.Label();
			this.txtCustomUnits = new System.Windows.Forms.TextBox();
			this.SuspendLayout();

			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(85, 67);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(84, 30);
			this.btnOK.TabIndex = 2;
			this.btnOK.Text = "$OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(187, 67);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(84, 30);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "$Cancel";
			// 
			// lblCustomUnits
			// 
			this.lblCustomUnits.Font = new System.Drawing.Font("Tahoma", 11.16279f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblCustomUnits.Location = new System.Drawing.Point(28, 24);
			this.lblCustomUnits.Name = "lblCustomUnits";
			this.lblCustomUnits.Size = new System.Drawing.Size(144, 25);
			this.lblCustomUnits.TabIndex = 0;
			this.lblCustomUnits.Text = "$Custom units";
			this.lblCustomUnits.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtCustomUnits
			// 
			this.txtCustomUnits.Location = new System.Drawing.Point(175, 25);
			this.txtCustomUnits.Name = "txtCustomUnits";
			this.txtCustomUnits.Size = new System.Drawing.Size(96, 25);
			this.txtCustomUnits.TabIndex = 1;
			// 
			// CustomUnitsDialog
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.AliceBlue;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(302, 153);
			this.ControlBox = false;
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.txtCustomUnits,
																		  this.lblCustomUnits,
																		  this.btnCancel,
																		  this.btnOK});
			this.Font = new System.Drawing.Font("Tahoma", 8.930233f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CustomUnitsDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "$Enter Custom Units";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		#region Helper Methods

		private void InitializeLiterals()
		{
			this.btnOK.Text = CysaRo.LocalizedStrings.SR.BtnOK;
			this.btnCancel.Text = CysaRo.LocalizedStrings.SR.BtnCancel;

			this.Text = Obsaro.TransWin.LocalizedStrings.SR.CustomUnitsCaption;
			this.lblCustomUnits.Text = Obsaro.TransWin.LocalizedStrings.SR.CustomUnitsLabel;
		}

		#endregion

		#region Event Handlers

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// The button's DialogResult of OK already ends a modal dialog, so this explicit Close
			// only repeats that outcome.
			this.Close();
		}

		#endregion
	}
}
