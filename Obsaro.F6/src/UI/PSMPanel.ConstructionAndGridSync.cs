/*
 * Builds the PSM panel and keeps its six grids, the diagram and the model combo in step with the
 * load-flow input held by the current PSM state simulation. ResyncToModel takes the test from the
 * dispatcher and caches its PSMInput in m_oPsmIn. It then loads the diagram, recalculates the
 * results and rebuilds each grid through the per-grid routines that ResyncGridToModel selects.
 * User edits come back through CellChanged, tagged with an EGridAction, and usually end in a
 * recalculation and a model-changed notification. The flags m_bIgnoreConfigEvent,
 * m_bIgnoreRelayEvent and m_bIgnoreLayoutEvent are raised around programmatic updates so the
 * matching handlers do not react to them.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

using Obsaro.F6.LocalizedStrings;
using Obsaro.F6.Model;
using Obsaro.F6.Model.PSM;
using Obsaro.Infrastructure;
using Obsaro.UI;
using Obsaro.UI.Grid;
using Obsaro.UI.Shared;
using Obsaro.Units;
using Obsaro.Util;

using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.Windows.Forms.Tools.XPMenus;
using Syncfusion.Drawing;

namespace Obsaro.F6.UI
{
    public partial class PSMPanel : F6LeafPanelBase, ICellChangeListener, IPowerModelDiagramListener
    {
        /// <summary>
        /// Casts the shared m_oTest field; ResyncToModel only stores a test here after checking
        /// that it implements IPsmStateSimulation.
        /// </summary>
        protected IPsmStateSimulation PsmSSimTest
        {
            get
            {
                return (IPsmStateSimulation)m_oTest;
            }
        }

        /// <summary>
        /// AllowFormulas constructor
        /// There are legacy files out there that were created against a version of the 
        /// software before there was a model that supported formulas (F6Model.Impedance.FormulaHolder).
        /// These files must be allowed to load without having impedance parameters specified by formulas.
        /// From now on, new files should always have their impedances defined by formulas.
        /// </summary>
        /// <param name="bAllowFormulas"></param>
        public PSMPanel(bool bAllowFormulas)
            : this()
        {
            // The chained parameterless constructor runs first, so every control already exists
            // when the flag is stored.
            m_bAllowFormulas = bAllowFormulas;
        }

        /// <summary>
        /// Holds the vector display mode that SetVectorResult reads and the Polar grid action
        /// writes.
        /// </summary>
        ComplexDisplayParams m_oDisplayParams = new ComplexDisplayParams();
        private double m_dfPrevLinePosition = 30;	// used in layout to check if the sizing needs to change
        public PSMPanel()
        {
            // Designer controls must exist before the background colours, diagram, grids and event
            // hooks below touch them.
            InitializeComponent();

            splitContainerAdv1.Panel1.BackgroundColor = new BrushInfo(Color.AliceBlue);
            splitContainerAdv1.Panel2.BackgroundColor = new BrushInfo(Color.AliceBlue);

            InitializeDiagram();
            InitializeGrid();
            InitializeLiterals();

            gridResults.Visible = gridCover.Visible = false;
            // The extra array lists values to keep out of the combo, as alExclusions does in
            // ResyncLocationsGrid, so RadialLine is not offered.
            F6Shared.Localizer.FillFromEnum(cmbModel, typeof(EPsmConfiguration), new object[] { EPsmConfiguration.RadialLine });
            cmbModel.SelectedValueChanged += new EventHandler(cmbModel_SelectedValueChanged);
            // A size change in any of these five grids re-runs LayoutThisPanel; gridFault and
            // gridCover are not hooked.
            gridImpedance.SizeChanged += new EventHandler(grid_SizeChanged);
            gridVoltages.SizeChanged += new EventHandler(grid_SizeChanged);
            gridLocations.SizeChanged += new EventHandler(grid_SizeChanged);
            gridDisplay.SizeChanged += new EventHandler(grid_SizeChanged);
            gridResults.SizeChanged += new EventHandler(grid_SizeChanged);
            btnPlaceStates.Click += new EventHandler(btnPlaceStates_Click);
            cmbRelay.SelectedValueChanged += new EventHandler(cmbRelay_SelectedValueChanged);
            chkLiveSync.CheckedChanged += new EventHandler(chkLiveSync_CheckedChanged);

            PreferredLocation = new Point(5, 5);
        }

        #region properties

        public bool ShowSymmetrics
        {
            get
            {
                return m_bShowSymmetrics;
            }
            set
            {
                m_bShowSymmetrics = value;
            }
        }

        public bool ShowPrePostfault
        {
            get
            {
                return m_bShowPrePostfault;
            }
            set
            {
                m_bShowPrePostfault = value;
            }
        }

        #endregion


        public void SelectDefaultModel()
        {
            cmbModel.SelectedIndex = 0;
        }

        public void AdjustPSMPanelIcon()
        {
            // The icon index is -1 when there is no test. It is 1 only when live sync, connection
            // and PSM states are all true, and 0 otherwise; for example, live sync on but not
            // connected gives 0.
            int ixImage = PsmSSimTest != null ? (PsmSSimTest.IsLiveSyncPSM && PsmSSimTest.IsConnectedPSM && PsmSSimTest.HasPsmStates ? 1 : 0) : -1;

            ParentTabPage.ImageIndex = ixImage;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // The flag stays raised across the banner expansion, docking and colour changes, so
            // layout handling that checks it can skip these intermediate passes.
            m_bIgnoreLayoutEvent = true;

            gridResults.SizingParent = splitContainerAdv1.Panel2;
            base.ExpandTableBanners(gridImpedance, gridLocations, gridDisplay, gridResults, gridCover, gridFault, gridLocations, gridVoltages);

            Dock = DockStyle.Fill;
            // Puts the cover grid on top of the others in z-order.
            gridCover.BringToFront();

            gridResults.Properties.BackgroundColor = BackColor;

            m_bIgnoreLayoutEvent = false;
        }
        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);

            LayoutThisPanel();
        }

        private void grid_SizeChanged(object sender, EventArgs e)
        {
            LayoutThisPanel();
        }

        private void cmbModel_SelectedValueChanged(object sender, EventArgs e)
        {
            // Both no selection (-1) and the first entry clear the input and the diagram, and they
            // do so even while m_bIgnoreConfigEvent is set; SelectDefaultModel uses index 0 to
            // reach this state.
            if (cmbModel.SelectedIndex < 1)
            {
                PsmSSimTest.PSMInput = null;
                m_oPnlDiagram.Clear();
            }
            else if (!m_bIgnoreConfigEvent)
            {
                EPsmConfiguration eConfig = (EPsmConfiguration)cmbModel.SelectedValue;
                // A fresh LoadFlowInput for the chosen configuration replaces the old one, both on
                // the test and in the cached field.
                PsmSSimTest.PSMInput = m_oPsmIn = new LoadFlowInput(eConfig, PsmSSimTest);
            }

            SetWidgetsEnabled();
            m_oPnlDiagram.Refresh();

            if (!m_bIgnoreConfigEvent)
            {
                NotifyModelChanged(true);
            }

            // Places the splitter 5 pixels below the lowest of the three upper grids; for example,
            // bottoms of 200, 240 and 180 give 245.
            splitContainerAdv1.SplitterDistance = 5 + Math.Max(Math.Max(gridDisplay.Bottom, gridVoltages.Bottom), gridLocations.Bottom);
        }

        void sourceMenu_click(Object oSender, EventArgs e)
        {
            // When the menu item's tag is not a Source, the lookup is skipped and the target slot
            // is set to null below.
            Source oNewlySelectedSource = ((BarItem)oSender).Tag as Source;
            if (oNewlySelectedSource != null)
            {
                // A source may hold only one slot, so its old slot is emptied first. For example,
                // a source in slot 2 picked for slot 5 leaves slot 2 null and fills slot 5.
                int ixCurrent = PsmSSimTest.PSMInput.GetPSMSourceIndex(oNewlySelectedSource);
                if (ixCurrent >= 0)
                {
                    PsmSSimTest.PSMInput.SourceAssignments[ixCurrent] = null;
                }
            }

            // m_ixTargetSourceAssignment was stored by CellChanged before the menu was shown.
            PsmSSimTest.PSMInput.SourceAssignments[m_ixTargetSourceAssignment] = oNewlySelectedSource;
            ResyncSingleGridToModel(gridResults, false);
            NotifyModelChanged(false);
        }

        private void btnPlaceStates_Click(object sender, EventArgs e)
        {
            PlacePsmStatesDialog dlgPlace = new PlacePsmStatesDialog(PsmSSimTest);
            dlgPlace.StartPosition = FormStartPosition.CenterParent;

            // The placement is applied only on OK. The dialog is disposed either way, because a
            // form shown with ShowDialog is not disposed when it closes.
            if (DialogResult.OK == dlgPlace.ShowDialog(TopLevelControl))
            {
                Refresh();
                PsmSSimTest.ConnectPsmStates(dlgPlace.BoundRelay, dlgPlace.IsReplaceAll, dlgPlace.IsRemovePSM, dlgPlace.InsertAt);
                NotifyModelChanged(true);
                AdjustPSMControlGroup();
            }

            dlgPlace.Dispose();
        }

        private void chkLiveSync_CheckedChanged(object sender, EventArgs e)
        {
            // The live-sync flag is stored before the icon is adjusted, because AdjustPSMPanelIcon
            // reads it; live data is fetched only when sync is switched on.
            PsmSSimTest.IsLiveSyncPSM = chkLiveSync.Checked;
            UpdateLiveSyncCheckboxColor();
            AdjustPSMPanelIcon();
            if (chkLiveSync.Checked)
            {
                PsmSSimTest.UpdatePSMLiveData(false);
            }

            NotifyModelChanged(false);
        }

        private void cmbRelay_SelectedValueChanged(object sender, EventArgs e)
        {
            // ResyncToModel raises m_bIgnoreRelayEvent while it repopulates the combo, so filling
            // the list does not rebind the relay; a null selection is also ignored.
            if (!m_bIgnoreRelayEvent && cmbRelay.SelectedValue != null)
            {
                PsmSSimTest.BoundRelay = (EPsmRelayBinding)cmbRelay.SelectedValue;
                RecalculateResults(true);
                HandleBoundRelayChanged();
            }
        }

        private void m_oDlgFaultImage_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Unhooks, disposes and clears the field, so the ShowFaultImage action, which checks
            // for null, can open a new dialog later.
            m_oDlgFaultImage.FormClosed -= m_oDlgFaultImage_FormClosed;
            m_oDlgFaultImage.Dispose();
            m_oDlgFaultImage = null;
        }

        protected override void ResyncToModel()
        {
            // Acts only when the dispatcher is an F6Dispatcher whose test implements
            // IPsmStateSimulation; otherwise the panel is left unchanged.
            if (Dispatcher is F6Dispatcher &&
                (((F6Dispatcher)Dispatcher).Test is IPsmStateSimulation))
            {
                m_oTest = ((F6Dispatcher)Dispatcher).Test;
                m_oPsmIn = PsmSSimTest.PSMInput;

                cmbModel.Enabled = !TestReadOnly && PsmSSimTest != null;
                cmbRelay.Enabled = !TestReadOnly;

                // The flag stops the combo handler from building a new input while the combo is
                // set to match the existing one.
                m_bIgnoreConfigEvent = true;
                cmbModel.SelectedValue = m_oPsmIn == null ? EPsmConfiguration.Undefined : m_oPsmIn.Configuration;
                m_bIgnoreConfigEvent = false;

                SetWidgetsEnabled();

                // "suspend" layout to stop SplitterDistance change event from triggering more "layout-on-resize" events which cause unwanted double layout
                SuspendLayout();
                AdjustPSMControlGroup();

                // With no input, or a diagram that fails to load, layout is resumed to keep the
                // suspend/resume pairing, and the method returns before any grid is rebuilt.
                if (m_oPsmIn == null || !m_oPnlDiagram.LoadDiagram(m_oPsmIn.Configuration))
                {
                    ResumeLayout(true);
                    return;
                }

                Cursor = Cursors.WaitCursor;

                m_oPnlDiagram.FaultElement = m_oPsmIn.FaultInfo.FaultElement;

                // Elements that IsBusFault accepts get no position along a line, so only other
                // elements push a fault position to the diagram.
                if (!IsBusFault(m_oPnlDiagram.FaultElement))
                {
                    // Converts the stored value to a diagram fraction; for example, 0.5 gives (0.5
                    // - 0.001) / 0.99998, about 0.49901.
                    m_oPnlDiagram.FaultPosition = FaultValueToFraction(m_oPsmIn.FaultInfo.FaultPosition.CurrentValue);
                }

                if (m_oPsmIn.HasTap)
                {
                    m_oPnlDiagram.TapPosition = TapValueToFraction(m_oPsmIn.TapPosition.CurrentValue);
                }

                lblSelectPSMConfig.Visible = false;
                m_bIgnoreRelayEvent = true;
                PSMHelper.SetupPsmRelaySelector(PsmSSimTest, cmbRelay);
                m_bIgnoreRelayEvent = false;

                // Results are recalculated before the grids are rebuilt, so ResyncResultsGrid
                // reads fresh PSMResults.
                PsmSSimTest.RecalculatePSMResults();
                // Layout events are suppressed while all six grids are rebuilt; one explicit
                // LayoutThisPanel follows once layout resumes.
                m_bIgnoreLayoutEvent = true;

                ResyncSingleGridToModel(gridImpedance, true, true);
                ResyncSingleGridToModel(gridFault, true, true);
                ResyncSingleGridToModel(gridLocations, true, true);
                ResyncSingleGridToModel(gridVoltages, true, true);
                ResyncSingleGridToModel(gridDisplay, true, true);

                ResyncSingleGridToModel(gridResults, true, true);	// put this one last; exercises the layout logic since it is positioned on the bottom right

                m_bIgnoreLayoutEvent = false;
                m_oPnlDiagram.Visible = true;

                ResumeLayout(true);

                LayoutThisPanel();

                Cursor = Cursors.Default;

                // Read-only state is applied after all bindings are in place, across all six
                // grids.
                gridImpedance.ReadOnly = gridFault.ReadOnly = gridLocations.ReadOnly = gridVoltages.ReadOnly = gridDisplay.ReadOnly = gridResults.ReadOnly = TestReadOnly;
            }
        }

        /// <summary>
        /// Routes a grid to its rebuild routine; any other grid, such as gridCover, falls through
        /// unchanged.
        /// </summary>
        protected override void ResyncGridToModel(BoundGrid oGrid, bool bPreserveColumnWidths)
        {
            if (oGrid == gridImpedance)
            {
                ResyncImpedancesGrid();
            }
            else if (oGrid == gridLocations)
            {
                ResyncLocationsGrid();
            }
            else if (oGrid == gridFault)
            {
                ResyncFaultGrid();
            }
            else if (oGrid == gridVoltages)
            {
                ResyncVoltagesGrid();
            }
            else if (oGrid == gridDisplay)
            {
                ResyncDisplayGrid();
            }
            else if (oGrid == gridResults)
            {
                ResyncResultsGrid();
            }
        }

        public void CellChanged(BoundGrid oSrcGrid, int ixRow, int ixCol, object oDataSource, string sDataMember,
           object oTag, object oNewValue, object oOldValue)
        {
            // Position edits clear this flag, which requests a full recalculation and passes false
            // to NotifyModelChanged; other actions keep it true.
            bool bRescaleGridsOnly = true;

            if (sDataMember == SOURCE_MENU)
            {
                // The tag is the source slot index bound in ResyncResultsGrid. Slots 0 to 3 get
                // menu value 0 and slots 4 to 7 get value 1; for example, tag 5 gives menu 1. This
                // path neither recalculates nor notifies; sourceMenu_click does that after a pick.
                m_ixTargetSourceAssignment = (int)oTag;
                bool bIsLoadSource = m_ixTargetSourceAssignment < 4;
                ESimpleSourceMenu eMenu = (ESimpleSourceMenu)(bIsLoadSource ? 0 : 1);

                ShowSimpleSourceAssignmentMenu(gridResults, ixRow, ixCol, eMenu, sourceMenu_click, false, true);
            }
            else if (oTag is EGridAction)
            {
                switch ((EGridAction)oTag)
                {
                    case EGridAction.Polar:
                        m_oDisplayParams.Coordinates = (EVectorMode)oNewValue;
                        SetCoordinateLabels();
                        break;

                    case EGridAction.SourceType:
                        // Source rows in gridImpedance start at row 8, so rows 8, 9 and 10 map to
                        // source indexes 0, 1 and 2; for example, row 9 gives 1.
                        int ixTarget = ixRow - 8;
                        SetSourceImpedances(ixTarget);
                        SetSourceImpedanceCellsEnabled(ixTarget);
                        break;

                    case EGridAction.FaultElement:
                        HandleFaultElementChanged((EFaultElement)oOldValue, (EFaultElement)oNewValue); 
                        break;

                    case EGridAction.FaultPosition:
                        // The edited value is converted to the diagram's fraction, and a full
                        // recalculation follows.
                        m_oPnlDiagram.FaultPosition = FaultValueToFraction((double)oNewValue);
                        bRescaleGridsOnly = false;
                        break;

                    case EGridAction.TapPosition:
                        m_oPnlDiagram.TapPosition = TapValueToFraction((double)oNewValue);
                        bRescaleGridsOnly = false;
                        break;

                    case EGridAction.PT:
                    case EGridAction.CT:
                        MessageBox.Show("tbd");
                        break;

                    case EGridAction.HSymmetrics:
                        // Bracketing the change with BeginUpdate and EndUpdate lets the grid
                        // repaint once for the whole show or hide.
                        gridResults.BeginUpdate();
                        ShowHideSymmetrics((bool)oNewValue);
                        gridResults.EndUpdate();
                        break;

                    case EGridAction.HPrePost:
                        gridResults.BeginUpdate();
                        ShowHidePrePost((bool)oNewValue);
                        gridResults.EndUpdate();
                        break;

                    case EGridAction.Relay:
                        HandleBoundRelayChanged();
                        break;

                    case EGridAction.Impedance:
                        // Two sources, or three when the input has a tap, get their impedances
                        // refreshed.
                        int ixNumSources = m_oPsmIn.HasTap ? 3 : 2;
                        for (int ixSource = 0; ixSource < ixNumSources; ixSource++)
                        {
                            SetSourceImpedances(ixSource);
                        }
                        break;

                    case EGridAction.FaultType:
                        if (m_oDlgFaultImage != null)
                        {
                            // The image index is the integer value of the fault-type enum; nothing
                            // happens when the dialog is not open.
                            m_oDlgFaultImage.ImageIndex = (int)(EPsmFault)oNewValue;
                        }
                        break;

                    case EGridAction.ShowFaultImage:
                        
                        // Opens only when a model is selected and no dialog is already open. The
                        // dialog sits 5 pixels right of gridFault's top edge, in screen
                        // coordinates.
                        if (cmbModel.SelectedIndex > 0 && m_oDlgFaultImage == null)
                        {
                            Point ptUpperRight = PointToScreen(new Point(gridFault.Right + 5, gridFault.Top));
                            m_oDlgFaultImage = new PsmFaultImageDialog(ptUpperRight, (Form)TopLevelControl);
                            m_oDlgFaultImage.ImageIndex = (int)m_oPsmIn.FaultInfo.FaultType;
                            m_oDlgFaultImage.FormClosed += m_oDlgFaultImage_FormClosed;
                            m_oDlgFaultImage.Show();
                        }
                        // Returning here skips the recalculation and notification, since showing
                        // the image changes no model data.
                        return;
                }
                

                // Every EGridAction case except ShowFaultImage reaches this point, including PT
                // and CT.
                RecalculateResults(!bRescaleGridsOnly);
                NotifyModelChanged(bRescaleGridsOnly);	// this one also updates the diagram
            }
        }

        #region value conversion routines
        double TapFractionToValue(double dFraction)
        {
            // Maps a diagram fraction to a tap value: fraction 0 gives 0.001 and fraction 1 gives
            // 1.00098.
            return 0.001 + dFraction * 0.99998;
        }
        double TapValueToFraction(double dValue)
        {
            // Inverse of TapFractionToValue; value 0.001 gives fraction 0.
            return (dValue - 0.001) / 0.99998;
        }
        double FaultFractionToValue(double dFraction)
        {
            // Same mapping as the tap conversion: fraction 0.5 gives 0.001 + 0.49999 = 0.50099.
            return 0.001 + dFraction * 0.99998;
        }
        double FaultValueToFraction(double dValue)
        {
            // Inverse of FaultFractionToValue; value 0.50099 returns fraction 0.5.
            return (dValue - 0.001) / 0.99998;
        }
        #endregion

        #region individual grids
        private void ResyncImpedancesGrid()
        {
            // Rows 5 and 6 (second line and mutual) are hidden for a single line; rows 7 and 10
            // (tap line and third source) are hidden without a tap. Only visible rows get bindings
            // below.
            gridImpedance.Rows.Hidden[5] = gridImpedance.Rows.Hidden[6] = m_oPsmIn.IsSingle;
            gridImpedance.Rows.Hidden[7] = gridImpedance.Rows.Hidden[10] = !m_oPsmIn.HasTap;

            // line 1
            SetupImpedanceBindings(4, EImpedanceLocation.Line1);
            if (!m_oPsmIn.IsSingle)
            {
                SetupImpedanceBindings(5, EImpedanceLocation.Line2);
                SetupImpedanceBindings(6, EImpedanceLocation.Mutual12);
            }

            if (m_oPsmIn.HasTap)
            {
                SetupImpedanceBindings(7, EImpedanceLocation.LineTap);
            }

            // The enabled state is set for all three source rows, including the tap source row
            // when it is hidden.
            for (int ix = 0; ix < 3; ix++) SetSourceImpedanceCellsEnabled(ix);

            SetupImpedanceBindings(8, EImpedanceLocation.Source1);
            SetupImpedanceBindings(9, EImpedanceLocation.Source2);
            if (m_oPsmIn.HasTap)
            {
                SetupImpedanceBindings(IS3, EImpedanceLocation.SourceTap);
            }

            // The source-type cells carry EGridAction.SourceType, so an edit reaches CellChanged,
            // which derives the source index as the row minus 8.
            gridImpedance.SetEnumBinding(8, 2, this, EGridAction.SourceType, m_oPsmIn, "Source1ImpedanceType",
                F6Shared.Localizer, typeof(ESourceImpedanceType), null, new object[0]);
            gridImpedance.SetEnumBinding(9, 2, this, EGridAction.SourceType, m_oPsmIn, "Source2ImpedanceType",
                F6Shared.Localizer, typeof(ESourceImpedanceType), null, new object[0]);
            if (m_oPsmIn.HasTap)
            {
                gridImpedance.SetEnumBinding(10, 2, this, EGridAction.SourceType, m_oPsmIn, "Source3ImpedanceType",
                    F6Shared.Localizer, typeof(ESourceImpedanceType), null, new object[0]);
            }
        }
        private void ResyncFaultGrid()
        {
            // fault info
            FaultDefinition oFI = m_oPsmIn.FaultInfo;
            EPsmFault eFaultType = m_oPsmIn.FaultInfo.FaultType;

            // Fault impedances are shown with three decimals followed by the escaped ohm symbol.
            string sUnits = "0.000 " + UnitsConverterBase.EscapedFormatString(CysaRo.LocalizedStrings.SR.EDisplayUnitsResistance_Ohms_SYMBOL);
            gridFault.SetEnumBinding(2, 2, this, EGridAction.FaultType, oFI, "FaultType", F6Shared.Localizer, typeof(EPsmFault), null, new object[0]);
            gridFault.SetDecimalBinding(3, 2, this, EGridAction.FaultImpedance, oFI, "Zfg", sUnits);
            gridFault.SetDecimalBinding(4, 2, this, EGridAction.FaultImpedance, oFI, "Zf", sUnits);
            // Row 3 (Zfg) is disabled for three-phase and two-phase faults, and row 4 (Zf) for
            // phase-to-ground faults.
            gridFault.SetCellDisabled(GridRangeInfo.Cell(3, 2), eFaultType == EPsmFault.ThreePhase || eFaultType == EPsmFault.TwoPhase);
            gridFault.SetCellDisabled(GridRangeInfo.Cell(4, 2), eFaultType == EPsmFault.PhaseGr);
        }
        private void ResyncLocationsGrid()
        {
            // Rows 4 and 5 are hidden without a tap, though row 5 still receives its spin editor
            // and binding below.
            gridLocations.Rows.Hidden[4] = gridLocations.Rows.Hidden[5] = !m_oPsmIn.HasTap;

            FaultDefinition oFI = m_oPsmIn.FaultInfo;

            // Rows 3 and 5 get decimal spin editors before their bindings and validation are
            // attached.
            gridLocations.MakeDecimalSpinCell(3, 1, 0.0001F, 99.999F, 30, 1, true, 1);

            gridLocations.MakeDecimalSpinCell(5, 1, 0.0001F, 99.999F, 30, 1, true, 1);


            string sUnits = "0.00 " + UnitsConverterBase.EscapedFormatString("%");
            gridLocations.SetDecimalBinding(3, 1, this, EGridAction.FaultPosition, oFI.FaultPosition, "CurrentValue", sUnits);
            gridLocations.SetDecimalBinding(5, 1, this, EGridAction.TapPosition, m_oPsmIn.TapPosition, "CurrentValue", sUnits);

            // Entries outside 0.001 to 99.999 are rejected for both locations.
            gridLocations.SetMinMaxValidation(3, 1, SR.PSM_LocationsGrid_FaultLocation, string.Empty, 0.001, 99.999);
            gridLocations.SetMinMaxValidation(5, 1, SR.PSM_LocationsGrid_TapLocation, string.Empty, 0.001, 99.999);

            //TD.37807
            gridLocations.SetCellDisabled(3, 1, IsBusFault(oFI.FaultElement));

            // element
            ArrayList alExclusions = new ArrayList();
            // Choices that the configuration lacks are removed: Line2 for a single line, and Bus3,
            // Tap and LineTap without a tap.
            if (m_oPsmIn.IsSingle) alExclusions.Add(EFaultElement.Line2);
            if (!m_oPsmIn.HasTap) { alExclusions.Add(EFaultElement.Bus3); alExclusions.Add(EFaultElement.Tap); alExclusions.Add(EFaultElement.LineTap); }
            gridLocations.SetEnumBinding(2, 1, this, EGridAction.FaultElement, oFI, "FaultElement", F6Shared.Localizer, typeof(EFaultElement), null, alExclusions);
        }
        private void ResyncVoltagesGrid()
        {
            // Row 5, the tap voltage row, is hidden without a tap and is only bound when a tap
            // exists.
            gridVoltages.Rows.Hidden[5] = !m_oPsmIn.HasTap;

            SetupVoltageBindings(3, 0); // source
            SetupVoltageBindings(4, 1); // line

            if (m_oPsmIn.HasTap)
            {
                SetupVoltageBindings(5, 2);	// tap
            }
        }
        private void ResyncDisplayGrid()
        {
            // Rows 5 and 6 hold the VT and CT ratios, with primaries in column 2 and secondaries
            // in column 4. Their null action tag means CellChanged's EGridAction branch does not
            // run for these cells.
            this.gridDisplay.SetIntegerBinding(5, 2, this, null, m_oPsmIn.PTRatio, "Primary", "0");
            this.gridDisplay.SetIntegerBinding(5, 4, this, null, m_oPsmIn.PTRatio, "Secondary", "0");
            this.gridDisplay.SetIntegerBinding(6, 2, this, null, m_oPsmIn.CTRatio, "Primary", "0");
            this.gridDisplay.SetIntegerBinding(6, 4, this, null, m_oPsmIn.CTRatio, "Secondary", "0");

            // Each ratio side is limited to the range 1 to 10,000,000.
            gridDisplay.SetMinMaxValidation(5, 2, SR.PSM_VTPrimary, string.Empty, 1, 10000000);
            gridDisplay.SetMinMaxValidation(6, 2, SR.PSM_CTPrimary, string.Empty, 1, 10000000);
            gridDisplay.SetMinMaxValidation(5, 4, SR.PSM_VTSecondary, string.Empty, 1, 10000000);
            gridDisplay.SetMinMaxValidation(6, 4, SR.PSM_CTSecondary, string.Empty, 1, 10000000);
        }
        private void ResyncResultsGrid()
        {

            // set up headers and units
            int ixNumPts = (m_oPsmIn.IsSingle ? 2 : 4) + (m_oPsmIn.HasTap ? 1 : 0);
            ShowHideRelayCells(2, ixNumPts > 2);
            ShowHideRelayCells(3, ixNumPts > 3);
            ShowHideRelayCells(4, ixNumPts > 4);

            ShowHideSymmetrics(m_bShowSymmetrics);
            ShowHidePrePost(m_bShowPrePostfault);

            // Load flow results
            ArrayList alPickList = new ArrayList();
            if (ixNumPts <= 2) alPickList.Add(EPsmRelayBinding.C);
            if (ixNumPts <= 3) alPickList.Add(EPsmRelayBinding.D);
            if (ixNumPts <= 4) alPickList.Add(EPsmRelayBinding.E);
            LoadFlowResults oPSMRes = PsmSSimTest.PSMResults;
            // Without results, only the headers and visibility above are applied.
            if (oPSMRes == null)
            {
                return;
            }

            for (int ixPoint = 0; ixPoint < ixNumPts; ixPoint++)
            {
                // set up the black table
                RelayFaultData oFault = oPSMRes.GetRelayFaultData(ixPoint);
                RelayLoadData oLoad = oPSMRes.GetRelayLoadData(ixPoint);

                // Each point takes eight columns starting at column 3, so point 0 uses 3 to 10 and
                // point 1 uses 11 to 18. Prefault values go in offsets 0 and 1, postfault in 2 and
                // 3, and symmetrics in 5 and 6.
                int ixC = 3 + ixPoint * 8;
                OutputVoltageComponent[] aoSLoadPre = new OutputVoltageComponent[] {oLoad.SourceVoltage.VA, oLoad.SourceVoltage.VB, oLoad.SourceVoltage.VC, oLoad.SourceVoltage.VN,
																					oLoad.SourceVoltage.IA, oLoad.SourceVoltage.IB, oLoad.SourceVoltage.IC, oLoad.SourceVoltage.IN};

                OutputVoltageComponent[] aoSFaultPost = new OutputVoltageComponent[] {oFault.SourceVoltage.VA, oFault.SourceVoltage.VB, oFault.SourceVoltage.VC, oFault.SourceVoltage.VN,
																						 oFault.SourceVoltage.IA, oFault.SourceVoltage.IB, oFault.SourceVoltage.IC, oFault.SourceVoltage.IN};

                // Symmetric components have no neutral entry, so slots 3 and 7 are null and the
                // loop below skips them.
                OutputVoltageComponent[] aoSFaultPostSym = new OutputVoltageComponent[] {oFault.SymmetricVoltage.V0, oFault.SymmetricVoltage.V1, oFault.SymmetricVoltage.V2, null,
																						oFault.SymmetricVoltage.I0, oFault.SymmetricVoltage.I1, oFault.SymmetricVoltage.I2, null};

                for (int ixSource = 0; ixSource < 8; ixSource++)
                {
                    // Rows 5 to 12 hold VA to IN, and the same row shows source assignment slot
                    // ixSource in column 1.
                    int ixRow = 5 + ixSource;
                    Source oSource = m_oPsmIn.SourceAssignments[ixSource];
                    // The assignment column is shared by all points, so it is written only once,
                    // on the first point.
                    if (ixPoint == 0)
                    {
                        gridResults.SetCellValue(ixRow, 1, oSource != null ? oSource.IDPlusLabel : null);
                        // The button carries the slot index and SOURCE_MENU, which is how
                        // CellChanged knows to open the source menu.
                        gridResults.SetButtonBinding(ixRow, 1, this, ixSource, ECustomCellModel.DotsButton, SOURCE_MENU);
                        gridResults.SetBaseStyle(ixRow, 1, EGridBaseStyle.Custom);
                    }

                    SetVectorResult(ixRow, ixC, ixC + 1, aoSLoadPre[ixSource]);
                    SetVectorResult(ixRow, ixC + 2, ixC + 3, aoSFaultPost[ixSource]);
                    if (ixSource != 3 && ixSource != 7)
                    {
                        SetVectorResult(ixRow, ixC + 5, ixC + 6, aoSFaultPostSym[ixSource]);
                    }
                }
            }
        }

        private void SetVectorResult(int ixRow, int ixColL, int ixColR, OutputVoltageComponent oResult)
        {
            // Polar mode writes magnitude and angle; any other mode writes the real and imaginary
            // parts.
            if (m_oDisplayParams.Coordinates == EVectorMode.Polar)
            {
                gridResults.SetCellValue(ixRow, ixColL, oResult.Magnitude, "0.00##");
                gridResults.SetCellValue(ixRow, ixColR, oResult.Angle, "0.000");
            }
            else		// Cartesian
            {
                gridResults.SetCellValue(ixRow, ixColL, oResult.Real, "0.00##");
                gridResults.SetCellValue(ixRow, ixColR, oResult.Imaginary, "0.000");
            }
        }
        #endregion
    }
}
