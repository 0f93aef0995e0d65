/*
 * Lets report designer panels print, preview or export the results the user has ticked. Each of
 * the three tables holds rows of a CheckBox plus two selectors that name an inner tab page of the
 * main form. PrintReport and ExportToExcel run the Collect methods over the tables. Those methods
 * fetch the panel behind each ticked, enabled row and gather its grids, plots or rich-text notes,
 * tagged with the parent control's Text. The gathered arrays go to PrintDocument or ExcelMgr.
 * SetAllCheckboxChecked ticks or clears the boxes that sit inside nested group boxes.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using System.Drawing.Printing;

using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Tools;

using Iocomp.Instrumentation.Plotting;

using AppStartup;
using Obsaro.F6.UI;
using Obsaro.Plotting.UI;
using Obsaro.Reports;
using Obsaro.UI.LeafPanels;
using Obsaro.UI.OuterTabPanels;
using Obsaro.UI.Shared;
using Obsaro.Util;
using Obsaro.TransWin.LocalizedStrings;

namespace Obsaro.TransWin.Shared
{
	public class ScreenshotReportDesignerBase : TransWinLeafPanelBase
	{
		/// <summary>
		/// Row layout for all three tables: [0] is the CheckBox, and [1] and [2] are the selectors
		/// passed to FindInnerTabPageBySelectors and FindInnerTabPanelBySelectors; none of the
		/// tables is assigned in this class.
		/// </summary>
		protected object[][]		m_aaoGridsDB;
		protected object[][]		m_aaoPlotsDB;		
		/// <summary>
		/// May be null; AnythingSelected and CollectNotes then skip notes entirely.
		/// </summary>
		protected object[][]		m_aaoNotesDB;

		#region Print and export functions

		/// <summary>
		/// The order of steps is: selection check, glass cover over the main form, collection,
		/// header text, then the preview or print dialog owned by the cover, which is closed and
		/// disposed at the end.
		/// </summary>
		public void PrintReport(bool bPrintPreview)
		{
            GridControl[] aoGrids = null;
            Plot[] aoPlot= null;
            RtfEditor[] aoNotes = null;            

            // Only the checkboxes in the tables are read here; the arrays are filled afterwards by
            // the Collect methods.
            if (!AnythingSelected(aoGrids, aoPlot, aoNotes))
            {
                MessageBox.Show(SR.NoItemsSelected);
                return;
            }

            string sCoverMessage = bPrintPreview ? CysaRo.LocalizedStrings.SR.PreparingPreview :
                                                   CysaRo.LocalizedStrings.SR.PreparingPrint;
            GlassCoverPanel oGlassCover = new GlassCoverPanel(sCoverMessage, Dispatcher.MainForm);
            oGlassCover.Bounds = Dispatcher.MainForm.ClientRectangle;
            oGlassCover.TopMost = true;
            oGlassCover.Show();

            CollectGrids(ref aoGrids);
            CollectPlots(ref aoPlot);
            CollectNotes(ref aoNotes);

            // Looks up the Reports designer panel with the flag set to true; the returned panel is
            // not kept.
            this.Dispatcher.MainForm.FindInnerTabPanelBySelectors(ESharedMainTabs.Reports, ESharedReportTab.Designer, true);
            string sFileName = TWDispatcher.FileNameOrLabel;
            string sTestDateTime = SR.NoTestInfoAvailable;
            // A TimestampLastRun of DateTime.MinValue keeps SR.NoTestInfoAvailable; any other
            // value is shown as short date and short time.
            if (TWDispatcher.Test.TimestampLastRun != DateTime.MinValue)
            {
                DateTime oTimestampLastRun = TWDispatcher.Test.TimestampLastRun;
                sTestDateTime = SR.LastTestRun(oTimestampLastRun.ToShortDateString(), TWDispatcher.Test.TimestampLastRun.ToShortTimeString());
            }

            // The cover stays visible but is no longer topmost, and it serves as owner of the
            // dialog shown next.
            oGlassCover.TopMost = false;

            Obsaro.Reports.PrintDocument oPrintDoc = new Obsaro.Reports.PrintDocument(sFileName, sTestDateTime, aoGrids, aoPlot, aoNotes, false, TabPanelBase.SessionPreferences);

            // Final tweaks to the page settings, disse might have to live in the outer class
            oPrintDoc.DefaultPageSettings.Landscape = true;
            // The chained assignments set Left and Top to 50 and Right and Bottom to 100.
            oPrintDoc.DefaultPageSettings.Margins.Left = oPrintDoc.DefaultPageSettings.Margins.Top = 50;
            oPrintDoc.DefaultPageSettings.Margins.Right = oPrintDoc.DefaultPageSettings.Margins.Bottom = 100;

            // Strips folder and extension, e.g. a FileNameOrLabel of "C:\tests\plan.xml" gives
            // "plan"; a label without a path or dot stays as it is.
            oPrintDoc.DocumentName = Path.GetFileNameWithoutExtension(sFileName);

            if (bPrintPreview)
            {
                PrintPreviewDialog prndlg = new PrintPreviewDialog();
                // Manual placement makes the fixed 850 by 650 bounds at (20, 80) take effect
                // instead of the default position.
                prndlg.StartPosition = FormStartPosition.Manual;
                prndlg.Bounds = new Rectangle(20, 80, 850, 650);
                prndlg.Document = oPrintDoc;
                prndlg.ShowDialog(oGlassCover);
                prndlg.Dispose();
            }
            else
            {
                PrintDialog prndlg = new PrintDialog();
                prndlg.Document = oPrintDoc;
                prndlg.AllowSelection = false;
                prndlg.AllowSomePages = true;
                DialogResult res = prndlg.ShowDialog(oGlassCover);
                // Set the internal properties for the document based on the dialog selections
                if (prndlg.PrinterSettings.PrintRange == PrintRange.SomePages)
                {
                    oPrintDoc.StartPage = prndlg.PrinterSettings.FromPage;
                    oPrintDoc.StopPage = prndlg.PrinterSettings.ToPage;
                }
                prndlg.Dispose();

                if (res == DialogResult.OK)
                    oPrintDoc.Print();
            }

            oGlassCover.Close();
            oGlassCover.Dispose();
		}

		/// <summary>
		/// Unlike PrintReport, no AnythingSelected check and no glass cover: the collected counts
		/// alone decide. For example, 2 grids, 0 plots and 1 note give a notes-not-supported
		/// message, then the export runs with the grids.
		/// </summary>
		public void ExportToExcel()
		{
			GridControl[]   aoGrids = null; 
			Plot[]          aoPlot = null;          
            RtfEditor[]     aoNotes = null;         

			int iCountResults = CollectGrids(ref aoGrids) + CollectPlots(ref aoPlot);
            int iCountNotes = CollectNotes(ref aoNotes);

            // Notes can't be exported to Excel, yet.
            if (iCountNotes > 0)
            {
                MessageBox.Show(CysaRo.LocalizedStrings.SR.ExportNotesToExcelNotSupported);
                if (iCountResults <= 0)
                    return;
            }
            else if (iCountResults <= 0)
            {
                MessageBox.Show(SR.NoItemsSelected);
                return;
            }

			// The notes array is still passed on even though notes were reported as unsupported.
			ExcelMgr report = new ExcelMgr(aoGrids, aoPlot, aoNotes);            
			report.Export(Dispatcher.MainForm, TWDispatcher.FileNameOrLabel);
		}

        /// <summary>
        /// Reaches only CheckBoxes exactly three levels down: a GroupBox in this panel, a GroupBox
        /// inside it, then the CheckBox; checkboxes at any other depth are left unchanged.
        /// </summary>
        public void SetAllCheckboxChecked(bool bAll)
        {
            foreach (Control oGroupBoxTop in this.Controls)
            {
                if (oGroupBoxTop is GroupBox)
                {
                    foreach (Control oGroupBox in oGroupBoxTop.Controls)
                    {
                        if (oGroupBox is GroupBox)
                        {
                            foreach (Control oControl in oGroupBox.Controls)
                            {
                                if (oControl is CheckBox)
                                {
                                    ((CheckBox)oControl).Checked = bAll;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns true at the first checked box, looking at grids, then plots, then notes; it
        /// looks only at Checked, while the Collect methods also require the box to be enabled and
        /// the tab page to exist.
        /// </summary>
        bool AnythingSelected(GridControl[] aoGrids, Plot[] aoPlot, RtfEditor[] aoNotes)
        {
            foreach (object[] aoGrid in m_aaoGridsDB)
            {
                if (((CheckBox) aoGrid[0]).Checked)
                    return true;
            }

            foreach (object[] aoPlt in m_aaoPlotsDB)
            {
                if (((CheckBox)aoPlt[0]).Checked)
                    return true;
            }

            if (m_aaoNotesDB != null)
            {
                foreach (object[] aoNote in m_aaoNotesDB)
                {
                    if (((CheckBox)aoNote[0]).Checked)
                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// A row counts only if its tab page is found, its checkbox is checked and enabled, and the
        /// tab page is enabled. aoGrids stays as the caller left it when nothing is found, and the
        /// return value is the number of grids.
        /// </summary>
        private int CollectGrids(ref GridControl[] aoGrids)
		{
            if (m_aaoGridsDB == null)
                return 0;

            ArrayList cList = new ArrayList();
			foreach (object[] aoGrid in m_aaoGridsDB)
			{
				TabPageAdv oTab = this.Dispatcher.MainForm.FindInnerTabPageBySelectors(aoGrid[1], aoGrid[2]);
				if (oTab != null)
				{
					CheckBox chkbox = ((CheckBox) aoGrid[0]);
					if (chkbox.Checked && chkbox.Enabled && oTab.Enabled)
					{
						LeafPanelBase panel = (LeafPanelBase) this.Dispatcher.MainForm.FindInnerTabPanelBySelectors(aoGrid[1], aoGrid[2], true);
                        // Grids may sit at any depth in the panel, so AddAllGrids walks the whole
                        // control tree.
                        AddAllGrids(panel, cList, panel.Parent.Text);
					}
				}
			}

            if (cList.Count > 0)
            {
                aoGrids = (GridControl[])cList.ToArray(typeof(GridControl));
            }

            return cList.Count;
		}

        /// <summary>
        /// Applies the same filter as CollectGrids, but takes only SignalControls that are direct
        /// children of the panel. It resyncs the panel to its model first, then collects each
        /// control's PlotControl tagged with the parent's Text.
        /// </summary>
        private int CollectPlots(ref Plot[] aoPlot)
        {
            if (m_aaoPlotsDB == null)
                return 0;

            ArrayList cList = new ArrayList();
            foreach (object[] aoPlt in m_aaoPlotsDB)
            {
                TabPageAdv oTab = this.Dispatcher.MainForm.FindInnerTabPageBySelectors(aoPlt[1], aoPlt[2]);
                if (oTab != null)
                {
                    CheckBox chkbox = ((CheckBox)aoPlt[0]);
                    if (chkbox.Checked && chkbox.Enabled && oTab.Enabled)
                    {
                        LeafPanelBase panel = (LeafPanelBase)this.Dispatcher.MainForm.FindInnerTabPanelBySelectors(aoPlt[1], aoPlt[2], true);
                        panel.ResyncToModelIfNeeded();
                        foreach (Control ctrl in panel.Controls)
                            if (ctrl is SignalControl)
                            {
                                Plot plot = ((SignalControl)ctrl).PlotControl;
                                plot.Tag = panel.Parent.Text;
                                cList.Add(plot);
                            }
                    }
                }
            }
            if (cList.Count > 0)
            {
                aoPlot = (Plot[])cList.ToArray(typeof(Plot));
            }

            return cList.Count;
        }

        /// <summary>
        /// Unlike grids and plots, the tab page's Enabled state is not tested and the panel is
        /// looked up with the flag false. Only RtfEditors that are direct children of the panel are
        /// taken.
        /// </summary>
        private int CollectNotes(ref RtfEditor[] aoNotes)
        {
            if (m_aaoNotesDB == null)
                return 0;

            ArrayList cList = new ArrayList();
            foreach (object[] aoPlt in m_aaoNotesDB)
            {
                TabPageAdv oTab = this.Dispatcher.MainForm.FindInnerTabPageBySelectors(aoPlt[1], aoPlt[2]);
                if (oTab != null)
                {
                    CheckBox chkbox = ((CheckBox)aoPlt[0]);
                    if (chkbox.Checked && chkbox.Enabled)
                    {
                        LeafPanelBase panel = (LeafPanelBase)this.Dispatcher.MainForm.FindInnerTabPanelBySelectors(aoPlt[1], aoPlt[2], false);
                        panel.ResyncToModelIfNeeded();
                        foreach (Control ctrl in panel.Controls)
                            if (ctrl is RtfEditor)
                            {
                                ctrl.Tag = panel.Parent.Text;
                                cList.Add(ctrl);
                            }
                    }
                }
            }
            if (cList.Count > 0)
            {
                aoNotes = (RtfEditor[])cList.ToArray(typeof(RtfEditor));
            }

            return cList.Count;
        }

        /// <summary>
        /// Walks the tree depth first in control order and stops descending at a GridControl, so
        /// controls inside a grid are never visited.
        /// </summary>
        private void AddAllGrids(Control oControl, ArrayList cList, string sTag)
        {
            // add any GridControls that we find and recursivly call on children
            if (oControl is GridControl)
            {
                oControl.Tag = sTag;
                cList.Add(oControl);
            }
            else
            {
                foreach (Control oChild in oControl.Controls)
                {
                    AddAllGrids(oChild, cList, sTag);
                }
            }
        }
		#endregion
	}
}
