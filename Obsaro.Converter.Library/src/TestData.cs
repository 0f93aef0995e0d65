using System;
using Obsaro.ProTesT.Common;
using DataObj = Obsaro.F6.Model;
using F6Common = Obsaro.ProTesT.Common;


namespace Obsaro.Converter.Library
{
    /// <summary>
    /// TestData class holds test data from the md_test table. Also holds common parameters
    /// from the md_parameter table. Hence, a given instance of this class can be a
    /// test only or test with parameter info.
    /// </summary>
    public class TestData : TestDataBase
    {
        #region public properties

        /// <summary>
        /// Holds an md_test row, optionally with md_parameter values.
        /// </summary>
        public int TestId { get; set; }
        public int TestPlanId { get; set; }
        public double OrderNumber { get; set; }

        public DateTime TimeStamp { get; set; }

        public string InstModelNumber { get; set; }
        public string InstSerialNumber { get; set; }
        public string InstFirmwareVersion { get; set; }
        public DateTime InstCalibrationDate { get; set; }
        public string UserName { get; set; }

        public DateTime LatestTime { get; set; }

        public EF6tTestType TestType { get; set; }

        public string Eval { get; set; }

        public DateTime LastTested { get; set; }
        public DateTime LastTestPoint { get; set; }
        public string EditedBy { get; set; }

        /// <summary>
        /// this is the F6 Test Table AutoRun field used to store the
        /// auto execute code that was of cyclonelinq type
        /// </summary>
        public int AutoRun { get; set; }

        /// <summary>
        /// this is used to store the auto execute code
        /// </summary>
        public string AutoRunFormula { get; set; }

        /// <summary>
        /// Enabled digit
        /// </summary>
        public int Enabled { get; set; }

        public string EnabledFormula { get; set; }

        public int RelayId { get; set; }


        /// <summary>
        /// Protected inputs used only to build a fallback timestamp; they are set before the row is
        /// loaded.
        /// </summary>
        protected DateTime TestPlanDateTime { get; set; }
        protected int TestNumber { get; set; }

        #endregion public properties

        #region constructors

        /// <summary>
        /// Default constructor
        /// </summary>
        public TestData()
        {
        }

        #endregion constructors

    }
}
