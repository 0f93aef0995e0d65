/*
 * Converts one induction-pickup ramp test by reading eight positional ramp parameters from the
 * expanded action-condition array into string properties, then wrapping them in an
 * action-condition object. The flow runs through three methods: SetActionCondition fills the
 * properties and the optional extras, FillActionCondition reads those properties to build
 * TestActionConditions, and WriteExpectedValues copies the expected value from the protection
 * suite response. FillActionCondition sees only empty strings unless SetActionCondition ran first.
 */
using System;
using Obsaro.ProTesT.Common;
using Obsaro.F6.Model;
using Obsaro.FormulaEngine;

namespace Obsaro.Converter.Library
{
    internal class IndpuTest : SteadyStateTest
    {
        #region Private variables

        /// <summary>
        /// Every field starts as an empty string, so FillActionCondition always passes non-null
        /// strings, even when the array was too short to be read.
        /// </summary>
        string _tapValue = string.Empty;
        string _initialValue = string.Empty;
        string _maxTimeOfInitialValue = string.Empty;
        string _rampStartValue = string.Empty;
        string _deltaValue1 = string.Empty;
        string _deltaTime1 = string.Empty;
        string _deltaValue2 = string.Empty;
        string _deltaTime2 = string.Empty;

        #endregion

        #region Constructor

        public IndpuTest(TestData testData, int dbVersion, double baseFreq, ELegacyDb eLegacyDb)
            : base(testData, dbVersion, baseFreq, eLegacyDb)
        {
        }

        #endregion

        #region Properties

        public string TapValue
        {
            get { return _tapValue; }
            set { _tapValue = value; }
        }

        public string InitialValue
        {
            get { return _initialValue; }
            set { _initialValue = value; }
        }

        public string MaxTimeOfInitialValue
        {
            get { return _maxTimeOfInitialValue; }
            set { _maxTimeOfInitialValue = value; }
        }

        public string RampStartValue
        {
            get { return _rampStartValue; }
            set { _rampStartValue = value; }
        }

        public string DeltaValue1
        {
            get { return _deltaValue1; }
            set { _deltaValue1 = value; }
        }

        public string DeltaTime1
        {
            get { return _deltaTime1; }
            set { _deltaTime1 = value; }
        }

        public string DeltaValue2
        {
            get { return _deltaValue2; }
            set { _deltaValue2 = value; }
        }

        public string DeltaTime2
        {
            get { return _deltaTime2; }
            set { _deltaTime2 = value; }
        }

        #endregion

        /// <summary>
        /// The eight holders follow the same positional order as indexes 0 to 7 in
        /// SetActionCondition. The explicit cast throws InvalidCastException if the response test
        /// is of another type.
        /// </summary>
        protected override FormulaHolderBase[] ActionHolders
        {
            get
            {
                ResponseTestRampIndPickup ridpu = (ResponseTestRampIndPickup)this.ProtectionSuiteTest.ResponseTest;
                return new FormulaHolderBase[] 
				{ 
					ridpu.TapValue,
					ridpu.OffsetValue,
					ridpu.OffsetDuration,
					ridpu.LimitValue,
					ridpu.DeltaValue,
					ridpu.DeltaTime,
					ridpu.DeltaValue2,
					ridpu.DeltaTime2
				};
            }
        }

        #region Methods

        /// <summary>
        /// The sub list is cleared on every call. If the guard fails, the list stays empty but the
        /// eight properties keep whatever values they had before, because they are not reset.
        /// </summary>
        protected override void SetActionCondition()
        {
            //Clearing list every time.
            this.ExpectedValueSubList.Clear();

            // Indexes 0 to 7 are read, so the array must hold at least eight entries.
            if (this.TestMacro != null && (this.ExpandedActionConditionArray != null && this.ExpandedActionConditionArray.Length > 7))
            {
                this.TapValue = this.ExpandedActionConditionArray[0];
                this.InitialValue = this.ExpandedActionConditionArray[1];
                this.MaxTimeOfInitialValue = this.ExpandedActionConditionArray[2];
                this.RampStartValue = this.ExpandedActionConditionArray[3];
                this.DeltaValue1 = this.ExpandedActionConditionArray[4];
                this.DeltaTime1 = this.ExpandedActionConditionArray[5];
                this.DeltaValue2 = this.ExpandedActionConditionArray[6];
                this.DeltaTime2 = this.ExpandedActionConditionArray[7];

                //Check if it has any sub list (multiple) elements
                if (this.ExpandedActionConditionArray.Length > 10)
                {
                    this.ExpectedValueSubList.Add(this.ExpandedActionConditionArray[8]);
                    this.ExpectedValueSubList.Add(this.ExpandedActionConditionArray[9]);
                    this.ExpectedValueSubList.Add(this.ExpandedActionConditionArray[10]);
                }
                
                //Sense transition-type and Sense transition value
                if (this.ExpandedActionConditionArray.Length > 12)
                {
                    this.SenseTransitionType = this.ExpandedActionConditionArray[11];
                    this.SenseTransitionValue = this.ExpandedActionConditionArray[12];
                }
            }
        }

        protected override void SetExpectedActualLabels()
        {
            // New label objects are created on every call, so earlier labels are replaced rather
            // than updated.
            this.ExpectedLabel = new ExpLabelSimple(this.Test.MacroType);
            this.ExpectedLabel.SetLabels();

            this.ActualLabel = new ActualLabelIndpu(this.Test.MacroType);
            this.ActualLabel.SetLabels();
        }

        protected override void FillActionCondition()
        {
            // An action condition is built only when the macro holds at least one action condition
            // and ActionType is not the enum default. Otherwise TestActionConditions is left as it
            // was.
            if ((this.TestMacro != null && this.TestMacro.ActionConditions.Length > 0) &&
                this.ActionType != default(EnumActionType))
            {
                this.TestActionConditions = new DobIndpuActionCondition(this.ActionType, TapValue, InitialValue, MaxTimeOfInitialValue, RampStartValue, DeltaValue1, DeltaTime1, DeltaValue2, DeltaTime2);

                if (this.TestActionConditions != null)
                {
                    this.TestActionConditions.CreateActionCondition();
                }
            }
        }

        /// <summary>
        /// Nothing is written when ProtectionSuiteTest is null; otherwise the ramp response's
        /// ExpectedValue goes to FillPsExpectedAndToleranceValue.
        /// </summary>
        protected override void WriteExpectedValues()
        {
            //Fill the protection suite related values
            if (this.ProtectionSuiteTest != null)
            {
                var ridpu = (ResponseTestRampIndPickup) this.ProtectionSuiteTest.ResponseTest;
                FillPsExpectedAndToleranceValue(ridpu.ExpectedValue);
            }
        }

        #endregion
    }
}
