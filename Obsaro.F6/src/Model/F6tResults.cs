/*
 * Result records for impedance and directional tests, each serialized as XML attributes on top of
 * F6tResultInfoValue. Each Set method copies a measurement and an F6tExpectedValue into the
 * inherited fields, then stores the verdict and error by calling an evaluation method. The
 * impedance characteristic result does its own evaluation in the complex plane: polar values in
 * degrees become points, and the distance from the expected point gives a signed error and a
 * pass/fail verdict. The MTA and directional results share lead/lag and tolerance storage through
 * F6tResultInfoMTATest and call the inherited two-argument evaluation.
 */
using System;
using System.Xml.Serialization;
using Obsaro.Infrastructure;
using CysaRo.Util;

namespace Obsaro.F6.Model
{
    #region F6tResultInfoImpedanceChar

    public class F6tResultInfoImpedanceChar : F6tResultInfoValue
    {
        [XmlAttribute("zone-name")]
        public string ZoneName { get; set; }

        [XmlAttribute("test-line")]
        public ETestLine TestLine { get; set; }


        private double m_dExpectedAngle;
        [XmlAttribute("expected-angle")]
        public double ExpectedAngle
        {
            get { return m_dExpectedAngle; }
            set { m_dExpectedAngle = value; }
        }

        private double m_dMinAngle;
        [XmlAttribute("min-angle")]
        public double MinAngle
        {
            get { return m_dMinAngle; }
            set { m_dMinAngle = value; }
        }


        private double m_dMaxAngle;
        [XmlAttribute("max-angle")]
        public double MaxAngle
        {
            get { return m_dMaxAngle; }
            set { m_dMaxAngle = value; }
        }


        private double m_dActualAngle;
        [XmlAttribute("actual-angle")]
        public double ActualAngle
        {
            get { return m_dActualAngle; }
            set { m_dActualAngle = value; }
        }

        private double m_dTestVoltage;
        [XmlAttribute("test-voltage")]
        public double TestVoltage
        {
            get { return m_dTestVoltage; }
            set { m_dTestVoltage = value; }
        }

        private double m_dTestCurrent;
        [XmlAttribute("test-current")]
        public double TestCurrent
        {
            get { return m_dTestCurrent; }
            set { m_dTestCurrent = value; }
        }

        /// <summary>
        /// Set must assign m_eOperation before calling EvaluatePassFail, because the Undefined
        /// check there reads the field, not the parameter. The tolerance Plus and Minus current
        /// values are passed as the magnitudes of the max and min points, with dMaxAngle and
        /// dMinAngle as their angles. The out arguments write the error straight into m_dError and
        /// m_dErrorPercent.
        /// </summary>
        public void Set(EResultOperation eOperation, double dActual, double dActualAngle, F6tExpectedValue oExpected, double dExpectedAngle, double dMinAngle, double dMaxAngle, double dTestVoltage, double dTestCurrent, double dPerTolMinus, double dPerTolPlus, ETolerance eDisplayErrorAs)
        {
            m_eOperation = eOperation;
            m_dActual = dActual;
            m_dActualAngle = dActualAngle;

            m_eExpectedOperation = oExpected.Operation;
            m_dExpected = oExpected.Value.CurrentValue;
            m_dExpectedAngle = dExpectedAngle;

            m_eMaxType = oExpected.Tolerance.MaxType;
            m_dPlus = oExpected.Tolerance.Plus.CurrentValue;
            m_dMaxAngle = dMaxAngle;

            m_eMinType = oExpected.Tolerance.MinType;
            m_dMinus = oExpected.Tolerance.Minus.CurrentValue;
            m_dMinAngle = dMinAngle;

            m_dTestVoltage = dTestVoltage;
            m_dTestCurrent = dTestCurrent;

            m_eErrorType = eDisplayErrorAs;

            m_ePassFail = EvaluatePassFail(eOperation, m_dActual, m_dActualAngle, m_dExpected, m_dExpectedAngle, 
                                            m_dPlus, m_dMaxAngle, m_dMinus, m_dMinAngle, dPerTolMinus, dPerTolPlus, 
                                            out m_dError, out m_dErrorPercent);
        }

        /// <summary>
        /// An undefined operation returns DEFAULT and any other non-Operation outcome returns Fail,
        /// both with zero error. Otherwise the percent error is the distance from expected to
        /// actual divided by the expected magnitude. It is compared against the plus or minus
        /// percent tolerance, and a point outside that tolerance can still pass by lying inside the
        /// min/max box. All angles are in degrees.
        /// </summary>
        public EPassFail EvaluatePassFail(EResultOperation eOperation, double dActual, double dActualAngle, double dExpected, double dExpectedAngle, double dMax, double dMaxAngle, double dMin, double dMinAngle, double dPerTolMinus, double dPerTolPlus, out double dError, out double dErrorPercent)
        {
            EPassFail ePassFail = EPassFail.DEFAULT;

            dErrorPercent = 0;
            dError = 0;

            // This reads the stored m_eOperation field, so the result depends on the object's
            // state as well as on the eOperation argument.
            if(m_eOperation == EResultOperation.Undefined)
            {
                return EPassFail.DEFAULT;
            }

            if(eOperation != EResultOperation.Operation)
            {
                return EPassFail.Fail;
            }

            // Cartesian coordinates of the expected, actual and tolerance points
            double dExpectedX = dExpected * Math.Cos(dExpectedAngle * Math.PI / 180);
            double dExpectedY = dExpected * Math.Sin(dExpectedAngle * Math.PI / 180);
            double dActualX = dActual * Math.Cos(dActualAngle * Math.PI / 180);
            double dActualY = dActual * Math.Sin(dActualAngle * Math.PI / 180);
            double dMinX = dMin * Math.Cos(dMinAngle * Math.PI / 180);
            double dMinY = dMin * Math.Sin(dMinAngle * Math.PI / 180);
            double dMaxX = dMax * Math.Cos(dMaxAngle * Math.PI / 180);
            double dMaxY = dMax * Math.Sin(dMaxAngle * Math.PI / 180);

            double dExpectedToMin = Math.Sqrt(Math.Pow(dExpectedX - dMinX, 2) + Math.Pow(dExpectedY - dMinY, 2));
            double dActualToMin = Math.Sqrt(Math.Pow(dActualX - dMinX, 2) + Math.Pow(dActualY - dMinY, 2));
            double dExpectedToActual = Math.Sqrt(Math.Pow(dExpectedX - dActualX, 2) + Math.Pow(dExpectedY - dActualY, 2));
            double dActualToMax = Math.Sqrt(Math.Pow(dActualX - dMaxX, 2) + Math.Pow(dActualY - dMaxY, 2));
            double dExpectedToMax = Math.Sqrt(Math.Pow(dExpectedX - dMaxX, 2) + Math.Pow(dExpectedY - dMaxY, 2));

		    bool bWithInTol=false;

            // The error is a straight-line distance in the plane, so it is never negative before
            // the sign step below. If dExpected is zero the division gives infinity, or NaN when
            // the points coincide. NaN fails both tolerance comparisons, so evaluation falls
            // through to the box check.
            dErrorPercent = (dExpectedToActual / dExpected) * 100;
            dError = dExpectedToActual;

            // Error towards the min side counts as negative
            if (dActualToMin < dExpectedToMin || dActualToMin < dExpectedToActual)
            {
                if (dActualToMax > dExpectedToMax)
                {
                    dErrorPercent = -1 * dErrorPercent;
                    dError = -1 * dError;
                }
            }

            // The comparisons are strict, so an error exactly equal to the tolerance percentage is
            // not within tolerance. Zero error uses the plus tolerance.
            if (dErrorPercent >= 0)
            {
                bWithInTol = dErrorPercent < dPerTolPlus;
            }
            else
            {
                bWithInTol = Math.Abs(dErrorPercent) < dPerTolMinus;
            }

            if(bWithInTol)
            {
			    ePassFail = EPassFail.Pass;
            }
            else
		    {
                //Min Max Swap
                if (dMinX > dMaxX)
                {
                    TypeHelpers.Swap<double>(ref dMinX, ref dMaxX);
                }
                if (dMinY > dMaxY)
                {
                    TypeHelpers.Swap<double>(ref dMinY, ref dMaxY);
                }

                // A side narrower than 0.01 is widened by 0.005 at each end. For example, min
                // 9∠90° and max 11∠90° both have X near 0, so the X range becomes about -0.005 to
                // 0.005 and a point on that vertical line can still fall inside the box.
                if (dMaxX - dMinX < 0.01)
                {
                    dMinX -= 0.005;
                    dMaxX += 0.005;
                }

		        if((dMaxY - dMinY) < 0.01)
		        {
			        dMinY -= 0.005;
			        dMaxY += 0.005;
		        }	

                // Actual point inside the box spanned by the min and max points
		        if(dActualX >= dMinX && dActualX <= dMaxX &&
		           dActualY >= dMinY && dActualY <= dMaxY)
		        {
			        ePassFail = EPassFail.Pass;
		        }
                else
                {
                    ePassFail = EPassFail.Fail;
                }
		    }

            return ePassFail;
        }
    }

    #endregion

    #region F6tResultInfoImpedanceTime

    /// <summary>
    /// Impedance-time result fields: zone, the impedance point as magnitude and angle, the
    /// percentage of zone, and the test voltage and current. This class has no Set or evaluation of
    /// its own.
    /// </summary>
    public class F6tResultInfoImpedanceTime : F6tResultInfoValue
    {
        [XmlAttribute("zone-name")]
        public string ZoneName { get; set; }

        [XmlAttribute("impedance")]
        public double Impedance { get; set; }

        [XmlAttribute("angle")]
        public double Angle { get; set; }

        [XmlAttribute("percentage-zone")]
        public double PercentageZone { get; set; }

        [XmlAttribute("test-voltage")]
        public double TestVoltage { get; set; }

        [XmlAttribute("test-current")]
        public double TestCurrent { get; set; }
    }

    #endregion

    #region F6tResultInfoMTATest

    /// <summary>
    /// Shared storage for MTA-style results: an absolute tolerance plus the actual lead and lag
    /// values, each with its own tolerance value type. The fields are protected so that the Set
    /// methods of derived classes can fill them directly.
    /// </summary>
    public class F6tResultInfoMTATest : F6tResultInfoValue
    {
        protected double m_dTolerance;
        protected double m_dActualLead;
        protected double m_dActualLag;

        protected EToleranceValueType m_eActualLeadType;
        protected EToleranceValueType m_eActualLagType;

        [XmlAttribute("tolerance")]
        public double Tolerance
        {
            get { return m_dTolerance; }
            set { m_dTolerance = value; }
        }

        [XmlAttribute("actual-lead-type")]
        public EToleranceValueType ActualLeadType
        {
            get { return m_eActualLeadType; }
            set { m_eActualLeadType = value; }
        }

        [XmlAttribute("actual-lead")]
        public double ActualLead
        {
            get { return m_dActualLead; }
            set { m_dActualLead = value; }
        }

        [XmlAttribute("actual-lag-type")]
        public EToleranceValueType ActualLagType
        {
            get { return m_eActualLagType; }
            set { m_eActualLagType = value; }
        }

        [XmlAttribute("actual-lag")]
        public double ActualLag
        {
            get { return m_dActualLag; }
            set { m_dActualLag = value; }
        }
    }
    #endregion
   
    #region F6tResultInfoImpedanceMTA
    
    public class F6tResultInfoImpedanceMTA : F6tResultInfoMTATest
    {
        #region Public Properties

        [XmlAttribute("zone-name")]
        public string ZoneName { get; set; }

        private double m_dTestVoltage;
        [XmlAttribute("test-voltage")]
        public double TestVoltage
        {
            get { return m_dTestVoltage; }
            set { m_dTestVoltage = value; }
        }

        private double m_dTestCurrent;
        [XmlAttribute("test-current")]
        public double TestCurrent
        {
            get { return m_dTestCurrent; }
            set { m_dTestCurrent = value; }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Fixes the error type to Absolute. The lead and lag values are stored, but only the
        /// expected value and the tolerance go into the inherited EvaluatePassFail overload, which
        /// writes m_dError.
        /// </summary>
        public void Set(EResultOperation eOperation, double dActual, EToleranceValueType eActualLeadType, double dActualLead, EToleranceValueType eActualLagType, double dActualLag,
                        F6tExpectedValue oExpected,
                        double dTestVoltage, double dTestCurrent, double dTolerance)
        {
            m_eOperation = eOperation;
            m_dActual = dActual;
            m_eActualLeadType = eActualLeadType;
            m_dActualLead = dActualLead;
            m_eActualLagType = eActualLagType;
            m_dActualLag = dActualLag;

            m_eExpectedOperation = oExpected.Operation;
            m_dExpected = oExpected.Value.CurrentValue;

            m_eMaxType = oExpected.Tolerance.MaxType;
            m_dPlus = oExpected.Tolerance.Plus.CurrentValue;

            m_eMinType = oExpected.Tolerance.MinType;
            m_dMinus = oExpected.Tolerance.Minus.CurrentValue;

            m_eErrorType = ETolerance.Absolute;

            m_dTestVoltage = dTestVoltage;
            m_dTestCurrent = dTestCurrent;

            m_dTolerance = dTolerance;

            m_ePassFail = EvaluatePassFail(m_dExpected, m_dTolerance, out m_dError);
        }

        #endregion

    }
    #endregion   

    #region F6tResultInfoDirectional

    public class F6tResultInfoDirectional : F6tResultInfoMTATest
    {
        #region Public Properties

        [XmlAttribute("element-fault-type")]
        public EFaultType ElementFaultType { get; set; }

        #endregion

        #region Public Methods

        /// <summary>
        /// Works the same way as the impedance MTA Set, but without test voltage or current.
        /// ElementFaultType is not touched here and has to be assigned through its property.
        /// </summary>
        public void Set(EResultOperation eOperation, 
                        double dActual, 
                        EToleranceValueType eActualLeadType, double dActualLead, 
                        EToleranceValueType eActualLagType, double dActualLag,
                        F6tExpectedValue oExpected,
                        double dTolerance)
        {
            m_eOperation = eOperation;
            m_dActual = dActual;
            m_eActualLeadType = eActualLeadType;
            m_dActualLead = dActualLead;
            m_eActualLagType = eActualLagType;
            m_dActualLag = dActualLag;

            m_eExpectedOperation = oExpected.Operation;
            m_dExpected = oExpected.Value.CurrentValue;

            m_eMaxType = oExpected.Tolerance.MaxType;
            m_dPlus = oExpected.Tolerance.Plus.CurrentValue;

            m_eMinType = oExpected.Tolerance.MinType;
            m_dMinus = oExpected.Tolerance.Minus.CurrentValue;

            m_eErrorType = ETolerance.Absolute;

            m_dTolerance = dTolerance;

            m_ePassFail = EvaluatePassFail(m_dExpected, m_dTolerance, out m_dError);
        }

        #endregion
    }
    #endregion   
}
