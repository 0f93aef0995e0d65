/*
 * Abstract base for angle ramp tests that reads five positional entries (line angle, its duration,
 * delta angle, delta time and angle limit) and builds an action condition from them. It sets only
 * the expected label, leaving the actual label and the expected-value sub list to subclasses. Its
 * result operation depends only on the evaluation text, so the numeric expected and actual values
 * play no part.
 */
using System;
using Obsaro.ProTesT.Common;
using Obsaro.FormulaEngine;
using Obsaro.F6.Model;

namespace Obsaro.Converter.Library
{
    abstract internal class MaxtaCloseaTest : SteadyStateTest
    {
        #region Private variables

        string _lineAngle = string.Empty;
        string _durationOfLineAngle = string.Empty;
        string _deltaAngle = string.Empty;
        string _deltaTime = string.Empty;
        string _angleLimit = string.Empty;

        #endregion

        public string LineAngle
        {
            get { return _lineAngle; }
            set { _lineAngle = value; }
        }
        
        public string DurationOfLineAngle
        {
            get { return _durationOfLineAngle; }
            set { _durationOfLineAngle = value; }
        }
        
        public string DeltaAngle
        {
            get { return _deltaAngle; }
            set { _deltaAngle = value; }
        }
        
        public string DeltaTime
        {
            get { return _deltaTime; }
            set { _deltaTime = value; }
        }
 
        public string AngleLimit
        {
            get { return _angleLimit; }
            set { _angleLimit = value; }
        }

        /// <summary>
        /// The five holders follow the same order as indexes 0 to 4 read in SetActionCondition, and
        /// the cast throws if the response test is not an angle ramp.
        /// </summary>
        protected override FormulaHolderBase[] ActionHolders
        {
            get 
            {
				ResponseTestRampAngle ridpu = (ResponseTestRampAngle)this.ProtectionSuiteTest.ResponseTest;

                return new FormulaHolderBase[] 
				{ 
					ridpu.OffsetValue,
					ridpu.OffsetDuration,
					ridpu.DeltaValue,
					ridpu.DeltaTime,
					ridpu.LimitValue,
				};
			}
        }
        
        #region Constructor

        public MaxtaCloseaTest(TestData testData, int dbVersion, double baseFreq, ELegacyDb eLegacyDb):
            base(testData, dbVersion, baseFreq, eLegacyDb)
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// The sub list is cleared but never filled here, because a subclass such as MaxtaTest adds
        /// its entries after calling this method.
        /// </summary>
        protected override void SetActionCondition()
        {
            //Clearing every time.
            this.ExpectedValueSubList.Clear();

            // Indexes 0 to 4 are read, so the array must hold at least five entries.
            if (this.TestMacro != null && (this.ExpandedActionConditionArray != null && this.ExpandedActionConditionArray.Length > 4))
            {
                this.LineAngle = this.ExpandedActionConditionArray[0];
                this.DurationOfLineAngle = this.ExpandedActionConditionArray[1];
                this.DeltaAngle = this.ExpandedActionConditionArray[2];
                this.DeltaTime = this.ExpandedActionConditionArray[3];
                this.AngleLimit = this.ExpandedActionConditionArray[4];
            }
        }

        /// <summary>
        /// ActualLabel is not set here, so a subclass must assign it, as MaxtaTest does.
        /// </summary>
        protected override void SetExpectedActualLabels()
        {
            this.ExpectedLabel = new ExpMaxtaClosea(this.Test.MacroType);
            this.ExpectedLabel.SetLabels();
        }
       
        protected override void FillActionCondition()
        {
            // Unlike IndpuTest, this builds the condition without checking TestMacro or its action
            // conditions; only a non-default ActionType is required.
            if (this.ActionType != default(EnumActionType))
            {
                //Action conditions
                this.TestActionConditions = new DobMaxtacloseaActionCondition(this.ActionType,
                                                                            LineAngle,
                                                                            DurationOfLineAngle,
                                                                            DeltaAngle,
                                                                            DeltaTime,
                                                                            AngleLimit);
                if (this.TestActionConditions != null)
                {
                    this.TestActionConditions.CreateActionCondition();
                }
            }
        }

        /// <summary>
        /// The expected and actual arguments are ignored. For example, an evaluation recognised as
        /// pass gives CheckedBool, while any evaluation none of the three helpers accepts gives
        /// NotExecuted.
        /// </summary>
        protected override EResultOperation SetResultOperation(double expected, double actual, string evaluation)
        {  
            // This starting value is never returned, because both branches below overwrite it.
            EResultOperation enumResultOperation = EResultOperation.NotChecked;

            if (ConverterHelper.IsPass(evaluation) || ConverterHelper.IsFail(evaluation) || ConverterHelper.IsOp(evaluation))
            {
                enumResultOperation = EResultOperation.CheckedBool;
            }
            else
            {
                //If the state is other than Op, Pass or Fail 
                enumResultOperation = EResultOperation.NotExecuted;
            }
            
            return enumResultOperation;
        }

        #endregion
    }
}
