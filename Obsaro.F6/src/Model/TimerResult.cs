using System.Xml.Serialization;
using Obsaro.Infrastructure;

namespace Obsaro.F6.Model
{
    /// <summary>
    /// State-independent test results are expressed through an arbitrary number of key-value pairs.
    /// The key (designated by the result type) also indicates how to interpret the results' value template.
    /// </summary>
    public class TimerResult : SerializationBaseWithParent
    {
        /// <summary>
        /// Stored as text exactly as assigned; empty until set, and a missing attribute leaves it
        /// empty.
        /// </summary>
        private string m_sActualValueLocalTime = string.Empty;
        [XmlAttribute( "actual-time-local" )]
        public string ActualValueLocalTime
        {
            get { return m_sActualValueLocalTime; }
            set { m_sActualValueLocalTime = value; }
        }
        private string m_sActualValueUTCTime = string.Empty;
        [XmlAttribute( "actual-time-utc" )]
        public string ActualValueUTCTime
        {
            get { return m_sActualValueUTCTime; }
            set { m_sActualValueUTCTime = value; }
        }

        /// <summary>
        /// Microseconds, so a 16.667 ms trip is stored as 16667.
        /// </summary>
        private long m_lActualValue; //native F6 units => microseconds
        /// <summary>
        /// Arbitrary results (in microseconds) that serialize well,
        /// to be instrumented externally as needed, and/or used to expose original values through internal calculations
        /// </summary>
        [XmlAttribute( "actual-time-microseconds" )]
        public long ActualValue
        {
            get { return m_lActualValue; }
            set { m_lActualValue = value; }
        }
        private long m_lErrorDelta_µs;
        /// <summary>
        /// Time/distance delta arbitrary units;
        /// 
        /// For time-based tests, the difference between trip time and expected trip time,
        /// where result type indicates how time values are to be interpreted.
        /// For impedance-based tests, the relative "distance" between shoot and reference points in test
        /// Z or V/I space (based on the X-Scale type).
        /// </summary>
        [XmlAttribute( "error-microseconds" )]
        public long ErrorDelta_µs
        {
            get { return m_lErrorDelta_µs; }
            set { m_lErrorDelta_µs = value; }
        }

        /// <summary>
        /// Error as a percent of expected trip time
        /// </summary>
        public double ErrorDelta_pc
        {
            // 100D makes the division floating-point, so no integer truncation. It needs the
            // parent to be a TwTimerBase, or the cast throws. Delta and ExpectedTime must share
            // units: 2000 over 40000 gives 5. It has no setter, so XmlSerializer does not write
            // it.
            get { return 100D * m_lErrorDelta_µs / ((TwTimerBase)_Parent).ExpectedTime; }
        }

        private EResultOperation m_eResult;
        /// <summary>
        /// Allows caller to determine the type of result, together with "Pass Fail"
        /// and allows for localized interpretation of the actual time value result.
        /// </summary>
        [XmlAttribute( "operation-type" )]
        public EResultOperation ResultType
        {
            get { return m_eResult; }
            set { m_eResult = value; }
        }

        private EPassFail m_ePassFail;
        /// <summary>
        /// Whether this value passed or failed (if failed, the title should indicate the value is not good)
        /// </summary>
        [XmlAttribute( "pass-fail" )]
        public EPassFail PassFail
        {
            get { return m_ePassFail; }
            set { m_ePassFail = value; }
        }

        /// <summary>
        /// Excluded from XML because it only exposes the parent link. Reassigning it changes the
        /// base that ErrorDelta_pc divides by.
        /// </summary>
        [XmlIgnore]
        public TwTimerBase Timer
        {
            get { return (TwTimerBase)_Parent; }
            set { _Parent = value; }
        }

        /// <summary>
        /// Auto-serialization framework CTOR ( Please add parameterless CTOR to all serialized objects )
        /// </summary>
        public TimerResult()
        {}
    }
}
