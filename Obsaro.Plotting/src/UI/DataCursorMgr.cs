using System;
using System.Collections.Generic;
using System.Drawing;

using Iocomp.Classes;

using Obsaro.Plotting.Model;

namespace Obsaro.Plotting.UI
{
    /// <summary>
    /// Keeps the data cursors of a SignalControl: how many there are, their labels and places,
    /// and who wants to hear when the user moves one. Cursors stay labelled left to right unless
    /// NoReorderLabels is set; with RestrictSort a cursor cannot be dragged past its neighbours.
    /// </summary>
    public class DataCursorMgr
    {
        #region Fields

        private static readonly Color[] s_aoCursorColors = new Color[] { Color.MediumBlue, Color.Firebrick, Color.DarkGreen, Color.DarkOrange, Color.Purple };

        private SignalControl m_oSignalControl;
        private List<DataCursor> m_cCursors = new List<DataCursor>();
        private List<ICursorTrackingListener> m_cListeners = new List<ICursorTrackingListener>();
        private bool m_bCursorsVisible = false;
        private int m_icUpdateDepth = 0;
        private DataCursor m_oPendingSource = null;
        private bool m_bPendingReordered = false;

        #endregion

        public event EventHandler VisibleChanged;

        internal DataCursorMgr(SignalControl oSignalControl)
        {
            m_oSignalControl = oSignalControl;
        }

        #region Properties

        public List<DataCursor> DataCursors { get { return m_cCursors; } }
        public int Count { get { return m_cCursors.Count; } }
        public bool NoReorderLabels { get; set; }
        public bool RestrictSort { get; set; }

        /// <summary>
        /// When set, a dragged cursor that comes within a few pixels of a state's start jumps to it.
        /// </summary>
        public bool SnapToStateBoundaries { get; set; }

        public bool CursorsVisible
        {
            get { return m_bCursorsVisible; }
            set
            {
                if (m_bCursorsVisible == value)
                    return;
                m_bCursorsVisible = value;
                if (value && m_cCursors.Count == 0)
                    ReconfigureCursors();
                AttachToPlot();
                if (VisibleChanged != null)
                    VisibleChanged(this, EventArgs.Empty);
            }
        }

        #endregion

        #region Methods

        public DataCursor GetCursor(int ixCursor)
        {
            return m_cCursors[ixCursor];
        }

        /// <summary>
        /// The sample under the cursor on the first time axis.
        /// </summary>
        public int SampleFromCursor(int ixCursor)
        {
            return m_oSignalControl.PlotModel.XAxesInfos[0].GetSampleIndexFromDataCursor(m_cCursors[ixCursor]);
        }

        public void AddCursorTrackingListener(ICursorTrackingListener oListener)
        {
            if (!m_cListeners.Contains(oListener))
                m_cListeners.Add(oListener);
        }

        public void DropCursorTrackingListener(ICursorTrackingListener oListener)
        {
            m_cListeners.Remove(oListener);
        }

        /// <summary>
        /// Cursor moves between BeginUpdate and EndUpdate are told to the listeners once, at the end.
        /// </summary>
        public void BeginUpdate()
        {
            m_icUpdateDepth++;
        }

        public void EndUpdate()
        {
            if (m_icUpdateDepth > 0)
                m_icUpdateDepth--;
            if (m_icUpdateDepth == 0 && m_oPendingSource != null)
            {
                DataCursor oSource = m_oPendingSource;
                m_oPendingSource = null;
                NotifyListeners(oSource, m_bPendingReordered);
            }
            m_oSignalControl.PlotControl.Invalidate();
        }

        /// <summary>
        /// Back to the preferred number of cursors, labelled C1, C2 ... and spread evenly over the
        /// visible time range.
        /// </summary>
        public void ReconfigureCursors()
        {
            int icCursors = Math.Max(1, PlotModel.PlotPreferences.NumberOfCursors);
            double dfMin = 0, dfSpan = 1;
            if (m_oSignalControl.PlotModel != null && m_oSignalControl.PlotModel.XAxesInfos.Count > 0)
            {
                PlotXAxis oAxis = m_oSignalControl.PlotModel.XAxesInfos[0].XAxis;
                dfMin = oAxis.Min;
                dfSpan = oAxis.Span;
            }

            double[] adfPositions = new double[icCursors];
            string[] asLabels = new string[icCursors];
            for (int i = 0; i < icCursors; i++)
            {
                adfPositions[i] = dfMin + dfSpan * (i + 1) / (icCursors + 1);
                asLabels[i] = "C" + (i + 1);
            }
            ReconfigureCursors(adfPositions, asLabels, false);
        }

        /// <summary>
        /// One cursor per position, with the given labels. The plot has no band to shade between
        /// cursors, so the band flag changes nothing.
        /// </summary>
        public void ReconfigureCursors(double[] adfPositions, string[] asLabels, bool bShowCursorBand)
        {
            DetachFromPlot();
            m_cCursors.Clear();
            for (int i = 0; i < adfPositions.Length; i++)
            {
                DataCursor oCursor = new DataCursor(asLabels[i], s_aoCursorColors[i % s_aoCursorColors.Length]);
                oCursor.XReference = adfPositions[i];
                oCursor.PositionChangedByUser += new EventHandler(cursor_PositionChangedByUser);
                m_cCursors.Add(oCursor);
            }
            AttachToPlot();
        }

        /// <summary>
        /// Puts the cursors on the plot's first time axis while they are visible.
        /// </summary>
        internal void AttachToPlot()
        {
            DetachFromPlot();
            PlotModel oModel = m_oSignalControl.PlotModel;
            if (!m_bCursorsVisible || oModel == null || oModel.XAxesInfos.Count == 0)
            {
                RefreshReadouts();
                return;
            }

            string sAxisName = oModel.XAxesInfos[0].XAxis.Name;
            foreach (DataCursor oCursor in m_cCursors)
            {
                oCursor.XAxisName = sAxisName;
                m_oSignalControl.PlotControl.Limits.Add(oCursor);
            }
            RefreshReadouts();
        }

        private void DetachFromPlot()
        {
            foreach (DataCursor oCursor in m_cCursors)
            {
                if (m_oSignalControl.PlotControl.Limits.Contains(oCursor))
                    m_oSignalControl.PlotControl.Limits.Remove(oCursor);
            }
        }

        private void cursor_PositionChangedByUser(object oSender, EventArgs e)
        {
            DataCursor oCursor = (DataCursor)oSender;
            int ixCursor = m_cCursors.IndexOf(oCursor);

            if (SnapToStateBoundaries)
                SnapToState(oCursor);

            if (RestrictSort)
            {
                if (ixCursor > 0 && oCursor.XReference < m_cCursors[ixCursor - 1].XReference)
                    oCursor.XReference = m_cCursors[ixCursor - 1].XReference;
                if (ixCursor < m_cCursors.Count - 1 && oCursor.XReference > m_cCursors[ixCursor + 1].XReference)
                    oCursor.XReference = m_cCursors[ixCursor + 1].XReference;
            }

            bool bReordered = false;
            if (!NoReorderLabels)
                bReordered = SortCursors();

            if (m_icUpdateDepth > 0)
            {
                m_oPendingSource = oCursor;
                m_bPendingReordered |= bReordered;
                return;
            }
            NotifyListeners(oCursor, bReordered);
        }

        /// <summary>
        /// Keeps the list in left-to-right order with the labels staying in place, so the leftmost
        /// cursor is always the first label. Returns whether any cursor changed place.
        /// </summary>
        private bool SortCursors()
        {
            List<DataCursor> cSorted = new List<DataCursor>(m_cCursors);
            cSorted.Sort((a, b) => a.XReference.CompareTo(b.XReference));
            bool bChanged = false;
            for (int i = 0; i < cSorted.Count; i++)
            {
                if (cSorted[i] != m_cCursors[i])
                    bChanged = true;
            }
            if (!bChanged)
                return false;

            string[] asLabels = new string[m_cCursors.Count];
            Color[] aoColors = new Color[m_cCursors.Count];
            for (int i = 0; i < m_cCursors.Count; i++)
            {
                asLabels[i] = m_cCursors[i].Label;
                aoColors[i] = m_cCursors[i].Line.Color;
            }
            m_cCursors.Clear();
            m_cCursors.AddRange(cSorted);
            for (int i = 0; i < m_cCursors.Count; i++)
            {
                m_cCursors[i].Label = asLabels[i];
                m_cCursors[i].Line.Color = aoColors[i];
            }
            return true;
        }

        private void SnapToState(DataCursor oCursor)
        {
            PlotModel oModel = m_oSignalControl.PlotModel;
            PlotXAxis oAxis = oModel.XAxesInfos[0].XAxis;
            float fCursor = oAxis.ValueToPixels(oCursor.XReference);
            foreach (SignalInfo oInfo in oModel.Signals)
            {
                SignalInfoState oStates = oInfo as SignalInfoState;
                if (oStates == null)
                    continue;
                foreach (SignalInfoState.StateInfo oState in oStates.States)
                {
                    double dfX = oStates.XAxisInfo.GetXValueFromSampleIndex(oState.StartSample);
                    if (Math.Abs(oAxis.ValueToPixels(dfX) - fCursor) <= 5)
                    {
                        oCursor.XReference = dfX;
                        return;
                    }
                }
            }
        }

        private void NotifyListeners(DataCursor oSource, bool bReordered)
        {
            m_bPendingReordered = false;
            foreach (ICursorTrackingListener oListener in m_cListeners.ToArray())
                oListener.HandleCursorTrackingChange(oSource, bReordered);
            RefreshReadouts();
        }

        private void RefreshReadouts()
        {
            if (m_oSignalControl.CursorReadoutsForm != null)
                m_oSignalControl.CursorReadoutsForm.Rebuild();
        }

        #endregion
    }
}
