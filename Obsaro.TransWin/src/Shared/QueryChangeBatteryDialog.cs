/*
 * Shows a dialog asking how to handle a battery setting and reports the user's choice. The
 * constructor builds the controls and then swaps the "$" placeholder texts for resource strings.
 * Callers may then set Caption and Message, show the form, and read Action, which converts the
 * DialogResult of the clicked button into an EBatteryChange value.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Obsaro.TransWin.LocalizedStrings;

namespace Obsaro.TransWin.Shared
{
	/// <summary>
	/// Returns values for buttons displayed on the Query Change battery dialog.
	/// </summary>
	public class QueryChangeBatteryDialog : Form
	{
		public enum EBatteryChange
		{
			TurnOff,
			LeaveAsIs,
			Change,
			Close
		}

		private System.ComponentModel.IContainer components;
		private Syncfusion.Windows.Forms.Tools.GradientPanel pnlGradient;
		private System.Windows.Forms.Label lblMessage;
		private Obsaro.UI.Shared.HintPanelButton btnChange;
		private Obsaro.UI.Shared.HintPanelButton btnAsIs;
		private Obsaro.UI.Shared.HintPanelButton btnOff;

		/// <summary>
		/// Sets the caption of the dialog.
		/// </summary>
		public string Caption
		{
			// Write-only; the value is replaced if set before the constructor finishes.
			set 
			{
				this.Text = value;
			}
		}

		/// <summary>
		/// Sets message to display at the top of the dialog.
		/// </summary>
		public string Message
		{
			set 
			{
				// lblMessage exists only after InitializeComponent, which the constructor runs
				// first, so this setter is usable on any constructed instance.
				lblMessage.Text = value;
			}
		}

		/// <summary>
		/// Gets what the action to take should be.
		/// </summary>
		public EBatteryChange Action
		{
			get
			{ 
				// Any result other than Yes or No maps to TurnOff, including closing the window
				// with its title-bar button.
				if (this.DialogResult == System.Windows.Forms.DialogResult.Yes) 
					return EBatteryChange.Change;
				else if (this.DialogResult == System.Windows.Forms.DialogResult.No) 
					return EBatteryChange.LeaveAsIs;
				else 
					return EBatteryChange.TurnOff;
			} 
		}

		/// <summary>
		/// Escape triggers btnAsIs (No, LeaveAsIs), while Enter triggers btnOff (Cancel, TurnOff).
		/// </summary>
		public QueryChangeBatteryDialog()
		{
			InitializeComponent();
			// Must run after InitializeComponent so the resource strings replace the "$" designer
			// texts; Caption and Message set after construction then override these.
			IntializeLiterals();
		}

		/// <summary>
		/// Loads the strings to be displayed from the resources
		/// </summary>
		private void IntializeLiterals()
		{
			this.Text					= SR.QueryBattChange_Caption;
			this.lblMessage.Text		= SR.QueryBattChange_Message;
			this.btnChange.Text			= SR.QueryBattChange_Change;
			this.btnAsIs.Text			= SR.QueryBattChange_AsIs;
			this.btnOff.Text			= SR.QueryBattChange_Off;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// The three buttons were created with components as their container, so disposing it
			// releases them too; this only happens on an explicit Dispose, not during
			// finalization.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Lays out a gradient panel filling the form, with the message above three buttons whose
		/// DialogResult values (Yes, No, Cancel) close the dialog and drive Action.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.pnlGradient = new Syncfusion.Windows.Forms.Tools.GradientPanel();
			this.lblMessage = new System.Windows.Forms.Label();
			this.btnChange = new Obsaro.UI.Shared.HintPanelButton(this.components);
			this.btnAsIs = new Obsaro.UI.Shared.HintPanelButton(this.components);
			this.btnOff = new Obsaro.UI.Shared.HintPanelButton(this.components);
			((System.ComponentModel.ISupportInitialize)(this.pnlGradient)).BeginInit();
			this.pnlGradient.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlGradient
			// 
			this.pnlGradient.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.BackwardDiagonal, System.Drawing.Color.FromArgb(224, 232, 239), System.Drawing.Color.AliceBlue);
			this.pnlGradient.BorderColor = System.Drawing.Color.Black;
			this.pnlGradient.Controls.Add(this.lblMessage);
			this.pnlGradient.Controls.Add(this.btnChange);
			this.pnlGradient.Controls.Add(this.btnAsIs);
			this.pnlGradient.Controls.Add(this.btnOff);
			this.pnlGradient.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlGradient.Font = new System.Drawing.Font("Tahoma", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.pnlGradient.Location = new System.Drawing.Point(0, 0);
			this.pnlGradient.Name = "pnlGradient";
			this.pnlGradient.Size = new System.Drawing.Size(899, 197);
			this.pnlGradient.TabIndex = 0;
			// 
			// lblMessage
			// 
			this.lblMessage.BackColor = System.Drawing.Color.Transparent;
			this.lblMessage.Location = new System.Drawing.Point(26, 23);
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.Size = new System.Drawing.Size(844, 69);
			this.lblMessage.TabIndex = 6;
			this.lblMessage.Text = "$The battery level in this new test plan differs from the present battery setting.  Please select one of the following actions.";
			this.lblMessage.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// btnChange
			// 
			this.btnChange.BackColor = System.Drawing.Color.FromArgb(212, 228, 250);
			this.btnChange.DialogResult = System.Windows.Forms.DialogResult.Yes;
			this.btnChange.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnChange.ForeColor = System.Drawing.Color.DarkBlue;
			this.btnChange.Location = new System.Drawing.Point(642, 119);
			this.btnChange.Name = "btnChange";
			this.btnChange.Size = new System.Drawing.Size(228, 33);
			this.btnChange.TabIndex = 4;
			this.btnChange.Text = "$Change Battery Voltage";
			this.btnChange.UseVisualStyleBackColor = true;
			// 
			// btnAsIs
			// 
			this.btnAsIs.BackColor = System.Drawing.Color.FromArgb(212, 228, 250);
			this.btnAsIs.DialogResult = System.Windows.Forms.DialogResult.No;
			this.btnAsIs.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnAsIs.ForeColor = System.Drawing.Color.DarkBlue;
			this.btnAsIs.Location = new System.Drawing.Point(379, 119);
			this.btnAsIs.Name = "btnAsIs";
			this.btnAsIs.Size = new System.Drawing.Size(228, 33);
			this.btnAsIs.TabIndex = 3;
			this.btnAsIs.Text = "$Leave Battery As Is";
			this.btnAsIs.UseVisualStyleBackColor = true;
			// 
			// btnOff
			// 
			this.btnOff.BackColor = System.Drawing.Color.FromArgb(212, 228, 250);
			this.btnOff.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnOff.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnOff.ForeColor = System.Drawing.Color.DarkBlue;
			this.btnOff.Location = new System.Drawing.Point(110, 119);
			this.btnOff.Name = "btnOff";
			this.btnOff.Size = new System.Drawing.Size(228, 33);
			this.btnOff.TabIndex = 2;
			this.btnOff.Text = "$Turn Battery Off";
			this.btnOff.UseVisualStyleBackColor = true;
			// 
			// QueryChangeBatteryDialog
			// 
			this.AcceptButton = this.btnOff;
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 18F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.AliceBlue;
			this.CancelButton = this.btnAsIs;
			this.ClientSize = new System.Drawing.Size(899, 197);
			this.Controls.Add(this.pnlGradient);
			this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "QueryChangeBatteryDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "$Regulatory Report - Pass/Fail Test Summary";
			((System.ComponentModel.ISupportInitialize)(this.pnlGradient)).EndInit();
			this.pnlGradient.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
