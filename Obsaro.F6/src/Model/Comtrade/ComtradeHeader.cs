/*
 * Holds a recording's header data for XML serialization: station and device names, version,
 * extension fields, texts, time stamps and a list of sample-rate segments. The first-sample and
 * trigger times are each kept as a DateTime plus an integer fraction. They reach XML only as
 * composite strings, which the shared formatter converts in both directions. The segment list
 * drives the sample count, the maximum rate, the playback-rate fallback and the conversion of a
 * sample number to elapsed microseconds, and it is also reported as children through the base
 * class.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Obsaro.F6.Model.Comtrade
{
    public class ComtradeHeader : BusinessBase
    {
        /// <summary>
        /// Shared by both composite date-time properties to convert between the stored
        /// DateTime/fraction pair and its text form.
        /// </summary>
        DateTimeFormater m_oDateTimeFormater = new DateTimeFormater();

        private int m_iComtradeVersion;
        private string m_sHeaderText = string.Empty;
        private string m_sInfoText = string.Empty;
        private string m_sConfigText = string.Empty;
        private string _StationName = string.Empty;
        private string _RecordingDevice = string.Empty;
        private double m_dfTimeStampMultiplier;
        private double m_dfLineFrequency;
        private System.DateTime m_oFirstSampleDateTime;
        private System.DateTime m_oTriggerDateTime;
        private int m_iFirstSampleTimeFraction;
        private int m_iTriggerTimeFraction;

        /// <summary>
        /// These only hold the last string built by the matching getter; the setters parse their
        /// input and never read them.
        /// </summary>
        private string m_sFirstSampleDateTimeComposite;
        private string m_sTriggerDateTimeComposite;

        private string _ExtensionDescription = string.Empty;
        private string _ExtensionType = string.Empty;
        private string _ExtensionVersion = string.Empty;
        private string _ExtensionText = string.Empty;

        /// <summary>
        /// An explicitly set playback rate; zero or less makes F2KPlaybackRate fall back to
        /// MaxSampleRate.
        /// </summary>
        private double m_dfF2PlaybackRate;

        /// <summary>
        /// Segments in order, each EndSample being the cumulative last sample number of that
        /// segment, so GetTrueTimeStamp needs ascending EndSample values and SampleCount takes the
        /// last entry.
        /// </summary>
        private List<ComtradeSampleRate> m_cComtradeSampleRates = new List<ComtradeSampleRate>();

        [XmlAttribute("station-name")]
        public string StationName
        {
            get { return this._StationName; }
            set { this._StationName = value; }
        }

        [XmlAttribute("recording-device")]
        public string RecordingDevice
        {
            get { return this._RecordingDevice; }
            set { this._RecordingDevice = value; }
        }

        [XmlAttribute("line-frequency")]
        public double LineFrequency
        {
            get { return m_dfLineFrequency; }
            set { m_dfLineFrequency = value; }
        }

        [XmlIgnore]
        public System.DateTime FirstSampleDateTime
        {
            get { return m_oFirstSampleDateTime; }
            set { m_oFirstSampleDateTime = value; }
        }

        [XmlIgnore]
        public int FirstSampleTimeFraction
        {
            get { return m_iFirstSampleTimeFraction; }
            set { m_iFirstSampleTimeFraction = value; }
        }

        [XmlIgnore]
        public System.DateTime TriggerDateTime
        {
            get { return m_oTriggerDateTime; }
            set { m_oTriggerDateTime = value; }
        }

        [XmlIgnore]
        public int TriggerTimeFraction
        {
            get { return m_iTriggerTimeFraction; }
            set { m_iTriggerTimeFraction = value; }
        }

        [XmlAttribute("comtrade-version")]
        public int ComtradeVersion
        {
            get { return this.m_iComtradeVersion; }
            set { this.m_iComtradeVersion = value; }
        }

        /// <summary>
        /// Accepts the alternative attribute name "comtrade version" on read and stores it in the
        /// same field as ComtradeVersion; the getter always returns -1, which equals the
        /// DefaultValue, so XmlSerializer does not write this attribute.
        /// </summary>
        [System.ComponentModel.DefaultValue(-1)]
        [XmlAttribute("comtrade version")]
        public int OBS_ComtradeVersion
        {
            get { return -1; }
            set { this.m_iComtradeVersion = value; }
        }

        [XmlAttribute("extension-description")]
        public string ExtensionDescription
        {
            get { return this._ExtensionDescription; }
            set { this._ExtensionDescription = value; }
        }

        [XmlAttribute("extension-type")]
        public string ExtensionType
        {
            get { return this._ExtensionType; }
            set { this._ExtensionType = value; }
        }

        [XmlAttribute("extension-version")]
        public string ExtensionVersion
        {
            get { return this._ExtensionVersion; }
            set { this._ExtensionVersion = value; }
        }

        [XmlAttribute("extension-text")]
        public string ExtensionText
        {
            get { return this._ExtensionText; }
            set { this._ExtensionText = value; }
        }

        [XmlElement("header-text")]
        public string HeaderText
        {
            get { return m_sHeaderText; }
            set { m_sHeaderText = value; }
        }

        [XmlElement("info-text")]
        public string InfoText
        {
            get { return m_sInfoText; }
            set { m_sInfoText = value; }
        }

        [XmlIgnore]
        public string ConfigText
        {
            get { return m_sConfigText; }
            set { m_sConfigText = value; }
        }

        [XmlAttribute("timestamp-multiplier")]
        public double TimeStampMultiplier
        {
            get { return m_dfTimeStampMultiplier; }
            set { m_dfTimeStampMultiplier = value; }
        }

        /// <summary>
        /// Same pattern as OBS_ComtradeVersion: a read value goes into F2KPlaybackRate, and the
        /// getter's constant 0 matches the DefaultValue so the attribute is not written.
        /// </summary>
        [XmlAttribute("original-sample-rate")]
        [System.ComponentModel.DefaultValue(0d)]
        public double OBS_OriginalSampleRate
        {
            get { return 0; }
            set { F2KPlaybackRate = value; }
        }

        [XmlAttribute("f2k-playback-sample-rate")]
        public double F2KPlaybackRate
        {
            get 
            {
                // An explicit positive rate wins; otherwise, with the field unset and segments at
                // 4000 and 1000, the getter returns 4000. Serializing therefore writes the
                // fallback value, which becomes explicit when read back.
                if (m_dfF2PlaybackRate > 0.0)
                {
                    return m_dfF2PlaybackRate;
                }

                return this.MaxSampleRate;
            }
            set { m_dfF2PlaybackRate = value; }
        }

        [XmlIgnore]
        public Comtrade ParentComtrade
        {
            get { return (Comtrade)_Parent; }
            set { _Parent = value; }
        }

        [XmlElement("sample-rates")]
        public List<ComtradeSampleRate> ComtradeSampleRates
        {
            get { return this.m_cComtradeSampleRates; }
            // Copies the items into the existing list instead of replacing the instance, so the
            // list object held here stays the same; a null value makes AddRange throw.
            set { this.m_cComtradeSampleRates.Clear(); this.m_cComtradeSampleRates.AddRange(value); }
        }

        [XmlAttribute("first-sample-comtrade-date-time")]
        public string FirstSampleDateTimeComposite
        {
            get
            {
                // Rebuilt from the stored DateTime on every read; the fraction is appended after a
                // dot only when it is nonzero, so a zero fraction gives no dot part.
                m_sFirstSampleDateTimeComposite = m_oDateTimeFormater.ConvertSQLDateToComtrade(this.m_oFirstSampleDateTime);
                if (this.m_iFirstSampleTimeFraction != 0)
                {
                    m_sFirstSampleDateTimeComposite += "." + m_oDateTimeFormater.ConvertSQLFractionToComtrade(this.m_iFirstSampleTimeFraction);
                }

                return m_sFirstSampleDateTimeComposite;
            }

            set
            {
                // The text before the first dot goes to the date converter and the second part to
                // the fraction converter; any further parts are ignored, and with no dot the
                // stored fraction keeps its previous value.
                string[] splitDateTime = value.Split('.');
                m_oFirstSampleDateTime = m_oDateTimeFormater.ConvertComtradeDateToSQL(splitDateTime[0]);

                if (splitDateTime.Length > 1)
                {
                    m_iFirstSampleTimeFraction = m_oDateTimeFormater.ConvertComtradeFractionToSQL(splitDateTime[1]);
                }
            }
        }

        [XmlAttribute("trigger-comtrade-date-time")]
        public string TriggerDateTimeComposite
        {
            get
            {
                m_sTriggerDateTimeComposite = m_oDateTimeFormater.ConvertSQLDateToComtrade(this.m_oTriggerDateTime);

                if (this.m_iTriggerTimeFraction != 0)
                {
                    m_sTriggerDateTimeComposite += "." + m_oDateTimeFormater.ConvertSQLFractionToComtrade(this.m_iTriggerTimeFraction);
                }

                return m_sTriggerDateTimeComposite; ;
            }

            set
            {
                // Same parsing as FirstSampleDateTimeComposite: without a dot the stored trigger
                // fraction is left unchanged.
                string[] splitDateTime = value.Split('.');
                m_oTriggerDateTime = m_oDateTimeFormater.ConvertComtradeDateToSQL(splitDateTime[0]);

                if (splitDateTime.Length > 1)
                {
                    m_iTriggerTimeFraction = m_oDateTimeFormater.ConvertComtradeFractionToSQL(splitDateTime[1]);
                }
            }
        }

        /// <summary>
        /// return the child comtrade objects
        /// </summary>
        [XmlIgnore]
        public override object[] Children
        {
            // The sample-rate segments are reported as children alongside whatever the base class
            // returns.
            get { return this.AddChildren(base.Children, m_cComtradeSampleRates); }
        }

        /// <summary>
        /// return the sample count based on the comtrade sample rate endsample of the last sample
        /// </summary>
        [XmlIgnore]
        public int SampleCount
        {
            get
            {
                // With no segments there are no samples.
                if (this.ComtradeSampleRates.Count == 0)
                {
                    return 0;
                }
                else
                {
                    return this.ComtradeSampleRates[this.ComtradeSampleRates.Count-1].EndSample;
                }
            }

            set
            {
                // Writes the first segment's EndSample, while the getter reads the last one, so a
                // set value is read back only when there is exactly one segment; an empty list
                // throws ArgumentOutOfRangeException.
                this.ComtradeSampleRates[0].EndSample = value;
            }
        }

        /// <summary>
        /// Return the Maximum Comtrade SampleRate
        /// </summary>
        public int MaxSampleRate
        {
            get 
            {
                int iMaxSampleRate = 0;
                foreach (ComtradeSampleRate oCSR in this.ComtradeSampleRates)
                {
                    if (oCSR.Rate > iMaxSampleRate)
                    {
                        // Rates are compared as doubles but the result is truncated to int, e.g. a
                        // maximum of 1200.7 returns 1200.
                        iMaxSampleRate = (int)oCSR.Rate;
                    }
                }

                return iMaxSampleRate;
            }
        }

        /// <summary>
        /// Total Duration in us
        /// </summary>
        public double TotalDuration
        {
            get 
            {
                // The elapsed time at the last sample, in microseconds.
                return GetTrueTimeStamp(this.SampleCount);
            }
        }

        /// <summary>
        /// Get the true timestamp in us for a given sample
        /// </summary>
        /// <param name="iSampleNumber">The number of the sample</param>
        /// <returns>The time stamp in us</returns>
        public double GetTrueTimeStamp(int iSampleNumber)
        {
            double dfActualDuration = 0;
            // End sample of the previous segment, which is the start of the current one; it starts
            // at 0.
            int ixStartSample = 0;

            foreach (ComtradeSampleRate oCSR in this.ComtradeSampleRates)
            {
                bool bBreakAfter = false;
                // By default the whole segment counts. Example: with segments (EndSample 1000,
                // Rate 1000) and (3000, 4000), sample 2000 takes 1000/1000 = 1 s from the first
                // segment.
                int iSamplesForThisSampleRate = oCSR.EndSample - ixStartSample;

                // The segment containing the sample counts only up to it: continuing the example,
                // (2000 - 1000)/4000 = 0.25 s, giving 1.25 s in total. For a sample past the last
                // EndSample, every segment counts fully and the extra samples add nothing.
                if (iSampleNumber <= oCSR.EndSample)
                {
                    iSamplesForThisSampleRate = iSampleNumber - ixStartSample;
                    bBreakAfter = true;
                }

                // A zero Rate makes this double division yield infinity, or NaN when the segment
                // contributes no samples.
                dfActualDuration += ((double)iSamplesForThisSampleRate / (double)oCSR.Rate);
                ixStartSample = oCSR.EndSample;
                if (bBreakAfter)  
                {
                    break;
                }
            }

            // Converts the accumulated seconds to microseconds, so the example returns 1,250,000.
            return dfActualDuration * 1000000;
        }

    }
}
