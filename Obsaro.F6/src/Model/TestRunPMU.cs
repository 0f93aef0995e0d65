/*
 * Holds a PMU test run's settings, phasor layout and sampled data, and exports its results as
 * comma-separated text. WriteTestResults writes two tables to the writer: one row per test point
 * from the primary results, then one row per raw sample from RawData. Both tables take their
 * column groups from PhasorDescriptors, so each header's spacer cells must stay in step with the
 * data columns written below them. Point labels come from PointDescription, which reads the Value
 * of a point's ResultInfoPMU result and names index 0 PRETEST.
 */
using Obsaro.Infrastructure;
using CysaRo;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace Obsaro.F6.Model
{
	public class TestRunPMU : TestRun
	{
		[XmlAttribute("TVE-tolerance")]
		public double TVETolerance { get; set; }
		[XmlAttribute("FE-tolerance")]
		public double FETolerance { get; set; }
		[XmlAttribute("RFE-tolerance")]
		public double RFETolerance { get; set; }
		[XmlAttribute("waveform-start-time")]
		public double WaveformStartTime { get; set; }
		[XmlAttribute("calibration-offset-microseconds")]
		public double CalibrationOffset { get; set; }
		[XmlAttribute("clock-offset-seconds")]
		public double ClockOffset { get; set; }
		[XmlAttribute("data-rate")]
		public double DataRate { get; set; }
		[XmlAttribute("device-class")]
		public EPmuDeviceClass DeviceClass { get; set; }

		/// <summary>
		/// Describes each measured phasor; the list order sets the column groups of both exported
		/// tables.
		/// </summary>
		[XmlArray("output-vectors")]
		[XmlArrayItem("output-vector")]
		public List<PhasorDescriptor> PhasorDescriptors { get; } = new List<PhasorDescriptor>();

		/// <summary>
		/// Raw samples, each serialized as a short d element and exported in list order.
		/// </summary>
		[XmlElement("d")]
		public List<PMURawData> RawData { get; } = new List<PMURawData>();

        #region Results Export
        /// <summary>
        /// Column title for a phasor: its label followed by its function in parentheses.
        /// </summary>
        private string PhasorDescription(PhasorDescriptor oDesc)
        {
            return string.Format("{0} ({1})", oDesc.PhasorLabel, oDesc.PhasorFunction);
        }

        public void WriteTestResults(StreamWriter oWriter)
        {
            // first, results from the results screen - this does not look pretty unless a fixed-width font is used

            // write first line of header
            oWriter.WriteLine("Test Results");
            oWriter.WriteLine();
            // The spacer cells place the titles over their columns: the leading empty cell sits
            // above Test Value, Overall above the four overall columns, and each phasor title
            // above its four columns.
            oWriter.Write(",Overall,,,");
            foreach (PhasorDescriptor oDesc in PhasorDescriptors)
            {
                // Phasors whose function is None get no column group in this table.
                if (oDesc.PhasorFunction != EPmuPhasorFunction.None)
                    oWriter.Write(",{0},,,", PhasorDescription(oDesc));
            }
            oWriter.WriteLine();

            // write second line of header
            oWriter.Write("Test Value,TVE%,FE,RFE,Angle Error");
            foreach (PhasorDescriptor oDesc in PhasorDescriptors)
            {
                if (oDesc.PhasorFunction != EPmuPhasorFunction.None)
                    oWriter.Write(",Max TVE%,Ave TVE%,RMS TVE%,Angle Error");
            }
            oWriter.WriteLine();

            // write actual data
            int ixResult;
            for (ixResult = 0; ixResult < TestPointResults.Count;ixResult++)
            {
                // Every point's primary result must be a ResultInfoPMU or this cast throws; its
                // DetailResults are written in their own order, one four-column group each.
                ResultInfoPMU oResult = (ResultInfoPMU)TestPointResults[ixResult].PrimaryResult;
                oWriter.Write("{0},{1},{2},{3},{4}", PointDescription(ixResult), oResult.OverallTVE, oResult.OverallFreqErr, oResult.OverallRFErr, oResult.OverallAngleError);
                foreach(PMUPhasorResult oPhasorResult in oResult.DetailResults)
                {
                    oWriter.Write(",{0},{1},{2},{3}", oPhasorResult.MaxTVE, oPhasorResult.AveTVE, oPhasorResult.RMSTVE, oPhasorResult.AngleError);
                }
                oWriter.WriteLine();
            }

            oWriter.WriteLine();

            // now write out the raw data that was collected
            oWriter.Write("Phasor Details,,,,");
            // The second table has five leading columns, then expected voltage and current groups
            // of four, then a five-column group (TVE plus the phasor) for every descriptor,
            // including those whose function is None.
            oWriter.Write(",Expected Voltage,,,");
            oWriter.Write(",Expected Current,,,");
            foreach(PhasorDescriptor oDesc in PhasorDescriptors)
            {
                oWriter.Write(",{0},,,,", PhasorDescription(oDesc));
            }
            oWriter.WriteLine();

            oWriter.Write("Time,Point,Value,FreqDev,ROCOF");
            oWriter.Write(",Magnitude,Angle,Real,Imaginary");
            oWriter.Write(",Magnitude,Angle,Real,Imaginary");
            foreach (PhasorDescriptor oDesc in PhasorDescriptors)
            {
                oWriter.Write(",TVE,Magnitude,Angle,Real,Imaginary");
            }
            oWriter.WriteLine();

            foreach (PMURawData oData in RawData)
            {
                string pointLabel = string.Empty;
                int ixPoint = oData.PointIndex;
                // PointIndex is one behind the TestPointResults index: -1 gives PRETEST from index
                // 0, 2 gives the Value of result 3, and anything below -1 leaves the label empty.
                if (ixPoint >= -1)
                {
                    pointLabel = PointDescription(ixPoint+1);
                }
                oWriter.Write("{0},{1},{2},{3},{4}", oData.Time, ixPoint, pointLabel, oData.FreqDeviation, oData.ROCOF);
                WritePhasor(oWriter, oData.ExpectedVoltage);
                WritePhasor(oWriter, oData.ExpectedCurrent);
                foreach(PMURawPhasorData oRawData in oData.PhasorData)
                {
                    oWriter.Write(",{0}", oRawData.TVE);
                    WritePhasor(oWriter, oRawData);
                }
                oWriter.WriteLine();
            }
        }

        /// <summary>
        /// Index 0 is named PRETEST without reading its result; any other index must be in range of
        /// TestPointResults and hold a ResultInfoPMU.
        /// </summary>
        private string PointDescription(int ixPoint)
        {
            if (ixPoint == 0)
                return "PRETEST";

            ResultInfoPMU oResult = (ResultInfoPMU)TestPointResults[ixPoint].PrimaryResult;
            return oResult.Value.ToString();
        }

        private void WritePhasor(StreamWriter oWriter, PMURawPhasorData oRawData)
        {
            // A missing phasor still writes four empty cells, so the later columns stay aligned.
            if (oRawData == null)
            {
                oWriter.Write(",,,,");
                return; // keep going - do not stop writing
            }

            oWriter.Write(",{0},{1},{2},{3}", oRawData.Magnitude, oRawData.Angle, oRawData.Real, oRawData.Imaginary);

        }
    }
    #endregion
}
