/*
 * Holds one timer's result and writes it to XML as attributes: actual time and error in
 * microseconds, operation kind, pass/fail, and local and UTC time strings. The owning TwTimerBase
 * is held as the parent, exposed through Timer and not serialized. The percentage error is
 * computed from that parent on each read.
 */
using System.Xml.Serialization;

using Obsaro.Infrastructure;
using Obsaro.Util;

namespace Obsaro.F6.Model
{
    public class TWTimerResult : SerializationBaseWithParent
    {
        private long m_lActualValue;
        private long m_lErrorDelta_µs;
        private EResultOperation m_eResult;
        private EPassFail m_ePassFail;
        /// <summary>
        /// Both time strings start empty, not null, so they read as "" until set.
        /// </summary>
        private string m_sActualValueLocalTime = string.Empty;
        private string m_sActualValueUTCTime = string.Empty;

        [XmlAttribute("actual-time-microseconds")]
        public long ActualValue
        {
            get { return m_lActualValue; }
            set { m_lActualValue = value; }
        }

        [XmlAttribute("error-microseconds")]
        public long ErrorDelta_µs
        {
            get { return m_lErrorDelta_µs; }
            set { m_lErrorDelta_µs = value; }
        }

        /// <summary>
        /// Get-only, so XmlSerializer skips it. Computed on each read from the parent timer's
        /// ExpectedTime, so Timer must be set: an error of 500 with an ExpectedTime of 10000 gives
        /// 5.0.
        /// </summary>
        public double ErrorDelta_pc
        {
            get { return 100.0 * m_lErrorDelta_µs / Timer.ExpectedTime; }
        }

        [XmlAttribute("operation-type")]
        public EResultOperation ResultType
        {
            get { return m_eResult; }
            set { m_eResult = value; }
        }

        [XmlAttribute("pass-fail")]
        public EPassFail PassFail
        {
            get { return m_ePassFail; }
            set { m_ePassFail = value; }
        }

        /// <summary>
        /// The local time that the timer operation occurred
        /// </summary>
        [XmlAttribute("actual-time-local")]
        public string ActualValueLocalTime
        {
            get { return m_sActualValueLocalTime; }
            set { m_sActualValueLocalTime = value; }
        }

        /// <summary>
        /// The UTC time that the timer operation occurred
        /// </summary>
        [XmlAttribute("actual-time-utc")]
        public string ActualValueUTCTime
        {
            get { return m_sActualValueUTCTime; }
            set { m_sActualValueUTCTime = value; }
        }

        /// <summary>
        /// Ignored in XML so the child does not serialize its parent. The cast fails if the parent
        /// is not a TwTimerBase.
        /// </summary>
        [XmlIgnore]
        public TwTimerBase Timer
        {
            get { return (TwTimerBase)_Parent; }
            set { _Parent = value; }
        }
    }
}
