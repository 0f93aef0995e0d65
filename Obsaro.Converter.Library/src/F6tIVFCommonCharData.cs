/*
 * Builds one IVF characteristic test point from a data row: expected, minimum and maximum values
 * with their formulas, the measured result, test status, and the fault and plot types. The
 * constructor passes the row, test type and function type to LoadFromDataRow. That method reads
 * fixed column positions, normalizes the measured result, and derives the result, tolerance and
 * tested flags from sentinel values. SetVFFunctionType then picks the characteristic from the
 * function type and from the same column that drives the plot type. F6tIVFCommonCharDataCollection
 * holds a list of these points.
 */
using System;
using System.Xml.XPath;
using System.Data;
using Obsaro.F6.Model;

namespace Obsaro.Converter.Library
{
    public class F6tIVFCommonCharData : F6tDbData
    {
        #region Public Constructors

        public F6tIVFCommonCharData(DataRow row, EF6tTestType eTestType, EFunctionType eFunctionType)
        {
            LoadFromDataRow(row, eTestType, eFunctionType);
        }

        #endregion Public Constructors

        #region Public Properties

        public EFaultType FaultType
        {
            get; set;
        }

        public EFaultType TestPointFaultType
        {
            get; set;
        }

        public ETimePlot PlotType
        {
            get; set;
        }

        public ECharacteristic VFFunctionType
        {
            get; set;
        }

        public double Multiple
        {
            get; set;
        }

        public double Expected
        {
            get; set;
        }

        public double Min
        {
            get; set;
        }

        public double Max
        {
            get; set;
        }

        public string Actual
        {
            get; set;
        }

        public string Eval
        {
            get; set;
        }

        public double TestQuantity
        {
            get; set;
        }

        public string ExpectedFormula
        {
            get; set;
        }

        public string MinFormula
        {
            get; set;
        }

        public string MaxFormula
        {
            get; set;
        }

        public string MultiplesFormula
        {
            get; set;
        }

        public string TestQuantityFormula
        {
            get; set;
        }

        public byte TestStatus
        {
            get; set;
        }

        public int SetElementIndex
        {
            get; set;
        }

        public EResultOperation ResultOperation
        {
            get; set;
        }

        public EResultExpected ResultExpected
        {
            get; set;
        }

        public EToleranceValueType MinTimeType
        {
            get; set;
        }

        public EToleranceValueType MaxTimeType
        {
            get; set;
        }

        public bool IsPointTested
        {
            get; set;
        }

        #endregion Public Properties

        #region Private Methods

        /// <summary>
        /// A null row leaves every property at its default. Column 2 is decoded twice by inherited
        /// helpers, once as the test fault type and once as the test point fault type.
        /// </summary>
        private void LoadFromDataRow(DataRow row, EF6tTestType eTestType, EFunctionType eFunctionType)
        {
            if (row != null)
            {
                int iRowCount = row.ItemArray.Length;

                FaultType = GetTestFaultType(ReadRowInt(row, 2), eTestType, eFunctionType);
                TestPointFaultType = GetTestPointFaultType(ReadRowInt(row, 2), eFunctionType);
                Multiple = ReadRowDouble(row, 4);
                Expected = ReadRowDouble(row, 5);
                Min = ReadRowDouble(row, 6);
                Max = ReadRowDouble(row, 7);
                Actual = ReadRowString(row, 8);
                Eval = ReadRowString(row, 10);
                TestQuantity = ReadRowDouble(row, 11);
                ExpectedFormula = ReadRowFormula(row, 12);
                MinFormula = ReadRowFormula(row, 13);
                MaxFormula = ReadRowFormula(row, 14);
                TestStatus = ReadRowByte(row, 15);
                // Columns 16 to 18 are optional. When F6tHelper.HasRow rejects the row length, the
                // formulas fall back to empty strings and the set element index to 0.
                MultiplesFormula = F6tHelper.HasRow(iRowCount, 16) ? ReadRowFormula(row, 16) : string.Empty;
                TestQuantityFormula = F6tHelper.HasRow(iRowCount, 17) ? ReadRowFormula(row, 17) : string.Empty;
                SetElementIndex = F6tHelper.HasRow(iRowCount, 18) ? ReadRowInt(row, 18) : 0;

                // A column 3 value of 0 gives a definite-time plot and any other value an inverse
                // plot; the same byte later chooses the VF characteristic.
                PlotType = ReadRowByte(row, 3) == 0 ? ETimePlot.Definite : ETimePlot.Inverse;

                // An empty result becomes -999 and 99999 becomes -1006; anything else is kept. For
                // example, an empty Actual yields -999 and is later reported as not tested.
                Actual = Actual == string.Empty ? "-999" : Actual == "99999" ? "-1006" : Actual;
                // The result string is parsed as a double in the current culture, then rounded to
                // an int by Convert's rounding before decoding. Text that is not a number throws
                // here, and 2.5 becomes 2.
                ResultOperation = GetActualResultOperation(Convert.ToInt32(Convert.ToDouble(Actual)));
                // Any expected value of 99999 or more marks the expectation as Other instead of
                // Trip.
                ResultExpected = Expected >= 99999 ? EResultExpected.Other : EResultExpected.Trip;

                // A tolerance of 99999 or more is treated as a percentage and a smaller one as an
                // absolute value; for example, Min 0.9 gives Values.
                MinTimeType = Min >= 99999 ? EToleranceValueType.Percent : EToleranceValueType.Values;
                MaxTimeType = Max >= 99999 ? EToleranceValueType.Percent : EToleranceValueType.Values;
                // Only a result that was empty when read, now -999, counts as untested; a 99999
                // reading, rewritten to -1006, still counts as tested.
                IsPointTested = Actual == "-999" || Actual == string.Empty ? false : true;

                SetVFFunctionType(eFunctionType, ReadRowByte(row, 3));
            }
        }

        /// <summary>
        /// Function types without a case leave VFFunctionType at its default. For
        /// voltage-frequency, 0 selects over-frequency and any other value under-frequency. For
        /// frequency-voltage, 0 selects undervoltage and any other value overvoltage.
        /// </summary>
        private void SetVFFunctionType(EFunctionType eFunctionType, byte CharType)
        {
            switch (eFunctionType)
            {
                case EFunctionType.VoltageAmpere:
                    VFFunctionType = ECharacteristic.IInverse;
                    break;
                case EFunctionType.VoltageFrequency:
                    VFFunctionType = CharType == 0 ? ECharacteristic.FOverfreqency : ECharacteristic.FUnderfrequency;
                    break;
                case EFunctionType.FrequencyVoltage:
                    VFFunctionType = CharType == 0 ? ECharacteristic.VUndervoltage : ECharacteristic.VOvervoltage;
                    break;
                case EFunctionType.Directional:
                    VFFunctionType = ECharacteristic.VFDirectional;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Maps a set element index to a set name whose prefix depends on the function type.
        /// Indexes 1 to 3 give Set2 to Set4, and 0 or any unlisted value gives Set1. Only the
        /// default branch also maps 4, to ISet5, so 4 gives VSet1 for voltage-frequency.
        /// </summary>
        private string GetSetElement(EFunctionType eFunctionType, byte Element)
        {
            switch (eFunctionType)
            {
                case EFunctionType.VoltageFrequency:
                    switch (Element)
                    {
                        case 1:
                            return "VSet2";
                        case 2:
                            return "VSet3";
                        case 3:
                            return "VSet4";
                        default:
                            return "VSet1";
                    }
                case EFunctionType.FrequencyVoltage:
                    switch (Element)
                    {
                        case 1:
                            return "FSet2";
                        case 2:
                            return "FSet3";
                        case 3:
                            return "FSet4";
                        default:
                            return "FSet1";
                    }
                    break;
                case EFunctionType.Directional:
                    switch (Element)
                    {
                        case 1:
                            return "VFSet2";
                        case 2:
                            return "VFSet3";
                        case 3:
                            return "VFSet4";
                        default:
                            return "VFSet1";
                    }
                    break;
                default:
                    switch (Element)
                    {
                        case 1:
                            return "ISet2";
                        case 2:
                            return "ISet3";
                        case 3:
                            return "ISet4";
                        case 4:
                            return "ISet5";
                        default:
                            return "ISet1";
                    }
                    break;
            }
        }

        #endregion Private Methods
    }
}
