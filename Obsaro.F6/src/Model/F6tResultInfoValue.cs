/*
 * Holds one test result as a record that XML serialization can write and read, and computes its
 * pass or fail verdict. The public properties map each stored field to an XML attribute. They only
 * store values: changing them leaves the verdict as it was. The full Set copies the operation, the
 * actual value and the expected value with its limits from an F6tExpectedValue, then calls the
 * seven-argument EvaluatePassFail, which writes m_ePassFail and the error figures. Set(ETolerance)
 * reruns that evaluation on the stored fields, so it gives a meaningful verdict only after the
 * full Set or after deserialization has filled them.
 */
using System;
using Obsaro.Infrastructure;
using System.Xml.Serialization;

using Obsaro.UI.Grid;

namespace Obsaro.F6.Model
{
    /// <summary>
    /// Base class for one test result. It holds the actual value, the expected value with its
    /// tolerance limits, and the pass/fail verdict with the error figures.
    /// </summary>
    public abstract class F6tResultInfoValue : ResultInfoBase
    {
        /// <summary>
        /// The measured value, which the seven-argument evaluation compares without rounding; only
        /// the three-argument overload rounds it to two decimals first.
        /// </summary>
        protected double m_dActual;
        protected double m_dExpected;
        /// <summary>
        /// The upper and lower limits are compared directly with the actual value; m_dPlus is
        /// ignored whenever m_eMaxType is NoOperation.
        /// </summary>
        protected double m_dPlus;        //Upper   Output
        protected double m_dMinus;       //Lower   Output
        /// <summary>
        /// Stays 0 unless the result is a Value result that operated; otherwise it holds actual
        /// minus expected.
        /// </summary>
        protected double m_dError;
        protected double m_dErrorPercent;

        /// <summary>
        /// The min and max types decide which limits the verdict checks: a max type of NoOperation
        /// drops the upper limit, and the min type matters only in the NoOperation expectation.
        /// </summary>
        protected EFaultType            m_eFaultType;
        protected EResultOperation      m_eOperation;
        protected EResultExpected       m_eExpectedOperation;
        protected ETolerance            m_eErrorType;
        protected EToleranceValueType   m_eMinType;
        protected EToleranceValueType   m_eMaxType;

        /// <summary>
        /// Like every property here, the setter only stores the field, so the verdict and error
        /// figures keep their old values until a Set overload runs.
        /// </summary>
        [XmlAttribute("fault-type")]
        public EFaultType FaultType
        {
            get
            {
                return m_eFaultType;
            }
            set
            {
                m_eFaultType = value;
            }
        }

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

        [XmlAttribute("min-type")]
        public EToleranceValueType MinType
        {
            get
            {
                return m_eMinType;
            }
            set
            {
                m_eMinType = value;
            }
        }

        [XmlAttribute("min")]
        public double Minus
        {
            get
            {
                return m_dMinus;
            }
            set
            {
                m_dMinus = value;
            }
        }

        [XmlAttribute("max-type")]
        public EToleranceValueType MaxType
        {
            get
            {
                return m_eMaxType;
            }
            set
            {
                m_eMaxType = value;
            }
        }

        [XmlAttribute("max")]
        public double Plus
        {
            get
            {
                return m_dPlus;
            }
            set
            {
                m_dPlus = value;
            }
        }

        [XmlAttribute("error-type")]
        public ETolerance ErrorType
        {
            get
            {
                return m_eErrorType;
            }
            set
            {
                m_eErrorType = value;
            }
        }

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

        /// <summary>
        /// The tolerance on oExpected must be an F6tTolerances, otherwise the casts throw. The
        /// verdict and error figures are recomputed from the stored fields.
        /// </summary>
        public void Set(EResultOperation eOperation, double dActual, F6tExpectedValue oExpected, ETolerance eErrorType)
        {
            // Every field is stored before evaluation because EvaluatePassFail reads the operation
            // from m_eOperation, not from its arguments.
            m_eOperation = eOperation;

            m_dActual = dActual;

            m_eExpectedOperation = oExpected.Operation;
            m_dExpected = oExpected.Value.CurrentValue;
            // Each cast is repeated per line; any tolerance of another type throws before
            // m_eErrorType or the verdict changes, leaving the earlier fields already overwritten.
            m_eMaxType = ((F6tTolerances)oExpected.Tolerance).MaxType;
            m_dPlus = ((F6tTolerances)oExpected.Tolerance).Plus.CurrentValue;
            m_eMinType = ((F6tTolerances)oExpected.Tolerance).MinType;
            m_dMinus = ((F6tTolerances)oExpected.Tolerance).Minus.CurrentValue;

            m_eErrorType = eErrorType;

            // The out arguments are the fields themselves, so the stored error figures are reset
            // to 0 and then set only in the Value case.
            m_ePassFail = EvaluatePassFail(m_eExpectedOperation, m_dActual, m_dExpected,
                                           m_eMaxType, m_dPlus, m_eMinType, m_dMinus,
                                           out m_dError, out m_dErrorPercent);
        }

        /// <summary>
        /// Re-evaluates the verdict from the stored values, with only the error type replaced.
        /// </summary>
        public void Set(ETolerance eErrorType)
        {
            m_eErrorType = eErrorType;

            m_ePassFail = EvaluatePassFail(m_eExpectedOperation, m_dActual, m_dExpected,
                                           m_eMaxType, m_dPlus, m_eMinType, m_dMinus,
                                           out m_dError, out m_dErrorPercent);
        }

        /// <summary>
        /// Uses the Operation field rather than a parameter. dError and dErrorPercent are only set
        /// for Value results that operated, and stay 0 otherwise.
        /// </summary>
        public EPassFail EvaluatePassFail(EResultExpected eExpectedOperation, double dActual, double dExpected,
                                          EToleranceValueType eMaxType, double dMax, EToleranceValueType eMinType, double dMin,
                                          out double dError, out double dErrorPercent)
        {
            // A value of eExpectedOperation that no case matches leaves the verdict None.
            EPassFail ePassFail = EPassFail.None;

            dErrorPercent = 0;
            dError = 0;
            // A result that has no operation recorded keeps the verdict None and is neither passed
            // nor failed.
            if (m_eOperation == EResultOperation.Undefined)
            {
                return ePassFail;
            }

            switch (eExpectedOperation)
            {
                // With no criteria, any recorded operation, including DidNotStart, passes.
                case EResultExpected.None://no pass fail criteria
                    {
                        ePassFail = EPassFail.Pass;
                    }
                    break;

                case EResultExpected.NoOperation://other than 200%
                    {
                        // Expecting no operation with only a lower limit set: no operation passes,
                        // and an operation is judged against dMin; for example, dMin 5 and actual
                        // 4.2 with an operation fails.
                        if ((eMaxType == EToleranceValueType.NoOperation) && 
                            (eMinType == EToleranceValueType.Value) && 
                            (m_eOperation == EResultOperation.NoOperation))
                        {
                            ePassFail = EPassFail.Pass;
                        }
                        else if ((eMaxType == EToleranceValueType.NoOperation) &&
                                 (eMinType == EToleranceValueType.Value) && 
                                 (m_eOperation == EResultOperation.Operation))
                        {
                            // With only a lower limit, an operation still passes if the actual
                            // value reaches dMin.
                            ePassFail = (dActual >= dMin)? EPassFail.Pass: EPassFail.Fail;
                        }
                        else if (m_eOperation == EResultOperation.NoOperation)
                        {
                            ePassFail = EPassFail.Pass;
                        }
                        else
                        {
                            ePassFail = EPassFail.Fail;
                        }
                    }
                    break;

                case EResultExpected.Operation://200%
                    {
                        // Only an actual operation passes; DidNotStart and NoOperation both fail.
                        ePassFail = (m_eOperation == EResultOperation.Operation)? EPassFail.Pass: EPassFail.Fail;
                    }
                    break;

                case EResultExpected.NoStart:
                    {
                        // Passes only when the result records that it did not start.
                        ePassFail = (m_eOperation == EResultOperation.DidNotStart)? EPassFail.Pass: EPassFail.Fail;
                    }
                    break;

                case EResultExpected.Value:
                    {
                        // A Value expectation needs an operation to measure, so anything else
                        // fails with both error figures left at 0.
                        if (m_eOperation != EResultOperation.Operation)
                        {
                            ePassFail = EPassFail.Fail;
                        }
                        else
                        {
                            dError = dActual - dExpected;
                            if (dExpected != 0)
                            {
                                // For example, actual 1.05 against expected 1.00 gives an error of
                                // 0.05, which is 5 percent.
                                dErrorPercent = 100 * dError / dExpected;
                            }
                            else if (dActual == 0)
                            {
                                dErrorPercent = 0;
                            }
                            else
                            {
                                dErrorPercent = 100;
                            }

                            // Only the max type is tested here; the lower limit is always applied,
                            // whatever m_eMinType holds.
                            if (eMaxType == EToleranceValueType.NoOperation)
                            {
                                ePassFail = (dActual >= dMin)? EPassFail.Pass: EPassFail.Fail;
                            }
                            else
                            {
                                // Both limits are inclusive, and they are absolute values rather
                                // than offsets from dExpected.
                                ePassFail = (dActual >= dMin) && (dActual <= dMax) ? EPassFail.Pass : EPassFail.Fail;
                            }
                        }
                    }
                    break;
            }

            return ePassFail;
        }

        /// <summary>
        /// A symmetric check of the stored actual value against a caller-supplied expected value;
        /// it returns its verdict and writes only dError, leaving m_ePassFail and the stored error
        /// figures untouched.
        /// </summary>
        public EPassFail EvaluatePassFail(double dExpected, double dTolerance, out double dError)
        {
            // Rounding to two decimals comes first, so 1.004 against 1.00 with tolerance 0 passes.
            double pdActual = Math.Round(m_dActual, 2);

            dError = pdActual - dExpected;

            // The comparison is written with a negation so that a NaN error fails.
            return (!(Math.Abs(dError) <= dTolerance))? EPassFail.Fail: EPassFail.Pass;
        }

        #region Constructors

        /// <summary>
        /// Derived classes chain here; every double starts at 0 and every enum at its default value
        /// until a Set call or deserialization fills them.
        /// </summary>
        protected F6tResultInfoValue()
            : base()
        {

        }

        #endregion
    }
}
