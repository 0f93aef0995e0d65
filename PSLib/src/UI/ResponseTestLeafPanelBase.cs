/*
 * Builds the base WinForms panel for response tests. It fills the rows of a states grid with
 * amplitude, phase and frequency action cells, offers context and action popup menus on those
 * cells, and keeps the chosen characteristic, the test points and the phasor display in step with
 * the response test model. Subclasses supply the selected characteristic index, the points plot,
 * the states grid and the grid row of the first source through virtual properties that throw here.
 * The characteristic combo box is mirrored entry for entry in three parallel lists, shifted by one
 * for the leading no-characteristic entry. Each popup menu stores the grid row it was opened on in
 * its parent item's Tag, and its click handlers map that row back to a source index. Edits finish
 * with NotifyModelChanged, and action edits first resync the states grid; two nested undo/redo
 * actions call back into the panel.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Obsaro.F6.Model;
using Obsaro.F6.UI;
using Obsaro.Infrastructure;
using Obsaro.PSLib.LocalizedStrings;
using Obsaro.PSLib.Util;
using Obsaro.UI.Grid;
using Obsaro.Units;
using Obsaro.Util;
using Obsaro.FormulaEngine;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Tools.XPMenus;

namespace Obsaro.PSLib.UI
{
    /// <summary>
    /// This class is the base panel class for all response test panels.
    /// </summary>
    public class ResponseTestLeafPanelBase : F6.UI.SourceEditorLeafPanelBase, ICellChangeListener
    {
        #region Constructor
        public ResponseTestLeafPanelBase() { }
        #endregion
        #region Protected Members

        /// <summary>
        /// the base column number of state data (pre-fault and action states)
        /// </summary>
        protected const int AMP1 = 0;
        /// <summary>
        /// These offsets are added to m_ixStartCol and come in three triples, one each for
        /// amplitude, phase and frequency: symbol cell, value cell, action menu button cell.
        /// SetAmplitudeActionCells uses +0..+2, SetPhaseActionCells +3..+5 and
        /// SetFrequencyActionCells +6..+8.
        /// </summary>
        protected const int AMP2 = 1;
        protected const int AMP3 = 2;
        protected const int PHS1 = 3;
        protected const int PHS2 = 4;
        protected const int PHS3 = 5;
        protected const int FRQ1 = 6;
        protected const int FRQ2 = 7;
        protected const int FRQ3 = 8;

        //All response tests have states and use column 0 for tag objects so this applies to all.
        protected int m_ixStartCol;
        /// <summary>
        /// True while the combo selection is set from code and while HandleCharacteristicChange
        /// notifies the model. A change event raised during those windows makes
        /// HandleCharacteristicChange return null instead of writing the selection back into the
        /// test.
        /// </summary>
        protected bool m_bIgnoreCharacteristicsEvents;

        /// <summary>
        /// Holds the IsDifferentialTest value seen at the last ResyncToModel. When the value flips,
        /// the cached amplitude menu is dropped so it is rebuilt with or without the two
        /// differential-only items.
        /// </summary>
        private bool m_bIsDifferentialBinarySearch;

        /// <summary>
        /// Each menu is built on first use. Its ParentBarItem.Tag carries the grid row the menu was
        /// opened for, or the insert index for the add-point menu, and the item click handlers read
        /// it back.
        /// </summary>
        protected Syncfusion.Windows.Forms.Tools.XPMenus.PopupMenu m_oMenuAmplitudeAction, m_oMenuPhaseAction, m_oMenuFrequencyAction,
                                                        m_oMenuAddPoint;

        protected virtual bool IsShowRadial
        {
            get { return true; }
        }

        /// <summary>
        /// The zero-based index of the currently selected characteristic.
        /// </summary>
        protected virtual int SelectedCharacteristic
        {
            // Subclasses must override. Zero stands for the leading no-characteristic combo entry,
            // and any value k above zero maps to index k-1 in m_cCharacteristics, m_cIsUnder and
            // m_cRelayFunctions.
            get { throw new System.Exception("subclass handles"); }
        }

        /// <summary>
        /// Must be overridden. HandleCharacteristicChange and HandleTimeCharacteristicChange write
        /// the chosen zone, fault, element and under flag into this plot.
        /// </summary>
        protected virtual GRTPointsPlot PointsPlot
        {
            get { throw new System.Exception("subclass handles"); }
        }

        /// <summary>
        /// Must be overridden, and the grid returned must be a StyledGrid, because the Fire*Menu
        /// methods cast it to StyledGrid to show their popups.
        /// </summary>
        protected virtual BoundGrid StatesGrid
        {
            get { throw new System.Exception("subclass handles"); }
        }

        /// <summary>
        /// Must be overridden with the grid row that holds source 0. The action menu handlers
        /// subtract it from the stored row: if the first source sits on row 2 and the menu was
        /// opened on row 4, they edit GRT.SourceInfo[2].
        /// </summary>
        protected virtual int StatesGridRowFirstSource
        {
            get { throw new System.Exception("subclass handles"); }
        }

        /// <summary>
        /// The three lists are parallel and always grow together in SetCharacteristicChoices and
        /// ProcessCharacteristic, one entry per combo item after the first. This list holds
        /// impedance zones or time characteristics, which are either composite fault specs or
        /// single elements.
        /// </summary>
        protected ArrayList m_cCharacteristics = new ArrayList();
        /// <summary>
        /// An entry is true when it came from a fault's under-time elements. It is always false for
        /// impedance zones.
        /// </summary>
        protected List<bool> m_cIsUnder = new List<bool>();
        private List<RelayFunctionBase> m_cRelayFunctions = new List<RelayFunctionBase>();

        protected PSDispatcher PSDispatcher
        {
            get { return (PSDispatcher)Dispatcher; }
        }

        protected bool ShowPlot
        {
            // The plot is shown only when a test exists and its MultipleTestPoints collection is
            // not null; an empty collection still counts.
            get { return GRT != null && GRT.ResponseTest.MultipleTestPoints != null; }
        }

        protected object CurrentCharacteristic
        {
            // Returns null when the no-characteristic entry (index 0) is selected.
            get { return SelectedCharacteristic > 0 ? m_cCharacteristics[SelectedCharacteristic - 1] : null; }
        }

        protected bool CurrentCharIsUnder
        {
            // Returns false for index 0 without touching the list, so the list is never read at
            // index -1.
            get { return SelectedCharacteristic > 0 && m_cIsUnder[SelectedCharacteristic - 1]; }
        }

        protected RelayFunctionBase CurrentRelayFunction
        {
            // Like CurrentCharacteristic, this returns null for index 0 and otherwise the relay
            // function that supplied the selected entry.
            get { return SelectedCharacteristic > 0 ? m_cRelayFunctions[SelectedCharacteristic - 1] : null; }
        }
        #endregion
        
        #region ICellChangeListener Implementation
        /// <summary>
        /// Default - do nothing
        /// </summary>
        /// <param name="oSrcGrid"></param>
        /// <param name="ixRow"></param>
        /// <param name="ixColumn"></param>
        /// <param name="oDataSource"></param>
        /// <param name="sDataMember"></param>
        /// <param name="oTag"></param>
        /// <param name="oNewValue"></param>
        /// <param name="oOldValue"></param>
        public virtual void CellChanged(BoundGrid oSrcGrid, int ixRow, int ixColumn, object oDataSource, string sDataMember,
            object oTag, object oNewValue, object oOldValue)
        { }

        #endregion

        #region States Grid PopupContextMenuCreated()

        /// <summary>
        /// Adds at most one item or submenu to the grid context menu. Which one is chosen by the
        /// clicked value column or by the field already recorded in the menu info. Phase offers a
        /// Balance submenu with forward and reverse only when the phase action is None and the
        /// source is not DC. Frequency offers a copy item unless the test action type is Timed or
        /// the source is DC. Amplitude offers a voltage or current copy item only when the
        /// amplitude action is None. The branches are exclusive: a phase column whose conditions
        /// fail never falls through to the frequency test.
        /// </summary>
        protected virtual void gridStates_PopupContextMenuCreated(object sender, PopupContextMenuCreatedEventArgs e)
        {
            ContextMenuEventInfo oMenuInfo = null;
            // The descriptor was placed in column 0 by the Set*ActionCells methods. Rows without
            // one, such as header rows, get no items because the cast yields null.
            SourceAndStateInfoEventDescriptor oEventDescriptor =
                ((GridControl) e.Grid)[e.Row, 0].Tag as SourceAndStateInfoEventDescriptor;

            // e.Tag is kept across calls. On first use it gets a new info whose state defaults to
            // Action; each branch then records the field it served so GetMenuEventDescriptor can
            // report it to the model.
            if (e.Tag == null)
            {
                oMenuInfo = new ContextMenuEventInfo();
                e.Tag = oMenuInfo;
                oMenuInfo.StateNum = (int) EResponseTestState.Action;
            }
            else
                oMenuInfo = (ContextMenuEventInfo) e.Tag;          
          
            if (null != oEventDescriptor)
            {
                // m_ixStartCol + PHS2 is the phase value cell. The second test lets a field
                // recorded earlier pick this branch even when the column differs.
                if ((m_ixStartCol + PHS2 == e.Col)
                    || (EContextMenuField.Phase == (EContextMenuField) oMenuInfo.FieldNum))
                {
                    if ((EPhaseAction.None == oEventDescriptor.SrcInfo.PhaseAction) && !oEventDescriptor.Source.IsDCSource)
                    {
                        oMenuInfo.FieldNum = (int)EContextMenuField.Phase;
                        ParentBarItem oMenu = MenuHelper.CreateParentItem(SR.SourceContextMenu_Balance);
                        MenuHelper.AddItem(oMenu, SR.SourceContextMenu_Fwd,
                                           PhaseCellContextMenuForward_click, e);
                        MenuHelper.AddItem(oMenu, SR.SourceContextMenu_Revers,
                                           PhaseCellContextMenuReverse_click, e);
                        // The submenu items receive the event args e, and the click handlers below
                        // read those args back from the clicked BarItem's Tag to find the row.
                        MenuHelper.AddItem(e.Menu.ParentBarItem, oMenu);
                        return;
                    }
                }
                else if ((m_ixStartCol + FRQ2 == e.Col)
                         || (EContextMenuField.Frequency == (EContextMenuField) oMenuInfo.FieldNum))
                {
                    if (GRT.ResponseTest.ActionType != EActionType.Timed && !oEventDescriptor.Source.IsDCSource)
                    {
                        oMenuInfo.FieldNum = (int)EContextMenuField.Frequency;
                        MenuHelper.AddItem(e.Menu.ParentBarItem, SR.SourceContextMenu_CopyF,
                                           FrequencyCellContextMenu_click, e);
                        return;
                    }
                }
                else if ((m_ixStartCol + AMP2 == e.Col)
                         || (EContextMenuField.Amplitude == (EContextMenuField) oMenuInfo.FieldNum))
                {
                    if (EAmplitudeAction.None == oEventDescriptor.SrcInfo.AmplitudeAction)
                    {
                        oMenuInfo.FieldNum = (int)EContextMenuField.Amplitude;
                        if (oEventDescriptor.Source.IsVoltageSource)
                        {
                            MenuHelper.AddItem(e.Menu.ParentBarItem, SR.SourceContextMenu_CopyV,
                                               AmplitudeCellContextMenu_click, e);
                        }
                        else if (oEventDescriptor.Source.IsAnyCurrentSource)
                        {
                            MenuHelper.AddItem(e.Menu.ParentBarItem, SR.SourceContextMenu_CopyI,
                                               AmplitudeCellContextMenu_click, e);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Balances phases in the forward direction (true). The model is notified only when GRT
        /// reports that something changed.
        /// </summary>
        protected void PhaseCellContextMenuForward_click(object oSender, EventArgs e)
        {
            BarItem oBarItem = (BarItem)oSender;
            SourceAndStateInfoEventDescriptor oEventDescriptor = GetMenuEventDescriptor((PopupContextMenuCreatedEventArgs)oBarItem.Tag);

            if (GRT.BalancePhases(oEventDescriptor, true))
                NotifyModelChanged(true);
        }
        /// <summary>
        /// Same as the forward handler, but passes false to balance in reverse order.
        /// </summary>
        protected void PhaseCellContextMenuReverse_click(object oSender, EventArgs e)
        {
            BarItem oBarItem = (BarItem)oSender;
            SourceAndStateInfoEventDescriptor oEventDescriptor = GetMenuEventDescriptor((PopupContextMenuCreatedEventArgs)oBarItem.Tag);

            if (GRT.BalancePhases(oEventDescriptor, false))
                NotifyModelChanged(true);
        }

        /// <summary>
        /// Copies the row's action amplitude to all sources of the same kind, notifying the model
        /// only when GRT reports a change.
        /// </summary>
        protected void AmplitudeCellContextMenu_click(object oSender, EventArgs e)
        {
            BarItem oBarItem = (BarItem)oSender;

            SourceAndStateInfoEventDescriptor oEventDescriptor = GetMenuEventDescriptor((PopupContextMenuCreatedEventArgs)oBarItem.Tag);
            if (GRT.CopyAmplitudeToAllLikeSources(oEventDescriptor))
                NotifyModelChanged(true);

        }

        /// <summary>
        /// Copies the row's frequency to all sources, again notifying only on a reported change.
        /// </summary>
        protected void FrequencyCellContextMenu_click(object oSender, EventArgs e)
        {
            BarItem oBarItem = (BarItem)oSender;

            SourceAndStateInfoEventDescriptor oEventDescriptor = GetMenuEventDescriptor((PopupContextMenuCreatedEventArgs)oBarItem.Tag);
            if (GRT.CopyFrequencyToAllSources(oEventDescriptor))
                NotifyModelChanged(true);
        }

        /// <summary>
        /// Reads the descriptor again from column 0 of the row in the args and stamps it with the
        /// menu field and test state from the ContextMenuEventInfo in e.Tag, so the GRT operation
        /// knows what to act on. The descriptor stored in the grid cell is modified in place. The
        /// casts throw when the row has no descriptor or the tag is missing.
        /// </summary>
        private SourceAndStateInfoEventDescriptor GetMenuEventDescriptor(PopupContextMenuCreatedEventArgs e)
        {
            SourceAndStateInfoEventDescriptor oEventDescriptor = (SourceAndStateInfoEventDescriptor)((GridControl)e.Grid)[e.Row, 0].Tag;
            ContextMenuEventInfo oMenuInfo = (ContextMenuEventInfo)e.Tag;

            oEventDescriptor.MenuField = (EContextMenuField)oMenuInfo.FieldNum;
            oEventDescriptor.TestState = (EResponseTestState)oMenuInfo.StateNum;

            return oEventDescriptor;

        }

        #endregion


        #region States Grid Action Cell Set Up

        /// <summary>
        /// Sets up the amplitude symbol, value and button cells for one source row. When the
        /// amplitude is used, the value cell gets a formula binding and validation. When the source
        /// can vary, the symbol cell shows the action's symbol and the two label actions replace
        /// the value with text. The button cell gets a menu button unless it is forced read-only or
        /// the amplitude has a formula. A source that cannot vary gets an empty symbol and a
        /// disabled button.
        /// </summary>
        protected void SetAmplitudeActionCells(BoundGrid oStatesGrid, int ixRow, Source oSrc, SourceInfo oInfo, double dfMaxAmplitude, bool bForceReadonly)
        {
            // set the event descriptor into the action tag
            oStatesGrid[ixRow, 0].Tag = new SourceAndStateInfoEventDescriptor(oSrc, oInfo);

            // local setups
            bool bCanVary = GRT.ResponseTest.CanVary(EVaryType.Amplitude, oSrc);
            bool bHasFormula = oInfo.ActionInfo.Amplitude.HasFormula;
            // The amplitude counts as used when the action amplitude is in use or a formula
            // exists. Only a used cell gets a binding and stays editable.
            bool bUsed = oInfo.ActionAmplitudeUsed || bHasFormula;
            
            // The machine column
            oStatesGrid[ixRow, m_ixStartCol].Font.Facename = "Arial Black";

            // The amplitude column
            oStatesGrid[ixRow, m_ixStartCol + 1].Font.Bold = bCanVary && !oInfo.ActionAmplitudeUsed;
            if (bUsed)
            {
                // For the two multiple actions the value is a multiplier rather than an absolute
                // amplitude. That changes the format string and is passed to
                // SetAmplitudeValidation.
                bool bDiffCurrx2 = (oInfo.AmplitudeAction == EAmplitudeAction.MultipleOfPrefault) ||
                                   (oInfo.AmplitudeAction == EAmplitudeAction.MultipleOfAction);
                string sFormat = FormatString(oSrc, -1, bCanVary & bDiffCurrx2);
                oStatesGrid.SetFormulaPriSecBinding(ixRow, m_ixStartCol + 1,
                    this, null,
                    oInfo.ActionInfo, 
                    "Amplitude", EDisplayUnitsPriSec.Primary, true,
                    sFormat);

                SetAmplitudeValidation(oStatesGrid, ixRow, m_ixStartCol + 1,
                    oSrc.ForceDCSource, oInfo.ActionInfo.Amplitude, dfMaxAmplitude, bDiffCurrx2, EDisplayUnitsPriSec.Primary);
            }
            if (bCanVary)
            {
                switch (oInfo.AmplitudeAction)
                {
                    // Covers None and any other action: no symbol, and the binding set above is
                    // kept.
                    default:
                        oStatesGrid.SetCellValue(ixRow, m_ixStartCol, string.Empty);
                        break;
                    case EAmplitudeAction.MultipleOfPrefault:
                        oStatesGrid.SetCellValue(ixRow, m_ixStartCol, F6.LocalizedStrings.SR.Action_ActionTimes_Symbol);
                        break;
                    case EAmplitudeAction.MultipleOfAction:
                        oStatesGrid.SetCellValue(ixRow, m_ixStartCol, F6.LocalizedStrings.SR.Action_PresetTimes_Symbol);     
                        break;
                    case EAmplitudeAction.ActionAmplitude:
                        // Without a formula the binding is removed so the cell shows only the
                        // label. With a formula the binding set above stays.
                        if (!bHasFormula)
                            oStatesGrid.ClearBinding(ixRow, m_ixStartCol + 1);
                        oStatesGrid.SetCellValue(ixRow, m_ixStartCol, string.Empty);
                        oStatesGrid.SetCellValue(ixRow, m_ixStartCol + 1, F6.LocalizedStrings.SR.Action_Preset);
                        break;
                    case EAmplitudeAction.CalculatedValue:
                        if (!bHasFormula)
                            oStatesGrid.ClearBinding(ixRow, m_ixStartCol + 1);
                        oStatesGrid.SetCellValue(ixRow, m_ixStartCol, string.Empty);
                        oStatesGrid.SetCellValue(ixRow, m_ixStartCol + 1, F6.LocalizedStrings.SR.Action_Action);
                        break;
                }

                // The amplitude action list cell
                if (bForceReadonly || bHasFormula)   // keep the cell empty
                    oStatesGrid.ClearBinding(ixRow, m_ixStartCol + 2);
                else
                    oStatesGrid.SetButtonBinding(ixRow, m_ixStartCol + 2,
                        this, null,
                        ECustomCellModel.ShowMenu, new[] { "AmplitudeActionMenu" });
            }
            else
            {
                oStatesGrid.SetCellValue(ixRow, m_ixStartCol, string.Empty);
                oStatesGrid.SetBaseStyle(ixRow, m_ixStartCol + 2, EGridBaseStyle.DisabledReadonly);
            }
            // Read-only and disabled follow one rule. For example, with action None, no formula
            // and ActionAmplitudeUsed false, bUsed is false and the value cell is locked even when
            // bForceReadonly is false.
            oStatesGrid.SetCellReadOnly(ixRow, m_ixStartCol + 1, bForceReadonly || !bUsed);
            oStatesGrid.SetCellDisabled(ixRow, m_ixStartCol + 1, bForceReadonly || !bUsed);
        }

        /// <summary>
        /// Sets up the phase symbol, value and button cells in the same way as the amplitude cells.
        /// Here the value is used when the action is not Directed or a formula exists, and never
        /// for a DC source. A DC source with ActionShift therefore gets no binding and a locked
        /// value cell.
        /// </summary>
        protected void SetPhaseActionCells(BoundGrid oStatesGrid, int ixRow, Source oSrc, SourceInfo oInfo, bool bForceReadonly)
        {
            // set the event descriptor into the state 1 tag
            oStatesGrid[ixRow, 0].Tag = new SourceAndStateInfoEventDescriptor(oSrc, oInfo);

            // local setups
            bool bCanVary = GRT.ResponseTest.CanVary(EVaryType.Phase, oSrc);
            bool bHasFormula = oInfo.ActionInfo.Phase.HasFormula;
            bool bUsed = ((oInfo.PhaseAction != EPhaseAction.Directed) || bHasFormula) && !oSrc.IsDCSource;

            // The machine column
            oStatesGrid[ixRow, m_ixStartCol + 3].Font.Facename = "Symbol";
            oStatesGrid[ixRow, m_ixStartCol + 3].Font.Bold = true;

            // The phase column
            oStatesGrid[ixRow, m_ixStartCol + 4].Font.Bold = bCanVary && (oInfo.PhaseAction == EPhaseAction.Directed);
            if (bUsed)
            {
                // Binds the phase with one decimal and an escaped degree symbol, so the symbol is
                // shown literally instead of being read as a format character.
                oStatesGrid.SetDecimalBinding(ixRow, m_ixStartCol + 4,
                    this, null,
                    oInfo.ActionInfo, "Phase", "0.0 " + UnitsConverterBase.EscapedFormatString(CysaRo.LocalizedStrings.SR.EDisplayUnitsRotation_Degrees_SYMBOL));
            }            

            // The phase action
            if (bCanVary)
            {
                // ActionShift shows the action-plus symbol beside the bound offset. Directed
                // replaces the value with the Action label. Any other action shows no symbol.
                if (oInfo.PhaseAction == EPhaseAction.ActionShift)
                    oStatesGrid.SetCellValue(ixRow, m_ixStartCol + 3, F6.LocalizedStrings.SR.Action_ActionPlus_Symbol);
                else if (oInfo.PhaseAction == EPhaseAction.Directed)
                {
                    if (!bHasFormula)
                        oStatesGrid.ClearBinding(ixRow, m_ixStartCol + 4);
                    oStatesGrid.SetCellValue(ixRow, m_ixStartCol + 3, string.Empty);
                    oStatesGrid.SetCellValue(ixRow, m_ixStartCol + 4, F6.LocalizedStrings.SR.Action_Action);
                }
                else  // non-varying
                    oStatesGrid.SetCellValue(ixRow, m_ixStartCol + 3, string.Empty);

                // The phase action list cell
                if (bForceReadonly || bHasFormula)  // keep the cell empty
                    oStatesGrid.ClearBinding(ixRow, m_ixStartCol + 5);
                else
                    oStatesGrid.SetButtonBinding(ixRow, m_ixStartCol + 5,
                        this, null,
                        ECustomCellModel.ShowMenu, new[] { "PhaseActionMenu" });
            }
            else
            {
                oStatesGrid.SetCellValue(ixRow, m_ixStartCol + 3, string.Empty);
                oStatesGrid.SetBaseStyle(ixRow, m_ixStartCol + 5, EGridBaseStyle.DisabledReadonly);
            }
            oStatesGrid.SetCellReadOnly(ixRow, m_ixStartCol + 4, bForceReadonly || !bUsed);
            oStatesGrid.SetCellDisabled(ixRow, m_ixStartCol + 4, bForceReadonly || !bUsed);
        }

        /// <summary>
        /// Sets up the frequency symbol, value and button cells. bStateCell starts true, meaning
        /// the value cell is locked; only the two threshold actions and the non-varying path clear
        /// it and leave the cell editable. Unlike amplitude and phase, a formula neither hides the
        /// button nor unlocks the value cell.
        /// </summary>
        protected void SetFrequencyActionCells(BoundGrid oStatesGrid, int ixRow, Source oSrc, SourceInfo oInfo, bool bForceReadonly)
        {
            // set the event descriptor into the state 1 tag
            oStatesGrid[ixRow, 0].Tag = new SourceAndStateInfoEventDescriptor(oSrc, oInfo);

            // local setups
            bool bStateCell = true;
            bool bCanVary = GRT.ResponseTest.CanVary(EVaryType.Freq, oSrc);
            bool bHasFormula = oInfo.ActionInfo.Frequency.HasFormula;

            // The machine column
            oStatesGrid[ixRow, m_ixStartCol + 6].Font.Facename = "System";
            oStatesGrid[ixRow, m_ixStartCol + 6].Font.Bold = true;

            // The frequency column
            oStatesGrid[ixRow, m_ixStartCol + 7].Font.Bold = bCanVary && (oInfo.FrequencyAction == EFrequencyAction.Varying);
            if (bCanVary)
            {
                // There is no default branch, so any other action value leaves the symbol and
                // value cells as they were.
                switch (oInfo.FrequencyAction)
                {
                    case EFrequencyAction.SystemTimesThreshold:
                        oStatesGrid.SetCellValue(ixRow, m_ixStartCol + 6, F6.LocalizedStrings.SR.Action_SystemTimes_Symbol);
                        // The threshold actions hold a multiplier shown with at most one decimal,
                        // for example 1.0 shown as "1" and 1.25 as "1.3".
                        oStatesGrid.SetDecimalBinding(ixRow, m_ixStartCol + 7,
                            this, null,
                            oInfo.ActionInfo, "Frequency", "0.#");
                        bStateCell = false;
                        break;
                    case EFrequencyAction.ActionTimesThreshold:
                        oStatesGrid.SetCellValue(ixRow, m_ixStartCol + 6, F6.LocalizedStrings.SR.Action_ActionTimes_Symbol);
                        oStatesGrid.SetDecimalBinding(ixRow, m_ixStartCol + 7,
                            this, null,
                            oInfo.ActionInfo, "Frequency", "0.#");
                        bStateCell = false;
                        break;
                    case EFrequencyAction.SystemFrequency:
                        if (!bHasFormula)
                            oStatesGrid.ClearBinding(ixRow, m_ixStartCol + 7);
                        oStatesGrid.SetCellValue(ixRow, m_ixStartCol + 6, string.Empty);
                        oStatesGrid.SetCellValue(ixRow, m_ixStartCol + 7, F6.LocalizedStrings.SR.Action_SystemFrequency);
                        break;
                    case EFrequencyAction.Varying:
                        if (!bHasFormula)
                            oStatesGrid.ClearBinding(ixRow, m_ixStartCol + 7);
                        oStatesGrid.SetCellValue(ixRow, m_ixStartCol + 6, string.Empty);
                        oStatesGrid.SetCellValue(ixRow, m_ixStartCol + 7, F6.LocalizedStrings.SR.Action_Action);
                        break;
                }

                // The frequency action list cell
                if (bForceReadonly)   // keep the cell empty
                {
                    oStatesGrid.ClearBinding(ixRow, m_ixStartCol + 8);
                    oStatesGrid.SetBaseStyle(ixRow, m_ixStartCol + 8, EGridBaseStyle.DisabledReadonly);
                }
                else
                    oStatesGrid.SetButtonBinding(ixRow, m_ixStartCol + 8,
                        this, null,
                        ECustomCellModel.ShowMenu, new[] { "FrequencyActionMenu" });
            }
            else
            {
                // A source that cannot vary gets an editable frequency limited to 0.001–2200 Hz,
                // and the validation message carries the DC note.
                SetupFrequency(oStatesGrid, ixRow, m_ixStartCol + 7, this, null, oInfo.ActionInfo, "Frequency", oSrc);
                oStatesGrid.SetMinMaxValidation(ixRow, m_ixStartCol + 7, SR.SSGrid_Frequency, "Hz" + SR.SSGrid_UseDCNote, 0.001, 2200d);
                oStatesGrid.SetBaseStyle(ixRow, m_ixStartCol + 8, EGridBaseStyle.DisabledReadonly);
                bStateCell = false;
            }
            oStatesGrid.SetCellReadOnly(ixRow, m_ixStartCol + 7, bStateCell || bForceReadonly);
            oStatesGrid.SetCellDisabled(ixRow, m_ixStartCol + 7, bStateCell || bForceReadonly);
        }
        #endregion

        #region Response Test States Grid and Plot
        
        /// <summary>
        /// Rebuilds the characteristic combo box and the three parallel lists from the relay's
        /// functions of type eType. Item 0 is always the no-characteristic entry. Impedance
        /// functions add one item per enabled zone; the other types add, for each time fault, its
        /// over entries and then its under entries. The item whose object matches the test's
        /// current characteristic is selected, or item 0 if none matches.
        /// </summary>
        protected void SetCharacteristicChoices(Relay oRelay, GenericResponseTest oGRT, ComboBox oCmb, Label oLbl, EFunctionType eType)
        {
            oCmb.Items.Clear();
            m_cCharacteristics.Clear();
            m_cIsUnder.Clear();
            m_cRelayFunctions.Clear();
            // Always add a no characteristic selection
            oCmb.Items.Add(SR.RTOPanel_NoCharacteristic);
            int ixSelectedCharacteristic = 0;
            foreach (DeviceFunctionBase oFunc in oRelay.Functions)
            {
                // If the function type does not match what we are looking for then continue to the next loop
                if (oFunc.FunctionType != eType)
                    continue;

                // Case on the type of the relay function to generate the proper combo box entry
                if (eType == EFunctionType.Impedance) // Handle the impedance case
                {
                    foreach (ZoneElementBase oZone in ((RelayFunctionImpedance)oFunc).Zones)
                    {
                        if (oZone.Enabled.CurrentValue)
                        {
                            string sEntry;
                            // A zone label or a parent spec label gives "Function: Spec Zone". For
                            // example, function Z1 with spec AG and an empty zone label gives "Z1:
                            // AG " with a trailing space. Without either label only the function
                            // label is shown.
                            if (!string.IsNullOrEmpty(oZone.Label) || !string.IsNullOrEmpty(oZone.ParentSpec.Label))
                                sEntry = string.Format("{0}: {1} {2}", oFunc.Label, oZone.ParentSpec.Label, oZone.Label);
                            else
                                sEntry = oFunc.Label;
                            // Item 0 is the no-characteristic entry, so the index returned here is
                            // always one more than the list index this zone gets, which keeps the
                            // k-1 mapping.
                            var index = oCmb.Items.Add(sEntry);
                            if (oZone == oGRT.ResponseTest.ImpedanceZone)
                                ixSelectedCharacteristic = index;
                            m_cCharacteristics.Add(oZone);
                            m_cIsUnder.Add(false);
                            m_cRelayFunctions.Add((RelayFunctionBase)oFunc);
                        }
                    }
                }
                else  // Handle the other cases
                {
                    // The test's current time characteristic and its under flag are read once per
                    // function and are used only to find the item to select.
                    ITimeCharacteristic oCurrentCharacteristic = oGRT.ResponseTest.TimeCharacteristicElement;
                    bool bCurrentCharIsUnder = oGRT.ResponseTest.TestTimeCharacteristicInfo.IsUnder;
                    foreach (TimeFaultSpec oFault in ((RelayFunctionTime)oFunc).TimeFaults)
                    {
                        // The over composite gets the plain composite label when the fault has no
                        // under elements. When it has some, it gets the over variant so the two
                        // composites can be told apart.
                        string sOverComposite = (oFault.UnderTimeElements.Count == 0) ? F6.LocalizedStrings.SR.RTO_Composite : F6.LocalizedStrings.SR.RTO_Composite_Over;
                        ProcessFault(oCmb, oFault, oCurrentCharacteristic, bCurrentCharIsUnder, oFunc, ref ixSelectedCharacteristic, false, sOverComposite);
                        ProcessFault(oCmb, oFault, oCurrentCharacteristic, bCurrentCharIsUnder, oFunc, ref ixSelectedCharacteristic, true, F6.LocalizedStrings.SR.RTO_Composite_Under);
                    }
                }
            }
            // The combo box and its label are hidden when only the no-characteristic entry exists.
            oCmb.Visible = oLbl.Visible = oCmb.Items.Count > 1;
            // The selection is set under the ignore flag so the resulting change event does not
            // write anything back to the test.
            m_bIgnoreCharacteristicsEvents = true;
            oCmb.SelectedIndex = ixSelectedCharacteristic;
            m_bIgnoreCharacteristicsEvents = false;
        }

        /// <summary>
        /// Adds the entries for one side, under or over, of a time fault. When that side has more
        /// than one element, the fault spec itself is added first as a composite entry labelled
        /// sComposite. Each element then follows, labelled by its characteristic reference. For
        /// example, three over elements give four entries, a single element gives one, and an empty
        /// side gives none.
        /// </summary>
        private void ProcessFault(ComboBox oCmb, TimeFaultSpec oFault, ITimeCharacteristic oCurrentCharacteristic,
            bool bCurrentCharIsUnder, DeviceFunctionBase oFunc, ref int ixSelectedCharacteristic, bool bIsUnder, string sComposite)
        {
            // The class passed in is either Underfunction or OverFunction
            FormulaOwnerCollection<TimeCharacteristicElement> cCharacteristic =
                bIsUnder ? oFault.UnderTimeElements : oFault.OverTimeElements;

            // Process the over characteristic
            if (cCharacteristic.Count > 1)   // More than one means we are dealing with a composite
                ProcessCharacteristic(oCmb, oFault, oCurrentCharacteristic, bCurrentCharIsUnder, oFunc,
                        oFault.Label, bIsUnder, sComposite, ref ixSelectedCharacteristic);
            foreach (TimeCharacteristicElement oChDef in cCharacteristic)
            {
                // Each element's characteristic is refreshed before its entry is built, so the
                // label reads the current characteristic reference.
                oChDef.UpdateCharacteristic();
                ProcessCharacteristic(oCmb, oChDef, oCurrentCharacteristic, bCurrentCharIsUnder, oFunc,
                        oFault.Label, bIsUnder, oChDef.CharacteristicReference.CurrentValue, ref ixSelectedCharacteristic);
            }
        }

        /// <summary>
        /// Appends one combo item and its matching entries to the three lists. The item text is
        /// "Function: Fault Element", or "Function Element" when the fault label is empty. The
        /// under flag must also match for the item to be selected, because one fault spec can
        /// appear as both an over and an under composite.
        /// </summary>
        private void ProcessCharacteristic(ComboBox oCmb, ITimeCharacteristic oCharacteristic, 
            ITimeCharacteristic oCurrentCharacteristic, bool bCurrentCharIsUnder, 
            DeviceFunctionBase oFunc, string sFault, bool bIsUnder, string sElement, ref int ixSelectedCharacteristic)
        {
            string sEntry;
            if (!string.IsNullOrEmpty(sFault))
                sEntry = string.Format("{0}: {1} {2}", oFunc.Label, sFault, sElement);
            else
                sEntry = string.Format("{0} {1}", oFunc.Label, sElement);
            int index = oCmb.Items.Add(sEntry);
            if (oCharacteristic == oCurrentCharacteristic && bIsUnder == bCurrentCharIsUnder)
                ixSelectedCharacteristic = index;
            m_cCharacteristics.Add(oCharacteristic);
            m_cIsUnder.Add(bIsUnder);
            m_cRelayFunctions.Add((RelayFunctionBase)oFunc);
        }

        /// <summary>
        /// Writes the selected combo entry into the test and the plot, then returns the text to
        /// show for it. It returns null when events are ignored. The text is empty for impedance or
        /// for no characteristic, the element's name for a single element, and for a composite its
        /// over element names, each indented by two spaces and ending in a newline, wrapped by the
        /// composite format. Other function types make no model change but still notify.
        /// </summary>
        protected string HandleCharacteristicChange(GenericResponseTest oGRT)
        {
            if (m_bIgnoreCharacteristicsEvents)
                return null;
            string sCharacteristicName = string.Empty;
            EFunctionType eType = oGRT.ResponseTest.CharacteristicType;
            switch (eType)
            {
                case EFunctionType.Impedance:
                    // The cast yields null when item 0 is selected, and
                    // HandleImpedanceCharacteristicChange then clears the stored names.
                    ZoneElementBase oZone = (ZoneElementBase)CurrentCharacteristic;
                    HandleImpedanceCharacteristicChange(oGRT, oZone);
                    PointsPlot.Characteristic = oZone;
                    PointsPlot.Fault = null;
                    break;
                case EFunctionType.InstantaneousOvercurrent:
                case EFunctionType.ThermalOvercurrent:
                case EFunctionType.TimeOvercurrent:
                    ITimeCharacteristic oTimeCharacteristic = (ITimeCharacteristic) CurrentCharacteristic;
                    if (null == oTimeCharacteristic)
                        HandleTimeCharacteristicChange(oGRT, null, null, false);
                    else if (oTimeCharacteristic is TimeFaultSpec)
                    {
                        HandleTimeCharacteristicChange(oGRT, (TimeFaultSpec) oTimeCharacteristic, null, CurrentCharIsUnder);
                        foreach (TimeCharacteristicElement o in ((TimeFaultSpec)oTimeCharacteristic).OverTimeElements)
                            sCharacteristicName = sCharacteristicName + "  " + o.CharacteristicName + "\n";
                        sCharacteristicName = F6.LocalizedStrings.SR.RTO_Composite_TT(sCharacteristicName);
                    }
                    else
                    {
                        HandleTimeCharacteristicChange(oGRT, null, (TimeCharacteristicElement) oTimeCharacteristic, CurrentCharIsUnder);
                        sCharacteristicName = ((TimeCharacteristicElement) oTimeCharacteristic).CharacteristicName;
                    }
                    break;
            }
            // The model is notified under the ignore flag, so a combo rebuild that happens during
            // the notification does not call back into this handler.
            m_bIgnoreCharacteristicsEvents = true;
            NotifyModelChanged(true);
            m_bIgnoreCharacteristicsEvents = false;
            return sCharacteristicName;
        }

        /// <summary>
        /// Stores the zone as names (zone, fault spec and function labels) in the test's impedance
        /// info; a null zone clears all three. The cast throws unless the test is a
        /// ResponseTestSearchBase.
        /// </summary>
        private void HandleImpedanceCharacteristicChange(GenericResponseTest oGRT, ZoneElementBase oZone)
        {
            ImpedanceInfo oImpedanceInfo = ((ResponseTestSearchBase) oGRT.ResponseTest).ImpedanceInfo;
            if (null == oZone)
            {
                oImpedanceInfo.ZoneName = null;
                oImpedanceInfo.FaultName = null;
                oImpedanceInfo.RelayFunctionName = null;
            }
            else
            {
                oImpedanceInfo.ZoneName = oZone.Label;
                oImpedanceInfo.FaultName = oZone.ParentSpec.Label;
                oImpedanceInfo.RelayFunctionName = oZone.ParentSpec.ParentFunction.Label;
            }
        }

        /// <summary>
        /// Points the plot at the chosen fault or element and records the choice in the test's time
        /// characteristic info as names plus an element index. When neither a fault nor an element
        /// is given, the names are cleared and the index becomes -1. A lone element supplies its
        /// fault through ParentSpec. The index is -1 for a composite, and otherwise the element's
        /// position in the under or over collection chosen by bIsUnder.
        /// </summary>
        private void HandleTimeCharacteristicChange(GenericResponseTest oGRT,
            TimeFaultSpec oFault, TimeCharacteristicElement oElement, bool bIsUnder)
        {
            ResponseTestTimeCharacteristicInfo oTCInfo = oGRT.ResponseTest.TestTimeCharacteristicInfo;
            PointsPlot.Fault = oFault;
            PointsPlot.Characteristic = oElement;
            PointsPlot.UseUnderXxFunction = bIsUnder;
            oTCInfo.IsUnder = bIsUnder;
            if ((null == oFault) && (null == oElement))
            {
                oTCInfo.FaultName = null;
                oTCInfo.RelayFunctionName = null;
                oTCInfo.ElementIndex = -1;
            }
            else
            {
                if (null == oFault)
                    oFault = oElement.ParentSpec;
                oTCInfo.FaultName = oFault.Label;
                oTCInfo.RelayFunctionName = oFault.ParentFunction.Label;
                FormulaOwnerCollection<TimeCharacteristicElement> cCharacteristic =
                    bIsUnder ? oFault.UnderTimeElements : oFault.OverTimeElements;
                oTCInfo.ElementIndex = (null == oElement) ? -1 : cCharacteristic.IndexOf(oElement);
            }
        }

        protected void SetExpectedValues()
        {
            // Does nothing when no response test exists. Otherwise the test recomputes the
            // expected values of all its points.
            ResponseTestBase oRT = GRT.ResponseTest;
            if (null != oRT)
                oRT.SetAllExpected();
        }

        #endregion

        #region Add Test Point

        /// <summary>
        /// The item Tags 0 and 1 tell the handler which entry was clicked. Before showing the menu,
        /// the caller must put the insert index into m_oMenuAddPoint.ParentBarItem.Tag, because the
        /// handler reads it from there.
        /// </summary>
        protected void BuildPopupMenuAddPoint()
        {
            EventHandler oHandler = popupMenuAddPoint_ItemClicked;
            ParentBarItem oParent = new ParentBarItem();
            oParent.Items.Add(MenuHelper.CreateItem("Add test point", oHandler, 0));
            oParent.Items.Add(MenuHelper.CreateItem("Add multiple test Points...", oHandler, 1, false));
            m_oMenuAddPoint = new PopupMenu();
            m_oMenuAddPoint.ParentBarItem = oParent;
        }

        private void popupMenuAddPoint_ItemClicked(object oSender, EventArgs e)
        {
            if ((int)((BarItem)oSender).Tag > 0)
            {
                MessageBox.Show("TBD");
                return;
            }
            // The single-point item inserts at the index stored in the parent item's Tag.
            AddSingleTestPointAt((int)m_oMenuAddPoint.ParentBarItem.Tag);
        }

        /// <summary>
        /// Creates a point seeded from its neighbour and computes its expected value against the
        /// current characteristic before inserting it. It then reassigns the test's converters,
        /// notifies the model and relays out the panel.
        /// </summary>
        protected void AddSingleTestPointAt(int ixTarget)
        {
            // Create a New Test Point
            TestPoint oPoint = MakeNewTestPoint(ixTarget);
            // set the expected value into the newly created test point
            GRT.ResponseTest.SetExpected(oPoint, GRT.CurrentCharacteristic);
            // Add the new test point to the test
            GRT.ResponseTest.InsertTestPointAt(oPoint, ixTarget);
            // the new point takes the test's unit converters, as the points read with the test do
            GRT.ResponseTest.Converters = GRT.Converters;
            NotifyModelChanged(true);
            PerformLayout();
        }

        /// <summary>
        /// Creates a test point for insertion at ixTarget and copies its value and expected data
        /// from a neighbour. The neighbour is the point just before the target, or the first point
        /// when inserting at 0. For example, with three points, ixTarget 2 copies point 1 and
        /// ixTarget 0 copies point 0. With no points only the tolerance defaults are set.
        /// Time-result tests use the TestPoint(true) constructor.
        /// </summary>
        protected TestPoint MakeNewTestPoint(int ixTarget)
        {
            TestPoint oRefPoint = null;
            if ((null != GRT.ResponseTest.MultipleTestPoints) && (0 < GRT.ResponseTest.MultipleTestPoints.Count))
                oRefPoint = GRT.ResponseTest.MultipleTestPoints[(0 == ixTarget) ? 0 : (ixTarget - 1)];
            // Create a New Test Point
            TestPoint oPoint;
            if (GRT.ResponseTest.ResultType == ETestPointType.Time)
                oPoint = new TestPoint(true);
            else
                oPoint = new TestPoint();
            // The tolerance defaults are set before the copy, so a point without a neighbour still
            // carries the test's tolerance type and absolute minimum.
            oPoint.Expected.ToleranceType = GRT.ToleranceType;
            oPoint.Expected.SetAbsMin(GRT.AbsMinTolerance.CurrentValue);
            if (null != oRefPoint)
            {
                oPoint.Value.CopyFrom(oRefPoint.Value);
                oPoint.Expected.CopyFrom(oRefPoint.Expected);
            }
            return oPoint;
        }
        #endregion

        #region Action Menus

        /// <summary>
        /// Runs on each resync to the model. When the differential flag changes, the amplitude menu
        /// is dropped so FireAmplitudeMenu rebuilds it with the right items. The expected values
        /// are then recomputed.
        /// </summary>
        protected override void ResyncToModel()
        {
            bool bIsDiffBinarySearch = GRT.ResponseTest.IsDifferentialTest;
            if (m_bIsDifferentialBinarySearch != bIsDiffBinarySearch)
                m_oMenuAmplitudeAction = null;
            m_bIsDifferentialBinarySearch = bIsDiffBinarySearch;
            SetExpectedValues();
        }

        /// <summary>
        /// Each item's Tag holds its EAmplitudeAction value, which AmplitudeActionMenu_ItemClick
        /// casts back. Three items are always present; ActionAmplitude and MultipleOfAction are
        /// added only for a differential test.
        /// </summary>
        private void BuildAmplitudeActionMenu()
        {
            EventHandler oHandler = AmplitudeActionMenu_ItemClick;
            ParentBarItem oParent = new ParentBarItem();
            oParent.Items.Add(MenuHelper.CreateItem(F6.F6Shared.Localizer.EnumString(typeof(EAmplitudeAction), EAmplitudeAction.None),
                oHandler, EAmplitudeAction.None));
            oParent.Items.Add(MenuHelper.CreateItem(F6.F6Shared.Localizer.EnumString(typeof(EAmplitudeAction), EAmplitudeAction.CalculatedValue),
                oHandler, EAmplitudeAction.CalculatedValue));
            oParent.Items.Add(MenuHelper.CreateItem(F6.F6Shared.Localizer.EnumString(typeof(EAmplitudeAction), EAmplitudeAction.MultipleOfPrefault),
                oHandler, EAmplitudeAction.MultipleOfPrefault));
            if (m_bIsDifferentialBinarySearch)
            {
                // these are only for the differential binary search
                oParent.Items.Add(MenuHelper.CreateItem(F6.F6Shared.Localizer.EnumString(typeof(EAmplitudeAction), EAmplitudeAction.ActionAmplitude),
                    oHandler, EAmplitudeAction.ActionAmplitude));
                oParent.Items.Add(MenuHelper.CreateItem(F6.F6Shared.Localizer.EnumString(typeof(EAmplitudeAction), EAmplitudeAction.MultipleOfAction),
                    oHandler, EAmplitudeAction.MultipleOfAction));
            }
            m_oMenuAmplitudeAction = new PopupMenu();
            m_oMenuAmplitudeAction.ParentBarItem = oParent;
        }

        /// <summary>
        /// Builds the three phase action items, each tagged with its EPhaseAction value for
        /// PhaseActionMenu_ItemClick.
        /// </summary>
        private void BuildPhaseActionMenu()
        {
            EventHandler oHandler = PhaseActionMenu_ItemClick;
            ParentBarItem oParent = new ParentBarItem();
            oParent.Items.Add(MenuHelper.CreateItem(F6.F6Shared.Localizer.EnumString(typeof(EPhaseAction), EPhaseAction.None),
                oHandler,EPhaseAction.None));
            oParent.Items.Add(MenuHelper.CreateItem(F6.F6Shared.Localizer.EnumString(typeof(EPhaseAction), EPhaseAction.Directed),
                oHandler,EPhaseAction.Directed));
            oParent.Items.Add(MenuHelper.CreateItem(F6.F6Shared.Localizer.EnumString(typeof(EPhaseAction), EPhaseAction.ActionShift),
                oHandler, EPhaseAction.ActionShift));
            m_oMenuPhaseAction = new PopupMenu();
            m_oMenuPhaseAction.ParentBarItem = oParent;
        }

        /// <summary>
        /// Builds the four frequency action items, each tagged with its EFrequencyAction value for
        /// FrequencyActionMenu_ItemClick.
        /// </summary>
        private void BuildFrequencyActionMenu()
        {
            EventHandler oHandler = FrequencyActionMenu_ItemClick;
            ParentBarItem oParent = new ParentBarItem();
            oParent.Items.Add(MenuHelper.CreateItem(F6.F6Shared.Localizer.EnumString(typeof(EFrequencyAction), EFrequencyAction.SystemFrequency),
                oHandler, EFrequencyAction.SystemFrequency));
            oParent.Items.Add(MenuHelper.CreateItem(F6.F6Shared.Localizer.EnumString(typeof(EFrequencyAction), EFrequencyAction.SystemTimesThreshold ),
                oHandler, EFrequencyAction.SystemTimesThreshold));
            oParent.Items.Add(MenuHelper.CreateItem(F6.F6Shared.Localizer.EnumString(typeof(EFrequencyAction), EFrequencyAction.Varying),
                oHandler, EFrequencyAction.Varying));
            oParent.Items.Add(MenuHelper.CreateItem(F6.F6Shared.Localizer.EnumString(typeof(EFrequencyAction), EFrequencyAction.ActionTimesThreshold),
                oHandler, EFrequencyAction.ActionTimesThreshold));
            m_oMenuFrequencyAction = new PopupMenu();
            m_oMenuFrequencyAction.ParentBarItem = oParent;
        }

        /// <summary>
        /// Builds the amplitude menu if needed, records the row in the parent item's Tag for the
        /// click handler, and shows the menu at the given cell.
        /// </summary>
        protected void FireAmplitudeMenu(int ixRow, int ixColumn)
        {
            if (m_oMenuAmplitudeAction == null)
                BuildAmplitudeActionMenu();
            m_oMenuAmplitudeAction.ParentBarItem.Tag = ixRow;
            ((StyledGrid)StatesGrid).ShowPopupMenu(ixRow, ixColumn, m_oMenuAmplitudeAction);
        }

        /// <summary>
        /// Shows the phase menu at the given cell in the same way, building it on first use.
        /// </summary>
        protected void FirePhaseMenu(int ixRow, int ixColumn)
        {
            if (m_oMenuPhaseAction == null)
                BuildPhaseActionMenu();
            m_oMenuPhaseAction.ParentBarItem.Tag = ixRow;
            ((StyledGrid)StatesGrid).ShowPopupMenu(ixRow, ixColumn, m_oMenuPhaseAction);
        }

        /// <summary>
        /// Shows the frequency menu at the given cell in the same way, building it on first use.
        /// </summary>
        protected void FireFreqMenu(int ixRow, int ixColumn)
        {
            if (m_oMenuFrequencyAction == null)
                BuildFrequencyActionMenu();
            m_oMenuFrequencyAction.ParentBarItem.Tag = ixRow;
            ((StyledGrid)StatesGrid).ShowPopupMenu(ixRow, ixColumn, m_oMenuFrequencyAction);
        }

        private void AmplitudeActionMenu_ItemClick(object oSender, EventArgs e)
        {
            // Converts the stored grid row to a source index by subtracting the first source row.
            int ixRow = (int)m_oMenuAmplitudeAction.ParentBarItem.Tag - StatesGridRowFirstSource;
            SourceInfo oInfo = GRT.SourceInfo[ixRow];

            oInfo.AmplitudeAction = (EAmplitudeAction)((BarItem)oSender).Tag;
            // On a switch to a multiple action the multiplier resets to 1.0, so the amplitude
            // starts equal to its reference.
            if ((oInfo.AmplitudeAction == EAmplitudeAction.MultipleOfPrefault) ||
                (oInfo.AmplitudeAction == EAmplitudeAction.MultipleOfAction))
                oInfo.ActionInfo.Amplitude.CurrentValue = 1.0;

            // Make sure to resync all states to the model
            ResyncSingleGridToModel(StatesGrid, false);
            // The grid is resynced before the model is notified, so the row's cells are rebuilt
            // for the new action.
            NotifyModelChanged(false);
        }

        private void PhaseActionMenu_ItemClick(object oSender, EventArgs e)
        {
            int ixRow = (int)m_oMenuPhaseAction.ParentBarItem.Tag - StatesGridRowFirstSource;
            SourceInfo oInfo = GRT.SourceInfo[ixRow];
            // Only the action changes here; the phase value is left as it was.
            oInfo.PhaseAction = (EPhaseAction)((BarItem)oSender).Tag;

            ResyncSingleGridToModel(StatesGrid, false);
            NotifyModelChanged(false);
        }

        private void FrequencyActionMenu_ItemClick(object oSender, EventArgs e)
        {
            int ixRow = (int)m_oMenuFrequencyAction.ParentBarItem.Tag - StatesGridRowFirstSource;
            SourceInfo oInfo = GRT.SourceInfo[ixRow];
            oInfo.FrequencyAction = (EFrequencyAction)((BarItem)oSender).Tag;
            // On a switch to a threshold action the multiplier resets to 1.0, just as for the
            // amplitude multiples.
            if ((oInfo.FrequencyAction == EFrequencyAction.ActionTimesThreshold) ||
                (oInfo.FrequencyAction == EFrequencyAction.SystemTimesThreshold))
                oInfo.ActionInfo.Frequency.CurrentValue = 1.0;

            ResyncSingleGridToModel(StatesGrid, false);
            NotifyModelChanged(false);
        }
        #endregion
        #region Phasor Stuff
        /// <summary>
        /// Gathers one state info per source for eState and hands them all to the phasor. Prefault
        /// and reset use the stored infos. Offset and action or fault are computed, the latter for
        /// the selected test point. Any other state clears the phasor's signals and returns without
        /// pushing anything. An action entry can be null when the test cannot compute action
        /// phasors, and nulls are passed on in the list.
        /// </summary>
        protected void ResyncPhasor(GenericResponseTest oTest, Phasor oPhasor, EResponseTestState eState, int ixSelectedTestPoint)
        {
            int nCnt = oTest.Sources.Count;
            List<SourceStateInfo> cSourceStateInfos = new List<SourceStateInfo>();
        
            for (int ixSrc = 0; ixSrc < nCnt; ixSrc++)
            {
                SourceInfo oSI = oTest.SourceInfo[ixSrc];
                SourceStateInfo oSSI = null;

                switch (eState)
                {
                    case EResponseTestState.Prefault:
                        oSSI = oSI.PrefaultInfo;
                        break;
                    case EResponseTestState.Reset:
                        oSSI = oSI.ResetInfo;
                        break;
                    case EResponseTestState.Offset:
                        oSSI = GetOffsetSourceStateInfo(oTest, ixSrc, oSI.ActionInfo);
                        break;
                    case EResponseTestState.Action:
                    case EResponseTestState.Fault:
                        oSSI = GetActionSourceStateInfo(oTest, ixSrc, oSI.ActionInfo, ixSelectedTestPoint);
                        break;
                    default:
                        oPhasor.ClearSignals();
                        return;
                }
                cSourceStateInfos.Add(oSSI);
            }
            oPhasor.SetSourcesAndStateInfo((int)eState, oTest.Sources, cSourceStateInfos);
        }

        /// <summary>
        /// Builds the offset state from the action amplitude and phase, replacing the varying
        /// quantity with the test's offset value. An amplitude-varying source is checked first, so
        /// a phase offset applies only when the amplitude does not vary. Multiple actions scale the
        /// offset by the action amplitude: an offset of 1.1 with an amplitude of 2 gives 2.2.
        /// ActionShift adds the action phase: an offset of 10 with a phase of 30 gives 40.
        /// </summary>
        private SourceStateInfo GetOffsetSourceStateInfo(GenericResponseTest oGRT, int ixSrc, SourceStateInfo oActionStateInfo)
        {
            SourceStateInfo oStateInfo = new SourceStateInfo();
            oStateInfo.Amplitude.CurrentValue = oActionStateInfo.Amplitude.CurrentValue;
            oStateInfo.Phase.CurrentValue = oActionStateInfo.Phase.CurrentValue;

            double dfVal = oGRT.ResponseTest.OffsetValue.CurrentValue;
            
            if (oGRT.ResponseTest.IsAmplitudeVaryingSource(ixSrc))
            {
                EAmplitudeAction eAction = oGRT.SourceInfo[ixSrc].AmplitudeAction;
                if ((eAction == EAmplitudeAction.MultipleOfPrefault) || (eAction == EAmplitudeAction.MultipleOfAction))
                    dfVal *=  oActionStateInfo.Amplitude.CurrentValue;
                oStateInfo.Amplitude.CurrentValue = dfVal;
            }
            else if (oGRT.ResponseTest.IsPhaseVaryingSource(ixSrc))
            {
                if (oGRT.SourceInfo[ixSrc].PhaseAction == EPhaseAction.ActionShift)
                    dfVal += oActionStateInfo.Phase.CurrentValue;
                oStateInfo.Phase.CurrentValue = dfVal;
            }

            return oStateInfo;
        }

        /// <summary>
        /// Returns the stored action info unchanged when neither quantity varies, and null when
        /// action phasors cannot be computed. Otherwise it fills a new info from the test's action
        /// phasor value at the selected point and can set both amplitude and phase. The scaling and
        /// shift rules match the offset case: a phasor value of 1.5 with a multiplier of 2 gives
        /// 3.0.
        /// </summary>
        private SourceStateInfo GetActionSourceStateInfo(GenericResponseTest oGRT, int ixSrc, SourceStateInfo oActionStateInfo, int ixSelectedPoint)
        {
            ResponseTestBase oRT = oGRT.ResponseTest;
            bool bIsAmp = oRT.IsAmplitudeVaryingSource(ixSrc);
            bool bIsPhase = oRT.IsPhaseVaryingSource(ixSrc);
            if (!bIsAmp && !bIsPhase)
                return oActionStateInfo;
            if (!oRT.CanComputeActionPhasors)
                return null;
            SourceStateInfo oStateInfo = new SourceStateInfo();
            oStateInfo.XML_Amplitude = oActionStateInfo.Amplitude;
            oStateInfo.XML_Phase = oActionStateInfo.Phase;
            if (bIsAmp)
            {
                double dfVal = oRT.GetActionPhasorValue(ixSrc, ixSelectedPoint, true);
                EAmplitudeAction eAction = oGRT.SourceInfo[ixSrc].AmplitudeAction;
                if ((eAction == EAmplitudeAction.MultipleOfPrefault) || (eAction == EAmplitudeAction.MultipleOfAction))
                    dfVal *= oActionStateInfo.Amplitude.CurrentValue;
                oStateInfo.Amplitude.CurrentValue = dfVal;
                // The formula is replaced by the value's text, so the phasor shows this computed
                // constant.
                oStateInfo.Amplitude.Formula = dfVal.ToString();

            }
            if (bIsPhase)
            {
                double dfVal = oRT.GetActionPhasorValue(ixSrc, ixSelectedPoint, false);
                if (oGRT.SourceInfo[ixSrc].PhaseAction == EPhaseAction.ActionShift)
                    dfVal += oActionStateInfo.Phase.CurrentValue;
                oStateInfo.Phase.CurrentValue = dfVal;
                oStateInfo.Phase.Formula = dfVal.ToString();
            }
            return oStateInfo;
        }
        #endregion

        #region UI Handlers

        /// <summary>
        /// Turns a double click on the plot into a new test point and returns its index, or -1 when
        /// a differential click misses the characteristic. Overcurrent types use X and Y as they
        /// are. Impedance converts them to an angle in degrees and a magnitude: (1, 1) gives 45°
        /// and about 1.414. Types not listed keep 0 and 0. The point is inserted before the first
        /// point whose value is greater. For example, with values 30, 60 and 90, a new 45 goes to
        /// index 1, which keeps the list ascending.
        /// </summary>
        protected int BasicHandlePlotDoubleClick(double dX, double dY)
        {
            // Double click data is assumed to be on the characteristic.
            // In the impedance case, that means to add a new test point at exactly this point.
            double dXVal = 0.0, dYVal = 0.0;
            switch (GRT.ResponseTest.CharacteristicType)
            {
                case EFunctionType.ThermalOvercurrent:
                case EFunctionType.InstantaneousOvercurrent:
                case EFunctionType.TimeOvercurrent:
                    dXVal = dX;
                    dYVal = dY; // Only true for maximum search currently
                    break;
                case EFunctionType.Impedance:
                    dXVal = Math.Atan2(dY, dX) * 180.0 / Math.PI;
                    dYVal = Math.Sqrt((dX * dX) + (dY * dY));
                    break;
                case EFunctionType.Differential:
                    if (!((ResponseTestSearchBase)GRT.ResponseTest).DifferentialInfo.FindPoint(dX, dY, out dXVal, out dYVal))
                        // if point is not on the characteristic, return -1. ignore the double click.
                        return -1;
                    break;
            }
            FormulaOwnerCollection<TestPoint> cPoints = GRT.ResponseTest.MultipleTestPoints;
            int ix = 0;
            for (; ix < cPoints.Count; ix++)
                if (GRT.ResponseTest.GetTestPointValue(cPoints[ix]) > dXVal)
                    break;
            TestPoint oPoint = MakeNewTestPoint(ix);
            // The stored value is X divided by the test's multiplier: X 50 with a multiplier of 10
            // stores 5. Setting it this way also clears any formula copied from the neighbour.
            oPoint.Value.SetCurrentValueAndClearFormula(dXVal / GRT.ResponseTest.TestPointValueMultiplier);
            oPoint.Expected.Value.CurrentValue = dYVal;
            GRT.ResponseTest.InsertTestPointAt(oPoint, ix);
            // set the expected value into the newly created test point
            GRT.ResponseTest.SetExpected(oPoint, GRT.CurrentCharacteristic);
            NotifyModelChanged(true);
            return ix;
        }

        #endregion UI Handlers
        /// <summary>
        /// Changes the specified state to DC and resyncs the grid
        /// </summary>
        /// <param name="ixSource"></param>
        /// <param name="oSource"></param>
        /// <param name="oGRT"></param>
        /// <param name="oGrid"></param>
        public void ForceDC(
            int ixSource,
            Source oSource,
            GenericResponseTest oGRT,
            BoundGrid oGrid)
        {
            // When ForceDCSource is false, negative prefault and action amplitudes are made
            // positive, so -2 becomes 2. The source is then reconfigured for its DC state and the
            // grid is resynced.
            if (!oSource.ForceDCSource)
            {
                if (oGRT.SourceInfo[ixSource].PrefaultInfo.Amplitude.CurrentValue < 0)
                    oGRT.SourceInfo[ixSource].PrefaultInfo.Amplitude.CurrentValue *= -1;
                if (oGRT.SourceInfo[ixSource].ActionInfo.Amplitude.CurrentValue < 0)
                    oGRT.SourceInfo[ixSource].ActionInfo.Amplitude.CurrentValue *= -1;
            }
            m_oTest.Configuration.SetupSource(oSource.Config, oSource.IsDCSource);

            ResyncSingleGridToModel(oGrid, false);
        }
        /// <summary>
        /// Creates a copy of the given SourceInfo
        /// </summary>
        /// <param name="oInfo"></param>
        /// <returns></returns>
        public SourceInfo CopyInfoValues(SourceInfo oInfo)
        {
            // Snapshots only the actions and the frequency and amplitude values, which are exactly
            // the fields SetActionMenuAction reads back. Phase values and other states are not
            // copied.
            SourceInfo oInfoCopy = new SourceInfo() { FrequencyAction = oInfo.FrequencyAction };

            oInfoCopy.ActionInfo.Frequency.CurrentValue = oInfo.ActionInfo.Frequency.CurrentValue;
            oInfoCopy.AmplitudeAction = oInfo.AmplitudeAction;
            oInfoCopy.ActionInfo.Amplitude.CurrentValue = oInfo.ActionInfo.Amplitude.CurrentValue;
            oInfoCopy.PhaseAction = oInfo.PhaseAction;
            return oInfoCopy;
        }
        /// <summary>
        /// Sets the given SourceInfo to have the given SourceInfos actions
        /// </summary>
        /// <param name="oInfo"></param>
        /// <param name="oSource"></param>
        /// <param name="eType"></param>
        /// <param name="oGrid"></param>
        public void SetActionMenuAction(SourceInfo oInfo, SourceInfo oSource, EActionMenuType eType, BoundGrid oGrid)
        {
            // Copies one action type from oSource into oInfo. Phase copies only the action, while
            // frequency and amplitude also copy their values. The grid is then resynced and the
            // model notified.
            switch (eType)
            {
                case EActionMenuType.Frequency:
                    oInfo.FrequencyAction = oSource.FrequencyAction;
                    oInfo.ActionInfo.Frequency.CurrentValue = oSource.ActionInfo.Frequency.CurrentValue;
                    break;
                case EActionMenuType.Phase:
                    oInfo.PhaseAction = oSource.PhaseAction;
                    break;
                case EActionMenuType.Amplitude:
                    oInfo.AmplitudeAction = oSource.AmplitudeAction;
                    oInfo.ActionInfo.Amplitude.CurrentValue = oSource.ActionInfo.Amplitude.CurrentValue;
                    break;
            }
            ResyncSingleGridToModel(oGrid, false);
            NotifyModelChanged(false);
        }
        /// <summary>
        /// The ForceDCAction triggered by the force DC cell
        /// </summary>
        public class ForceDCAction : GridCellChangeAction
        {
            /// <summary>
            /// These fields are used by Act to call ForceDC on the panel with the source index, the
            /// test and the grid.
            /// </summary>
            private ResponseTestLeafPanelBase m_oPanel;
            private readonly GenericResponseTest m_oGRT;
            private int m_ixSource;
           /// <summary>
            /// Should always be true because the changed that affect forceDC change
            /// the configuration of the entire test.
            /// </summary>
            public override bool RequiresFullResync { get { return true; } }
            /// <summary>
            /// Creates a new ForceDCAction with the given parameters
            /// </summary>
            /// <param name="oGrid"></param>
            /// <param name="ixRow"></param>
            /// <param name="ixCol"></param>
            /// <param name="oDataSource"></param>
            /// <param name="sDataMember"></param>
            /// <param name="oOldValue"></param>
            /// <param name="ixSource"></param>
            /// <param name="oGRT"></param>
            /// <param name="oPanel"></param>
            public ForceDCAction(
                BoundGrid oGrid, 
                int ixRow, int ixCol, 
                object oDataSource, string sDataMember,
                object oOldValue, 
                int ixSource, GenericResponseTest oGRT, ResponseTestLeafPanelBase oPanel)
                : base(oGrid, ixRow, ixCol, oDataSource, sDataMember, oOldValue)
            {
                m_oPanel = oPanel;
                m_oGRT = oGRT;
                m_ixSource = ixSource;
            }
            /// <summary>
            /// The descripion of the action.
            /// </summary>
            public override string Description { get { return "$DC Source change"; } }
            /// <summary>
            /// Acts by calling the ForceDC function on the parent panel
            /// </summary>
            /// <param name="eAction"></param>
            public override void Act(UndoRedoAction.EUndoRedoAction eAction)
            {
                // The base action runs first, then ForceDC. The data source must be a Source, or
                // the cast throws.
                base.Act(eAction);
                m_oPanel.ForceDC(m_ixSource, (Source)m_oDataSource, m_oGRT, m_oGrid);
            }
        }
        /// <summary>
        /// The ActionMenu action triggered by the action menu
        /// </summary>
        public class ActionMenuAction : BeforeAfterAction<SourceInfo>
        {
            private readonly ResponseTestLeafPanelBase m_oPanel;
            /// <summary>
            /// The live SourceInfo that each undo or redo rewrites.
            /// </summary>
            private SourceInfo m_oInfo;
            private EActionMenuType m_eActionType;
            private BoundGrid m_oGrid;
            /// <summary>
            /// Creates a new Action menu action with the given parameters
            /// </summary>
            /// <param name="oInfoBefore"></param>
            /// <param name="oInfoAfter"></param>
            /// <param name="oInfo"></param>
            /// <param name="eType"></param>
            /// <param name="oGrid"></param>
            /// <param name="oPanel"></param>
            public ActionMenuAction(        
                SourceInfo oInfoBefore,
                SourceInfo oInfoAfter, 
                SourceInfo oInfo, 
                EActionMenuType eType, BoundGrid oGrid, ResponseTestLeafPanelBase oPanel)
                :base(oInfoBefore, oInfoAfter)
            {
                m_oPanel = oPanel;
                m_oInfo = oInfo;
                m_eActionType = eType;
                m_oGrid = oGrid;
            }
            
            //Properties

            /// <summary>
            /// Returns the description of the action
            /// </summary>
            public override string Description {get { return "$Frequency change";}}

            /// <summary>
            /// Swaps the given value with the given value
            /// </summary>
            /// <param name="oProperty"></param>
            /// <param name="oValue"></param>
            /// <returns></returns>
            protected override SourceInfo SwapValue(string oProperty, SourceInfo oValue)
            {
                // Applies the before or after snapshot to the live info through the panel, which
                // also resyncs the grid and notifies the model, and then lets the base class
                // finish the swap.
                m_oPanel.SetActionMenuAction(m_oInfo, oValue, m_eActionType, m_oGrid);
                return base.SwapValue(oProperty, oValue);
            }
        }
        /// <summary>
        /// The different types of Action Menus that can be triggered.
        /// </summary>
        public enum EActionMenuType { Amplitude, Phase, Frequency}
    }
}
