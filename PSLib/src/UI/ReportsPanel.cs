/*
 * Hosts the reports area as a set of inner tabs. BuildUI creates a selector panel, a styling panel
 * whose styling control is handed to the selector, and an overview panel, then adds all three as
 * tabs. The selector's hint buttons carry an EReportOutput tag and ask the current leaf panel to
 * build the report in that output. A resync suppression requested before the selector exists is
 * kept in a flag and applied on a later activation. SetReportFileList passes the same file array
 * to the selector and overview panels, so BuildUI must have run first.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Obsaro.Data;
using Obsaro.IO;
using Obsaro.Reporting;
using Obsaro.Reporting.Services;
using CysaRo.LocalizedStrings;
using CysaRo;
using Microsoft.Win32;
using Obsaro.UI.LeafPanels;
using Obsaro.UI.Shared;
using LocalizedReportStrings = Obsaro.PSLib.LocalizedStrings.SR;
using SR = CysaRo.LocalizedStrings.SR;
using F6SR = Obsaro.F6.LocalizedStrings.SR;

namespace Obsaro.PSLib.UI
{
	/// <summary>
	/// Summary description for ReportsPanel.
	/// </summary>
	public class ReportsPanel : PSOuterTabPanelBase
	{
		private ReportSelectorPanel m_oSelectorPanel;
		private ReportOverviewPanel m_oOverviewPanel;
		/// <summary>
		/// Set only when SuppressResync runs before BuildUI has created the selector; OnActivated
		/// consumes it.
		/// </summary>
		private bool m_bSuppressResync = false;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public ReportsPanel() : base()
		{
			InitializeComponent();
		}

	    public void SuppressResync()
	    {
	        if (m_oSelectorPanel != null)
	        {
	            m_oSelectorPanel.NeedsResync = false;
	        }
	        else
	        {
	            m_bSuppressResync = true;	            
	        }
	    }

	    public void SetReportFileList(IFileDescriptor[] aoFiles)
		{
			m_oSelectorPanel.SetFileList(aoFiles);
			// Processes queued window messages between the selector update and the overview
			// update.
			Application.DoEvents();
			m_oOverviewPanel.SetFileList(aoFiles);
		}

	    private void reportHintButton_Clicked(object oSender, EventArgs args)
	    {
	        // Only a tag of type EReportOutput starts a build, and the cast assumes the current
	        // leaf implements IReportPanel.
	        object oTag = ((Control) oSender).Tag;
	        if (oTag is EReportOutput)
	        {
	            ((IReportPanel) base.CurrentLeaf).BuildReport((EReportOutput) oTag);
	        }
	    }

		public override void OnActivated()
		{
			// The flag is cleared only once the selector exists, so an early request waits for an
			// activation after BuildUI.
			if (m_oSelectorPanel != null && m_bSuppressResync)
			{
				m_oSelectorPanel.NeedsResync = false;
				m_bSuppressResync = false;
			}
			base.OnActivated ();
		}

		#region Overrides

		protected override void BuildUI()
		{
			base.BuildUI ();

			ReportStylingPanel stylingPanel = new ReportStylingPanel();
			// The selector is given the styling panel's control, which links report selection to
			// styling.
			m_oSelectorPanel = new ReportSelectorPanel(stylingPanel.StylingControl);
			m_oOverviewPanel = new ReportOverviewPanel();
			MaxInnerTabControlSize = new Size(1000, 750);

		    EventHandler hintButtonClicked = reportHintButton_Clicked;

            m_oSelectorPanel.HintText = SR.HintReportSelector;
		    m_oSelectorPanel.HintControls = new Control[]
		        {
		            new HintPanelButton(SR.Reports_Preview, hintButtonClicked, EReportOutput.Preview),
		            new HintPanelButton(SR.Reports_Print, hintButtonClicked, EReportOutput.Print),
		            new HintPanelButton(SR.Reports_Pdf, hintButtonClicked, EReportOutput.Pdf),
		            new HintPanelButton(SR.Reports_Word, hintButtonClicked, EReportOutput.Word),
		            new HintPanelButton(SR.Reports_ToExcel, hintButtonClicked, EReportOutput.DataExcel)
		        };

            this.AddInnerTabPanel(m_oSelectorPanel, F6SR.Report_TabNameSelector, EReportsTabs.Selector);
		    this.AddInnerTabPanel(stylingPanel, SR.Report_TabNameStyling, EReportsTabs.Styling);
		    this.AddInnerTabPanel(m_oOverviewPanel, LocalizedReportStrings.OverviewReport_tabtitle, EReportsTabs.Overview);
		}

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

		#region Component Designer generated code

		private void InitializeComponent()
		{
			((System.ComponentModel.ISupportInitialize)(this.m_oHintPanel)).BeginInit();
			this.m_oInnerTabForm.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_oInnerTabControl)).BeginInit();
			this.SuspendLayout();
			// 
			// ReportsPanel
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Name = "ReportsPanel";
			((System.ComponentModel.ISupportInitialize)(this.m_oHintPanel)).EndInit();
			this.m_oInnerTabForm.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.m_oInnerTabControl)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#endregion Overrides
	}
}
