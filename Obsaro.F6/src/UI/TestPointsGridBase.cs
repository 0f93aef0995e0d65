/*
 * Builds the test-point rows of a grid that shows one row per expected or measured point for a
 * response test, and keeps those rows in step with the model. SetConditions caches the test run,
 * its test conditions, the inner test, the relay and the result list. ResyncPointsGrid then sizes
 * the grid, shows or hides the value and add/delete columns, writes fixed row labels for ramp and
 * asynch tests, and calls the per-row hook that subclasses override. Edits come back through
 * CellChanged and the Handle methods, which update expected values, tell the model it changed and
 * raise ValuesChanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;

using Obsaro.F6.Model;
using Obsaro.F6.LocalizedStrings;
using Obsaro.UI.Grid;
using Obsaro.UI.LeafPanels;
using Obsaro.UI.Shared;
using Obsaro.Util;
using Obsaro.Infrastructure;
using Obsaro.FormulaEngine;

namespace Obsaro.F6.UI
{
    /// <summary>
    /// Base class for those panels that pop up the Test Points List Dialog which contains
    /// an editable grid with expected values that can be added to or deleted.
    /// </summary>
    public class TestPointsGridBase : LeafControlBase, ICellChangeListener
    {
        private bool m_bShowAmplitude;
        private bool m_bIsReadOnly;
        /// <summary>
        /// Remembers which asynch quantity was last entered: true means time was typed and the
        /// angle is derived from it, false means the reverse. RecalcAsyncExpectedValues reuses it
        /// whenever the call does not come from an edit.
        /// </summary>
        private bool m_bHoldAsyncTimeConstant;

        // protected variable

        protected int m_iDefaultActualOpColWidth;

        // protected fields

        protected TestRun m_oTestRun;
        protected TestConditions m_oTestConditions;
        protected GenericResponseTest m_oGRT;
        protected GenericResponseTest m_oOuterGRT;
        protected Relay m_oRelay;
        protected List<TestPointResult> m_cResults;
        protected object m_oCurrentCharacteristic;
        protected RelayFunctionBase m_oCurrentRelayFunction;
        #region Properties

        public bool ShowAmplitude
        {
            get
            {
                return m_bShowAmplitude;
            }
            set
            {
                m_bShowAmplitude = value;
            }
        }

        public bool ReadOnly
        {
            get { return m_bIsReadOnly; }
            set { m_bIsReadOnly = value; }
        }

        public object CurrentCharacteristic
        {
            get
            {
                return m_oCurrentCharacteristic;
            }
            set
            {
                m_oCurrentCharacteristic = value;
            }
        }

        public RelayFunctionBase CurrentRelayFunction
        {
            get
            {
                return m_oCurrentRelayFunction;
            }
            set
            {
                m_oCurrentRelayFunction = value;
            }
        }

        #endregion

        #region API

        /// <summary>
        /// Initialize the state of the panel using data from the new model.
        /// </summary>
        public void SetConditions(TestRun oTestRun, GenericResponseTest oOuterTest)
        {
            // Runs only when a different test run is passed in. Passing the same run again changes
            // nothing, even if oOuterTest differs from the one cached before.
            if (m_oTestRun != oTestRun)
            {
                // Do a shallow copy.
                //
                m_oTestRun = oTestRun;
                m_oOuterGRT = oOuterTest;

                // Clear the fields.
                //
                m_cResults = null;
                // Every cached field is reset before reloading, so a null test run leaves no
                // values from the previous run behind.
                m_oTestConditions = null;
                m_oGRT = null;
                m_oRelay = null;

                // If there is a model then load up the fields.
                //
                if (m_oTestRun != null)
                {
                    // The outer test supplies the test conditions for this run. The inner test and
                    // the relay are only read from those conditions when they exist; otherwise
                    // both stay null and NumPoints falls back to the result list.
                    m_oTestConditions = m_oOuterGRT.EnsureTestConditions(m_oTestRun);
                    m_cResults = this.m_oTestRun.TestPointResults;

                    if (m_oTestConditions != null)
                    {
                        m_oGRT = (GenericResponseTest)m_oTestConditions.Test;
                        m_oRelay = m_oTestConditions.Relay;
                    }
                }
            }
        }

        public void Resync()
        {
            ResyncToModel();
        }

        /// <summary>
        /// Event fired when the values are changed on the panel.
        /// </summary>
        public event EventHandler ValuesChanged;

        public event EventHandler SelectionChanged;

        public event EventHandler EditPointsRequested;

        public event EventHandler AddPointRequested;

        #endregion

        #region ICellChangeListener Members

        /// <summary>
        /// Called by the tables when a change has taken place.
        /// </summary>        
        /// <param name="oDataSource">The dataSource that changed</param>
        /// <param name="sDataMember">The datamember</param>
        /// <param name="oTag">The tag for the column the change took place in 'Actual' for instance.</param>
        /// <param name="oNewValue">The new value.</param>
        /// <param name="oOldValue">The old value.</param>
        void ICellChangeListener.CellChanged(BoundGrid oSrcGrid, int ixRow, int ixColumn, Object oDataSource, string sDataMember, Object oTag, Object oNewValue, Object oOldValue) { CellChanged(ixRow, ixColumn, oDataSource, sDataMember, oTag, oNewValue, oOldValue); }

        /// <summary>
        /// Does nothing here; the explicit interface member above forwards to it without the source
        /// grid, so subclasses override this to react to edits.
        /// </summary>
        public virtual void CellChanged(int ixRow, int ixColumn, Object oDataSource, string sDataMember, Object oTag, Object oNewValue, Object oOldValue)
        {
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Called once for each point index at the end of ResyncPointsGrid, after row counts,
        /// labels and value bindings are in place. Subclasses fill the rest of each row here.
        /// </summary>
        protected virtual void ResyncResultRow(int ixPoint)
        {
        }

        protected bool HasSpecialResults
        {
            get
            {
                // True for angle ramps, pickup ramps and asynch tests. Those kinds write fixed
                // labels into the value column, so ResyncPointsGrid keeps that column visible for
                // them even without multiple test points.
                return m_oOuterGRT.RampMode == ERampMode.Angle ||
                       m_oOuterGRT.RampMode == ERampMode.IndPickup ||
                       m_oOuterGRT.ResponseTest is ResponseTestAsynch;
            }
        }

        /// <summary>
        /// ixRow1stPoint is the grid row of point 0. The grid is cut back to the rows above it and
        /// then grows by one row per point. Example: ixRow1stPoint 2 with 3 points gives RowCount
        /// 1, then 4, so the points sit in rows 2 to 4.
        /// </summary>
        protected void ResyncPointsGrid(BoundGrid oGrid, int ixRow1stPoint, int ixColAddBtn, int ixValCol, int ixlColDelBtn)
        {
            // Setup the grid...
            //
            oGrid.RowCount = ixRow1stPoint - 1;

            // Do we have a model?
            //
            if (m_oTestRun == null) return; // no

            // Setup rows and check for multiple test points...
            //
            int iPoints = NumPoints;            
            oGrid.RowCount += iPoints;

            bool bHasMultipleTestPoints = m_oOuterGRT.ResponseTest.MultipleTestPoints != null;

            // The value column is shown only when there are multiple test points or one of the
            // special ramp or asynch modes applies.
            oGrid.HideCols[ixValCol] = !bHasMultipleTestPoints && !this.HasSpecialResults;

            // A non-positive add-button column means the grid has no add/delete columns, so their
            // visibility is left alone. When they exist they are hidden for read-only panels and
            // for tests without multiple points.
            if (ixColAddBtn > 0)
            {
                oGrid.HideCols[ixColAddBtn] = oGrid.HideCols[ixlColDelBtn] = m_bIsReadOnly || !bHasMultipleTestPoints;
            }
           
            
            // Ramps have special rules...
            //
            if (m_oOuterGRT.RampMode == ERampMode.Angle)
            {
                ResyncAngleLabels(oGrid, ixRow1stPoint, ixValCol);
            }
            else if (m_oOuterGRT.RampMode == ERampMode.IndPickup)
            {
                ResyncPickupLabels(oGrid, ixRow1stPoint, ixValCol);
            }
            else if (m_oOuterGRT.ResponseTest is ResponseTestAsynch)
            {
                ResyncAsynchLabels(oGrid, ixRow1stPoint, ixValCol);
            }
            else if (bHasMultipleTestPoints)
            {
                ResyncMultipleTestPointValues(oGrid, ixRow1stPoint, ixValCol);

                if (ixColAddBtn > 0 && !this.ReadOnly)
                {
                    // The add button also goes in the row just above the first point, so a point
                    // can be added when the list is empty. The drop button of each point row goes
                    // in the last column, given by ColCount.
                    oGrid.SetButtonBinding(ixRow1stPoint - 1, ixColAddBtn, this, -1, ECustomCellModel.Button, "ADDPOINT");

                    for (int ixPoint = 0; ixPoint < iPoints; ixPoint++)
                    {
                        oGrid.SetButtonBinding(ixRow1stPoint + ixPoint, ixColAddBtn, this, -1, ECustomCellModel.Button, "ADDPOINT");
                        oGrid.SetButtonBinding(ixRow1stPoint + ixPoint, oGrid.ColCount, this, -1, ECustomCellModel.DropMe, "DROPPOINT");
                    }
                }
            }

            // Now setup the rows...
            //
            for (int ixPoint = 0; ixPoint < iPoints; ixPoint++)
            {
                ResyncResultRow(ixPoint);
            }

            // Extended row selection is allowed only when points can be added or removed;
            // otherwise rows cannot be selected at all.
            oGrid.RowSelectionMode = bHasMultipleTestPoints ? EGridRowSelectionMode.RowExt : EGridRowSelectionMode.None;
        }
        
        protected void ResyncMultipleTestPointValues(BoundGrid oTestPointsGrid, int ixRow1stPoint, int ixValCol)
        {
            ResponseTestBase oRsp = m_oOuterGRT.ResponseTest;
            // Tap-multiple formatting applies only to ResponseTestMultiple with TapMultiple set.
            // In that case values carry the tap unit instead of the unit of the value type.
            bool bTapMultiple = oRsp is ResponseTestMultiple && ((ResponseTestMultiple)oRsp).TapMultiple;
            
            for (int ixPoint = 0; ixPoint < NumPoints; ixPoint++)
            {
                int ixRow = ixRow1stPoint + ixPoint;

                // Each value cell is bound to the test's own point when the inner test is known,
                // and to the primary result of the stored result otherwise. A null result leaves
                // the cell empty.
                if (m_oGRT != null)
                {
                    oTestPointsGrid.SetDecimalBinding(ixRow, ixValCol, this, null, m_oGRT.ResponseTest.MultipleTestPoints[ixPoint],
                        "Value", this.GetFormatString(oRsp.ValueType, bTapMultiple));
                }
                else if (m_cResults[ixPoint] != null)
                {
                    oTestPointsGrid.SetDecimalBinding(ixRow, ixValCol, this, null, m_cResults[ixPoint].PrimaryResult, "Value",
                        this.GetFormatString(oRsp.ValueType, bTapMultiple));
                }
                else
                {
                    oTestPointsGrid.SetCellValue(ixRow, ixValCol, String.Empty);
                }

            }
        }

        // Implement the method to recalculate MTA, MTC, and Predicted time.
        //
        public void RecalcAsyncExpectedValues(bool bIsAction, bool bIsAngle)
        {
            // Casts without a check, so it must only be called when the inner test's response test
            // is asynch. It also needs m_oGRT to be set.
            ResponseTestAsynch rta = (ResponseTestAsynch)m_oGRT.ResponseTest;
            // An edit call (bIsAction false) records which field was typed: an angle edit clears
            // the hold, a time edit sets it. An action call keeps the previous choice.
            if (!bIsAction)
            {
                m_bHoldAsyncTimeConstant = !bIsAngle;
            }

            // Example: the user types a time into row 1, so the hold is true. The expected angle
            // is then recomputed from that time, and its formula is cleared so it holds the plain
            // computed number. When the angle was typed, the expected time is recomputed from the
            // angle instead.
            if (m_bHoldAsyncTimeConstant)
            {
                rta.ExpectedAngle.Value.Formula = null;
                rta.ExpectedAngle.Value.CurrentValue = rta.TimeToAngle(rta.TestPoint.Expected.Value.CurrentValue);
            }
            else
            {
                rta.TestPoint.Expected.Value.Formula = null;
                rta.TestPoint.Expected.Value.CurrentValue = rta.AngleToTime(rta.ExpectedAngle.Value.CurrentValue);
            }
        }

        protected void ResyncAngleLabels(BoundGrid oTestPointsGrid, int ixRow1stPoint, int ixValCol)
        {
            // Angle ramps use exactly three rows, labelled in order for lead, lag and MTA,
            // starting at the first point row.
            SetResultLabel(oTestPointsGrid, ixRow1stPoint, ixValCol, 0, SR.RampAngle_Lead);
            SetResultLabel(oTestPointsGrid, ixRow1stPoint, ixValCol, 1, SR.RampAngle_Lag);
            SetResultLabel(oTestPointsGrid, ixRow1stPoint, ixValCol, 2, SR.RampAngle_MTA);
        }

        protected void ResyncPickupLabels(BoundGrid oTestPointsGrid, int ixRow1stPoint, int ixValCol)
        {
            // Pickup ramps use three fixed rows, in order average, dropout and pickup.
            SetResultLabel(oTestPointsGrid, ixRow1stPoint, ixValCol, 0, SR.RampInd_Average);
            SetResultLabel(oTestPointsGrid, ixRow1stPoint, ixValCol, 1, SR.RampInd_Dropout);
            SetResultLabel(oTestPointsGrid, ixRow1stPoint, ixValCol, 2, SR.RampInd_Pickup);
        }
        protected void ResyncAsynchLabels(BoundGrid oTestPointsGrid, int ixRow1stPoint, int ixValCol)
        {
            // Asynch tests use two rows: the angle in row 0 and the time in row 1.
            // HandleValueChange and ResultType rely on this order.
            SetResultLabel(oTestPointsGrid, ixRow1stPoint, ixValCol, 0, SR.Angle);
            SetResultLabel(oTestPointsGrid, ixRow1stPoint, ixValCol, 1, SR.Time);
        }
        
        #endregion

        #region Private Methods

        private void SetResultLabel(BoundGrid oTestPointsGrid, int ixRow1stPoint, int ixValCol, int ixPoint, String sLabel)
        {
            int ixRow = ixRow1stPoint + ixPoint;
            // Overwrites the cell text of the value column directly; no binding is made for these
            // labels.
            oTestPointsGrid[ixRow, ixValCol].Text = sLabel;
        }

        /// <summary>
        /// Rescales the stored expected values of a ResponseTestMultiple so they read correctly
        /// after the tap-multiple setting changes. The direction depends on the current value of
        /// TapMultiple.
        /// </summary>
        protected void ConvertTestPoints()
        {
            // Calculate conversion factor.
            //
            ResponseTestMultiple oRsp = (ResponseTestMultiple)m_oOuterGRT.ResponseTest;                        
            double           dTapMultiple = oRsp.RelayFunctionTapValue.CurrentValue;
            
            // A tap value of zero gives a factor of 1, which avoids dividing by zero. Otherwise
            // values are divided by the tap when TapMultiple is set and multiplied by it when
            // cleared. Example: tap 5 with TapMultiple on turns 2.0 into 0.4.
            if (dTapMultiple == 0)
            {
                dTapMultiple = 1;
            }
            else if (oRsp.TapMultiple)
            {
                dTapMultiple = 1 / dTapMultiple;
            }

            // Convert the expected values.
            //
            foreach (TestPoint oPoint in m_oOuterGRT.ResponseTest.MultipleTestPoints)
            {
                FormulaHolder<double> oExpected = oPoint.Value;

                // Points whose expected value comes from a formula keep their formula and are not
                // scaled; only plain numbers are converted.
                if (String.IsNullOrEmpty(oExpected.Formula))
                {
                    oExpected.CurrentValue *= dTapMultiple;
                }
            }
        }

        // Resyncs the OriginalOpTime or empty row and the TestMultiple checkbox.
        //
        protected void ResyncTestPointsFooter(BoundGrid oGrid, int iStartCol, int iEndCol, bool bAlwaysAddRow)
        {
            int iRow;

            // Each case adds one footer row after the current last row, so this must run after the
            // point rows exist. The row's cells from iStartCol to iEndCol are merged into a single
            // covered range.
            if (m_oOuterGRT.TestMode == ETestMode.Multiple && m_oOuterGRT.ResponseTest.ActionType == EActionType.Current)
            {
                // The multiple checkbox row is in the footer.
                //
                iRow = ++oGrid.RowCount;
                oGrid.SetBaseStyle(iRow, iStartCol, EGridBaseStyle.NoInputsAndCentered);
                oGrid.CoveredRanges.Add(GridRangeInfo.Cells(iRow, iStartCol, iRow, iEndCol));

                // For current tests in multiple mode, the footer checkbox is bound to TapMultiple
                // on the outer response test.
                oGrid.SetCheckBoxBinding(iRow, iStartCol, this, null, m_oOuterGRT.ResponseTest, "TapMultiple");
                oGrid[iRow, iStartCol].Description = SR.ResponseTest_UseTapMultiple;

                oGrid.FooterRowCount = 1;
            }
            else if (m_oOuterGRT.ResponseTest.IsImpedanceTest)
            {
                // The multiple checkbox row is in the footer.
                //
                iRow = ++oGrid.RowCount;
                oGrid.SetBaseStyle(iRow, iStartCol, EGridBaseStyle.NoInputsAndCentered);
                oGrid.CoveredRanges.Add(GridRangeInfo.Cells(iRow, iStartCol, iRow, iEndCol));

                // For impedance tests, the checkbox is bound to this panel's ShowAmplitude
                // property instead. Its caption says current or voltage depending on the action
                // type.
                oGrid.SetCheckBoxBinding(iRow, iStartCol, this, null, this, "ShowAmplitude");
                oGrid[iRow, iStartCol].Description =
                    m_oOuterGRT.ResponseTest.ActionType == EActionType.Current ? SR.RTPanel_ShowCurrent : SR.RTPanel_ShowVoltage;

                oGrid.FooterRowCount = 1;
            }
            else if (bAlwaysAddRow)
            {
                // Just the empty row with the ctrl + R description
                //
                iRow = ++oGrid.RowCount;
                oGrid.FooterRowCount = 1;
                oGrid.SetBaseStyle(EGridBaseStyle.FooterGradient, GridRangeInfo.Cells(iRow, iStartCol, iRow, iEndCol));
            }
            else
            {
                oGrid.FooterRowCount = 0;
            }
        }

        protected ETestPointType ResultType(int ixPoint)
        {
            // Starts from the response test's result type. Point 0 of an asynch test is an angle.
            // Impedance tests showing amplitude report current or voltage; that check runs last,
            // so it wins over the others.
            ETestPointType eResultType = m_oOuterGRT.ResponseTest.ResultType;

            if (ixPoint == 0 && m_oOuterGRT.ResponseTest is ResponseTestAsynch)
            {
                eResultType = ETestPointType.Angle;
            }

            if (m_oOuterGRT.ResponseTest.IsImpedanceTest && m_bShowAmplitude)
            {
                eResultType = m_oOuterGRT.ResponseTest.ActionType == EActionType.Current ?
                    ETestPointType.Current : ETestPointType.Voltage;
            }

            return eResultType;
        }

        protected void EvaluateResult(int ixPoint, ExpectedValue oExpected, ResultInfoValue oResult, ETestPointType eResultType)
        {
            if (oResult != null)
            {
                // A missing result is skipped. The flag passed to Evaluate is true for both Angle
                // and PhaseAngle results.
                oResult.Evaluate(oExpected, eResultType == ETestPointType.Angle || eResultType == ETestPointType.PhaseAngle);
            }
        }

        protected void SetupExpectedCell(BoundGrid oGrid, int ixRow, int ixCol, ICellChangeListener oListener, ExpectedValue oExpected, ResultInfoValue oResult, ETestPointType eResultType, 
            bool bHasCharacteristic)
        {
            bool bIsImpedanceAmplitude = m_oOuterGRT.ResponseTest.IsImpedanceTest && m_bShowAmplitude;

            // Set the initial operator or expected value.
            //
            EResultExpected eOp = oExpected != null ? oExpected.Operation : oResult.ExpectedOperation;
            if (eOp != EResultExpected.Value)
            {
                oGrid.SetCellValue(ixRow, ixCol, F6Shared.Localizer.EnumString(typeof(EResultExpected), eOp, "SYMB"));
            }
            else
            {
                // Without an expected value, the cell is bound to the result's Expected property.
                // Time values get a formula-aware time binding in the session's time units.
                if (oExpected == null)
                {
                    oGrid.SetDecimalBinding(ixRow, ixCol, oListener, "ExpectedValue", oResult, "Expected", this.GetFormatString(eResultType, false));
                }
                else if (eResultType  == ETestPointType.Time)
                {
                    oGrid.SetFormulaTimeBinding(ixRow, ixCol, oListener, "ExpectedValue", oExpected, "Value", TabPanelBase.SessionPreferences.UnitsTime);
                }
                else if (bIsImpedanceAmplitude)
                {
                    // Impedance amplitude is not bound. It is computed once from the current
                    // expected value and shown as plain text, which is why the cell is read-only
                    // below.
                    ImpedanceInfo oImp = ((ResponseTestSearchBase)m_oOuterGRT.ResponseTest).ImpedanceInfo;
                    oGrid.SetCellValue(ixRow, ixCol, oImp.CalculateAmplitude(oExpected.Value.CurrentValue), this.GetFormatString(eResultType, false));
                }
                else
                {
                    oGrid.SetDecimalBinding(ixRow, ixCol, oListener, "ExpectedValue", oExpected, "Value", this.GetFormatString(eResultType, false));
                }
            }

            // If ramping or has Characteristic set ReadOnly. If the current checkbox is an 'X' mark make readonly.
            //
            oGrid.SetCellReadOnly(ixRow, ixCol, m_oOuterGRT.RampMode == ERampMode.Angle || bHasCharacteristic || bIsImpedanceAmplitude || (eOp != EResultExpected.Value));
        }

        protected void SetupActualCell(BoundGrid oGrid, int ixRow, int ixCol, ICellChangeListener oListener, ResultInfoValue oResult, ETestPointType eResultType)
        {
            // No result yet means an empty actual cell, not a zero.
            if (oResult == null)
            {
                oGrid.SetCellValue(ixRow, ixCol, String.Empty);
                return;
            }

            // Set the actual result.
            //
            if (oResult.Operation == EResultOperation.Operation)
            {
                string sFormat = this.GetFormatString(eResultType, false);
                string sProperty = "Actual";

                // An impedance result shows its Amplitude instead of Actual while ShowAmplitude is
                // on. Time results are shown in time units, with seconds as the base unit.
                if (oResult is ResultInfoImpedanceValue && m_bShowAmplitude)
                {
                    sProperty = "Amplitude";
                }

                oGrid.SetDecimalOrTimeUnitsBinding(ixRow, ixCol, oListener, null, oResult, sProperty, sFormat, ETimeBindingUnits.Seconds, 
                    TabPanelBase.SessionPreferences, m_oOuterGRT.CyclesReferenceFrequency, false, eResultType == ETestPointType.Time);
            }
            else
            {
                // When the outcome is not a measured operation, its symbol is shown in place of a
                // number.
                oGrid.SetCellValue(ixRow, ixCol, F6Shared.Localizer.EnumString(typeof(EResultOperation), oResult.Operation, "SYMB"));
            }
        }

        protected int NumPoints
        {
            get
            {
                // Use the response test if it exist; otherwise, use the test point results.
                //
                if (m_oGRT != null)
                {
                    return m_oGRT.ResponseTest.NumResultPoints;
                }
                else
                {
                    return m_cResults.Count;
                }
            }
        }

        protected string GetFormatString(ETestPointType eType, bool bIsTapMultiple)
        {
            string sUnits = String.Empty;

            // The tap-multiple unit overrides any unit from the value type. Types not listed in
            // the switch get no unit, giving just "0.000 ".
            if (bIsTapMultiple)
            {
                sUnits = SR.RTOPanel_Xtap;
            }
            else
            {
                switch (eType)
                {
                    case ETestPointType.Angle:
                        sUnits = CysaRo.LocalizedStrings.SR.EDisplayUnitsRotation_Degrees_SYMBOL;
                        break;

                    case ETestPointType.Time:
                        sUnits = "s";
                        break;

                    case ETestPointType.Voltage:
                        sUnits = "V";
                        break;

                    case ETestPointType.Current:
                        sUnits = "A";
                        break;

                    case ETestPointType.PhaseAngle:
                        sUnits = CysaRo.LocalizedStrings.SR.EDisplayUnitsRotation_Degrees_SYMBOL;
                        break;

                    case ETestPointType.Freq:
                        sUnits = "Hz";
                        break;

                    case ETestPointType.Ohms:
                        sUnits = CysaRo.LocalizedStrings.SR.EDisplayUnitsResistance_Ohms_SYMBOL;
                        break;
                }
            }

            // Every format has three decimals followed by the escaped unit. For example, a current
            // gives "0.000 " plus the escaped "A".
            return "0.000 " + Obsaro.Units.UnitsConverterBase.EscapedFormatString(sUnits);
        }

        #endregion

        protected void HandleValueChange(object oDataSource, BoundGrid oTestPointsGrid, int ixRow)
        {
            TestPoint oTestPoint = oDataSource as TestPoint;
            if (oTestPoint != null)
            {
                // Only edits whose data source is a TestPoint push the new expected value through
                // SetExpected, using the plot's characteristic library. Other sources skip this
                // step.
                m_oOuterGRT.ResponseTest.SetExpected(oTestPoint, TestPointsPlot.CharacteristicLibrary);
            }

            // Asynch time and angle call a sub-method before all is done.
            //
            if (m_oOuterGRT.ResponseTest is ResponseTestAsynch)
            {       
                // The grid has two rows. If Row 0 is edited call as entered an angle to
                // recalculate MTA and predicted time if the relay has an MTC.
                // If Row 1 is edited call as entered a time to recalculate MTA and expected angle if MTC.                    
                //
                if (ixRow == 0)
                {
                    RecalcAsyncExpectedValues(false, true);                    
                }
                else if (ixRow == 1)
                {
                    RecalcAsyncExpectedValues(false, false);
                }
            }

            // Notify the model of the change. Last since pointing at and directly
            // editing in the 'm_cResults'.
            //
            this.NotifyModelChanged(true);

            // Fire the event.
            //
            OnValuesChanged();
        }

        protected void HandleTapMultipleEvent(BoundGrid oGrid)
        {
            ConvertTestPoints();
            ResyncSingleGridToModel(oGrid, false);

            OnValuesChanged();
            // Converts the stored values before the grid is rebuilt, so the rebuilt cells show the
            // rescaled numbers. Listeners are told after that.
            this.NotifyModelChanged(false);
        }

        protected void HandleShowAmplitudeEvent(BoundGrid oGrid)
        {
            int iRow = oGrid.SelectedRow;
            ResyncSingleGridToModel(oGrid, false);            
            NotifyModelChanged(false);

            // Reselect the row in order to enable the bottom graph.
            //
            oGrid.SelectRow(-1);
            oGrid.SelectRow(iRow);
        }

        protected void OnValuesChanged()
        {
            if (ValuesChanged != null)
            {
                // Listeners receive this panel as sender and null instead of event args. The three
                // raisers below follow the same pattern.
                ValuesChanged(this, null);
            }
        }
        
        protected void OnSelectionChanged()
        {
            if (SelectionChanged != null)
            {
                SelectionChanged(this, null);
            }
        }

        protected void OnEditPointsReqeusted()
        {
            if (EditPointsRequested != null)
            {
                EditPointsRequested(this, null);
            }
        }

        protected void OnAddPointRequested()
        {
            if (AddPointRequested != null)
            {
                AddPointRequested(this, null);
            }
        }
    }
}
