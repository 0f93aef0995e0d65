namespace Obsaro.Plotting.Preferences
{
    #region Using Directives

    using System;
    using System.Drawing;
    using Obsaro.Preferences;
    using Microsoft.Win32;
    using Obsaro.Plotting.Model;

    #endregion Using Directives

    /// <summary>
    /// Plot settings that live in the registry. Each property has a pair of methods named RR (read)
    /// and RW (write), and each value name below is the key used in the registry.
    /// </summary>
    public class SessionPlotPreferences : Obsaro.Preferences.SessionPreferences 
    {
        #region Properties

        /// <summary>
        ///   This property controls the width of the traces drawn on various plot regions, e.g. Analog, Digital, in units of pixels.
        /// </summary>
        public int PlotLineThickness
        {
            get { return m_iTraceThickness; }
            set { m_iTraceThickness = value; }
        }

        /// <summary>
        ///   This property controls the size of the plot markers in pixels on the Analog and/or Digital plots.
        /// </summary>
        public int PlotMarkerSize
        {
            get { return m_iPlotMarkerSize; }
            set { m_iPlotMarkerSize = value; }
        }

        /// <summary>
        ///   This property controls the initial number of cursors when a plot owner is shown.
        /// </summary>
        public int NumberOfCursors
        {
            get { return m_icCursors; }
            set { m_icCursors = value; }
        }

        /// <summary>
        ///   Gets/Sets the sample rate assigned to new sessions.
        /// </summary>
        public int DefaultSampleRate
        {
            get { return m_iDefaultSampleRate; }
            set { m_iDefaultSampleRate = value; }
        }

        /// <summary>
        ///   Gets/Sets a value controlling whether Y axis origin is forced to be zero.
        /// </summary>
        public bool ForceYAxisZero
        {
            get { return m_bForceYAxisZero; }
            set { m_bForceYAxisZero = value; }
        }

        /// <summary>
        ///   Gets/Sets a value controlling whether voltage traces are always scaled together.
        /// </summary>
        public bool UseCommonVoltageScaling
        {
            get { return m_bUseCommonVoltageScaling; }
            set { m_bUseCommonVoltageScaling = value; }
        }

        /// <summary>
        ///   Gets/Sets a value controlling whether current traces are always scaled together.
        /// </summary>
        public bool UseCommonCurrentScaling
        {
            get { return m_bUseCommonCurrentScaling; }
            set { m_bUseCommonCurrentScaling = value; }
        }

        /// <summary>
        /// Gets/Sets a flag that if set implies that both States and Flags will be shown as separate digital traces rather than as a combined pin display of each.
        /// </summary>
        public bool ExplodeDigitalTraces
        {
            get { return m_bExplodeDigitalTraces; }
            set { m_bExplodeDigitalTraces = value; }
        }


        public bool ShowPlotGridLines
        {
            get { return m_bShowPlotGridLines; }
            set { m_bShowPlotGridLines = value; }
        }
        /// <summary>
        /// Gets/Sets the policy that governs how Y origin lines are drawn on analog and digital plots.
        /// </summary>
        public EDrawYOrigin YOriginDrawPolicy
        {
            get { return m_eDrawYOrigin; }
            set { m_eDrawYOrigin = value; }
        }

        /// <summary>
        /// Gets/Sets the current color scheme to use for plotting traces on either an analog or digital plot.
        /// </summary>
        public EPlotColorScheme PlotColorScheme
        {
            get { return m_ePlotColorScheme; }
            set { m_ePlotColorScheme = value; }
        }

        /// <summary>
        /// Gets/Sets the background color for plot regions.
        /// </summary>
        public Color PlotBackColor
        {
            get { return m_oPlotBackColor; }
            set { m_oPlotBackColor = value; }
        }

        /// <summary>
        /// Gets/Sets the color used for gridlines.
        /// </summary>
        public Color PlotGridColor
        {
            get { return m_oPlotGridColor; }
            set { m_oPlotGridColor = value; }
        }

        /// <summary>
        /// This is a view on PlotColorScheme, not a separate setting. Setting it false picks
        /// Default, and that drops any other scheme that was chosen.
        /// </summary>
        public bool UseCustomChannelColors
        {
            get { return m_ePlotColorScheme == EPlotColorScheme.Custom; }
            set { m_ePlotColorScheme = value ? EPlotColorScheme.Custom : EPlotColorScheme.Default; }
        }
        #endregion Properties

        #region Construction
        public SessionPlotPreferences()
            : base()
        {
        }
        /// <summary>
        /// Each read passes the current field as the fallback, so a missing value keeps the default
        /// given in the field initialisers. The base settings are loaded after this class's own
        /// values.
        /// </summary>
        protected override void LoadAllRegistrySettings()
        {
            RRNumberOfCursors();
            RRPlotLineThickness();
            RRPlotMarkerSize();
            RRDefaultSampleRate();
            RRForceYAxisZero();
            RRUseCommonVoltageScaling();
            RRUseCommonCurrentScaling();
            RRShowPlotGridLines();
            RRYOriginDrawPolicy();
            RRPlotColorScheme();
            RRPlotBackColor();
            RRPlotGridColor();
            RRExplodeDigitalTraces();

            base.LoadAllRegistrySettings();
        }

        /// <summary>
        /// Writes every value before the base call, which is passed bCloseKey and may close the
        /// key, so the key is still open for these writes.
        /// </summary>
        public override void SaveAllRegistrySettings(bool bCloseKey)
        {
            RWNumberOfCursors();
            RWPlotLineThickness();
            RWPlotMarkerSize();
            RWDefaultSampleRate();
            RWForceYAxisZero();
            RWUseCommonVoltageScaling();
            RWUseCommonCurrentScaling();
            RWShowPlotGridLines();
            RWYOriginDrawPolicy();
            RWPlotColorScheme();
            RWPlotBackColor();
            RWPlotGridColor();
            RWExplodeDigitalTraces();

            base.SaveAllRegistrySettings(bCloseKey);
        }
        #endregion Construction

        /// <summary>
        ///   Persist the <see cref="NumberOfCursors" /> property.
        /// </summary>
        void RWNumberOfCursors()
        {
            RegistryWrite("NumberOfCursors", m_icCursors);
        }

        /// <summary>
        ///   Restore the <see cref="NumberOfCursors" /> property.
        /// </summary>
        void RRNumberOfCursors()
        {
            // The cast expects the stored value to come back as the same type as the fallback; a
            // value of another kind stored under this name makes the cast throw.
            m_icCursors = (int) RegistryRead("NumberOfCursors", m_icCursors);
        }

        /// <summary>
        ///   Persist the <see cref="PlotLineThickness" /> property.
        /// </summary>
        void RWPlotLineThickness()
        {
            // The registry name is "TraceThickness", not the property name; renaming it would make
            // saved thickness values be ignored.
            RegistryWrite("TraceThickness", m_iTraceThickness);
        }

        /// <summary>
        ///   Restore the <see cref="PlotLineThickness" /> property.
        /// </summary>
        void RRPlotLineThickness()
        {
            m_iTraceThickness = (int) RegistryRead("TraceThickness", m_iTraceThickness);
        }

        /// <summary>
        ///   Persist the <see cref="PlotMarkerSize" /> property.
        /// </summary>
        void RWPlotMarkerSize()
        {
            RegistryWrite("PlotMarkerSize", m_iPlotMarkerSize);
        }

        /// <summary>
        ///   Restore the <see cref="PlotMarkerSize" /> property.
        /// </summary>
        void RRPlotMarkerSize()
        {
            m_iPlotMarkerSize = (int) RegistryRead("PlotMarkerSize", m_iPlotMarkerSize);
        }

        /// <summary>
        ///   Persist the <see cref="DefaultSampleRate" /> property.
        /// </summary>
        void RWDefaultSampleRate()
        {
            RegistryWrite("DefaultSampleRate", m_iDefaultSampleRate);
        }

        /// <summary>
        ///   Restore the <see cref="DefaultSampleRate" /> property.
        /// </summary>
        void RRDefaultSampleRate()
        {
            m_iDefaultSampleRate = (int) RegistryRead("DefaultSampleRate", m_iDefaultSampleRate);
        }

        /// <summary>
        ///   Persist the <see cref="ForceYAxisZero" /> property.
        /// </summary>
        void RWForceYAxisZero()
        {
            RegistryWrite("ForceYAxisZero", m_bForceYAxisZero);
        }

        /// <summary>
        ///   Restore the <see cref="ForceYAxisZero" /> property.
        /// </summary>
        void RRForceYAxisZero()
        {
            m_bForceYAxisZero = (bool) RegistryRead("ForceYAxisZero", m_bForceYAxisZero);
        }

        /// <summary>
        ///   Persist the <see cref="UseCommonVoltageScaling" /> property.
        /// </summary>
        void RWUseCommonVoltageScaling()
        {
            RegistryWrite("UseCommonVoltageScaling", m_bUseCommonVoltageScaling);
        }

        /// <summary>
        ///   Restore the <see cref="UseCommonVoltageScaling" /> property.
        /// </summary>
        void RRUseCommonVoltageScaling()
        {
            m_bUseCommonVoltageScaling = (bool) RegistryRead("UseCommonVoltageScaling", m_bUseCommonVoltageScaling);
        }

        /// <summary>
        ///   Persist the <see cref="UseCommonCurrentScaling" /> property.
        /// </summary>
        void RWUseCommonCurrentScaling()
        {
            RegistryWrite("UseCommonCurrentScaling", m_bUseCommonCurrentScaling);
        }

        /// <summary>
        ///   Restore the <see cref="UseCommonCurrentScaling" /> property.
        /// </summary>
        void RRUseCommonCurrentScaling()
        {
            m_bUseCommonCurrentScaling = (bool) RegistryRead("UseCommonCurrentScaling", m_bUseCommonCurrentScaling);
        }

        /// <summary>
        ///   Persist the <see cref="YOriginDrawPolicy" /> property.
        /// </summary>
        void RWYOriginDrawPolicy()
        {
            // The registry name is "DrawYOrigin", not the property name. An enum goes through
            // RegistryWrite as an object, so reading it back depends on how the base stores and
            // converts it.
            RegistryWrite("DrawYOrigin", m_eDrawYOrigin);
        }

        /// <summary>
        ///   Restore the <see cref="YOriginDrawPolicy" /> property.
        /// </summary>
        void RRYOriginDrawPolicy()
        {
            m_eDrawYOrigin = (EDrawYOrigin) RegistryRead("DrawYOrigin", m_eDrawYOrigin);
        }

        /// <summary>
        ///   Persist the <see cref="PlotColorScheme" /> property.
        /// </summary>
        void RWPlotColorScheme()
        {
            RegistryWrite("PlotColorScheme", m_ePlotColorScheme);
        }

        /// <summary>
        ///   Restore the <see cref="PlotColorScheme" /> property.
        /// </summary>
        void RRPlotColorScheme()
        {
            m_ePlotColorScheme = (EPlotColorScheme) RegistryRead("PlotColorScheme", m_ePlotColorScheme);
        }

        /// <summary>
        ///   Persist the <see cref="PlotBackColor" /> property.
        /// </summary>
        void RWPlotBackColor()
        {
            RegistryWrite("PlotBackColor", m_oPlotBackColor);
        }

        /// <summary>
        ///   Restore the <see cref="PlotBackColor" /> property.
        /// </summary>
        void RRPlotBackColor()
        {
            // Colours go through the same object read and cast as the other values, so the stored
            // form must round-trip to a Color.
            m_oPlotBackColor = (Color) RegistryRead("PlotBackColor", m_oPlotBackColor);
        }

        /// <summary>
        ///   Persist the <see cref="PlotGridColor" /> property.
        /// </summary>
        void RWPlotGridColor()
        {
            RegistryWrite("PlotGridColor", m_oPlotGridColor);
        }

        /// <summary>
        ///   Restore the <see cref="PlotGridColor" /> property.
        /// </summary>
        void RRPlotGridColor()
        {
            m_oPlotGridColor = (Color) RegistryRead("PlotGridColor", m_oPlotGridColor);
        }

        /// <summary>
        ///   Persist the <see cref="ExplodeDigitalTraces" /> property.
        /// </summary>
        void RWExplodeDigitalTraces()
        {
            RegistryWrite("ExplodeDigitalTraces", m_bExplodeDigitalTraces);
        }

        /// <summary>
        ///   Restore the <see cref="ExplodeDigitalTraces" /> property.
        /// </summary>
        void RRExplodeDigitalTraces()
        {
            m_bExplodeDigitalTraces = (bool) RegistryRead("ExplodeDigitalTraces", m_bExplodeDigitalTraces);
        }

        /// <summary>
        ///   Persist the <see cref="ShowPlotGridLines" /> property.
        /// </summary>
        void RWShowPlotGridLines()
        {
            RegistryWrite("ShowPlotGridLines", m_bShowPlotGridLines);
        }

        /// <summary>
        ///   Restore the <see cref="ShowPlotGridLines" /> property.
        /// </summary>
        void RRShowPlotGridLines()
        {
            m_bShowPlotGridLines = (bool) RegistryRead("ShowPlotGridLines", m_bShowPlotGridLines);
        }

        #region Constants

        /// <summary>
        /// These are public static fields, not constants, so changing one at runtime affects only
        /// instances created after the change.
        /// </summary>
        public static int Default_SampleRate = 10000;
        public static int Default_CursorCount = 2;
        public static int Default_TraceThickness = 2;
        public static int Defailt_MarkerSize = 4;
        public static bool Default_ForceYAxisZero = true;
        public static bool Default_CommonVoltageScaling = true;
        public static bool Default_CommonCurrentScaling = true;
        public static bool Default_ExplodeTraces = false;
        public static bool Default_ShowPlotGridLines = false;
        public static EDrawYOrigin Default_DrawYOrigin = EDrawYOrigin.Never;
        public static EPlotColorScheme Default_PlotColorscheme = EPlotColorScheme.Custom;
        public static Color Default_PlotBackColor = Color.WhiteSmoke;
        public static Color Default_PlotGridColor = Color.PaleGoldenrod;
        #endregion Constants

        #region Internal Data

        int m_iDefaultSampleRate = Default_SampleRate;
        int m_icCursors = Default_CursorCount;
        int m_iTraceThickness = Default_TraceThickness;
        int m_iPlotMarkerSize = Defailt_MarkerSize;
        bool m_bForceYAxisZero = Default_ForceYAxisZero;
        bool m_bUseCommonVoltageScaling = Default_CommonVoltageScaling;
        bool m_bUseCommonCurrentScaling = Default_CommonCurrentScaling;
        bool m_bExplodeDigitalTraces = Default_ExplodeTraces;
        bool m_bShowPlotGridLines = Default_ShowPlotGridLines;
        EDrawYOrigin m_eDrawYOrigin = Default_DrawYOrigin;
        EPlotColorScheme m_ePlotColorScheme = Default_PlotColorscheme;
        Color m_oPlotBackColor = Default_PlotBackColor;
        Color m_oPlotGridColor = Default_PlotGridColor;
        #endregion Internal Data
    }
}
