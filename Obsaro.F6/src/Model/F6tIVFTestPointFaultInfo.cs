/*
 * Keeps per-time-plot local plot settings in a serializable dictionary, and in the derived class
 * two test-point collections, over and under, that are chosen by time plot. Settings are created
 * and initialized on first read when a plot has none. The formula context is passed to the base
 * first and then to both collections.
 */
using System.Collections.Generic;
using Obsaro.Util;
using Obsaro.FormulaEngine;

namespace Obsaro.F6.Model
{
    public class F6tIVFTestPointFaultInfoBase : TestPointFaultInfoBase
	{
		[System.Xml.Serialization.XmlElement("local-plot-settings")]
		public DictionarySerializer<ETimePlot, LocalPlotSettings> XML_LocalPlotSettings
		{
			// The setter replaces the whole dictionary with what value.SetDictionary() returns,
			// discarding earlier entries.
			get { return( m_cLocalPlotSettings.GetDictionary() ); }
			set { m_cLocalPlotSettings = value.SetDictionary(); }
		}

		/// <summary>
		/// Stores the given settings under eTimePlot, replacing any entry already there.
		/// </summary>
		public void SetLocalPlotSettings( ETimePlot eTimePlot, LocalPlotSettings oLocalPlotSettings )
		{
            if (!m_cLocalPlotSettings.Dictionary.ContainsKey(eTimePlot))
            {
                m_cLocalPlotSettings.Dictionary[eTimePlot] = new LocalPlotSettings();
            }
			m_cLocalPlotSettings.Dictionary[eTimePlot] = oLocalPlotSettings;
		}

        /// <summary>
        /// eFunctionType is used only when eTimePlot has no entry yet; later calls return that same
        /// stored instance whatever function type they pass.
        /// </summary>
        public LocalPlotSettings GetLocalPlotSettings(EFunctionType eFunctionType, ETimePlot eTimePlot)
		{
            if (!m_cLocalPlotSettings.Dictionary.ContainsKey(eTimePlot))
            {
                m_cLocalPlotSettings.Dictionary[eTimePlot] = new LocalPlotSettings();
                m_cLocalPlotSettings.Dictionary[eTimePlot].Initialize(eFunctionType);
            }
			return( m_cLocalPlotSettings.Dictionary[ eTimePlot ] );
		}

		/// <summary>
		/// Starts empty, so each time plot gets its settings either from deserialization,
		/// SetLocalPlotSettings or the first GetLocalPlotSettings call.
		/// </summary>
		protected DictionarySerializer<ETimePlot, LocalPlotSettings> m_cLocalPlotSettings = new DictionarySerializer<ETimePlot, LocalPlotSettings>();
	}

	public class F6tIVFTestPointFaultInfo : F6tIVFTestPointFaultInfoBase
	{
		public FormulaOwnerCollection<F6tTestPointIVF> GetTestPoints( ETimePlot ePlotType )
		{
            // Only Over (the pickup time plot) selects the over points; every other ETimePlot value falls through
            // to the under (dropout) points.
            if (ePlotType == ETimePlot.Over)
            {
                return (this.OverTestPoints);
            }
            return (UnderTestPoints);
		}

        public void AddTestPoint(ETimePlot ePlotType, F6tTestPointIVF oTestPoint)
		{
			// Routes through GetTestPoints, so any plot type other than Over adds to
			// UnderTestPoints.
			GetTestPoints( ePlotType ).Add( oTestPoint );
		}

        #region FormulaOwner<F6tTestPointIVF> Members

        public override void SetContext(FormulaContext oContext)
        {
            // The base context is set before both test-point collections receive the same context.
            base.SetContext(oContext);
            FormulaContextSupport.SetContexts(oContext, OverTestPoints, UnderTestPoints);
        }

        [System.Xml.Serialization.XmlArray("over-test-points")]
        [System.Xml.Serialization.XmlArrayItem("test-point")]
        public FormulaOwnerCollection<F6tTestPointIVF> OverTestPoints { get; } = new FormulaOwnerCollection<F6tTestPointIVF>();

        [System.Xml.Serialization.XmlArray("under-test-points")]
        [System.Xml.Serialization.XmlArrayItem("test-point")]
        public FormulaOwnerCollection<F6tTestPointIVF> UnderTestPoints { get; } = new FormulaOwnerCollection<F6tTestPointIVF>();

        #endregion
    }
}
