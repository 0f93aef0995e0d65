using System;
using System.Linq;
using System.Xml.Serialization;
using Obsaro.F6.Protocol;
using Obsaro.F6.Validation;
using Obsaro.F6.LocalizedStrings;
using Obsaro.F6.Util;
using Obsaro.FormulaEngine;

namespace Obsaro.F6.Model
{
    /// <summary>
    /// Test that applies one test value, held in a single test point together with its expected
    /// result.
    /// </summary>
    public class ResponseTestSingle : ResponseTestTimedBase
    {
        public override ETestMode TestMode
        {
            get { return ETestMode.Single; }
        }

        [XmlElement("test-point")]
        public TestPoint TestPoint
        {
            get { return m_oTestPoint; }
            set { m_oTestPoint = value; }
        }

        [XmlIgnore]
        public FormulaHolder<double> TestValue
        {
            get { return m_oTestPoint.Value; }
        }

        /// <summary>
        /// The test point owns the value holder; TestValue exposes the same instance, and the
        /// constructor registers it as an action parameter.
        /// </summary>
        protected TestPoint m_oTestPoint = new TestPoint(true);

        public ResponseTestSingle()
        {
            // Registered after the base parameters, which puts it at index 2; the post-processing
            // step after deserialization depends on that.
            AddActionParameter(m_oTestPoint.Value, "TestValue");
            AddActionParameter(m_oMaxOnTime, "MaxOnTime");
        }

        public override void PostProcessDeserialization(SerializationBase oRoot, SerializationBase oParent)
        {
            base.PostProcessDeserialization(oRoot, oParent);

            // Have to replace the test value to the one in the test point
            // because we changed the names at the top from TestValue to test-point/test-value
            // and test-value needs to match the Protocol name
            ActionParameters[2] = m_oTestPoint.Value;
            m_oTestPoint.Value.SetContext(m_oTestPoint.FormulaContext);

            // Names and units are set again on the newly deserialized holder.
            UpdateActionType();
        }

        protected override void UpdateActionType()
        {
            base.UpdateActionType();

            string strType = ActionTypeName;
            string strUnits = ActionTypeUnits;

            m_oTestPoint.Value.Name = SR.Action_TestValue(strType);
            m_oTestPoint.Value.Units = strUnits;
        }

        public override CombinedConverters Converters
        {
            set
            {
                base.Converters = value;

                // The test point gets the new converters together with this test's value type and
                // result type.
                m_oTestPoint.SetConverters(value, ValueType, ResultType, false);
            }
        }

        public override bool IsTimerTest
        {
            get { return m_bEnableTimer; }
        }

        protected override void EnableTimerChanged()
        {
            // When the timer is turned off, a Value (time) expectation falls back to Operation, so the
            // point never expects a timer result without a timer.
            if (!m_bEnableTimer && m_oTestPoint.Expected.Operation == EResultExpected.Value)
                m_oTestPoint.Expected.Operation = EResultExpected.Operation;
        }

        //------------------------------------------------------------------------
        // GetExpectedResultForPoint
        //
        // Description:
        //    Returns the ExpectedValue structure for the given point
        //
        // Parameters:
        //    ixPoint       - point, must be zero
        //------------------------------------------------------------------------
        public override ExpectedValue GetExpectedResultForPoint(int ixPoint)
        {
            // A single test has only point 0; any other index throws.
            if (ixPoint != 0)
                throw new ArgumentException("point index must be zero for single point tests");

            return m_oTestPoint.Expected;
        }

        //------------------------------------------------------------------------
        // GetTestValue
        //
        // Description:
        //    Retrieve the test value at the given index
        //
        // Parameters:
        //    ixPoint   - point, must be zero
        //------------------------------------------------------------------------
        protected override double GetTestValue(int ixPoint)
        {
            if (ixPoint != 0)
                throw new ArgumentException("point index must be zero for single point tests");

            return m_oTestPoint.Value.CurrentValue;
        }

        public override double GetMaximumAmplitudeForSource(int ixSource, int ixPoint)
        {
            // Start with base amplitude
            double ret = base.GetMaximumAmplitudeForSource(ixSource, ixPoint);

            // For a source that varies in amplitude, the maximum is the largest of the base
            // amplitude, the offset, and the test value. The test value is scaled by the source's
            // action amplitude when the source uses it as a multiplier.
            if (IsAmplitudeVaryingSource(ixSource))
            {
                // Check various amplitudes...
                double dAmp = m_oOffsetValue.CurrentValue;

                if (dAmp > ret)
                    ret = dAmp;

                // This is the test value from the test point, not a ramping test
                dAmp = m_oTestPoint.Value.CurrentValue;

                SourceInfo srcInfo = m_oTest.SourceInfo[ixSource];

                if (srcInfo.AmplitudeAction == EAmplitudeAction.ActionMultiplier)
                    dAmp *= srcInfo.ActionInfo.Amplitude.CurrentValue;

                if (dAmp > ret)
                    ret = dAmp;
            }

            return ret;
        }

        public override void SetContext(FormulaContext oContext)
        {
            base.SetContext(oContext);

            m_oTestPoint.SetContext(oContext);
        }

        public override bool CanComputeActionPhasors
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Every source and point gets the single test value, whether amplitude or angle is asked
        /// for.
        /// </summary>
        public override double GetActionPhasorValue(int ixSrc, int ixPoint, bool bAmplitude)
        {
            return this.GetTestValue(0);
        }
    }
}
