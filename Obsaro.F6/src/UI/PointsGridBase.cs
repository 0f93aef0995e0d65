using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Obsaro.Infrastructure;
using Obsaro.UI;
using Obsaro.UI.Grid;
using Obsaro.UI.LeafPanels;
using Obsaro.F6.Model;

namespace Obsaro.F6.UI
{
    /// <summary>
    /// Base class for views that manage a grid of test points.
    /// </summary>
    public class PointsGridBase : F6LeafControlBase, ICellChangeListener
    {
        #region data members
        /// <summary>The grid for this view.</summary>
        protected BoundGrid m_oGrid;

        /// <summary>The model object.</summary>
		protected TestRun m_oTestRun;

        /// <summary>The results whose view model entities will be customized.</summary>
        protected List<TestPointResult> m_cResults;

        /// <summary>
        /// Margin around inner grid.
        /// </summary>
        private static Size s_oPad = new Size(10, 10);
        #endregion data members

        #region abstract methods to override

        /// <summary>
        /// Resyncs just the given row that contains data for the given result.
        /// </summary>
        /// <param name="ixPoint">Index of row to resync, corrponding to point in meas seq.</param>
        protected virtual void ResyncResultRow(int ixPoint)
        {
            throw (new NotImplementedException());
        }

        protected virtual void SetTitle()
        {
            throw (new NotImplementedException());
        }

        /// <summary>
        /// Handler to be called when a cell's value changed in grid so that the derived class can 
        /// update it's ViewModels.
        /// </summary>
        /// <param name="oSrcGrid">The source grid.</param>
        /// <param name="ixRow">The row index.</param>
        /// <param name="ixColumn">The column index.</param>
        /// <param name="oDataSource">The data source.</param>
        /// <param name="sDataMember">The data member.</param>
        /// <param name="oTag">The tag.</param>
        /// <param name="oNewValue">The new value.</param>
        /// <param name="oOldValue">The old value.</param>
        public virtual void CellChanged(BoundGrid oSrcGrid, int ixRow, int ixColumn, object oDataSource, string sDataMember, object oTag, object oNewValue, object oOldValue)
        {
            throw new NotImplementedException();
        }
        #endregion abstract methods to override

        #region properties

        public bool ReadOnly { get; set; }

        public System.Drawing.Size GridPrefSize
        {
            get
            {
                // The preferred size is the grid's exact size plus 10 pixels on each axis, for
                // example a 300 by 200 grid gives 310 by 210.
                return (System.Drawing.Size.Add(((StyledGrid)m_oGrid).ExactSize, s_oPad));
            }
        }
        #endregion properties

        #region helper methods
        /// <summary>
        /// Gets the num points.
        /// </summary>
        /// <value>The num points.</value>
        protected virtual int NumPoints
        {
            get { throw (new NotImplementedException()); }
        }

        /// <summary>
        /// Gets point by its index
        /// </summary>
        /// <param name="ixPoint">point index</param>
        /// <returns></returns>
        protected virtual TestPointResult GetPoint(int ixPoint)
        {
            throw (new NotImplementedException());
        }

        /// <summary>
        /// Gets the result from a TestPointResult.
        /// </summary>
        /// <param name="oPoint">The o point.</param>
        /// <returns></returns>
        protected ResultInfoValue GetResult(TestPointResult oPoint)
        {
            if (oPoint != null)
            {
                return ((ResultInfoValue)(oPoint.PrimaryResult));
            }
            return (null);
        }


        /// <summary>
        /// Gets the result from the given point.
        /// </summary>
        /// <param name="ixPoint">The point index.</param>
        /// <returns></returns>
        protected ResultInfoValue GetResult(int ixPoint)
        {
            return (GetResult(GetPoint(ixPoint)));
        }

        /// <summary>
        /// Resyncs the part of the view that is dependent on the model.  If the model has changed, the view is updated.
        /// </summary>
        public void Resync()
        {
            ResyncToModel();
        }

        /// <summary>
        /// Resyncs just the given row that contains data for the given result.
        /// </summary>
        /// <param name="ixPoint">Index of row to resync, corrponding to point in meas seq.</param>
        public void ResyncSingleTestPoint(int ixPoint)
        {
            // BeginUpdate and EndUpdate batch the row's cell changes. If ResyncResultRow throws,
            // EndUpdate is not reached.
            m_oGrid.BeginUpdate();
            ResyncResultRow(ixPoint);
            m_oGrid.EndUpdate();
        }

        /// <summary>
        /// Overridden method that fits the grid within the control.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);

            DoLayout();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);

            DoLayout();
        }

        #region 6.13 or later methods

        /// <summary>
        /// Evaluates a result updating status, severity and expected value in view.
        /// </summary>
        /// <param name="oResult"></param>
        /// <param name="dAbsMinTolerance"></param>
        /// <param name="dPercentOfValue"></param>
        protected void EvaluateResult(ResultInfoValue oResult, double dAbsMinTolerance, double dPercentOfValue)
        {
            if (oResult == null)
            {
                return;
            }

            oResult.Recalc(dAbsMinTolerance, dPercentOfValue);
        }

        /// <summary>
        /// Only acts when m_bIsHistoryUsage is set; otherwise the run and its results are left
        /// untouched. Each point is reverted with the run's OriginalAbsMinTolerance and the given
        /// percent, then the run itself is recalculated with the same pair.
        /// </summary>
        protected void RevertHistoryToOriginals(double dPercentOfValue)
        {
            if (m_bIsHistoryUsage)
            {
                ETolerance oAtlTolType = ETolerance.Undefined;
                // GetResult returns null when GetPoint returns null, and the next call would then
                // throw, so every index below NumPoints must map to a point with a primary result.
                for (int ixPoint = 0; ixPoint < NumPoints; ixPoint++)
                {
                    ResultInfoValue oResult = GetResult(ixPoint);
                    oResult.RevertToOriginals(m_oTestRun.OriginalAbsMinTolerance, dPercentOfValue);
                    // The run's tolerance type is taken from the first point after its revert.
                    // With zero points it stays ETolerance.Undefined.
                    if (ixPoint == 0)
                    {
                        oAtlTolType = oResult.ToleranceType;
                    }
                }
                // DateTime.MinValue and an empty name clear the record of who changed the
                // originals and when.
                m_oTestRun.OriginalsChangedTimestamp_utc = DateTime.MinValue;
                m_oTestRun.OriginalsChangedBy = string.Empty;
                m_oTestRun.ToleranceType = oAtlTolType;
                m_oTestRun.AbsMinTolerance = m_oTestRun.OriginalAbsMinTolerance;
                // The run's AbsMinTolerance must be restored before this call, because its current
                // value is what is passed in.
                m_oTestRun.Recalc(m_oTestRun.AbsMinTolerance, dPercentOfValue);
                // Once values match their originals, the values-changed footnote no longer
                // applies.
                m_bHideValuesChangedFootnote = true;
            }
        }

        /// <summary>
        /// Fills one expected-operation cell and returns the operation that applies to the point.
        /// No data gives an empty cell and EResultExpected.None. A fixed operation is shown as its
        /// localized symbol text in a read-only cell. Otherwise the cell is a dropdown bound to the
        /// result in history views, or to the expected value in live views.
        /// </summary>
        protected EResultExpected SetupExpectedOperation(int ixRow, int ixCol, int ixPoint, bool bNoData, bool bUseExpected,
                                        bool bFixedExOp, bool bOmitValueOption, ExpectedValue oExpected, ResultInfoValue oResult)
        {
            List<object> cValidOps = new List<object>();
            // NoStart is always offered. Value and None are added only when bOmitValueOption is
            // true.
            cValidOps.Add(EResultExpected.NoStart);
            if (bOmitValueOption)
            {
                cValidOps.Add(EResultExpected.Value);
                cValidOps.Add(EResultExpected.None);
            }
            // The expected value is used when bUseExpected is true, and the result's operation
            // otherwise. With bNoData true, neither object is read.
            EResultExpected eOp = (bNoData ? EResultExpected.None : bUseExpected ? oExpected.Operation : oResult.ExpectedOperation);
            if (bNoData)
            {
                m_oGrid.SetCellValue(ixRow, ixCol, string.Empty);
            }
            else if (bFixedExOp)
            {
                m_oGrid.SetCellValue(ixRow, ixCol, F6Shared.Localizer.EnumString(typeof(EResultExpected), eOp, "SYMB"));
            }
            else if (IsHistory)
            {
                m_oGrid.SetEnumBinding(ixRow, ixCol, this, ixPoint, oResult, "ExpectedOperation", F6Shared.Localizer, typeof(EResultExpected), "SYMB", cValidOps);
            }
            else
            {
                m_oGrid.SetEnumBinding(ixRow, ixCol, this, ixPoint, oExpected, "Operation", F6Shared.Localizer, typeof(EResultExpected), "SYMB", cValidOps);
            }
            // The changed cue compares the result's operation with its original, so oResult must
            // be non-null whenever bUseExpected is false, even when bNoData is true.
            if (!bUseExpected)
            {
                SetResultsChangedCue(m_oGrid, ixRow, ixCol, m_oTestRun, oResult.ExpectedOperation != oResult.OriginalExpectedOperation);
            }
            m_oGrid.SetCellReadOnly(ixRow, ixCol, bFixedExOp);

            return (eOp);
        }

        /// <summary>
        /// Returns the EPassFail status as an int for use as an image index. It is Undefined when
        /// there is no result. History views reuse the stored PassFail and leave dError unchanged.
        /// Live views evaluate against the expected value's tolerance band and write either the
        /// percent error or the absolute error into dError.
        /// </summary>
        protected int PassFailImage(ResultInfoValue oResult, ExpectedValue oExpected, bool bIsPercent, ref double dError)
        {
            EPassFail eStatus = EPassFail.Undefined;
            if (oResult != null)
            {
                if (IsHistory)
                {
                    eStatus = oResult.PassFail;
                }
                else
                {
                    double dExpected = oExpected.Value.CurrentValue;
                    // The band is derived from the expected value. For example, an expected value
                    // of 100 with a tolerance of plus or minus 2 would give a band from 98 to 100
                    // plus 2.
                    double dExpMin = oExpected.Tolerance.Min(dExpected);
                    double dExpMax = oExpected.Tolerance.Max(dExpected);
                    double dErrorAmount, dErrorPercent;
                    eStatus = oResult.EvaluatePassFail(oExpected.Operation, dExpected, oExpected.Severity, dExpMin, dExpMax, 
                                                       out dErrorAmount, out dErrorPercent);
                    dError = (bIsPercent ? dErrorPercent : dErrorAmount);
                }
            }

            return ((int)eStatus);
        }

        protected void SetSeverity(int ixRow, int ixCol, bool bUseExpected, ResultInfoValue oResult, ExpectedValue oExpected)
        {
            // History views bind severity to the stored result, and live views bind it to the
            // expected value. A null source leaves the cell empty.
            object oso = (IsHistory ? (object)oResult : oExpected);    // source object
            if (oso == null)
            {
                m_oGrid.SetCellValue(ixRow, ixCol, string.Empty);
                return;
            }
            m_oGrid.SetEnumBinding(ixRow, ixCol, this, null, oso, "Severity", F6Shared.Localizer, typeof(ESeverity), "SHORT",
                new object[] { ESeverity.Undefined });
            if (!bUseExpected)
            {
                // oResult must be non-null here when bUseExpected is false, even when the source
                // object is the expected value.
                SetResultsChangedCue(m_oGrid, ixRow, ixCol, m_oTestRun, oResult.Severity != oResult.OriginalSeverity);
            }
        }

        private void DoLayout()
        {
            // Fitting only happens with the newer layout approach. Before the grid is created,
            // layout and resize events do nothing.
            if ((m_oGrid != null) && ((StyledGrid)m_oGrid).UseNewLayoutApproach)
            {
                // The size available is the client area to the right of and below the grid's
                // current origin, so the grid's own offset acts as its margin.
                Size oSize = new Size(ClientRectangle.Width - m_oGrid.Left, ClientRectangle.Height - m_oGrid.Top);
                ((StyledGrid)m_oGrid).FitExactWithinSize(oSize);
            }
        }
        #endregion 6.13 or later methods

        #endregion helper methods
    }
}
