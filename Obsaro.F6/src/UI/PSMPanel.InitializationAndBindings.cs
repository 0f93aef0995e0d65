using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Tools;

using CysaRo;
using Obsaro.UI.Grid;
using Obsaro.UI.Shared;

using Obsaro.F6.Model;
using Obsaro.F6.Model.PSM;
using Obsaro.F6.LocalizedStrings;

using Obsaro.Infrastructure;
using Obsaro.FormulaEngine;

namespace Obsaro.F6.UI
    {
    public partial class PSMPanel : F6LeafPanelBase, ICellChangeListener, IPowerModelDiagramListener
        {
        private void InitializeGrid()
            {
		    // Each grid is set up between BeginUpdate and EndUpdate so that all the style and
		    // binding changes are applied together. Row 0 and column 0 of every grid are hidden,
		    // so the visible content starts at row 1, column 1.
		    gridImpedance.BeginUpdate();
            gridImpedance.Cols.Hidden[0] = gridImpedance.Rows.Hidden[0] = true;
            gridImpedance.ForceGridToExactSize = true;

            // Column 2 of rows 8 to 10 is made view-only. These are the same rows that
            // SetSourceImpedanceCellsEnabled maps to sources 0 to 2 (row 8 + source index).
            gridImpedance.SetBaseStyle(8, 2, EGridBaseStyle.ViewOnly);
            gridImpedance.SetBaseStyle(9, 2, EGridBaseStyle.ViewOnly);
            gridImpedance.SetBaseStyle(10, 2, EGridBaseStyle.ViewOnly);

            gridImpedance.SetTextTrimming(StringTrimming.Word, GridRangeInfo.Cells(8, 2, 10, 2));
            gridImpedance.EndUpdate();
		    gridImpedance.Location = new Point(5, 5);

		    gridFault.BeginUpdate();
		    gridFault.Cols.Hidden[0] = gridFault.Rows.Hidden[0] = true;
		    gridFault.ForceGridToExactSize = true;

		    // Cell (1,3) becomes an action button, so pressing it reaches this panel through the
		    // ShowFaultImage action.
		    gridFault.SetButtonBinding(1, 3, this, EGridAction.ShowFaultImage, ECustomCellModel.ActionButton, "SHOWFAULT");
            gridFault.SetBaseStyle(2, 2, EGridBaseStyle.ViewOnly);
            gridFault.EndUpdate();

		    gridLocations.BeginUpdate();
		    gridLocations.Cols.Hidden[0] = gridLocations.Rows.Hidden[0] = true;
		    gridLocations.ForceGridToExactSize = true;

		    gridLocations.SetBaseStyle(2, 1, EGridBaseStyle.ViewOnly);
            gridLocations.EndUpdate();

		    gridVoltages.BeginUpdate();
		    gridVoltages.Cols.Hidden[0] = gridVoltages.Rows.Hidden[0] = true;
		    gridVoltages.ForceGridToExactSize = true;
		    gridVoltages.EndUpdate();

		    gridDisplay.BeginUpdate();
		    gridDisplay.Cols.Hidden[0] = gridDisplay.Rows.Hidden[0] = true;
		    gridDisplay.ForceGridToExactSize = true;

		    gridDisplay.SetBaseStyle(2, 2, EGridBaseStyle.ViewOnly);
		    gridDisplay.SetBaseStyle(3, 2, EGridBaseStyle.ViewOnly);

		    // Both enum cells write straight to m_oDisplayParams properties, named by the strings
		    // "Coordinates" and "PriSecondary". SetCoordinateLabels and the vector bindings read
		    // the coordinate mode from there.
		    gridDisplay.SetEnumBinding(2, 2, this, EGridAction.Polar, m_oDisplayParams, "Coordinates", F6Shared.Localizer, typeof(EVectorMode));
		    gridDisplay.SetEnumBinding(3, 2, this, EGridAction.Primary, m_oDisplayParams, "PriSecondary", CysaRo.CysaRo.Localizer, typeof(EPriSec));
		    // The primary/secondary selector is bound but starts disabled, so it shows its value
		    // without accepting input.
		    gridDisplay.SetCellDisabled(3, 2, true);
		    gridDisplay.EndUpdate();

		    gridCover.BeginUpdate();
		    gridCover.Cols.Hidden[0]=gridCover.Rows.Hidden[0]=true;
		    gridCover.ForceGridToExactSize = true;

		    gridCover.SetBaseStyle(1, 2, EGridBaseStyle.CheckBox);
		    gridCover.SetBaseStyle(1, 4, EGridBaseStyle.CheckBox);
		    // The two checkboxes bind to this panel's own ShowSymmetrics and ShowPrePostfault
		    // properties rather than to a model object.
		    gridCover.SetCheckBoxBinding(1, 2, this, EGridAction.HSymmetrics, this, "ShowSymmetrics");
		    gridCover.SetCheckBoxBinding(1, 4, this, EGridAction.HPrePost, this, "ShowPrePostfault");

		    // The checkbox cells take the interior of the title cell (1,1), so the whole cover row
		    // keeps one background.
		    gridCover[1, 2].Interior = gridCover[1, 1].Interior;
            gridCover[1, 4].Interior = gridCover[1, 1].Interior;
            gridCover.SetTextTrimming(1, 1, StringTrimming.EllipsisWord);
            gridCover[1, 1].WrapText = false;
            gridCover.Location = new Point(5, 5);
            gridCover.EndUpdate();

		    gridResults.BeginUpdate();
		    // The results grid also hides row 1. Its first two visible columns and first four rows
		    // stay frozen while scrolling.
		    gridResults.Cols.Hidden[0] = gridResults.Rows.Hidden[0] = gridResults.Rows.Hidden[1] = true;
		    gridResults.Cols.FrozenCount = 2;
		    gridResults.Rows.FrozenCount = 4;

		    const int nRelayCols = 8;
		    const int nResultsBaseCol = 3;
		    const int nResultsBaseRow = 5;
		    // The results grid holds five relay blocks of eight columns, starting at column 3.
		    // Each block gets the Label style on its first seven columns, from row 5 to the last
		    // row. Relay 0 covers columns 3 to 9, and relay 1 covers columns 11 to 17.
		    for (int iRelay = 0; iRelay < 5; iRelay++)
		    {
                int nLeft = nResultsBaseCol + iRelay * nRelayCols;
                int nRight = nLeft + nRelayCols - 2;
			    gridResults.SetBaseStyle(EGridBaseStyle.Label, GridRangeInfo.Cells(nResultsBaseRow, nLeft, gridResults.RowCount, nRight));
            }
		    gridResults.ForceVerticalFitToParent = true;
		    gridResults.Location = new Point(5, 5);
		    gridResults.EndUpdate();
            }

        private void InitializeDiagram()
            {
            // The diagram panel starts hidden inside the first split panel at a fixed size, and
            // the panel itself is passed to it.
            m_oPnlDiagram = new PsmDiagramPanel(this);
            m_oPnlDiagram.Size = new Size(525, 165);
            m_oPnlDiagram.Visible = false;
            splitContainerAdv1.Panel1.Controls.Add(m_oPnlDiagram);
        }

        /// <summary>
        /// Sets the static captions for every grid and control. It must run after InitializeGrid,
        /// because some captions share cells with the bindings set there.
        /// </summary>
        private void InitializeLiterals()
            {
		    lblModel.Text = SR.PSM_ModelConfig;
		    lblSelectPSMConfig.Text = SR.PSM_SelectConfig;
		    gridImpedance[1, 1].Text = SR.PSM_ImpedGrid_Title;
		    gridImpedance[2, 1].Text = SR.PSM_Element;
		    gridImpedance[2, 2].Text = SR.PSM_ImpedGrid_Type;
		    gridImpedance[2, 4].Text = SR.PSM_ImpedGrid_PSeq;
		    gridImpedance[2, 6].Text = SR.PSM_ImpedGrid_ZSeq;
		    gridImpedance[4, 1].Text = SR.PSM_ImpedGrid_L1;
		    gridImpedance[5, 1].Text = SR.PSM_ImpedGrid_L2;
		    gridImpedance[7, 1].Text = SR.PSM_ImpedGrid_Tap;
		    gridImpedance[6, 1].Text = SR.PSM_ImpedGrid_Mutual;
		    gridImpedance[6, 4].Text = SR.PSM_ImpedGrid_L1L2;
		    gridVoltages[1, 1].Text = SR.PSM_VoltagesGrid_Title;
		    gridVoltages[2, 1].Text = SR.PSM_VoltagesGrid_Source;
		
		    gridFault[1, 1].Text = SR.PSM_FaultGrid_Title;
		    gridFault[2, 1].Text = SR.PSM_FaultGrid_Type;
		    gridFault[3, 1].Text = SR.PSM_FaultGrid_Rfg;
		    gridFault[4, 1].Text = SR.PSM_FaultGrid_Rf;
		
		    gridLocations[1, 1].Text = SR.PSM_LocationsGrid_FaultLocation;
		    gridLocations[4, 1].Text = SR.PSM_LocationsGrid_TapLocation;

		    gridDisplay[1, 1].Text = SR.PSM_DisplayGrid_Title;
		    gridDisplay[2, 1].Text = SR.PSM_DisplayGrid_Coord;
		    gridDisplay[3, 1].Text = SR.PSM_DisplayGrid_PriSec;
		    gridDisplay[5, 1].Text = SR.PSM_DisplayGrid_VTR;
		    gridDisplay[6, 1].Text = SR.PSM_DisplayGrid_CTR;

		    gridCover[1, 1].Text = SR.PSM_CoverGrid_Title;
		    gridCover[1, 3].Text = SR.PSM_CoverGrid_ShowSym;
		    gridCover[1, 5].Text = SR.PSM_CoverGrid_ShowPrePost;

		    gridResults[2, 1].Text = SR.PSM_ResultsGrid_SourceIDs;
		    // The header cells follow the same 3 + relay × 8 block layout as InitializeGrid. Row 3
		    // labels the pre/post pair at offset 0, the fault-condition pair at offset 2 and the
		    // symmetrical group at offset 4. Row 4 puts the source label at offset 4.
		    for (int iRelay = 0; iRelay < 5; iRelay++)
		    {
                int nLeft = 3 + iRelay*8;
			    gridResults[3, nLeft].Text = SR.PSM_ResultsGrid_PrePost;
			    gridResults[3, nLeft+2].Text = SR.PSM_ResultsGrid_FaultConditions;
			    gridResults[3, nLeft+4].Text = SR.PSM_ResultsGrid_Symm;
			    gridResults[4, nLeft+4].Text = SR.PSM_ResultsGrid_Source;
            }
		    // The row 4 and column header texts that depend on the coordinate mode are filled
		    // separately, so that a mode change can refresh them alone.
		    SetCoordinateLabels();

		    grpPsmControl.Text = SR.PSM_Control;
		    lblRelay.Text = SR.PSM_Relay;
		    chkLiveSync.Text = SR.PSM_Sync;
		    btnPlaceStates.Text = SR.PSM_PlaceStates;
		    }

        private void SetCoordinateLabels()
            {
		    // In polar mode every header pair reads magnitude/angle. Otherwise impedance headers
		    // read resistance/reactance, and voltage and result headers read real/imaginary.
		    bool bMagAng = (m_oDisplayParams.Coordinates == EVectorMode.Polar);
		    string sMagRes =  bMagAng ? CysaRo.LocalizedStrings.SR.PSM_Magnitude : CysaRo.LocalizedStrings.SR.PSM_Resistance;
		    string sAngReact = bMagAng ? CysaRo.LocalizedStrings.SR.PSM_Angle : CysaRo.LocalizedStrings.SR.PSM_Reactance;
		    string sRe =  bMagAng ? CysaRo.LocalizedStrings.SR.PSM_Magnitude : CysaRo.LocalizedStrings.SR.PSM_Real;
		    string sIm = bMagAng ? CysaRo.LocalizedStrings.SR.PSM_Angle : CysaRo.LocalizedStrings.SR.PSM_Imaginary;

		    gridImpedance[3, 4].Text = sMagRes;
		    gridImpedance[3, 5].Text = sAngReact;
		    gridImpedance[3, 6].Text = sMagRes;
		    gridImpedance[3, 7].Text = sAngReact;
		    gridVoltages[2, 2].Text = sRe;
		    gridVoltages[2, 3].Text = sIm;
		    for (int ixRelay = 0; ixRelay < 5; ixRelay++)
		    {
                // For relay 2 the block starts at column 19. Columns 19 to 22 and 24 to 25 get
                // component labels, while column 23 keeps the source label written in
                // InitializeLiterals.
                int ixCol = 3 + ixRelay*8;
			    gridResults[4, ixCol].Text = sRe;
			    gridResults[4, ixCol + 1].Text = sIm; 
			    gridResults[4, ixCol + 2].Text = sRe;
			    gridResults[4, ixCol + 3].Text = sIm;
			    gridResults[4, ixCol + 5].Text = sRe; 
			    gridResults[4, ixCol + 6].Text = sIm;
            }
		    }

        private void SetWidgetsEnabled()
            {
            // The inputs are usable only when a test and its PSM input exist and the configuration
            // is neither Undefined nor RadialLine. A null test or input disables everything
            // instead of throwing.
            bool bEnabled =
                (PsmSSimTest != null) &&
                (PsmSSimTest.PSMInput != null) &&
                (PsmSSimTest.PSMInput.Configuration != EPsmConfiguration.Undefined) &&
                (PsmSSimTest.PSMInput.Configuration != EPsmConfiguration.RadialLine);

		    gridImpedance.Enabled = gridLocations.Enabled = gridVoltages.Enabled = gridDisplay.Enabled =gridCover.Enabled = gridResults.Enabled = grpPsmControl.Enabled = bEnabled;
		    // Live sync depends only on whether PSM states exist, independently of the
		    // configuration check above.
		    chkLiveSync.Enabled = (PsmSSimTest != null) && PsmSSimTest.HasPsmStates;
            UpdateLiveSyncCheckboxColor();

		    // IgnoreReadOnly is switched on around the checkbox changes so that the ReadOnly flags
		    // can be rewritten. It is switched off again afterwards so that normal edits are still
		    // blocked.
		    gridCover.IgnoreReadOnly = true;
		    gridCover[1,4].Enabled = bEnabled;
            gridCover[1,2].Enabled = bEnabled;
		    gridCover[1,4].ReadOnly = !bEnabled;
            gridCover[1,2].ReadOnly = !bEnabled;
		    gridCover.IgnoreReadOnly = false;

		    // When the panel is disabled, the results and cover grids are hidden as well as
		    // disabled.
		    gridResults.Visible = gridCover.Visible = bEnabled;
            }

        /// <summary>
        /// Moves the fault position when the faulted element changes. PsmSSimTest and its PSMInput
        /// must be non-null. When leaving a line element, the current line position is remembered.
        /// A bus or tap element forces the position to 0. Going from a bus back to a line restores
        /// the remembered position. Line to line keeps the current one.
        /// </summary>
        private void HandleFaultElementChanged(EFaultElement eOld, EFaultElement eNew)
            {
            FaultDefinition oFault = PsmSSimTest.PSMInput.FaultInfo;

		    bool bOldBusFault = IsBusFault(eOld);
		    bool bNewBusFault = IsBusFault(eNew);

		    if (!bOldBusFault)
                {
                m_dfPrevLinePosition = oFault.FaultPosition.CurrentValue;
			    }

		    m_oPnlDiagram.FaultElement = eNew;
		    // The diagram works in fractions and the model in fault values. The position is
		    // converted to a fraction for the diagram and then back again, so both sides end up
		    // consistent.
		    m_oPnlDiagram.FaultPosition = (bNewBusFault ? 0.0 : (bOldBusFault ? FaultValueToFraction(m_dfPrevLinePosition) : FaultValueToFraction(oFault.FaultPosition.CurrentValue)));
		    oFault.FaultPosition.CurrentValue = (bNewBusFault ? 0.0 : FaultFractionToValue(m_oPnlDiagram.FaultPosition));

		    gridLocations.IgnoreReadOnly = true;
		    // The location cell is refreshed from the model and disabled for bus faults, because a
		    // bus fault has no position along a line.
		    gridLocations.RefreshBinding(3, 1);
		    gridLocations.SetCellDisabled(3, 1, bNewBusFault);
		    gridLocations.IgnoreReadOnly = false;
		    }

        private bool IsBusFault(EFaultElement eElement)
            {
		    // Tap counts as a bus here, so a tap fault also gets position 0.
		    return
                (eElement == EFaultElement.Bus1) ||
                (eElement == EFaultElement.Bus2) ||
                (eElement == EFaultElement.Bus3) ||
                (eElement == EFaultElement.Tap);
		    }

        private void HandleBoundRelayChanged()
            {
		    // BoundRelay is treated as 1-based. A relay value of 3 gives index 2, and its header
		    // cell is column 19.
		    int ixRelay = (int)PsmSSimTest.BoundRelay - 1;
		    for (int ir=0; ir<5; ir++)
			    gridResults.SetBaseStyle(2, 3+ir*8, ir==ixRelay ? EGridBaseStyle.DynamicText0: EGridBaseStyle.DynamicText);
		    gridResults.ScrollCellInView(2, 3+ixRelay*8);
		    // Scrolling to the block's first column and then to the column eight further brings
		    // the bound relay's whole block into view.
		    gridResults.ScrollCellInView(2, 3+ixRelay*8+8);
		    }

        private void SetupImpedanceBindings(int ixRow, EImpedanceLocation eLocation)
            {
		    ImpedanceDefinition oImped = m_oPsmIn.GetImpedance(eLocation);
		    // The mutual L1–L2 row has no positive-sequence cells, so only its zero-sequence pair
		    // in columns 6 and 7 is bound.
		    if (eLocation != EImpedanceLocation.Mutual12)
			    gridImpedance.SetVectorBinding(ixRow, 4, 5, this, EGridAction.Impedance, oImped.PositiveSeqImpedance, m_oDisplayParams.Coordinates);
		    gridImpedance.SetVectorBinding(ixRow, 6, 7, this, EGridAction.Impedance, oImped.ZeroSeqImpedance, m_oDisplayParams.Coordinates);
            }

        private void SetupVoltageBindings(int ixRow, int ixSource)
            {
		    SourceVoltage oVoltage = m_oPsmIn.GetSourceVoltage(ixSource);
		    gridVoltages.SetVectorBinding(ixRow, 2, 3, this, EGridAction.SrcVoltage, oVoltage.Voltage, m_oDisplayParams.Coordinates);
            }

        private void SetSourceImpedances(int ixSource)
            {
		    // Source indices 0 and 1 select sources 1 and 2. Any other index selects source 3.
		    ESourceImpedanceType eType = ixSource == 0 ? m_oPsmIn.Source1ImpedanceType :
			    (ixSource == 1 ? m_oPsmIn.Source2ImpedanceType : m_oPsmIn.Source3ImpedanceType);
		    // Only non-Exact types are derived. Each is a multiple of the Line1 resistance: Medium
		    // ×1.0, Strong ×0.1, any other ×5.0. With a Line1 positive-sequence R of 2.0, a Strong
		    // source gets 0.2.
		    if (eType != ESourceImpedanceType.Exact)
            {
			    double dfPos = 
				    eType == ESourceImpedanceType.Medium ? 1.0 :
				    eType == ESourceImpedanceType.Strong ? 0.1 : 5.0;
                EImpedanceLocation eLocationSrc = (m_oPsmIn.IsSingle ? EImpedanceLocation.Line1 : EImpedanceLocation.Line1);
                // The destination is Source1 offset by the source index, so the enum values
                // Source1 to Source3 must be consecutive.
                EImpedanceLocation eLocationDest = (EImpedanceLocation)((int)EImpedanceLocation.Source1 + ixSource);
                var oSrcImped = m_oPsmIn.GetImpedance(eLocationSrc);
			    var oDestImped = m_oPsmIn.GetImpedance(eLocationDest);
			    // All four formula holders are cleared before writing, so the destination holds
			    // plain values rather than formulas. Only the first component of each vector is
			    // written.
			    oDestImped.PositiveSeqImpedance.FormulaHolder1.Formula = null;
			    oDestImped.PositiveSeqImpedance.FormulaHolder2.Formula = null;
			    oDestImped.ZeroSeqImpedance.FormulaHolder1.Formula = null;
			    oDestImped.ZeroSeqImpedance.FormulaHolder2.Formula = null;
			    oDestImped.PositiveSeqImpedance.CurrentValue1 = dfPos * oSrcImped.PositiveSeqImpedance.R;
			    oDestImped.ZeroSeqImpedance.CurrentValue1 = dfPos * oSrcImped.ZeroSeqImpedance.R;
            }
		    }

        private void SetSourceImpedanceCellsEnabled(int ixSource)
            {
		    // Source rows start at row 8. The four vector columns (4 to 7) are disabled whenever
		    // the type is not Exact, because SetSourceImpedances derives those values.
		    int ixStartRow = 8 + ixSource;
		    bool bEnabled = (m_oPsmIn.SourceImpedanceTypes[ixSource] != ESourceImpedanceType.Exact);
		    gridImpedance.SetCellDisabled(GridRangeInfo.Cells(ixStartRow, 4, ixStartRow, 7), bEnabled);
            }

        private void ShowHideSymmetrics(bool bShow)
            {
            for (int iRelay = 0; iRelay < 5; iRelay++)
                {
                int ixBaseCol = iRelay * 8;
			    // The symmetrical group is offsets 4 to 6 of each block, columns 7 to 9 for relay
			    // 0. The column at offset 2 serves as the marker for whether the whole relay is
			    // hidden.
			    int ixStartCol = 3 + ixBaseCol + 4;
                // if relay is hidden, keep symmetricals hidden
                bool bHideRelay = gridResults.Cols.Hidden[3 + ixBaseCol + 2];
                bool bHideSymm = !bShow ? true : bHideRelay;
			    gridResults.Cols.Hidden[ixStartCol] = bHideSymm;
                gridResults.Cols.Hidden[ixStartCol + 1] = bHideSymm;
                gridResults.Cols.Hidden[ixStartCol + 2] = bHideSymm;
                // The frozen counts are set again after the columns are hidden, so the two frozen
                // columns and four frozen rows stay in place.
                gridResults.Cols.FrozenCount = 2;
                gridResults.Rows.FrozenCount = 4;
                }
            }

        private void ShowHidePrePost(bool bShow)
            {
            for (int iRelay = 0; iRelay < 5; iRelay++)
                {
                int ixBaseCol = iRelay * 8;
			    // The pre/post pair is offsets 0 and 1 of each block, columns 3 and 4 for relay 0.
			    int ixStartCol = 3 + ixBaseCol;
                // if relay is hidden, keep pre- and post-fault hidden
                bool bHideRelay = gridResults.Cols.Hidden[3 + ixBaseCol + 2];
                bool bHideSymm = !bShow ? true : bHideRelay;
			    gridResults.Cols.Hidden[ixStartCol] = bHideSymm;
                gridResults.Cols.Hidden[ixStartCol + 1] = bHideSymm;
                gridResults.Cols.FrozenCount = 2;
                gridResults.Rows.FrozenCount = 4;
                }
            }

        private void ShowHideRelayCells(int ixRelay, bool bShow)
            {
            // The eight hidden columns start one column left of the block: columns 2 to 9 for
            // relay 0 and 10 to 17 for relay 1.
            int ix = 3 + ixRelay * 8 - 1;
            for (int i = 0; i < 8; i++)
                {
                gridResults.Cols.Hidden[i + ix] = !bShow;
                }
            gridResults.Cols.FrozenCount = 2;
            gridResults.Rows.FrozenCount = 4;
            }

        private void RecalculateResults(bool bRebuildResultsGrid)
            {
		    // Results are recomputed first and the model change is reported next. The grid is
		    // rebuilt from the model only on request.
		    PsmSSimTest.RecalculatePSMResults();
            NotifyModelChanged(false);

            if (bRebuildResultsGrid)
                {
                ResyncSingleGridToModel(gridResults, true);
                }
            }

        private void AdjustPSMControlGroup()
            {
		    // The group is wide enough for the checkbox with equal margins on both sides, or for
		    // the button plus IS3, whichever is larger. When not connected, the height ends just
		    // above the checkbox, which cuts off the relay row.
		    grpPsmControl.Width = Math.Max(chkLiveSync.Right + chkLiveSync.Left, btnPlaceStates.Right + IS3);
		    grpPsmControl.Height = ((PsmSSimTest.IsConnectedPSM) ? (cmbRelay.Bottom + IS3) : chkLiveSync.Top - 1);
		    AdjustPSMPanelIcon();
		    // The checkbox state and the relay selection are read back from the test here, so the
		    // controls match the model after every adjustment.
		    chkLiveSync.Enabled = PsmSSimTest.HasPsmStates;
		    chkLiveSync.Checked = PsmSSimTest.IsLiveSyncPSM;
		    UpdateLiveSyncCheckboxColor();
		    cmbRelay.SelectedValue = PsmSSimTest.BoundRelay;
        }
        }
    }
