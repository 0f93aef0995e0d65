/*
 * Shows a panel of checkboxes for choosing which screens go into a recording-test report; every
 * checkbox starts checked. The constructor builds the controls, replaces their placeholder "$"
 * texts with localized strings, then fills three tables inherited from the base class:
 * m_aaoGridsDB, m_aaoPlotsDB and m_aaoNotesDB. Each table row pairs one checkbox with a main tab
 * and a sub-tab. The Select all and Select none links share one handler, and ResyncToModel points
 * m_oTest at the current test.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;

namespace Obsaro.TransWin.Recording
{
	public class ReportDesigner : Obsaro.TransWin.Shared.ScreenshotReportDesignerBase
	{
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.CheckBox cbWiredInputs;
		private System.Windows.Forms.CheckBox cbRecording;
		private System.Windows.Forms.CheckBox cbResultPlots;
		private System.Windows.Forms.CheckBox cbResultNotes;
		private System.Windows.Forms.LinkLabel btnSelectNone;
		private System.Windows.Forms.LinkLabel btnSelectAll;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The order matters: both later calls read checkbox fields that only InitializeComponent
		/// creates, so calling them earlier would fail on null fields or store null checkboxes in
		/// the tables.
		/// </summary>
		public ReportDesigner()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			InitializeLiterals();

			InitializeDBs();
			
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The designer container is released only on an explicit Dispose; base.Dispose runs on
			// both paths.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.btnSelectNone = new System.Windows.Forms.LinkLabel();
			this.btnSelectAll = new System.Windows.Forms.LinkLabel();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.cbWiredInputs = new System.Windows.Forms.CheckBox();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.cbRecording = new System.Windows.Forms.CheckBox();
			this.cbResultPlots = new System.Windows.Forms.CheckBox();
			this.cbResultNotes = new System.Windows.Forms.CheckBox();
			this.groupBox1.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.btnSelectNone);
			this.groupBox1.Controls.Add(this.btnSelectAll);
			this.groupBox1.Controls.Add(this.groupBox3);
			this.groupBox1.Controls.Add(this.groupBox4);
			this.groupBox1.Font = new System.Drawing.Font("Tahoma", 10.04651F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.groupBox1.ForeColor = System.Drawing.Color.Navy;
			this.groupBox1.Location = new System.Drawing.Point(8, 8);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(760, 376);
			this.groupBox1.TabIndex = 5;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "$Select what to include";
			// 
			// btnSelectNone
			// 
			this.btnSelectNone.Font = new System.Drawing.Font("Tahoma", 8.930233F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnSelectNone.Location = new System.Drawing.Point(167, 327);
			this.btnSelectNone.Name = "btnSelectNone";
			this.btnSelectNone.Size = new System.Drawing.Size(160, 24);
			this.btnSelectNone.TabIndex = 12;
			this.btnSelectNone.TabStop = true;
			this.btnSelectNone.Text = "$Select none";
			this.btnSelectNone.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnSelectNone.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.btnSelect_Clicked);
			// 
			// btnSelectAll
			// 
			this.btnSelectAll.Font = new System.Drawing.Font("Tahoma", 8.930233F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnSelectAll.Location = new System.Drawing.Point(23, 327);
			this.btnSelectAll.Name = "btnSelectAll";
			this.btnSelectAll.Size = new System.Drawing.Size(120, 24);
			this.btnSelectAll.TabIndex = 11;
			this.btnSelectAll.TabStop = true;
			this.btnSelectAll.Text = "$Select all";
			this.btnSelectAll.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnSelectAll.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.btnSelect_Clicked);
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.cbWiredInputs);
			this.groupBox3.Font = new System.Drawing.Font("Tahoma", 8.930233F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.groupBox3.ForeColor = System.Drawing.Color.Navy;
			this.groupBox3.Location = new System.Drawing.Point(17, 37);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(720, 75);
			this.groupBox3.TabIndex = 9;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "$Recording Plan";
			// 
			// cbWiredInputs
			// 
			this.cbWiredInputs.Checked = true;
			this.cbWiredInputs.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbWiredInputs.Location = new System.Drawing.Point(64, 35);
			this.cbWiredInputs.Name = "cbWiredInputs";
			this.cbWiredInputs.Size = new System.Drawing.Size(224, 24);
			this.cbWiredInputs.TabIndex = 4;
			this.cbWiredInputs.Text = "$Wired inputs";
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.cbRecording);
			this.groupBox4.Controls.Add(this.cbResultPlots);
			this.groupBox4.Controls.Add(this.cbResultNotes);
			this.groupBox4.Font = new System.Drawing.Font("Tahoma", 8.930233F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.groupBox4.ForeColor = System.Drawing.Color.Navy;
			this.groupBox4.Location = new System.Drawing.Point(17, 128);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(720, 96);
			this.groupBox4.TabIndex = 10;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "$Test Results";
			// 
			// cbRecording
			// 
			this.cbRecording.BackColor = System.Drawing.Color.AliceBlue;
			this.cbRecording.Checked = true;
			this.cbRecording.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbRecording.ForeColor = System.Drawing.Color.Navy;
			this.cbRecording.Location = new System.Drawing.Point(368, 32);
			this.cbRecording.Name = "cbRecording";
			this.cbRecording.Size = new System.Drawing.Size(224, 24);
			this.cbRecording.TabIndex = 15;
			this.cbRecording.Text = "$Recording setup";
			this.cbRecording.UseVisualStyleBackColor = false;
			// 
			// cbResultPlots
			// 
			this.cbResultPlots.BackColor = System.Drawing.Color.AliceBlue;
			this.cbResultPlots.Checked = true;
			this.cbResultPlots.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbResultPlots.ForeColor = System.Drawing.Color.Navy;
			this.cbResultPlots.Location = new System.Drawing.Point(368, 56);
			this.cbResultPlots.Name = "cbResultPlots";
			this.cbResultPlots.Size = new System.Drawing.Size(328, 24);
			this.cbResultPlots.TabIndex = 8;
			this.cbResultPlots.Text = "$Signal plots (recorded)";
			this.cbResultPlots.UseVisualStyleBackColor = false;
			// 
			// cbResultNotes
			// 
			this.cbResultNotes.Checked = true;
			this.cbResultNotes.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbResultNotes.Location = new System.Drawing.Point(64, 32);
			this.cbResultNotes.Name = "cbResultNotes";
			this.cbResultNotes.Size = new System.Drawing.Size(271, 24);
			this.cbResultNotes.TabIndex = 4;
			this.cbResultNotes.Text = "$Notes";
			// 
			// ReportDesigner
			// 
			this.BackColor = System.Drawing.Color.AliceBlue;
			this.Controls.Add(this.groupBox1);
			this.Name = "ReportDesigner";
			this.Size = new System.Drawing.Size(1016, 624);
			this.groupBox1.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.groupBox4.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Both links use this handler, so the sender decides the state: true for btnSelectAll and
		/// false for btnSelectNone.
		/// </summary>
		private void btnSelect_Clicked( object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e )
		{
			SetAllCheckboxChecked( sender == btnSelectAll );
		}

		protected override void ResyncToModel()
		{
			// This reads TWDispatcher.Test each time, so it picks up whatever test is current when
			// a resync is requested.
			m_oTest = TWDispatcher.Test;
		}

		/// <summary>
		/// Initializes the databases so the checkboxes can be
		/// matched with the appropriate screenshot
		/// </summary>
		private void InitializeDBs()
		{
			// Each row holds {checkbox, main tab, sub-tab}. Here both rows point at the TestPlan
			// main tab, even though cbRecording sits in the Test Results group box on screen.
			m_aaoGridsDB = new object[2][] {
				new object[3] { cbWiredInputs, 
								Obsaro.TransWin.Shared.ESharedMainTabs.TestPlan,
								Obsaro.TransWin.Shared.ESharedTestPlanTab.WiredInputs },
				new object[3] { cbRecording, 
								Obsaro.TransWin.Shared.ESharedMainTabs.TestPlan,
								Obsaro.TransWin.Shared.ESharedTestPlanTab.Recording }
			};

			m_aaoPlotsDB = new object[1][] {
				new object[3] { cbResultPlots, 
								Obsaro.TransWin.Shared.ESharedMainTabs.TestResults,
								Obsaro.TransWin.Shared.ESharedTestResultsTab.Plots }
			};

			m_aaoNotesDB = new object[1][] {
				new object[3] { cbResultNotes, 
								Obsaro.TransWin.Shared.ESharedMainTabs.TestResults,
								Obsaro.TransWin.Shared.ESharedTestResultsTab.Notes }
			};
		}

		/// <summary>
		/// Initializes all literals that appear on screen
		/// </summary>
		private void InitializeLiterals()
        {
			groupBox1.Text = LocalizedStrings.SR.ReportDes_SelectWhatToInclude;
			btnSelectNone.Text = LocalizedStrings.SR.ReportDes_SelectNone;
			btnSelectAll.Text = LocalizedStrings.SR.ReportDes_SelectAll;
			groupBox3.Text = LocalizedStrings.SR.ReportDes_RecordingPlan;
			cbWiredInputs.Text = LocalizedStrings.SR.ReportDes_WiredInputs;
			groupBox4.Text = LocalizedStrings.SR.ReportDes_TestResult;
			cbRecording.Text = LocalizedStrings.SR.ReportDes_RecordingSetup;
			cbResultPlots.Text = LocalizedStrings.SR.ReportDes_SignalPlotsRecorded;
			cbResultNotes.Text = LocalizedStrings.SR.ReportDes_Notes;
		}
	}
}
