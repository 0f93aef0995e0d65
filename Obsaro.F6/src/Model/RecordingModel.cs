/*
 * Holds a test's recording settings (on or off, pre-trigger and duration in microseconds, a
 * sampling choice and one trigger) and turns them into sample rates and counts. A rate comes from
 * scaling the parent test's instrument rate by the sampling choice. A count multiplies a
 * microsecond time by that rate. The trigger is stored under one of several element names, each
 * tied to a trigger class. After loading, the trigger is replaced by an immediate trigger when it
 * is absent or the object it points to is null. CheckTrigger is a validation step that may prompt
 * the user and switch on recording of the trigger's signal.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;
using Obsaro.FormulaEngine;
using Obsaro.F6.LocalizedStrings;
using System.Windows.Forms;
using Obsaro.Units;
using System.Diagnostics.CodeAnalysis;

namespace Obsaro.F6.Model
{
    public class RecordingModel : SerializationBaseWithParent, IFormulaOwner
    {
        [XmlAttribute("has-results")]
        [DefaultValue(false)]
        public bool HasResults
        {
            get { return m_bHasResults; }
            set { m_bHasResults = value; }
        }

        [XmlAttribute("recording-enabled")]
        [DefaultValue(false)]
        public bool RecordingEnabled
        {
            get { return m_bRecordingEnabled; }
            set { m_bRecordingEnabled = value; }
        }

        /// <summary>
        /// Time recorded before the trigger, in microseconds; GetPretriggerCount turns it into a
        /// sample count.
        /// </summary>
        [XmlAttribute("pre-trigger-microseconds")]
        public long Pretrigger
        {
            get { return m_lPretrigger; }
            set { m_lPretrigger = value; }
        }

        /// <summary>
        /// Recording length in microseconds; GetSampleCount turns it into a sample count.
        /// </summary>
        [XmlAttribute("duration-microseconds")]
        public long Duration
        {
            get { return m_lDuration; }
            set { m_lDuration = value; }
        }

        [XmlAttribute("sample-rate")]
        public ESampling Sampling
        {
            get { return m_eSampling; }
            set { m_eSampling = value; }
        }

        [XmlAttribute("recorded-sampling-rate")]
        public double RecordedSampleRate { get; set; }

        /// <summary>
        /// Maps attribute text to RecordedSampleRate. The getter always returns null, so
        /// XmlSerializer never writes this attribute. Reading "K10", "K5" or "K2" sets 10000, 5000
        /// or 2000, and any other text sets 0.
        /// </summary>
        [XmlAttribute("results-sample-rate")]
        public string OBS_ResultsSampling2
        {
            get { return null; }
            set
            {
                switch (value)
                {
                    case "K10": RecordedSampleRate = 10e3; break;
                    case "K5": RecordedSampleRate = 5e3; break;
                    case "K2": RecordedSampleRate = 2e3; break;
                    default: RecordedSampleRate = 0.0; break;
                }
            }
        }

        /// <summary>
        /// A second attribute name that feeds the same mapping; like OBS_ResultsSampling2 it is
        /// read but never written.
        /// </summary>
        [XmlAttribute("ResultsSampling")]
        public string OBS_ResultsSampling
        {
            get { return null; }
            set { OBS_ResultsSampling2 = value; }
        }

        /// <summary>
        /// Each XmlElement line ties an element name to one trigger class, so the element name in
        /// the file selects which subclass is created. A new trigger class needs its own line here.
        /// </summary>
        [XmlElement("trigger-immediate", typeof(RecordingTriggerImmediate))]
        [XmlElement("trigger-state", typeof(RecordingTriggerState))]
        [XmlElement("trigger-source", typeof(RecordingTriggerSource))]
        [XmlElement("trigger-analog", typeof(RecordingTriggerAnalog))]
        [XmlElement("trigger-digital", typeof(RecordingTriggerDigital))]
        [XmlElement("trigger-externaltest", typeof(RecordingTriggerExternalTest))]
        [XmlElement("trigger-response-test-state", typeof(RecordingTriggerGRTState))]
        public RecordingTrigger Trigger
        {
            get { return m_oTrigger; }
            set { m_oTrigger = value; }
        }

        /// <summary>
        /// The parent must be a TestBase or null, or the cast throws.
        /// </summary>
        [XmlIgnore]
        public TestBase ParentTest { get { return (TestBase)_Parent; } set { _Parent = value; } }

        private bool m_bRecordingEnabled;
        private bool m_bHasResults;
        private Int64 m_lPretrigger;
        private Int64 m_lDuration;
        private ESampling m_eSampling;
        RecordingTrigger m_oTrigger;

        internal double GetSampleRate(uint iInstrumentSampleRate)
        {
            return GetSampleRate(Sampling, iInstrumentSampleRate);
        }

        /// <summary>
        /// Scales the instrument rate by the sampling choice: K10 keeps it, K5 halves it, K2
        /// divides it by five, and any other value gives 0. At an instrument rate of 10000 this
        /// yields 10000, 5000 and 2000.
        /// </summary>
        public static double GetSampleRate(ESampling eSampling, uint iInstrumentSampleRate)
        {
            switch (eSampling)
            {
                case ESampling.K10:
                    return iInstrumentSampleRate;
                case ESampling.K5:
                    return iInstrumentSampleRate / 2.0;
                case ESampling.K2:
                    return iInstrumentSampleRate / 5.0;
                default: return 0.0;
            }
        }

        /// <summary>
        /// Multiplies the duration in microseconds by samples per second, divides by one million
        /// and rounds up so a partial sample counts: 1001 µs at 10000 Sa/s gives 10.01, so 11
        /// samples.
        /// </summary>
        public int GetSampleCount(uint iInstrumentSampleRate)
        {
            return (int)Math.Ceiling(m_lDuration * GetSampleRate(iInstrumentSampleRate) / 1000000.0);
        }

        /// <summary>
        /// Uses the same rounding as GetSampleCount on the pre-trigger time: 250000 µs at 2000 Sa/s
        /// gives 500 samples.
        /// </summary>
        public int GetPretriggerCount(uint iInstrumentSampleRate)
        {
            return (int)Math.Ceiling(m_lPretrigger * GetSampleRate(iInstrumentSampleRate) / 1000000.0);
        }

        /// <summary>
        /// The rate of the instrument the parent test records on: a runnable step's own, else the
        /// F6's 10 kSa/s, at which the TransWin runs play and record.
        /// </summary>
        internal uint InstrumentSampleRate
        {
            get
            {
                // Any parent that is not a RunnableTestBase, including a null parent, falls back
                // to the fixed rate.
                RunnableTestBase oRunnable = ParentTest as RunnableTestBase;
                return (oRunnable != null) ? oRunnable.InstrumentSampleRate : 10000;
            }
        }

        /// <summary>
        /// The number of samples the recording holds at the parent test's instrument rate.
        /// </summary>
        [XmlIgnore]
        public int SampleCount
        {
            get { return GetSampleCount(InstrumentSampleRate); }
        }

        /// <summary>
        /// The time between recorded samples at the parent test's instrument rate; K10 on the F6
        /// gives 100.
        /// </summary>
        [XmlIgnore]
        public int MicroSecondsPerSample
        {
            // Rounds to the nearest microsecond: K2 at an instrument rate of 10000 gives 2000 Sa/s
            // and so 500.
            get { return (int)Math.Round(1000000.0 / GetSampleRate(InstrumentSampleRate)); }
        }

        /// <summary>
        /// Text shown for the trigger. Immediate and external-test kinds give fixed localized
        /// words, and analog and digital kinds give the input's id and label. A source trigger
        /// gives the channel id, a state trigger gives the state's description, and GRTState gives
        /// the localized name of its EResponseTestState value; unknown kinds give null. Trigger
        /// must be set, and each cast relies on its kind being backed by the matching class.
        /// </summary>
        public string TriggerDescription
        {
            get
            {
                switch (Trigger.RecordingTriggerType)
                {
                    case ERecordingTrigger.Immediate:
                        return LocalizedStrings.SR.Immediate;
                    case ERecordingTrigger.ExternalTest:
                        return LocalizedStrings.SR.ExternalTest;
                    case ERecordingTrigger.Digital:
                    case ERecordingTrigger.Analog:
                        return ((RecordingTriggerWiredInput)Trigger).WiredInput.IDPlusLabel;
                    case ERecordingTrigger.Source:
                        return ((RecordingTriggerSource)Trigger).Source.ChannelID;
                    case ERecordingTrigger.State:
                        return ((RecordingTriggerState)Trigger).State.Description;
                    case ERecordingTrigger.GRTState:
                        return F6Shared.Localizer.EnumString(typeof(EResponseTestState), ((RecordingTriggerGRTState)Trigger).State);
                    default:
                        return null;
                }
            }
        }

        /// <summary>
        /// Returns false only when the user cancels. It returns true straight away when recording
        /// is off, for kinds other than analog, digital and source, and when the trigger's signal
        /// is already recorded.
        /// </summary>
        public bool CheckTrigger()
        {
            if (!RecordingEnabled)
                return true;

            bool bTriggerRecorded;
            switch (Trigger.RecordingTriggerType)
            {
                case ERecordingTrigger.Analog:
                    bTriggerRecorded = ((RecordingTriggerWiredInput)Trigger).WiredInput.AnalogRecordingEnabled;
                    break;
                case ERecordingTrigger.Digital:
                    bTriggerRecorded = ((RecordingTriggerWiredInput)Trigger).WiredInput.DigitalRecordingEnabled;
                    break;
                case ERecordingTrigger.Source:
                    bTriggerRecorded = ((RecordingTriggerSource)Trigger).Source.RecordingEnabled;
                    break;
                default:
                    bTriggerRecorded = true;
                    break;
            }
            if (bTriggerRecorded)
                return true;

            // When the trigger's own signal is not recorded, the user is warned. Cancel returns
            // false, while OK goes on to switch that signal's recording on and return true.
            if (DialogResult.Cancel == MessageBox.Show(LocalizedStrings.SR.RecordingValidation_TriggerNotRecorded, LocalizedStrings.SR.RecordingTriggerError, MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation))
                return false;

            // Only the three kinds whose signal can be unrecorded reach this point, so the other
            // kinds need no case.
            switch (Trigger.RecordingTriggerType)
            {
                case ERecordingTrigger.Analog:
                    ((RecordingTriggerWiredInput)Trigger).WiredInput.AnalogRecordingEnabled = true;
                    break;
                case ERecordingTrigger.Digital:
                    ((RecordingTriggerWiredInput)Trigger).WiredInput.DigitalRecordingEnabled = true;
                    break;
                case ERecordingTrigger.Source:
                    ((RecordingTriggerSource)Trigger).Source.RecordingEnabled = true;
                    break;
            }
            return true;
        }

        public override object[] Children
        {
            // Adds the trigger to the inherited children so walks over Children reach it.
            get { return AddChildren(base.Children, new object[] { m_oTrigger }); }
        }

        public override void PostProcessDeserialization(SerializationBase oRoot, SerializationBase oParent)
        {
            base.PostProcessDeserialization(oRoot, oParent);
            // Replaces a missing trigger, or a state, wired-input or source trigger whose
            // referenced object is null, with an immediate trigger. After this, Trigger is never
            // null. Analog and digital triggers are both covered through their shared wired-input
            // base.
            if (m_oTrigger == null
                || (m_oTrigger is RecordingTriggerState && ((RecordingTriggerState)m_oTrigger).State == null)
                || (m_oTrigger is RecordingTriggerWiredInput && ((RecordingTriggerWiredInput)m_oTrigger).WiredInput == null)
                || (m_oTrigger is RecordingTriggerSource && ((RecordingTriggerSource)m_oTrigger).Source == null))
            {
                m_oTrigger = new RecordingTriggerImmediate();
            }
        }

        public void SetContext(FormulaContext oContext)
        {
            // Passes the formula context to the trigger; among the trigger classes, only the
            // source and analog triggers override SetContext, to reach their thresholds.
            FormulaContextSupport.SetContexts(oContext, m_oTrigger);
        }
    }
}
