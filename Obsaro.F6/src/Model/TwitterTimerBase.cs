/*
 * A timer model that holds an expected time in microseconds, a tolerance, an expected outcome and
 * a list of results, and grades the latest result against them. The tolerance is one of two
 * subclasses, chosen in XML by element name. Both subclasses store their limits in the shared
 * double fields of TwTolerance. AddResultToTimer copies a device timer reading into the current
 * result and then calls EvaluateTimerResult. SetToleranceType converts the tolerance between kinds
 * using the expected time.
 */
using System;
using System.Collections.Generic;
using Obsaro.Infrastructure;
using Obsaro.F6.Protocol;
using System.Xml.Serialization;

namespace Obsaro.F6.Model
{

    public class TwTimerBase : TimerBase
    {
        #region Public properties

        /// <summary>
        /// Expected time value
        /// </summary>
        [XmlAttribute("expected-time-microseconds")]
        public long ExpectedTime
        {
            get { return m_lExpectedTime; }
            set  { m_lExpectedTime = value; }
        }

        /// <summary>
        /// Tolerance information
        /// Can be absolute or percent
        /// </summary>
        [XmlElement("absolute-tolerance", typeof(TwToleranceAbsolute))]
        [XmlElement("percent-tolerance", typeof(TwTolerancePercent))]
        public TwTolerance Tolerance
        {
            get { return m_oTolerance; }
            set { m_oTolerance = value; }
        }

        [XmlAttribute("expected-operation")]
        public ETwResultExpected ExpectedOperation
        {
            get { return m_eExpected; }
            set { m_eExpected = value; }
        }

        /// <summary>
        /// Collection of results
        /// </summary>
        [XmlArray("results")]
        [XmlArrayItem("result")]
        public List<TWTimerResult> Results
        {
            get { return m_cResult; }
            // Copies into the existing list rather than replacing it, so Result and Children keep
            // working on the same list instance.
            set
            {
                m_cResult.Clear();
                m_cResult.AddRange(value);
            }
        }

        [XmlIgnore]
        public TWTimerResult Result
        {
            // The current result is the last one in the list, or null when the list is empty.
            get { return (m_cResult.Count > 0) ? m_cResult[m_cResult.Count - 1] : null; }
        }

        private void AddResult(TWTimerResult oResult)
        {
            m_cResult.Add(oResult);
            oResult.Timer = this;
        }

        [XmlIgnore]
        public override object[] Children
        {
            get
            {
                return AddChildren(base.Children, new object[] {
                    m_cResult });
            }
        } 
        #endregion

        #region Public methods

        /// <summary>
        /// Requires at least one entry already in Results, because it fills in the last one instead
        /// of adding a new one. The timestamps are formatted from the local and UTC clocks, and the
        /// timer value is truncated to long.
        /// </summary>
        public void AddResultToTimer(PtTimerResult timerResult)
        {
            this.Result.Timer = this;
            this.Result.ActualValueLocalTime = DateTime.Now.ToString();
            this.Result.ActualValueUTCTime = DateTime.UtcNow.ToString();
            this.Result.ActualValue = (long)timerResult.TimerValue;

            // A status other than the three listed leaves ResultType as it was.
            switch (timerResult.TimerStatus)
            {
                case EPtTimerStatus.ACTIVE:      this.Result.ResultType = EResultOperation.Operation;    break;
                case EPtTimerStatus.OFF:         this.Result.ResultType = EResultOperation.SenseCheck;   break;
                case EPtTimerStatus.NO_OPERATION:this.Result.ResultType = EResultOperation.NoOperation;  break;
            }
            this.EvaluateTimerResult();
        }

        public void EvaluateTimerResult()
        {
            if (this.Result == null)
                return;

            // Initialize the values
            this.Result.PassFail = EPassFail.None;
            this.Result.ErrorDelta_µs = -1;

            switch (this.ExpectedOperation)
            {
                case ETwResultExpected.NoOperation:
                    {
                        this.Result.PassFail = this.Result.ResultType == EResultOperation.NoOperation ? EPassFail.Pass : EPassFail.Fail;
                    }
                    break;

                case ETwResultExpected.Operation:
                    {
                        this.Result.PassFail = this.Result.ResultType == EResultOperation.Operation ? EPassFail.Pass : EPassFail.Fail;
                    }
                    break;

                case ETwResultExpected.NoStart:
                    {
                        this.Result.PassFail = this.Result.ResultType == EResultOperation.SenseCheck ? EPassFail.Pass : EPassFail.Fail;
                    }
                    break;

                case ETwResultExpected.Timed:
                    {
                        // A timed expectation fails outright, with delta 0, unless the timer
                        // operated.
                        if (this.Result.ResultType != EResultOperation.Operation)
                        {
                            this.Result.PassFail = EPassFail.Fail;
                            this.Result.ErrorDelta_µs = 0;
                            break;
                        }
                        // Calculate the upper/lower limit threshold
                        double fMax = 0, fMin = 0;                      

                        // For example, an expected 100000 µs with 5 % each way gives limits 95000
                        // and 105000. Absolute tolerances of +50 and -2000 on 1000 give 1050 and
                        // -1000.
                        switch (this.Tolerance.ToleranceType)
                        {
                            case ETolerance.Percent:
                                {
                                    TwTolerancePercent oTolerance = this.Tolerance as TwTolerancePercent;
                                    fMax = this.ExpectedTime * (1 + oTolerance.PlusTolerance / 100);
                                    fMin = this.ExpectedTime * (1 - oTolerance.MinusTolerance / 100);
                                }
                                break;

                            case ETolerance.Absolute:
                                {
                                    TwToleranceAbsolute oTolerance = this.Tolerance as TwToleranceAbsolute;
                                    fMax = this.ExpectedTime + oTolerance.PlusTolerance;
                                    fMin = this.ExpectedTime - oTolerance.MinusTolerance;
                                }
                                break;
                        }

                        // Both limits are widened by 0.00005 before the check, and a negative
                        // lower limit is then clamped to 0, so the -1000 above becomes 0. A value
                        // inside the limits passes, and the delta is actual minus expected: 104000
                        // against 100000 passes with delta 4000.
                        fMax += 0.000050;
                        fMin -= 0.000050;

                        // normalize
                        if (fMin < 0) fMin = 0;

                        // Check the limit
                        this.Result.PassFail = (this.Result.ActualValue <= fMax && this.Result.ActualValue >= fMin) ? EPassFail.Pass : EPassFail.Fail;

                        // Set delta time
                        this.Result.ErrorDelta_µs = this.Result.ActualValue - this.ExpectedTime;
                    }
                    break;
            }
        }

        /// <summary>
        /// Converts only when the current tolerance is null or of the other kind; asking for the
        /// kind already held keeps the same object and its values.
        /// </summary>
        public void SetToleranceType(ETolerance eType)
        {
            switch (eType)
            {
                case ETolerance.Percent:
                    {
                        if (m_oTolerance == null)
                            Tolerance = new TwTolerancePercent();
                        else if (m_oTolerance is TwToleranceAbsolute)
                            Tolerance = new TwTolerancePercent(((TwToleranceAbsolute)m_oTolerance), m_lExpectedTime);
                    }
                    break;

                case ETolerance.Absolute:
                    {
                        if (m_oTolerance == null)
                            Tolerance = new TwToleranceAbsolute();
                        else if (m_oTolerance is TwTolerancePercent)
                            Tolerance = new TwToleranceAbsolute(((TwTolerancePercent)m_oTolerance), m_lExpectedTime);
                    }
                    break;
            }
        }
        #endregion

        #region Private data

        long m_lExpectedTime;
        ETwResultExpected m_eExpected;
        /// <summary>
        /// Starts as a zero absolute tolerance, so Tolerance is non-null unless it is set to null.
        /// </summary>
        TwTolerance m_oTolerance = new TwToleranceAbsolute();
        List<TWTimerResult> m_cResult = new List<TWTimerResult>();

        #endregion
    }

    /// <summary>
    /// Tolerance class
    /// </summary>
    public abstract class TwTolerance
    {
        #region Public properties
        
        public abstract ETolerance ToleranceType { get; }
        public abstract bool IsZero { get; }

        #endregion

        #region Protected data

        /// <summary>
        /// The percent subclass reads these as percentages and the absolute subclass as
        /// microseconds.
        /// </summary>
        protected double m_dfMinusTolerance;
        protected double m_dfPlusTolerance;

        #endregion
    }


    /// <summary>
    /// Tolerance percent class
    /// </summary>
    public class TwTolerancePercent : TwTolerance
    {
        #region Public properties

        /// <summary>
        /// Plus tolerance percent
        /// </summary>
        [XmlAttribute("plus-tolerance-percent")]
        public double PlusTolerance
        {
            get { return m_dfPlusTolerance; }
            set { m_dfPlusTolerance = value; }
        }

        /// <summary>
        /// Minus tolerance percent
        /// </summary>
        [XmlAttribute("minus-tolerance-percent")]
        public double MinusTolerance
        {
            get { return m_dfMinusTolerance; }
            set { m_dfMinusTolerance = value; }
        }

        public override ETolerance ToleranceType { get { return ETolerance.Percent; } }

        public override bool IsZero
        {
            get { return m_dfPlusTolerance == 0 && m_dfMinusTolerance == 0; }
        }

        #endregion

        #region Public methods

        public TwTolerancePercent() : base() { }

        /// <summary>
        /// Convert from absolution to percent tolerance type
        /// </summary>
        /// <param name="oTolerance"></param>
        public TwTolerancePercent(TwToleranceAbsolute oTolerance, long m_lExpectedValue)
        {
            // A non-positive expected time gives zero percentages instead of dividing by it.
            // Otherwise 500 µs on an expected 10000 µs gives 5 %.
            if (m_lExpectedValue <= 0)
            {
                MinusTolerance = 0;
                PlusTolerance = 0;
            }
            else
            {
                MinusTolerance = ((100.0 * oTolerance.MinusTolerance) / m_lExpectedValue);
                PlusTolerance = ((100.0 * oTolerance.PlusTolerance) / m_lExpectedValue);
            }
        }

        #endregion
    }

    /// <summary>
    /// Tolerance absolute class
    /// </summary>
    public class TwToleranceAbsolute : TwTolerance
    {
        #region Public properties
        /// <summary>
        /// Plus tolerance absolute in microseconds
        /// </summary>
        [XmlAttribute("plus-tolerance-microseconds")]
        public long PlusTolerance
        {
            // The setters take long, so these fields hold whole numbers and the cast back loses
            // nothing.
            get { return (long)m_dfPlusTolerance; }
            set { m_dfPlusTolerance = value; }
        }

        /// <summary>
        /// Minus tolerance absolute in microseconds
        /// </summary>
        [XmlAttribute("minus-tolerance-microseconds")]
        public long MinusTolerance
        {
            get { return (long)m_dfMinusTolerance; }
            set { m_dfMinusTolerance = value; }
        }

        public override ETolerance ToleranceType
        {
            get { return ETolerance.Absolute; }
        }

        public override bool IsZero
        {
            get { return m_dfPlusTolerance == 0 && m_dfMinusTolerance == 0; }
        }
        #endregion

        #region Public methods
        public TwToleranceAbsolute() : base() { }

        /// <summary>
        /// Convert from percent to absolution tolerance type
        /// </summary>
        /// <param name="oTolerance"></param>
        /// <param name="lExpectedValue"></param>
        public TwToleranceAbsolute(TwTolerancePercent oTolerance, long lExpectedValue)
        {
            // Rounds to whole microseconds with Math.Round's default round-half-to-even rule. For
            // example, 5 % of 10000 gives 500, and a result of 2.5 would round to 2.
            MinusTolerance = (long)Math.Round(lExpectedValue * oTolerance.MinusTolerance * 0.01);
            PlusTolerance = (long)Math.Round(lExpectedValue * oTolerance.PlusTolerance * 0.01);
        }

        #endregion
    }
}
