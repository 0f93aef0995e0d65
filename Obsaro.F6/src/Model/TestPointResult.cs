/*
 * Holds the results of one test point in serializable form and judges measured values against
 * expected values with tolerances. TestPointResult carries one primary result, whose runtime type
 * picks its XML element name, plus a list of timer results folded into one status. ResultInfoBase
 * keeps the pass/fail rating, its severity and the note payloads, and ResultInfoValue adds actual,
 * expected, tolerance and computed limits. Set copies an expected value in, then Recalc turns the
 * tolerance into min/max limits through CalcMinMax and EvaluatePassFail rates the actual value.
 * The original-* copies taken by Set let RevertToOriginals and IsToleranceChanged work against
 * later edits.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Obsaro.Infrastructure;

namespace Obsaro.F6.Model
{
    /// <summary>
    /// One test point's results: a single primary result of whichever result type the step
    /// produced, plus any auxiliary timer results.
    /// </summary>
    public class TestPointResult
    {
        /// <summary>
        /// XmlSerializer writes PrimaryResult under the element name listed for its runtime type,
        /// and on reading builds the type listed for the element it meets; a result type not listed
        /// here cannot be serialized through this property.
        /// </summary>
        [XmlElement("result-info", typeof(ResultInfoBase))]
        [XmlElement("primary-result", typeof(ResultInfoValue))]
        [XmlElement("primary-point-result", typeof(ResultInfoTestPointValue))]
        [XmlElement("primary-impedance-result", typeof(ResultInfoImpedanceValue))]
        [XmlElement("transducer-result", typeof(ResultInfoTransducerPointValue))]
        [XmlElement("pmu-result", typeof(ResultInfoPMU))]

        // result holders for specialized steps
        [XmlElement("primary-result-data-entry", typeof(ResultInfoDataEntryStep))]
        [XmlElement("primary-result-doc-step", typeof(ResultInfoDocumentStep))]
        [XmlElement("primary-result-pdf-step", typeof(ResultInfoPdfStep))]
        [XmlElement("primary-result-spreadsheet-step", typeof(ResultInfoSpreadsheetStep))]
        [XmlElement("primary-result-extern", typeof(ResultInfoExternStep))]
        [XmlElement("primary-result-readonly", typeof(ResultInfoRecordOnlyStep))]
        [XmlElement("primary-result-ptct", typeof(ResultInfoPTCT))]
        [XmlElement("primary-result-battery", typeof(ResultInfoStationBattery))]
        [XmlElement("primary-result-current-char", typeof(F6tResultInfoIVF))]
        [XmlElement("primary-result-differential", typeof(F6tResultInfoDifferential))]
        [XmlElement("primary-result-impedance-char", typeof(F6tResultInfoImpedanceChar))]
        [XmlElement("primary-result-impedance-time", typeof(F6tResultInfoImpedanceTime))]
        [XmlElement("primary-result-impedance-mta", typeof(F6tResultInfoImpedanceMTA))]
        [XmlElement("primary-result-directional", typeof(F6tResultInfoDirectional))]

        // added 4.1.1
        [XmlElement("primary-result-vphz-ramp", typeof(ResultInfoVperHzRampValue))]

        // added 4.2.0.2
        [XmlElement("primary-result-harmonic-ramp", typeof(ResultInfoHarmonic))]

        public ResultInfoBase PrimaryResult { get; set; }

        /// <summary>
        /// Getter-only list: XmlSerializer fills it in place by adding each timer-result element,
        /// and it is created with the object, so it is never null.
        /// </summary>
        [XmlElement("timer-result")]
        public List<ResultInfoTimer> TimerResults { get; } = new List<ResultInfoTimer>();

        /// <summary>
        /// Gives a point that produced no result a placeholder: a ResultInfoTestPointValue when the
        /// step has several points, else a plain ResultInfoBase.
        /// </summary>
        public void NoPrimaryResult(bool bMultiPoint)
        {
            if (bMultiPoint)
                PrimaryResult = new ResultInfoTestPointValue();
            else
                PrimaryResult = new ResultInfoBase();

            PrimaryResult.PassFail = EPassFail.None; // this is because it creates an empty result, and when returned clean up is then done, this will insure that there is always a pass/fail
        }


        #region Computed Values
        /// <summary>
        /// Folds every timer's pass/fail into one status through TestRun.MoreSevere, starting from
        /// Unknown; with no timers the status stays Unknown.
        /// </summary>
        public EPassFail AuxTimerStatus
        {
            get
            {
                EPassFail eStatus = EPassFail.Unknown;

                if (TimerResults != null)
                {
                    foreach (ResultInfoTimer oTimer in TimerResults)
                    {
                        eStatus = TestRun.MoreSevere(eStatus, oTimer.PassFail);
                    }
                }

                return (eStatus);
            }
        }
        #endregion
    }

    /// <summary>
    /// Common base of all result types: stores the rating and its severity, carries originator and
    /// user notes in RTF, PDF and DOCX form, and offers virtual text for export.
    /// </summary>
    public class ResultInfoBase
    {
        /// <summary>
        /// Starts as NotTested, which is also the DefaultValue, so XmlSerializer writes no
        /// pass-fail attribute for an untouched result.
        /// </summary>
        protected EPassFail m_ePassFail = EPassFail.NotTested;
        [XmlAttribute("pass-fail")]
        [System.ComponentModel.DefaultValue(EPassFail.NotTested)]
        public EPassFail PassFail
        {
            get
            {
                return m_ePassFail;
            }

            set
            {
                m_ePassFail = value;
            }
        }

        /// <summary>
        /// Error is both the starting severity and the DefaultValue, so the attribute is omitted
        /// while it still holds Error.
        /// </summary>
        protected ESeverity m_eSeverity = ESeverity.Error;
        [XmlAttribute("severity")]
        [System.ComponentModel.DefaultValue(ESeverity.Error)]
        public ESeverity Severity
        {
            get
            {
                return m_eSeverity;
            }

            set
            {
                m_eSeverity = value;
            }
        }

        /// <summary>
        /// The XML_ properties below only forward to the two NotesHolder objects, so the notes
        /// serialize as flat elements while code works with OriginatorNotes and UserNotes.
        /// </summary>
        [XmlElement("originator-notes")]
        public string XML_OriginatorNotesRTF
        {
            get
            {
                return OriginatorNotes.RTFNotes;
            }

            set
            {
                OriginatorNotes.RTFNotes = value;
            }
        }

        [XmlElement("user-notes")]
        public string XML_UserNotesRTF
        {
            get
            {
                return UserNotes.RTFNotes;
            }

            set
            {
                UserNotes.RTFNotes = value;
            }
        }

        [XmlElement("originator-notes-pdf")]
        public byte[] XML_OriginatorNotesPDF
        {
            get
            {
                return OriginatorNotes.PDFNotes;
            }

            set
            {
                OriginatorNotes.PDFNotes = value;
            }
        }

        [XmlElement("user-notes-pdf")]
        public byte[] XML_UserNotesPDF
        {
            get
            {
                return UserNotes.PDFNotes;
            }

            set
            {
                UserNotes.PDFNotes = value;
            }
        }

        [XmlElement("originator-notes-docx")]
        public byte[] XML_OriginatorNotesDocx
        {
            get
            {
                return OriginatorNotes.DocxNotes;
            }

            set
            {
                OriginatorNotes.DocxNotes = value;
            }
        }

        [XmlElement("user-notes-docx")]
        public byte[] XML_UserNotesDocx
        {
            get
            {
                return UserNotes.DocxNotes;
            }

            set
            {
                UserNotes.DocxNotes = value;
            }
        }

        /// <summary>
        /// Created with the result and getter-only, so the forwarding properties above never meet a
        /// null holder.
        /// </summary>
        public NotesHolder OriginatorNotes { get; } = new NotesHolder();

        public NotesHolder UserNotes { get; } = new NotesHolder();

        #region Computed Values
        // these are computeds, you can override, but if there is an error during the run, return the proper value
        public virtual EPassFail TestStatus
        {
            // The base status is the stored PassFail as it stands; subclasses can override it to
            // derive the status another way.
            get
            {
                return PassFail;
            }
        }

        // these 3 are mainly for basic export routine
        public virtual string PointLabel
        {
            // The base has no label or values, so an export gets empty cells unless a subclass
            // overrides these.
            get
            {
                return string.Empty;
            }
        }

        public virtual string ResultValue
        {
            get
            {
                return string.Empty;
            }
        }

        public virtual string ExpectedValue
        {
            get
            {
                return string.Empty;
            }
        }
        #endregion

        /// <summary>
        /// Softens a failure by severity: Fail with Warning becomes Warning, and Fail with
        /// Information becomes None. Every other combination passes through unchanged, so a Pass
        /// stays Pass whatever the severity.
        /// </summary>
        protected EPassFail EvaluateResult(EPassFail ePassFail, ESeverity eSeverity)
        {
            if ((ePassFail == EPassFail.Fail) && (eSeverity == ESeverity.Warning))
                ePassFail = EPassFail.Warning;
            if ((ePassFail == EPassFail.Fail) && (eSeverity == ESeverity.Information))
                ePassFail = EPassFail.None;
            return ePassFail;
        }

        /// <summary>
        /// Sets a rating directly and derives the severity from it: None gets Information, Pass and
        /// Fail get Error, Warning gets Warning, and any other value leaves the severity Undefined.
        /// No softening is applied here.
        /// </summary>
        public void SetResult(EPassFail ePassFail)
        {
            ESeverity eSeverity = ESeverity.Undefined;

            switch (ePassFail)
            {
                case EPassFail.None:
                    eSeverity = ESeverity.Information;
                    break;

                case EPassFail.Pass:
                case EPassFail.Fail:
                    eSeverity = ESeverity.Error;
                    break;

                case EPassFail.Warning:
                    eSeverity = ESeverity.Warning;
                    break;
            }
            m_eSeverity = eSeverity;
            m_ePassFail = ePassFail;
        }

        /// <summary>
        /// Stores the given severity and turns the bool into Pass or Fail, softened by
        /// EvaluateResult; for example, false with Warning stores Warning.
        /// </summary>
        public void SetResult(bool bPass, ESeverity eSeverity)
        {
            m_eSeverity = eSeverity;
            m_ePassFail = EvaluateResult(bPass ? EPassFail.Pass : EPassFail.Fail, eSeverity);
        }

    }

    /// <summary>
    /// A numeric or operate/no-operate result: it stores what happened (Operation, Actual), what
    /// was expected, the tolerance in one of four forms, and the limits and error derived from
    /// them.
    /// </summary>
    public class ResultInfoValue : ResultInfoBase
    {
        /// <summary>
        /// Static, so it applies to every ResultInfoValue at once: while it is true, Recalc
        /// refreshes the limits but leaves a result rated None unrated.
        /// </summary>
        public static bool SuppressEvaluationOfUnratedResult { get; set; }

        protected double m_dActual;
        protected double m_dExpected;
        protected double m_dMin;
        protected double m_dMax;
        protected double m_dError;
        protected double m_dErrorPercent;
        /// <summary>
        /// Reference value for the PercentOfValue conversions in SetToleranceType; CalcMinMax takes
        /// its reference as a parameter instead.
        /// </summary>
        protected double m_dValueForPercentTolerance;
        protected EResultOperation m_eOperation;
        protected EResultExpected m_eExpectedOperation;
        /// <summary>
        /// How Plus and Minus are read depends on m_eToleranceType: offsets for Absolute,
        /// percentages of Expected for Percent, percentages of a reference value for
        /// PercentOfValue, and the upper and lower limits themselves for MinMax.
        /// </summary>
        protected double m_dTolerancePlus;
        protected double m_dToleranceMinus;
        protected ETolerance m_eToleranceType;
        protected bool m_bIsAngle;

        [XmlAttribute("operation")]
        public EResultOperation Operation
        {
            get
            {
                return m_eOperation;
            }

            set
            {
                m_eOperation = value;
            }
        }

        [XmlAttribute("expected-operation")]
        public EResultExpected ExpectedOperation
        {
            get
            {
                return m_eExpectedOperation;
            }

            set
            {
                m_eExpectedOperation = value;
            }
        }

        [XmlAttribute("actual")]
        public double Actual
        {
            get
            {
                return m_dActual;
            }

            set
            {
                m_dActual = value;
            }
        }

        [XmlAttribute("expected")]
        public double Expected
        {
            get
            {
                return m_dExpected;
            }

            set
            {
                m_dExpected = value;
            }
        }

        /// <summary>
        /// Min and Max are the computed limits, set by Recalc through CalcMinMax and rounded to 4
        /// places; they are stored so they serialize with the result.
        /// </summary>
        [XmlAttribute("min")]
        public double Min
        {
            get
            {
                return m_dMin;
            }

            set
            {
                m_dMin = value;
            }
        }

        [XmlAttribute("max")]
        public double Max
        {
            get
            {
                return m_dMax;
            }

            set
            {
                m_dMax = value;
            }
        }

        /// <summary>
        /// Set by EvaluatePassFail: Actual minus Expected (wrapped into -180 to 180 for angles),
        /// and that error as a percent of ErrorNumerator. Both are zero unless a value was expected
        /// and the device operated.
        /// </summary>
        [XmlAttribute("error")]
        public double Error
        {
            get
            {
                return m_dError;
            }

            set
            {
                m_dError = value;
            }
        }

        [XmlAttribute("error-percent")]
        public double ErrorPercent
        {
            get
            {
                return m_dErrorPercent;
            }

            set
            {
                m_dErrorPercent = value;
            }
        }


        // added 4.0.5.3
        // this will be a copy from various parts of xml that could have maximum value from certain results
        [XmlAttribute("maximum-raw")]
        [System.ComponentModel.DefaultValue(0.0)]
        public double OBS_MaximumRaw
        {
            // Reads as 0.0, equal to its DefaultValue, so XmlSerializer never writes this
            // attribute; on load, a maximum-raw value lands in ValueForPercentTolerance instead.
            get
            {
                return 0.0;
            }

            set
            {
                m_dValueForPercentTolerance = value;
            }
        }

        // this is the value that percent change is calculated on if I am calculating error percent
        // basically, this is either the value, or if a harmonics test, the value of a maximum, (ie 2nd harm value of base current)
        // calculated in individual model classes, not in this code
        [XmlAttribute("value-for-percent-tolerance")]
        public double ValueForPercentTolerance
        {
            get
            {
                return m_dValueForPercentTolerance;
            }

            set
            {
                m_dValueForPercentTolerance = value;
            }
        }

        [XmlAttribute("tolerance-plus")]
        public double Plus
        {
            get
            {
                return m_dTolerancePlus;
            }

            set
            {
                m_dTolerancePlus = value;
            }
        }

        [XmlAttribute("tolerance-minus")]
        public double Minus
        {
            get
            {
                return m_dToleranceMinus;
            }

            set
            {
                m_dToleranceMinus = value;
            }
        }

        /// <summary>
        /// Serialization path: it sets the raw field with no conversion, so stored Plus and Minus
        /// load exactly as written.
        /// </summary>
        [XmlAttribute("tolerance-type")]
        public ETolerance XML_ToleranceType
        {
            get
            {
                return m_eToleranceType;
            }

            set
            {
                m_eToleranceType = value;
            }
        }
        /// <summary>
        /// Code path: setting a new type rescales Plus and Minus through SetToleranceType so they
        /// describe the same band, rather than reinterpreting the old numbers.
        /// </summary>
        [XmlIgnore()]
        public ETolerance ToleranceType
        {
            get
            {
                return m_eToleranceType;
            }

            set
            {
                SetToleranceType(value);
            }
        }

        [XmlAttribute("is-angle")]
        public bool IsAngle
        {
            get
            {
                return m_bIsAngle;
            }

            set
            {
                m_bIsAngle = value;
            }
        }


        // follow are used only by NOTES capability

        protected double m_dOriginalExpected;
        /// <summary>
        /// Snapshot taken by Set; RevertToOriginals copies it back and IsToleranceChanged compares
        /// the current band against it.
        /// </summary>
        [XmlAttribute("original-expected")]
        public double OriginalExpected
        {
            get
            {
                return m_dOriginalExpected;
            }

            set
            {
                m_dOriginalExpected = value;
            }
        }

        protected EResultExpected m_eOriginalExpectedOperation;
        [XmlAttribute("original-expected-operation")]
        public EResultExpected OriginalExpectedOperation
        {
            get
            {
                return m_eOriginalExpectedOperation;
            }

            set
            {
                m_eOriginalExpectedOperation = value;
            }
        }

        protected ETolerance m_eOriginalToleranceType;
        [XmlAttribute("original-tolerance-type")]
        public ETolerance OriginalToleranceType
        {
            get
            {
                return m_eOriginalToleranceType;
            }

            set
            {
                m_eOriginalToleranceType = value;
            }
        }

        protected double m_dOriginalTolerancePlus;
        [XmlAttribute("original-tolerance-plus")]
        public double OriginalPlus
        {
            get
            {
                return m_dOriginalTolerancePlus;
            }

            set
            {
                m_dOriginalTolerancePlus = value;
            }
        }

        protected double m_dOriginalToleranceMinus;
        [XmlAttribute("original-tolerance-minus")]
        public double OriginalMinus
        {
            get
            {
                return m_dOriginalToleranceMinus;
            }

            set
            {
                m_dOriginalToleranceMinus = value;
            }
        }

        protected ESeverity m_eOriginalSeverity = ESeverity.Error;
        [XmlAttribute("original-severity")]
        public ESeverity OriginalSeverity
        {
            get
            {
                return m_eOriginalSeverity;
            }

            set
            {
                m_eOriginalSeverity = value;
            }
        }


        /// <summary>
        /// Export text: the operation name when the outcome is anything other than Operation,
        /// otherwise the actual number.
        /// </summary>
        public override string ResultValue
        {
            get
            {
                if (Operation != EResultOperation.Operation)
                    return Operation.ToString();
                else
                    return Actual.ToString();

            }
        }

        /// <summary>
        /// Export text: the expected operation name unless a value is expected, in which case the
        /// expected number.
        /// </summary>
        public override string ExpectedValue
        {
            get
            {
                if (ExpectedOperation != EResultExpected.Value)
                    return ExpectedOperation.ToString();
                else
                    return Expected.ToString();
            }
        }

        /// <summary>
        /// Loads the expected value, tolerance and severity from oExpected, rates the result, then
        /// snapshots the expectation as the originals. Recalc does not change those fields, so the
        /// originals equal what was just loaded; dAbsMinTolerance and dPercentOfValue go through to
        /// CalcMinMax.
        /// </summary>
        public void Set(EResultOperation eOperation, double dActual, ExpectedValue oExpected, double dAbsMinTolerance, double dPercentOfValue, bool bIsAngle)
        {
            m_eOperation = eOperation;
            m_dActual = dActual;
            m_eExpectedOperation = oExpected.Operation;
            m_eToleranceType = oExpected.ToleranceType;
            m_bIsAngle = bIsAngle;

            // The value's CurrentValue is copied at this moment; later changes to oExpected reach
            // this result only through another Set or Evaluate.
            m_dExpected = oExpected.Value.CurrentValue;
            m_dTolerancePlus = oExpected.Tolerance.TolerancePlus;
            m_dToleranceMinus = oExpected.Tolerance.ToleranceMinus;
            m_eSeverity = oExpected.Severity;

            Recalc(dAbsMinTolerance, dPercentOfValue);

            // notes
            m_dOriginalExpected = m_dExpected;
            m_eOriginalExpectedOperation = m_eExpectedOperation;
            m_dOriginalToleranceMinus = m_dToleranceMinus;
            m_dOriginalTolerancePlus = m_dTolerancePlus;
            m_eOriginalToleranceType = m_eToleranceType;
            m_eOriginalSeverity = m_eSeverity;

        }

        /// <summary>
        /// Judges the result against an expected value as it stands now (the older points grids
        /// re-judge each result against the point's edited expected value): pass/fail, error and
        /// error percent. No expected value leaves the result unrated.
        /// </summary>
        public void Evaluate(ExpectedValue oExpected, bool bIsAngle)
        {
            // The error is cleared first, so a null expectation leaves zero error as well as a
            // None rating.
            m_dError = 0;
            m_dErrorPercent = 0;
            if (oExpected == null)
            {
                m_ePassFail = EPassFail.None;
                return;
            }

            m_bIsAngle = bIsAngle;
            double dExpected = oExpected.Value.CurrentValue;
            // Limits come from oExpected.Tolerance rather than CalcMinMax. The stored Expected,
            // tolerance and Min/Max stay untouched; only the rating and error change, and for an
            // angle also Actual.
            m_ePassFail = EvaluatePassFail(oExpected.Operation, dExpected, oExpected.Severity, oExpected.Tolerance.Min(dExpected), oExpected.Tolerance.Max(dExpected), out m_dError, out m_dErrorPercent);
        }

        /// <summary>
        /// Rewrites Plus and Minus so they describe the same band in the new form, then records the
        /// new type; setting the current type again changes nothing. Each branch converts from the
        /// stored type to the requested one.
        /// </summary>
        private void SetToleranceType(ETolerance eType)
        {
            if (eType != m_eToleranceType)
            {
                if (m_eToleranceType == ETolerance.Absolute)
                {
                    // Absolute to MinMax turns offsets into limits: expected 10 with plus 0.5 and
                    // minus 0.2 gives Plus 10.5 and Minus 9.8.
                    if (eType == ETolerance.MinMax)
                        UpdateTolerances(m_dExpected + m_dTolerancePlus, m_dExpected - m_dToleranceMinus);
                    else if (eType == ETolerance.Percent)
                    {
                        // Offsets become a percent of |Expected|, capped at 100: expected 50 with
                        // plus 5 gives 10. A zero expected value has no percent form, so both
                        // become 0.
                        if (m_dExpected != 0)
                            UpdateTolerances(Math.Min(100, 100 * m_dTolerancePlus / Math.Abs(m_dExpected)), Math.Min(100, 100 * m_dToleranceMinus / Math.Abs(m_dExpected)));
                        else
                            UpdateTolerances(0, 0);
                    }

                    else if (eType == ETolerance.PercentOfValue)
                    {
                        // Offsets become a percent of the reference value: plus 2 on a reference
                        // of 40 gives 5. A zero reference sets both to 0.
                        if (m_dValueForPercentTolerance != 0)
                            UpdateTolerances((m_dTolerancePlus * 100) / m_dValueForPercentTolerance, (m_dToleranceMinus * 100) / m_dValueForPercentTolerance);
                        else
                            UpdateTolerances(0, 0);
                    }
                }
                else if (m_eToleranceType == ETolerance.Percent)
                {
                    // Percent to Absolute uses |Expected| so the offsets stay positive: 5% of
                    // expected -20 gives an offset of 1.
                    if (eType == ETolerance.Absolute)
                        UpdateTolerances(Math.Abs(m_dExpected) * m_dTolerancePlus * 0.01, Math.Abs(m_dExpected) * m_dToleranceMinus * 0.01);
                    else if (eType == ETolerance.MinMax)
                        UpdateTolerances(m_dExpected + Math.Abs(m_dExpected) * m_dTolerancePlus * 0.01, m_dExpected - (Math.Abs(m_dExpected) * m_dToleranceMinus * 0.01));
                    else if (eType == ETolerance.PercentOfValue)
                    {
                        // Percent to PercentOfValue: 5% of expected 20 is 1, which on a reference
                        // of 40 is 2.5.
                        if (m_dExpected != 0 && m_dValueForPercentTolerance != 0)
                            UpdateTolerances((m_dTolerancePlus * Math.Abs(m_dExpected)) / m_dValueForPercentTolerance, (m_dToleranceMinus * Math.Abs(m_dExpected)) / m_dValueForPercentTolerance);
                    }
                }
                else if (m_eToleranceType == ETolerance.MinMax)
                {

                    // MinMax to Absolute: limits 10.5 and 9.8 around expected 10 give Plus 0.5 and
                    // Minus 0.2.
                    if (eType == ETolerance.Absolute)
                        UpdateTolerances(m_dTolerancePlus - m_dExpected, m_dExpected - m_dToleranceMinus);
                    else if (eType == ETolerance.Percent)
                    {
                        // Each limit's distance from Expected as a percent of |Expected|, capped
                        // at 100, or 0 when Expected is zero.
                        if (m_dExpected != 0)
                            UpdateTolerances(Math.Min(100, 100 * (m_dTolerancePlus - m_dExpected) / Math.Abs(m_dExpected)), Math.Min(100, 100 * (m_dExpected - m_dToleranceMinus) / Math.Abs(m_dExpected)));
                        else
                            UpdateTolerances(0, 0);
                    }
                    else if (eType == ETolerance.PercentOfValue)
                    {
                        if (m_dValueForPercentTolerance != 0)
                            UpdateTolerances(((m_dTolerancePlus - m_dExpected) * 100) / m_dValueForPercentTolerance, ((m_dExpected - m_dToleranceMinus) * 100) / m_dValueForPercentTolerance);
                        else
                            UpdateTolerances(0, 0);
                    }
                }

                else if (m_eToleranceType == ETolerance.PercentOfValue)
                {
                    // Percent of the reference value back to an absolute offset: 5 on a reference
                    // of 40 gives 2.
                    if (eType == ETolerance.Absolute)
                    {
                        UpdateTolerances((m_dTolerancePlus * 0.01) * m_dValueForPercentTolerance, (m_dToleranceMinus * 0.01) * m_dValueForPercentTolerance);
                    }
                    else if (eType == ETolerance.MinMax)
                    {
                        // The Plus and Minus percentages are scaled by the value for percent
                        // tolerance to give absolute offsets.
                        UpdateTolerances(m_dExpected + (m_dTolerancePlus * 0.01) * m_dValueForPercentTolerance, m_dExpected - (m_dToleranceMinus * 0.01) * m_dValueForPercentTolerance);
                    }
                    else if (eType == ETolerance.Percent)
                    {
                        if (m_dExpected != 0)
                            UpdateTolerances(Math.Min(100, 100 * m_dTolerancePlus / Math.Abs(m_dExpected)), Math.Min(100, 100 * m_dToleranceMinus / Math.Abs(m_dExpected)));
                    }
                }
            }

            // Recorded last, because the branch choice above depends on the old type.
            m_eToleranceType = eType;
        }

        private void UpdateTolerances(double dTolerancePlus, double dToleranceMinus)
        {
            m_dTolerancePlus = dTolerancePlus;
            m_dToleranceMinus = dToleranceMinus;
        }

        /// <summary>
        /// Recomputes Min and Max from the stored tolerance, then rates the result unless
        /// SuppressEvaluationOfUnratedResult is set and the result is rated None. The property
        /// setters do not re-rate, so this must be called after changing Expected, tolerances or
        /// severity.
        /// </summary>
        public void Recalc(double dAbsMinTolerance, double dPercentOfValue)
        {
            CalcMinMax(m_eToleranceType, dAbsMinTolerance, m_dToleranceMinus, m_dTolerancePlus, dPercentOfValue, out m_dMin, out m_dMax);
            if (!SuppressEvaluationOfUnratedResult || m_ePassFail != EPassFail.None)
            {
                m_ePassFail = EvaluatePassFail(m_eExpectedOperation, m_dExpected, m_eSeverity, m_dMin, m_dMax, out m_dError, out m_dErrorPercent);
            }
        }


        /// <summary>
        /// Turns a tolerance of type eType around m_dExpected into limits. dAbsMinTolerance applies
        /// only to Percent and dPercentOfValue only to PercentOfValue; both limits end rounded to 4
        /// places, the precision EvaluatePassFail rounds Actual to.
        /// </summary>
        private void CalcMinMax(ETolerance eType, double dAbsMinTolerance, double dMinus, double dPlus, double dPercentOfValue, out double dMin, out double dMax)
        {
            switch (eType)
            {
                case ETolerance.Absolute:
                    dMin = m_dExpected - dMinus;
                    dMax = m_dExpected + dPlus;
                    break;


                case ETolerance.Percent:
                    // For a negative expected value the factors swap, so dMin stays the more
                    // negative limit. The percent is rounded to 4 places and widened by 0.00005:
                    // expected 100 at 2% gives 97.995 to 102.005, and expected -10 at 5% gives
                    // -10.5005 to -9.4995.
                    if (m_dExpected < 0)
                    {
                        dMin = m_dExpected * (1.0 + Math.Round((dMinus / 100.0), 4) + 0.00005);
                        dMax = m_dExpected * (1.0 - Math.Round((dPlus / 100.0), 4) - 0.00005);
                    }
                    else
                    {
                        dMin = m_dExpected * (1.0 - Math.Round((dMinus / 100.0), 4) - 0.00005);
                        dMax = m_dExpected * (1.0 + Math.Round((dPlus / 100.0), 4) + 0.00005);
                    }
                    // The band is never narrower than dAbsMinTolerance on each side, and for a
                    // non-negative expected value this lower limit is held at or above zero; for
                    // example, expected 1 at 1% with a minimum of 0.05 gives 0.95 to 1.05.
                    if (dMin > m_dExpected - dAbsMinTolerance)
                        dMin = (m_dExpected < 0) ? m_dExpected - dAbsMinTolerance : Math.Max(0, m_dExpected - dAbsMinTolerance);
                    if (dMax < m_dExpected + dAbsMinTolerance)
                        dMax = m_dExpected + dAbsMinTolerance;
                    break;

                // In MinMax form, Minus and Plus are the limits themselves.
                case ETolerance.MinMax:
                    dMin = dMinus;
                    dMax = dPlus;
                    break;

                case ETolerance.PercentOfValue:
                    // dPercentOfValue is the reference: expected 10 with plus and minus 5 on a
                    // reference of 40 gives 8 to 12.
                    dMin = m_dExpected - (dPercentOfValue * Math.Round((dMinus / 100.0), 4));
                    dMax = m_dExpected + (dPercentOfValue * Math.Round((dPlus / 100.0), 4));

                    break;

                // Undefined, or any other type, gives limits of 0 to 0.
                default:
                    dMin = 0;
                    dMax = 0;
                    break;
            }
            // problem, 4 digits of output doesn't alway give match, round to 4 places on transfer
            dMin = Math.Round(dMin, 4);
            dMax = Math.Round(dMax, 4);
        }

        /// <summary>
        /// Reports whether one side of the band differs from the snapshot taken by Set. It compares
        /// computed limits rather than raw numbers, so the same band written in another tolerance
        /// form counts as unchanged. bMinus picks the lower side; for a Percent type with a
        /// negative expected value, the opposite limit is compared for that side.
        /// </summary>
        public bool IsToleranceChanged(double dAbsMinTolerance, double dOriginalAbsMinTolerance, double dPercentOfValue, bool bMinus)
        {
            // When both types are undefined there is no tolerance to compare.
            if ((ToleranceType == ETolerance.Undefined) && (OriginalToleranceType == ETolerance.Undefined))
                return (false);

            double dMin, dMax, dOriginalMin, dOriginalMax;
            CalcMinMax(ToleranceType, dAbsMinTolerance, Minus, Plus, dPercentOfValue, out dMin, out dMax);
            CalcMinMax(OriginalToleranceType, dOriginalAbsMinTolerance, OriginalMinus, OriginalPlus, dPercentOfValue, out dOriginalMin, out dOriginalMax);

            bool bSwapSides = (ToleranceType == ETolerance.Percent && Expected < 0);
            bool bSwapOriginalSides = (OriginalToleranceType == ETolerance.Percent && OriginalExpected < 0);

            if (bMinus)
                return (((bSwapSides) ? dMax : dMin) != ((bSwapOriginalSides) ? dOriginalMax : dOriginalMin));
            else
                return (((bSwapSides) ? dMin : dMax) != ((bSwapOriginalSides) ? dOriginalMin : dOriginalMax));
        }


        /// <summary>
        /// Rates the stored outcome against the expected operation and, for Value, against dMin and
        /// dMax, then softens a Fail by eSeverity. Only the Value case fills the error outputs, and
        /// an expected operation outside these cases stays Unknown.
        /// </summary>
        public EPassFail EvaluatePassFail(EResultExpected eExpectedOperation, double dExpected, ESeverity eSeverity,  double dMin, double dMax, out double dError, out double dErrorPercent)
        {
            EPassFail ePassFail = EPassFail.Unknown;
            dErrorPercent = 0;
            dError = 0;

            switch (eExpectedOperation)
            {
                // None accepts any outcome.
                case EResultExpected.None:
                    ePassFail = EPassFail.Pass;
                    break;

                case EResultExpected.NoOperation:
                    if (m_eOperation == EResultOperation.NoOperation)
                        ePassFail = EPassFail.Pass;
                    else
                        ePassFail = EPassFail.Fail;
                    break;

                case EResultExpected.Operation:
                    if (m_eOperation == EResultOperation.Operation)
                        ePassFail = EPassFail.Pass;
                    else
                        ePassFail = EPassFail.Fail;
                    break;

                case EResultExpected.NoStart:
                    if (m_eOperation == EResultOperation.DidNotStart)
                        ePassFail = EPassFail.Pass;
                    else
                        ePassFail = EPassFail.Fail;
                    break;

                case EResultExpected.Value:
                    // A value can only be judged if the device operated; any other outcome fails
                    // with zero error.
                    if (m_eOperation != EResultOperation.Operation)
                    {
                        ePassFail = EPassFail.Fail;
                        break;
                    }
                    dError = m_dActual - dExpected;
                    if (m_bIsAngle)
                    {
                        // Wraps the error into (-180, 180]: actual 350 against expected 10 gives
                        // 340, then -20, and Actual is rewritten to -10 so later reads match the
                        // wrapped error.
                        dError = dError % 360.0;
                        if (dError > 180.0)
                            dError = dError - 360.0;
                        if (dError <= -180.0)
                            dError = dError + 360.0;

                        m_dActual = dExpected + dError;
                    }

                    double dNumerator = ErrorNumerator(dExpected);

                    // The percent error is relative to ErrorNumerator; with a zero numerator it is
                    // 0 when Actual is also 0, otherwise 100.
                    if (dNumerator != 0)
                        dErrorPercent = 100.0 * dError / dNumerator;
                    else if (m_dActual == 0)
                        dErrorPercent = 0;
                    else
                        dErrorPercent = 100;
                    // Rounded to 4 places like the limits, so a value that prints equal to a limit
                    // also compares inside it. For example, expected 100 at 2% (97.995 to 102.005)
                    // with actual 101 passes with error 1 and 1%.
                    double dActual = Math.Round(m_dActual, 4);

                    if (dActual >= dMin && dActual <= dMax)
                        ePassFail = EPassFail.Pass;
                    else
                        ePassFail = EPassFail.Fail;

                    break;
            }

            return EvaluateResult(ePassFail, eSeverity);
        }

        /// <summary>
        /// Base of the percent error, here the expected value; subclasses can override it to use
        /// another base.
        /// </summary>
        virtual protected double ErrorNumerator(double dExpected)
        {
            return dExpected;
        }

        /// <summary>
        /// Restores the expectation captured by Set and re-rates. ToleranceType is assigned before
        /// Minus and Plus because its setter rescales the current tolerances; assigning the
        /// originals afterwards overwrites that rescaling, so the final values are exactly the
        /// originals.
        /// </summary>
        public void RevertToOriginals(double dAbsMinTolerance, double dPercentOfValue)
        {
            Expected = OriginalExpected;
            ExpectedOperation = OriginalExpectedOperation;
            ToleranceType = OriginalToleranceType;
            Minus = OriginalMinus;
            Plus = OriginalPlus;
            Severity = OriginalSeverity;
            Recalc(dAbsMinTolerance, dPercentOfValue);
        }
    }

    /// <summary>
    /// A value result that also lists its harmonic components, each an order with its percent.
    /// </summary>
    public class ResultInfoHarmonic : ResultInfoValue
    {
        [XmlArray("harmonics")]
        [XmlArrayItem("harmonic")]
        public List<HarmonicResultComponent> Components { get; } = new List<HarmonicResultComponent>();
    }

    public class HarmonicResultComponent
    {
        [XmlAttribute("order")] public double Order { get; set; }

        [XmlAttribute("percent")] public double Percent { get; set; }
    }
}
