using System;
using System.Windows.Forms;
using Obsaro.Data.PowerSystemModelData;
using System.IO;
using Obsaro.FControl.PowerSystemModelControls;
using Obsaro.Services;
using FarPoint.Win.Spread;
using System.Drawing.Imaging;


namespace Obsaro.Forms
{
    /// <summary>
    /// This class sets up all the required parameter controls for the system configuration selected and
    /// handles all the events related to these controls.
    /// </summary>
    public partial class PsmParameters : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Select a F6CP.exe file path to open the F6CP application through Power System Model
        /// </summary>
        public void SetPath()
        {   
            // Shows the Setup dialog modally. The dialog's own Setup_Load replaces the index
            // passed in with the index stored in its data object.
            Logger.Info("Setting F6CP Path");
            Setup objf6cpSetup = new Setup(f6cpPath,selectedLanguage,this.commonAppDataPath);  // Instance of setup form. 
            objf6cpSetup.SystemConfiguration = (int)this.systemConfiguration;
            objf6cpSetup.SelectedSourceIndex = this.selectedSourceIndex;
            objf6cpSetup.ShowDialog();
            if (objf6cpSetup.CommandResult == CmdResult.OK)
            {   
                // Taken on OK only. The dialog updates SelectedSource whenever its combo changes,
                // so on Cancel it would hold an unconfirmed choice.
                selectedSourceName = objf6cpSetup.SelectedSource;
                f6cpPath = objf6cpSetup.F6CPPath;
                // The path is saved on OK even when fireEvent is false. Only the data-object
                // updates below depend on it.
                F6CpAnalysis.WriteF6CPPath(this.f6cpPath, this.commonAppDataPath);
                if (fireEvent == true)
                {
                    _psmDataObject.relays.selectedSourceNamesIndex = objf6cpSetup.SelectedSourceIndex;
                    // A scheme such as "VA, VB, VC, IA, IB, IC" splits into six names, without the
                    // spaces after the commas.
                    string[] arrselectedSources = objf6cpSetup.SelectedSource.Split(new char[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    // Keep this order: write the data object, rebuild the polarizing list from the
                    // new source names, then read the data object back.
                    WritePSMDataObject();
                    SetPolarizingSourceList(this._psmDataObject.relays.polarizingQuantityList, arrselectedSources);
                    ReadPSMDataObject();
                    valueChanged = true;
                }
            }

            // This is logged on Cancel as well, when f6cpPath still holds the value from before
            // the dialog.
            Logger.Info("Wrote " + this.f6cpPath + " into PSMSettings.xml file");
        }


        /// <summary>
        /// This method provides the required parameters incase of a single line configuration.
        /// </summary>
        public void SingleLineSelected()
        {
            // Diagram indexes used across these methods: 0 single, 1 parallel, 2 single with tap,
            // 3 parallel with tap, 4 radial.
            this.drawPsm.ConfigureDiagram(0);
            // The tap-position group is shown only for the two tap configurations.
            this.grpTtapPostion.Visible = false;

            // Single line places only the C and D buttons, on one row between the two source
            // combos.
            SetButtonLocation(this.cmdCF6CP, 205, 56);
            SetButtonLocation(this.cmdDF6CP, 430, 56);

            SetButtonVisibility(false, false, true, true, false);
            SetComboVisibility(true, true, false);

            SetComboLocation(this.cboSIRS1, 50, 38);
            SetComboLocation(this.cboSIRS2, 550, 38);

            // Reads configuration, tap position and fault data from the data object. Radial is the
            // only layout that skips this step.
            SetDiagramParameters(this._psmDataObject.selectedConfiguration, this._psmDataObject.tapPosition,
                                     this._psmDataObject.faultPS.faultLocation, this._psmDataObject.faultPS.SelectedFaultElement);

            // Repaints after the controls have moved so the figure matches the new layout.
            this.picFigure.Refresh();
            this.picStretch.Visible = false;
        }

        /// <summary>
        /// This method provides the required parameters incase of a parallel lines.
        /// </summary>
        public void ParallelLineSelected()
        {
            this.drawPsm.ConfigureDiagram(1);
            this.grpTtapPostion.Visible = false;

            SetButtonLocation(this.cmdAF6CP, 205, 27);
            SetButtonLocation(this.cmdBF6CP, 430, 27);
            SetButtonLocation(this.cmdCF6CP, 205, 127);
            SetButtonLocation(this.cmdDF6CP, 430, 127);

            SetButtonVisibility(true, true, true, true, false);
            SetComboVisibility(true, true, false);

            SetComboLocation(this.cboSIRS1, 50, 38);
            SetComboLocation(this.cboSIRS2, 550, 38);

            SetDiagramParameters(this._psmDataObject.selectedConfiguration, this._psmDataObject.tapPosition,
                                     this._psmDataObject.faultPS.faultLocation, this._psmDataObject.faultPS.SelectedFaultElement);

            this.picFigure.Refresh();
            this.picStretch.Visible = false;
        }

        /// <summary>
        /// This method provides the required parameters incase of a single line with tap
        /// configuration.
        /// </summary>
        public void SingleLineWithTapSelected()
        {
            this.drawPsm.ConfigureDiagram(2);
            this.grpTtapPostion.Visible = true;

            // Same C and D row as single line, plus E on the lower row next to the third combo.
            SetButtonLocation(this.cmdCF6CP, 205, 56);
            SetButtonLocation(this.cmdDF6CP, 435, 56);
            SetButtonLocation(this.cmdEF6CP, 205, 142);

            SetButtonVisibility(false, false, true, true, true);
            SetComboVisibility(true, true, true);

            SetComboLocation(this.cboSIRS1, 50, 38);
            SetComboLocation(this.cboSIRS2, 550, 38);
            // The third source combo is placed only in tap layouts.
            SetComboLocation(this.cboSIRS3, 50, 130);

            SetDiagramParameters(this._psmDataObject.selectedConfiguration, this._psmDataObject.tapPosition,
                                     this._psmDataObject.faultPS.faultLocation, this._psmDataObject.faultPS.SelectedFaultElement);

            this.picFigure.Refresh();
            this.picStretch.Visible = false;
        }

        /// <summary>
        /// This method provides the required parameters incase of a parallel lines with tap configuration.
        /// </summary>
        public void ParallelLineWithTapSelected()
        {
            this.drawPsm.ConfigureDiagram(3);
            this.grpTtapPostion.Visible = true;

            // Parallel layouts use two rows: A and B at 27, C and D at 127. E sits below them at
            // 192.
            SetButtonLocation(this.cmdAF6CP, 205, 27);
            SetButtonLocation(this.cmdBF6CP, 430, 27);
            SetButtonLocation(this.cmdCF6CP, 205, 127);
            SetButtonLocation(this.cmdDF6CP, 430, 127);
            SetButtonLocation(this.cmdEF6CP, 205, 192);

            SetButtonVisibility(true, true, true, true, true);
            SetComboVisibility(true, true, true);

            SetComboLocation(this.cboSIRS1, 50, 38);
            SetComboLocation(this.cboSIRS2, 550, 38);
            SetComboLocation(this.cboSIRS3, 50, 130);

            SetDiagramParameters(this._psmDataObject.selectedConfiguration, this._psmDataObject.tapPosition,
                                    this._psmDataObject.faultPS.faultLocation, this._psmDataObject.faultPS.SelectedFaultElement);

            this.picFigure.Refresh();
            this.picStretch.Visible = false;
        }

        /// <summary>
        /// This method provides the required parameters incase of a radial line configuration.
        /// </summary>
        public void RadialLineSelected()
        {
            this.drawPsm.ConfigureDiagram(4);
            this.grpTtapPostion.Visible = false;

            SetButtonLocation(this.cmdCF6CP, 205, 56);
            SetButtonLocation(this.cmdDF6CP, 440, 56);

            SetButtonVisibility(false, false, true, true, false);
            SetComboLocation(this.cboSIRS1, 50, 38);
            // Radial uses only the first source combo, and it is the only layout that shows
            // picStretch.
            SetComboVisibility(true, false, false);

            this.picFigure.Refresh();
            this.picStretch.Visible = true;
        }

        /// <summary>
        /// Gets the system configuration selected to set up the property of Psm form
        /// </summary>
        public void GetDataForFigure()
        {
            // The property is copied into the field before the switch. An unknown value hits the
            // default case and leaves the current layout in place.
            this.systemConfiguration = this.SystemConfiguration;
            this.txtFaultLocation.Enabled = true;

            switch (this.systemConfiguration)
            {
                case Configuration.SingleLine:
                    this.SingleLineSelected();
                    break;
                case Configuration.ParallelLine:
                    this.ParallelLineSelected();
                    break;
                case Configuration.SingleLineWithTap:
                    this.SingleLineWithTapSelected();
                    break;
                case Configuration.ParallelLineWithTap:
                    this.ParallelLineWithTapSelected();
                    break;
                case Configuration.RadialLine:
                    this.RadialLineSelected();
                    break;
                default:
                    break;
            }
        }

        private void tabPsmParameters_SelectedIndexChanged(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Methods that recalculates the psm data object and write to xml file.
        /// </summary>
        private void optSrcPrimary_CheckedChanged(object sender, System.EventArgs e)
        {
            // CheckedChanged fires on both radio buttons when the selection moves, so only the
            // newly checked one acts. fireEvent blocks this work while values are loaded
            // programmatically.
            if (this.optSrcPrimary.Checked && this.fireEvent)
            {
                // Sets calculation.CTRPTR for the primary side. The displayed values are the
                // stored ones times this ratio.
                this.SetCTRPTR(true, Convert.ToByte(ParmeterType.MAG_ANG));
                // Assumes loadFlowElementsList has at least RowCount entries.
                for (int cnt = 0; cnt < this.fpsLoadFlowParameter_Sheet1.RowCount; cnt++)
                {
                    // Each switch recomputes from the stored values, not from the cell text, so
                    // toggling never compounds. Example: stored 100 with CTRPTR 2 shows 200, and
                    // switching back shows 100 times the other ratio.
                    double magVal = (this._psmDataObject.loadFlow.loadFlowParameters.loadFlowElementsList[cnt].magnitude * calculation.CTRPTR);
                    this.fpsLoadFlowParameter_Sheet1.Cells[cnt, 1].Text = magVal.ToString();
                    // Column 2 is scaled only in Cartesian mode. Otherwise its text is left as it
                    // is.
                    if (this.optParametersCartesian.Checked)
                    {
                        double angleVal = (this._psmDataObject.loadFlow.loadFlowParameters.loadFlowElementsList[cnt].angle * calculation.CTRPTR);
                        this.fpsLoadFlowParameter_Sheet1.Cells[cnt, 2].Text = angleVal.ToString();
                    }
                }
                // Only the grid text changed above. The list values are not modified here.
                this.WritePSMDataObject();
                this.valueChanged = true;
            }
        }

        /// <summary>
        /// Methods that recalculates the psm data object and write to xml file.
        /// </summary>
        private void optSrcSecondary_CheckedChanged(object sender, System.EventArgs e)
        {
            if (this.optSrcSecondary.Checked && this.fireEvent)
            {
                // Mirror of the primary handler, using the secondary-side ratio.
                this.SetCTRPTR(false, Convert.ToByte(ParmeterType.MAG_ANG));
                for (int cnt = 0; cnt < fpsLoadFlowParameter_Sheet1.RowCount; cnt++)
                {
                    double magVal = (this._psmDataObject.loadFlow.loadFlowParameters.loadFlowElementsList[cnt].magnitude * calculation.CTRPTR);
                    this.fpsLoadFlowParameter_Sheet1.Cells[cnt, 1].Text = magVal.ToString();
                    if (this.optParametersCartesian.Checked)
                    {
                        double angleVal = (this._psmDataObject.loadFlow.loadFlowParameters.loadFlowElementsList[cnt].angle * calculation.CTRPTR);
                        this.fpsLoadFlowParameter_Sheet1.Cells[cnt, 2].Text = angleVal.ToString();
                    }
                }
                this.WritePSMDataObject();
                this.valueChanged = true;
            }
        }
    }
}
