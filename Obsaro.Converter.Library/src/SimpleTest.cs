using Obsaro.F6.Model;
using Obsaro.FormulaEngine;
using Obsaro.ProTesT.Common;
using System;

namespace Obsaro.Converter.Library
{
    /// <summary>
    /// Converter to represent a ObsaRo Go/No-Go Timed Test
    /// </summary>
    internal abstract class SimpleTest : SteadyStateOffsetTest
    {

        private string _testValue = String.Empty;
        protected String TestValue
        {
            get { return _testValue; }
            set { _testValue = value; }
        }

        private String _maxOnTime = string.Empty;
        protected String MaxOnTime
        {
            get { return _maxOnTime; }
            set { _maxOnTime = value; }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="testData">original data values</param>
        /// <param name="dbVersion">version number of current obsaro database</param>
        /// <param name="baseFreq">the base frequency of the system: 50 or 60</param>
        public SimpleTest(TestData testData, int dbVersion, double baseFreq, ELegacyDb eLegacyDb)
            : base(testData, dbVersion, baseFreq, eLegacyDb)
        {
        }

        protected override FormulaHolderBase[] ActionHolders
        {
            get
            {
                // The cast assumes a go/no-go test always carries a single-response test; the
                // array order must match the order of the action values.
                ResponseTestSingle test = (ResponseTestSingle)ProtectionSuiteTest.ResponseTest;
                return new FormulaHolderBase[] 
                { 
                    test.OffsetValue, 
                    test.OffsetDuration, 
                    test.TestValue, 
                    test.MaxOnTime 
                };
            }
        }

        /// <summary>
        /// Creates the correct IDobActionCondition object based on the actionType
        /// </summary>
        protected override void FillActionCondition()
        {
            // The condition is built only when the macro exists, defines action conditions and has
            // a known action type.
            if ((TestMacro != null) && TestMacro.ActionConditions.Length > 0 && ActionType != EnumActionType.notSpecifiedType)
            {
                TestActionConditions = new DobGoNGoTimeActionCondition(ActionType, OffsetValue, OffsetDuration, TestValue, MaxOnTime);
                if (TestActionConditions != null)
                    TestActionConditions.CreateActionCondition();
            }
        }
    }
}
