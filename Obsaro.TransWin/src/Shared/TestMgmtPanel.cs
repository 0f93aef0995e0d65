/*
 * A small user control that shows a test plan or results file name, a test name label, a test name
 * drop-down list and a manage button. Its properties pass straight through to those controls, so
 * reading or writing FileName and TestName reads or writes the label text. The tooltip and
 * visibility properties have only setters. Layout is handled by a FlowLayout attached to the
 * control.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Obsaro.UI.Shared;


namespace Obsaro.TransWin.Shared
{
	/// <summary>
	/// Provides a UI widget for test plan/results file list management.
	/// </summary>
	public class TestMgmtPanel : System.Windows.Forms.UserControl
	{
		#region Public properties

		/// <summary>
		/// The name of the test plan/results file.
		/// </summary>
		public string FileName
		{
			get { return this.lblFile.Text; }			
			set { this.lblFile.Text = value; }
		}

		/// <summary>
		/// The test name selected.
		/// </summary>
		public string TestName
		{
			get { return this.lblTestName.Text; }			
			set { this.lblTestName.Text = value; }
		}

		/// <summary>
		/// The combo box control.
		/// </summary>
		public ComboBox ComboTestName
		{
			// Returns the control itself, so callers work with its items and events directly; with
			// DropDownList style only listed items can be selected.
			get { return this.cmbTestName; }
		}

		/// <summary>
		/// The management button control.
		/// </summary>
		public HintPanelButton BtnManage
		{
			get { return this.btnManage; }
		}

		/// <summary>
		/// The file name's tool tip (may not be set).
		/// </summary>
		public string FileNameTT
		{
			// Write-only; the balloon tooltip is attached to the file label and replaces any
			// tooltip it had before.
			set { toolTip1.SetToolTip( lblFile, value );  }
		}

		/// <summary>
		/// True if the test name is visible, false otherwise.
		/// </summary>
		public bool TestNameVisible
		{
			set { this.lblTestName.Visible = value; }
		}

		/// <summary>
		/// True if the management button is visible, false otherwise.
		/// </summary>
		public bool BtnManageVisible
		{
			set { this.btnManage.Visible = value; }
		}

		#endregion

		#region Constructor and dispose

		/// <summary>
		/// Default constructor.
		/// </summary>
		public TestMgmtPanel()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();			
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Disposing the container disposes btnManage, flowLayout1 and toolTip1, which were all
			// created with it.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.lblFile = new System.Windows.Forms.Label();
			this.lblSpace = new System.Windows.Forms.Label();
			this.lblTestName = new System.Windows.Forms.Label();
			this.cmbTestName = new System.Windows.Forms.ComboBox();
			this.btnManage = new Obsaro.UI.Shared.HintPanelButton(this.components);
			this.flowLayout1 = new Syncfusion.Windows.Forms.Tools.FlowLayout(this.components);
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			((System.ComponentModel.ISupportInitialize)(this.flowLayout1)).BeginInit();
			this.SuspendLayout();
			// 
			// toolTip1
			// 
			this.toolTip1.IsBalloon = true;
			this.toolTip1.ShowAlways = true;
			// 
			// lblFile
			// 
			this.lblFile.AutoSize = true;
			this.lblFile.Location = new System.Drawing.Point(20, 6);
			this.lblFile.Name = "lblFile";
			this.lblFile.Size = new System.Drawing.Size(42, 17);
			this.lblFile.TabIndex = 25;
			this.lblFile.Text = "<file>";
			this.lblFile.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblSpace
			// 
			this.lblSpace.Location = new System.Drawing.Point(67, 14);
			this.lblSpace.Name = "lblSpace";
			this.lblSpace.Size = new System.Drawing.Size(1, 1);
			this.lblSpace.TabIndex = 24;
			this.lblSpace.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblTestName
			// 
			this.lblTestName.AutoSize = true;
			this.lblTestName.Location = new System.Drawing.Point(73, 6);
			this.lblTestName.Name = "lblTestName";
			this.lblTestName.Size = new System.Drawing.Size(44, 17);
			this.lblTestName.TabIndex = 23;
			this.lblTestName.Text = "$Test";
			this.lblTestName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// cmbTestName
			// 
			this.cmbTestName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbTestName.Font = new System.Drawing.Font("Tahoma", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cmbTestName.FormattingEnabled = true;
			this.cmbTestName.Location = new System.Drawing.Point(122, 3);
			this.cmbTestName.Name = "cmbTestName";
			this.cmbTestName.Size = new System.Drawing.Size(245, 24);
			this.cmbTestName.TabIndex = 22;
			// 
			// btnManage
			// 
			this.btnManage.BackColor = System.Drawing.SystemColors.ButtonFace;
			this.btnManage.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnManage.Font = new System.Drawing.Font("Tahoma", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnManage.Location = new System.Drawing.Point(178, 32);
			this.btnManage.Name = "btnManage";
			this.btnManage.Size = new System.Drawing.Size(30, 23);
			this.btnManage.TabIndex = 26;
			this.btnManage.Text = "...";
			this.btnManage.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.btnManage.UseVisualStyleBackColor = false;
			// 
			// flowLayout1
			// 
			this.flowLayout1.ContainerControl = this;
			this.flowLayout1.HorzFarMargin = 3;
			this.flowLayout1.HorzNearMargin = 3;
			this.flowLayout1.TopMargin = 3;
			// 
			// TestMgmtPanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.lblFile);
			this.Controls.Add(this.lblSpace);
			this.Controls.Add(this.lblTestName);
			this.Controls.Add(this.cmbTestName);
			this.Controls.Add(this.btnManage);
			this.Name = "TestMgmtPanel";
			this.Size = new System.Drawing.Size(387, 31);
			((System.ComponentModel.ISupportInitialize)(this.flowLayout1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label lblFile;
		private System.Windows.Forms.Label lblSpace;
		private System.Windows.Forms.Label lblTestName;
		private System.Windows.Forms.ComboBox cmbTestName;
		private HintPanelButton btnManage;
		private Syncfusion.Windows.Forms.Tools.FlowLayout flowLayout1;
		private ToolTip toolTip1;
	}
}
