/*
 * Shows a panel of checkboxes for choosing which test-plan and test-result screens go into a
 * state-simulation report. It follows the same scheme as the recording designer but has eleven
 * checkboxes, all checked at start. The constructor creates the controls, swaps the "$"
 * placeholder texts for localized strings, and fills the grids, plots and notes tables. In those
 * tables each row pairs a checkbox with a main tab and a sub-tab. ResyncToModel takes the current
 * test from the control's Dispatcher rather than from a static dispatcher.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Obsaro.TransWin.StateSimulation
{
	public class ReportDesigner : Obsaro.TransWin.Shared.ScreenshotReportDesignerBase
	{
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.CheckBox cbPlanNotes;
		private System.Windows.Forms.CheckBox cbWiredOutputs;
		private System.Windows.Forms.CheckBox cbWiredInputs;
		private System.Windows.Forms.CheckBox cbPlanPlots;
		private System.Windows.Forms.CheckBox CbTimers;
		private System.Windows.Forms.CheckBox cbStates;
		private System.Windows.Forms.CheckBox cbSources;
		private System.Windows.Forms.CheckBox cbRecording;
		private System.Windows.Forms.CheckBox cbTabulation;
		private System.Windows.Forms.CheckBox cbResultPlots;
		private System.Windows.Forms.CheckBox cbResultNotes;
		private System.Windows.Forms.LinkLabel btnSelectNone;
		private System.Windows.Forms.LinkLabel btnSelectAll;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// InitializeComponent must run first, because both later calls dereference the checkbox
		/// fields it assigns.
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
			// Only managed designer components are released here, and only when disposing is true.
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
			this.cbPlanNotes = new System.Windows.Forms.CheckBox();
			this.cbWiredOutputs = new System.Windows.Forms.CheckBox();
			this.cbWiredInputs = new System.Windows.Forms.CheckBox();
			this.cbPlanPlots = new System.Windows.Forms.CheckBox();
			this.CbTimers = new System.Windows.Forms.CheckBox();
			this.cbStates = new System.Windows.Forms.CheckBox();
			this.cbSources = new System.Windows.Forms.CheckBox();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.cbRecording = new System.Windows.Forms.CheckBox();
			this.cbTabulation = new System.Windows.Forms.CheckBox();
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
			this.groupBox1.TabIndex = 5;
			this.groupBox1.Size = new System.Drawing.Size(760, 456);
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "$Select what to include";
			// 
			// btnSelectNone
			// 
			this.btnSelectNone.Font = new System.Drawing.Font("Tahoma", 8.930233F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnSelectNone.Location = new System.Drawing.Point(167, 419);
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
			this.btnSelectAll.Location = new System.Drawing.Point(23, 419);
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
			this.groupBox3.Controls.Add(this.cbPlanNotes);
			this.groupBox3.Controls.Add(this.cbWiredOutputs);
			this.groupBox3.Controls.Add(this.cbWiredInputs);
			this.groupBox3.Controls.Add(this.cbPlanPlots);
			this.groupBox3.Controls.Add(this.CbTimers);
			this.groupBox3.Controls.Add(this.cbStates);
			this.groupBox3.Controls.Add(this.cbSources);
			this.groupBox3.Font = new System.Drawing.Font("Tahoma", 8.930233F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.groupBox3.ForeColor = System.Drawing.Color.Navy;
			this.groupBox3.Location = new System.Drawing.Point(17, 37);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(720, 184);
			this.groupBox3.TabIndex = 9;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "$State Simulation Test Plan";
			// 
			// cbPlanNotes
			// 
			this.cbPlanNotes.BackColor = System.Drawing.Color.AliceBlue;
			this.cbPlanNotes.Checked = true;
			this.cbPlanNotes.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbPlanNotes.ForeColor = System.Drawing.Color.Navy;
			this.cbPlanNotes.Location = new System.Drawing.Point(368, 120);
			this.cbPlanNotes.Name = "cbPlanNotes";
			this.cbPlanNotes.Size = new System.Drawing.Size(224, 24);
			this.cbPlanNotes.TabIndex = 13;
			this.cbPlanNotes.Text = "$Notes";
			this.cbPlanNotes.UseVisualStyleBackColor = false;
			// 
			// cbWiredOutputs
			// 
			this.cbWiredOutputs.Checked = true;
			this.cbWiredOutputs.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbWiredOutputs.Location = new System.Drawing.Point(64, 88);
			this.cbWiredOutputs.Name = "cbWiredOutputs";
			this.cbWiredOutputs.Size = new System.Drawing.Size(224, 24);
			this.cbWiredOutputs.TabIndex = 12;
			this.cbWiredOutputs.Text = "$Wired outputs";
			// 
			// cbWiredInputs
			// 
			this.cbWiredInputs.Checked = true;
			this.cbWiredInputs.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbWiredInputs.Location = new System.Drawing.Point(64, 56);
			this.cbWiredInputs.Name = "cbWiredInputs";
			this.cbWiredInputs.Size = new System.Drawing.Size(224, 24);
			this.cbWiredInputs.TabIndex = 10;
			this.cbWiredInputs.Text = "$Wired inputs";
			// 
			// cbPlanPlots
			// 
			this.cbPlanPlots.BackColor = System.Drawing.Color.AliceBlue;
			this.cbPlanPlots.Checked = true;
			this.cbPlanPlots.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbPlanPlots.ForeColor = System.Drawing.Color.Navy;
			this.cbPlanPlots.Location = new System.Drawing.Point(368, 152);
			this.cbPlanPlots.Name = "cbPlanPlots";
			this.cbPlanPlots.Size = new System.Drawing.Size(224, 24);
			this.cbPlanPlots.TabIndex = 9;
			this.cbPlanPlots.Text = "$Signal plots (predicted)";
			this.cbPlanPlots.UseVisualStyleBackColor = false;
			// 
			// CbTimers
			// 
			this.CbTimers.BackColor = System.Drawing.Color.AliceBlue;
			this.CbTimers.Checked = true;
			this.CbTimers.CheckState = System.Windows.Forms.CheckState.Checked;
			this.CbTimers.ForeColor = System.Drawing.Color.Navy;
			this.CbTimers.Location = new System.Drawing.Point(64, 152);
			this.CbTimers.Name = "CbTimers";
			this.CbTimers.Size = new System.Drawing.Size(224, 24);
			this.CbTimers.TabIndex = 8;
			this.CbTimers.Text = "$Timers";
			this.CbTimers.UseVisualStyleBackColor = false;
			// 
			// cbStates
			// 
			this.cbStates.BackColor = System.Drawing.Color.AliceBlue;
			this.cbStates.Checked = true;
			this.cbStates.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbStates.ForeColor = System.Drawing.Color.Navy;
			this.cbStates.Location = new System.Drawing.Point(64, 120);
			this.cbStates.Name = "cbStates";
			this.cbStates.Size = new System.Drawing.Size(224, 24);
			this.cbStates.TabIndex = 7;
			this.cbStates.Text = "$States";
			this.cbStates.UseVisualStyleBackColor = false;
			// 
			// cbSources
			// 
			this.cbSources.Checked = true;
			this.cbSources.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbSources.Location = new System.Drawing.Point(64, 24);
			this.cbSources.Name = "cbSources";
			this.cbSources.Size = new System.Drawing.Size(224, 24);
			this.cbSources.TabIndex = 5;
			this.cbSources.Text = "$Sources";
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.cbRecording);
			this.groupBox4.Controls.Add(this.cbTabulation);
			this.groupBox4.Controls.Add(this.cbResultPlots);
			this.groupBox4.Controls.Add(this.cbResultNotes);
			this.groupBox4.Font = new System.Drawing.Font("Tahoma", 8.930233F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.groupBox4.ForeColor = System.Drawing.Color.Navy;
			this.groupBox4.Location = new System.Drawing.Point(17, 229);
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
			// cbTabulation
			// 
			this.cbTabulation.BackColor = System.Drawing.Color.AliceBlue;
			this.cbTabulation.Checked = true;
			this.cbTabulation.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbTabulation.ForeColor = System.Drawing.Color.Navy;
			this.cbTabulation.Location = new System.Drawing.Point(64, 32);
			this.cbTabulation.Name = "cbTabulation";
			this.cbTabulation.Size = new System.Drawing.Size(263, 24);
			this.cbTabulation.TabIndex = 12;
			this.cbTabulation.Text = "$Tabulation";
			this.cbTabulation.UseVisualStyleBackColor = false;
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
			this.cbResultNotes.Location = new System.Drawing.Point(64, 56);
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
			this.Size = new System.Drawing.Size(1008, 664);
			this.groupBox1.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.groupBox4.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		protected override void ResyncToModel()
		{
			// The cast assumes Dispatcher is a TransWinDispatcherBase. Any other type throws
			// InvalidCastException, and a null Dispatcher throws when Test is read.
			m_oTest = ((Obsaro.TransWin.Shared.TransWinDispatcherBase)this.Dispatcher).Test;
		}

		/// <summary>
		/// The same handler serves both links: clicking btnSelectAll passes true, and clicking
		/// btnSelectNone passes false.
		/// </summary>
		private void btnSelect_Clicked( object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e )
		{
			SetAllCheckboxChecked( sender == btnSelectAll );
		}

		/// <summary>
		/// Initializes the databases so the checkboxes can be
		/// matched with the appropriate screenshot
		/// </summary>
		private void InitializeDBs()
		{
			// There are seven grid rows of {checkbox, main tab, sub-tab}. Only cbTabulation maps
			// to the TestResults main tab. cbRecording maps to the TestPlan Recording sub-tab,
			// even though it is shown inside the Test Results group box. The cbWiredOutputs row
			// takes its sub-tab from ETestPlanTab instead of the shared enum.
			m_aaoGridsDB = new object[7][] {
				new object[3] { cbTabulation, 
								Obsaro.TransWin.Shared.ESharedMainTabs.TestResults,
								Obsaro.TransWin.Shared.ESharedTestResultsTab.Tabulation },
				new object[3] { CbTimers, 
								Obsaro.TransWin.Shared.ESharedMainTabs.TestPlan,
								Obsaro.TransWin.Shared.ESharedTestPlanTab.Timers },
				new object[3] { cbSources, 
								Obsaro.TransWin.Shared.ESharedMainTabs.TestPlan,
								Obsaro.TransWin.Shared.ESharedTestPlanTab.Sources },
				new object[3] { cbWiredInputs, 
								Obsaro.TransWin.Shared.ESharedMainTabs.TestPlan,
								Obsaro.TransWin.Shared.ESharedTestPlanTab.WiredInputs },
				new object[3] { cbWiredOutputs, 
								Obsaro.TransWin.Shared.ESharedMainTabs.TestPlan,
								ETestPlanTab.WiredOutputs },
				new object[3] { cbStates, 
								Obsaro.TransWin.Shared.ESharedMainTabs.TestPlan,
								Obsaro.TransWin.Shared.ESharedTestPlanTab.States },
				new object[3] { cbRecording, 
								Obsaro.TransWin.Shared.ESharedMainTabs.TestPlan,
								Obsaro.TransWin.Shared.ESharedTestPlanTab.Recording }
			};

			// Plots come from two places: recorded plots from the TestResults tab and predicted
			// plots from the TestPlan tab.
			m_aaoPlotsDB = new object[2][] {
				new object[3] { cbResultPlots, 
								Obsaro.TransWin.Shared.ESharedMainTabs.TestResults,
								Obsaro.TransWin.Shared.ESharedTestResultsTab.Plots },
				new object[3] { cbPlanPlots, 
								Obsaro.TransWin.Shared.ESharedMainTabs.TestPlan,
								Obsaro.TransWin.Shared.ESharedTestPlanTab.Plots }
			};

			// Notes are split the same way, with one row for the results tab and one for the plan
			// tab.
			m_aaoNotesDB = new object[2][] {
				new object[3] { cbResultNotes, 
								Obsaro.TransWin.Shared.ESharedMainTabs.TestResults,
								Obsaro.TransWin.Shared.ESharedTestResultsTab.Notes },
				new object[3] { cbPlanNotes, 
								Obsaro.TransWin.Shared.ESharedMainTabs.TestPlan,
								Obsaro.TransWin.Shared.ESharedTestPlanTab.Notes }
			};
		}

		/// <summary>
		/// Initializes all literals that appear on screen
		/// </summary>
		private void InitializeLiterals()
		{
			// cbPlanNotes and cbResultNotes both receive ReportDes_Notes, so only their group
			// boxes tell them apart on screen.
			groupBox1.Text = LocalizedStrings.SR.ReportDes_SelectWhatToInclude;
			btnSelectNone.Text = LocalizedStrings.SR.ReportDes_SelectNone;
			btnSelectAll.Text = LocalizedStrings.SR.ReportDes_SelectAll;
			groupBox3.Text = LocalizedStrings.SR.ReportDes_SSimTestPlan;
			cbPlanNotes.Text = LocalizedStrings.SR.ReportDes_Notes;
			cbWiredOutputs.Text = LocalizedStrings.SR.ReportDes_WiredOutputs;
			cbWiredInputs.Text = LocalizedStrings.SR.ReportDes_WiredInputs;
			cbPlanPlots.Text = LocalizedStrings.SR.ReportDes_SignalPlotsPlan;
			CbTimers.Text = LocalizedStrings.SR.ReportDes_Timers;
			cbStates.Text = LocalizedStrings.SR.ReportDes_States;
			cbSources.Text = LocalizedStrings.SR.ReportDes_Sources;
			groupBox4.Text = LocalizedStrings.SR.ReportDes_TestResult;
			cbRecording.Text = LocalizedStrings.SR.ReportDes_RecordingSetup;
			cbTabulation.Text = LocalizedStrings.SR.ReportDes_Tabulation;
			cbResultPlots.Text = LocalizedStrings.SR.ReportDes_SignalPlotsRecorded;
			cbResultNotes.Text = LocalizedStrings.SR.ReportDes_Notes;

		}
	}
}
