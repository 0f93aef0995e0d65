using System.Collections.Generic;

using Iocomp.Classes;

using Obsaro.Plotting.Preferences;
using Obsaro.Preferences;

namespace Obsaro.Plotting.Model
{
    /// <summary>
    /// What a SignalControl shows: its time axes, the regions stacked down the plot and the
    /// signals in them. The time axes count in samples of SamplePeriod microseconds and show time
    /// in the preferred display units.
    /// </summary>
    public class PlotModel
    {
        #region Static Data

        private static SessionPlotPreferences s_oPlotPreferences = null;
        private static int s_iUniqueID = 0;

        /// <summary>
        /// The plot settings of the session; a default set until the program hands over its own.
        /// </summary>
        public static SessionPlotPreferences PlotPreferences
        {
            get
            {
                if (s_oPlotPreferences == null)
                    s_oPlotPreferences = new SessionPlotPreferences();
                return s_oPlotPreferences;
            }
            set { s_oPlotPreferences = value; }
        }

        /// <summary>
        /// A new number on every read, for names of plot objects that must not clash.
        /// </summary>
        public static int UniqueID
        {
            get { return ++s_iUniqueID; }
        }

        #endregion

        #region Fields

        private IOverlayChangeListener m_oOverlayListener;
        private List<XAxisInfo> m_cXAxesInfos = new List<XAxisInfo>();
        private List<PlotRegionBase> m_cRegions = new List<PlotRegionBase>();
        private List<SignalInfo> m_cSignals = new List<SignalInfo>();
        private List<OverlayInfo> m_cOverlays = new List<OverlayInfo>();
        private int m_icMaxSampleCount = 0;
        private double m_dfCyclesReferenceFrequency = 60.0;

        #endregion

        public PlotModel(IOverlayChangeListener oOverlayListener)
        {
            m_oOverlayListener = oOverlayListener;
        }

        #region Properties

        public List<XAxisInfo> XAxesInfos { get { return m_cXAxesInfos; } }
        public List<PlotRegionBase> Regions { get { return m_cRegions; } }
        public List<SignalInfo> Signals { get { return m_cSignals; } }
        public List<OverlayInfo> Overlays { get { return m_cOverlays; } }

        public List<SignalInfo> VisibleSignals
        {
            get { return m_cSignals.FindAll(o => o.TraceVisible); }
        }

        public int MaxSampleCount
        {
            get { return m_icMaxSampleCount; }
            set { m_icMaxSampleCount = value; }
        }

        /// <summary>
        /// The line frequency that a cycle is counted in when time is shown in cycles.
        /// </summary>
        public double CyclesReferenceFrequency
        {
            get { return m_dfCyclesReferenceFrequency; }
            set { m_dfCyclesReferenceFrequency = value; }
        }

        /// <summary>
        /// One sample of the first time axis in the preferred time units. For example, 100
        /// microseconds are 0.1 when time is shown in milliseconds.
        /// </summary>
        public double SampleWidthInTimeDisplayUnits
        {
            get
            {
                if (m_cXAxesInfos.Count == 0)
                    return 0;
                return m_cXAxesInfos[0].SamplePeriod / SessionPreferences.UnitsConversionFactor(PlotPreferences.UnitsTime, m_dfCyclesReferenceFrequency);
            }
        }

        #endregion

        #region Axes, Regions and Overlays

        public XAxisInfo AddNewXAxis(string sTitle, double dfSamplePeriod, int icSamples)
        {
            return AddNewXAxis(sTitle, dfSamplePeriod, icSamples, 0);
        }

        /// <summary>
        /// Adds a time axis of icSamples samples after time zero and icPretrigger samples before it.
        /// </summary>
        public XAxisInfo AddNewXAxis(string sTitle, double dfSamplePeriod, int icSamples, int icPretrigger)
        {
            PlotXAxis oAxis = new PlotXAxis();
            oAxis.Name = "X_" + UniqueID;
            oAxis.DockOrder = m_cXAxesInfos.Count;
            oAxis.Title.Text = sTitle;
            oAxis.ScaleDisplay.GeneratorAuto.MinorCount = 1;
            oAxis.UserCanEdit = false;

            XAxisInfo oInfo = new XAxisInfo(this, oAxis, dfSamplePeriod, icSamples, icPretrigger);
            oInfo.Units = PlotPreferences.UnitsTime.ToString();
            m_cXAxesInfos.Add(oInfo);
            return oInfo;
        }

        public PlotRegionAnalog AddNewAnalogRegion()
        {
            return AddNewAnalogRegion(1.0);
        }

        public PlotRegionAnalog AddNewAnalogRegion(double dfWeight)
        {
            return (PlotRegionAnalog)AddRegion(new PlotRegionAnalog(this), dfWeight, 0.0);
        }

        public PlotRegionDigital AddNewDigitalRegion(double dfWeight)
        {
            return (PlotRegionDigital)AddRegion(new PlotRegionDigital(this), dfWeight, 0.0);
        }

        public PlotRegionDigitalThickThin AddNewDigitalThickThinRegion(double dfWeight)
        {
            return (PlotRegionDigitalThickThin)AddRegion(new PlotRegionDigitalThickThin(this), dfWeight, 0.0);
        }

        /// <summary>
        /// The states region takes a fixed share of the plot's height besides its weight. For
        /// example, 0.035 keeps it at 3.5% of the height however many regions there are.
        /// </summary>
        public PlotRegionState AddNewStatesRegion(double dfWeight, double dfFixedShare)
        {
            return (PlotRegionState)AddRegion(new PlotRegionState(this), dfWeight, dfFixedShare);
        }

        /// <summary>
        /// The region of that kind and name, made when there is none yet.
        /// </summary>
        public PlotRegionBase GetPlotRegion(ERegion eRegion, string sName, double dfWeight)
        {
            foreach (PlotRegionBase oRegion in m_cRegions)
            {
                if (oRegion.RegionType == eRegion && oRegion.RegionName == sName)
                    return oRegion;
            }

            PlotRegionBase oNew;
            switch (eRegion)
            {
                case ERegion.Bar: oNew = new PlotRegionBar(this); break;
                case ERegion.Digital: oNew = new PlotRegionDigital(this); break;
                case ERegion.DigitalThickThin: oNew = new PlotRegionDigitalThickThin(this); break;
                case ERegion.State: oNew = new PlotRegionState(this); break;
                case ERegion.AnalogXY: oNew = new PlotRegionAnalogXY(this); break;
                default: oNew = new PlotRegionAnalog(this, eRegion); break;
            }
            oNew.RegionName = sName;
            return AddRegion(oNew, dfWeight, 0.0);
        }

        private PlotRegionBase AddRegion(PlotRegionBase oRegion, double dfWeight, double dfFixedShare)
        {
            oRegion.Weight = dfWeight;
            oRegion.FixedShare = dfFixedShare;
            m_cRegions.Add(oRegion);
            return oRegion;
        }

        public void AddOverlay(OverlayInfo oOverlay)
        {
            m_cOverlays.Add(oOverlay);
            if (m_oOverlayListener != null)
                m_oOverlayListener.OverlayAdded(oOverlay);
        }

        /// <summary>
        /// Called by a region when it takes a signal, so the model lists every signal in the order
        /// they were added.
        /// </summary>
        internal void RegisterSignal(SignalInfo oInfo)
        {
            if (!m_cSignals.Contains(oInfo))
                m_cSignals.Add(oInfo);
        }

        #endregion
    }
}
