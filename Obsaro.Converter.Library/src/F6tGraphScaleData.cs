/*
 * Turns one graph-scale row into axis ranges, log-scale and auto-range flags, a fault type, a
 * scale and a plot type. The constructor that takes a row passes it, with the test type and
 * function type, to LoadFromDataRow. That method reads fixed column positions and hands raw codes
 * to SetFaultType, SetScaleMode and SetScale. Each of these decodes a code only for the test types
 * it lists and otherwise leaves its properties as they were. The parameterless constructor reads
 * nothing, so every property keeps its default until a caller sets it.
 */
using System;
using System.Xml.XPath;
using System.Data;
using Obsaro.F6.Model;

namespace Obsaro.Converter.Library
{
    public class F6tGraphScaleData : F6tDbData
    {
        #region Public Constructors

        /// <summary>
        /// Leaves every property at its default; the caller fills the properties itself.
        /// </summary>
        public F6tGraphScaleData() { }
        public F6tGraphScaleData(DataRow row, EF6tTestType eTestType, EFunctionType eFuntionType)
        {
            LoadFromDataRow(row, eTestType, eFuntionType);
        }

        #endregion Public Constructors

        #region Public Properties

        public EScale Scale
        {
            get; set;
        }

        public EFaultType FaultType
        {
            get; set;
        }

        public EZonePlot PlotType
        {
            get; set;
        }

        public double XAixsMin
        {
            get; set;
        }

        public double XAixsMax
        {
            get; set;
        }

        public double YAixsMin
        {
            get; set;
        }

        public double YAixsMax
        {
            get; set;
        }

        public bool Under
        {
            get; set;
        }

        public bool IsXAxisAtuoRange
        {
            get; set;
        }

        public bool IsYAxisAtuoRange
        {
            get; set;
        }

        public bool IsXLogScale
        {
            get; set;
        }

        public bool IsYLogScale
        {
            get; set;
        }

        #endregion Public Properties

        #region Private Methods

        /// <summary>
        /// A null row leaves every property at its default. Column 7 is read twice, once as the
        /// scale code and once for the plot type, so both settings come from the same byte.
        /// </summary>
        private void LoadFromDataRow(DataRow row, EF6tTestType eTestType, EFunctionType eFuntionType)
        {
            if (row != null)
            {
                SetFaultType(ReadRowInt(row, 1), eTestType, eFuntionType);
                SetScaleMode(ReadRowByte(row, 2), eTestType);
                SetScale(ReadRowByte(row, 7), eTestType, eFuntionType);

                // Column 6 fills the Y minimum and column 5 the Y maximum; keep this pairing when
                // changing column indexes.
                XAixsMin = ReadRowDouble(row, 3);
                XAixsMax = ReadRowDouble(row, 4);
                YAixsMin = ReadRowDouble(row, 6);
                YAixsMax = ReadRowDouble(row, 5);
                // A bound equal to 99999 on either side marks that axis as auto-ranged. For
                // example, XAixsMin 0 and XAixsMax 99999 set IsXAxisAtuoRange true, while the
                // stored bounds stay as read.
                IsXAxisAtuoRange = XAixsMin == 99999 || XAixsMax == 99999;
                IsYAxisAtuoRange = YAixsMin == 99999 || YAixsMax == 99999;

                // Column 9 is read only when F6tHelper.HasRow accepts the row length for it;
                // otherwise Under keeps its default of false.
                if (F6tHelper.HasRow(row.ItemArray.Length, 9))
                {
                    // Under is true only for voltage-frequency and frequency-voltage functions
                    // with a 0 in column 9; any other function type or value sets it false.
                    Under = (eFuntionType == EFunctionType.VoltageFrequency ||
                        eFuntionType == EFunctionType.FrequencyVoltage) ?
                        ReadRowByte(row, 9) == 0 : false;
                }

                // A value of 1 selects the angle plot; every other value, including 0, selects the
                // reach plot.
                PlotType = ReadRowByte(row, 7) == 1 ? EZonePlot.OperatingCharacteristicAngle : EZonePlot.ReachImpedance;
            }
        }

        /// <summary>
        /// A code not matched by a case leaves FaultType unchanged, and test types outside the
        /// listed ones never touch it. DiffChar, IChar and the impedance tests delegate decoding to
        /// F6tHelper, while VFChar is decoded here by function type.
        /// </summary>
        private void SetFaultType(int iFaultValue, EF6tTestType eTestType, EFunctionType eFuntionType)
        {
            switch (eTestType)
            {
                case EF6tTestType.DiffChar:
                    FaultType = F6tHelper.GetDiffCharFaultType(iFaultValue);
                    break;
                case EF6tTestType.IChar:
                    FaultType = F6tHelper.GetICharFaultType(iFaultValue);
                    break;
                case EF6tTestType.VFChar:

                    switch (eFuntionType)
                    {
                        case EFunctionType.VoltageFrequency:
                            // Only codes 0 to 4 are mapped. For example, code 3 gives VTerm_a, and
                            // code 5 leaves FaultType as it was.
                            switch (iFaultValue)
                            {
                                case 0:
                                    FaultType = EFaultType.Ground;
                                    break;
                                case 1:
                                    FaultType = EFaultType.Phase;
                                    break;
                                case 2:
                                    FaultType = EFaultType.All;
                                    break;
                                case 3:
                                    FaultType = EFaultType.VTerm_a;
                                    break;
                                case 4:
                                    FaultType = EFaultType.VTerm_b;
                                    break;
                            }
                            break;
                        case EFunctionType.FrequencyVoltage:
                            FaultType = EFaultType.NA;
                            break;
                        case EFunctionType.Directional:
                            // Any nonzero code counts as phase, so 0 gives Ground and 1, 2 or 255
                            // give Phase.
                            FaultType = iFaultValue == 0 ? EFaultType.Ground : EFaultType.Phase;
                            break;
                    }

                    break;
                case EF6tTestType.ZChar:
                case EF6tTestType.ZMTA:
                case EF6tTestType.ZTime:
                    FaultType = F6tHelper.GetImpedanceTestFaultType(iFaultValue);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Only IChar and VFChar read the code. The Diff and impedance tests force both axes
        /// linear, and VpHzRamp, Wavesim and any other type leave both flags untouched.
        /// </summary>
        private void SetScaleMode(byte scaleModeValue, EF6tTestType eTestType)
        {
            switch (eTestType)
            {
                case EF6tTestType.DiffChar:
                case EF6tTestType.ZChar:
                case EF6tTestType.ZMTA:
                case EF6tTestType.ZTime:
                    IsXLogScale = IsYLogScale = false;
                    break;
                case EF6tTestType.IChar:
                case EF6tTestType.VFChar:
                    // The codes select log axes: 0 makes both log, 1 both linear, 2 only Y log and
                    // 3 only X log. Any other code keeps the current flags.
                    switch (scaleModeValue)
                    {
                        case 0:
                            IsXLogScale = IsYLogScale = true;
                            break;
                        case 1:
                            IsXLogScale = IsYLogScale = false;
                            break;
                        case 2:
                            IsXLogScale = false;
                            IsYLogScale = true;
                            break;
                        case 3:
                            IsYLogScale = false;
                            IsXLogScale = true;
                            break;
                    }
                    break;
                case EF6tTestType.VpHzRamp:
                case EF6tTestType.Wavesim:
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Zero always selects OperatingCharacteristic. Any nonzero code selects the alternate
        /// scale, which depends on the test type and, for VFChar, on the function type. Other test
        /// types, and VFChar with an unlisted function type, leave Scale at its default.
        /// </summary>
        private void SetScale(byte scaleValue, EF6tTestType eTestType, EFunctionType eFuntionType)
        {
            switch (eTestType)
            {
                case EF6tTestType.DiffChar:
                case EF6tTestType.IChar:
                case EF6tTestType.DiffTime:
                    Scale = scaleValue == 0 ? EScale.OperatingCharacteristic : EScale.Reach;
                    break;
                case EF6tTestType.VFChar:
                    switch (eFuntionType)
                    {
                        case EFunctionType.VoltageFrequency:
                            Scale = scaleValue == 0 ? EScale.OperatingCharacteristic : EScale.operating_current;
                            break;
                        case EFunctionType.FrequencyVoltage:
                            Scale = scaleValue == 0 ? EScale.OperatingCharacteristic : EScale.operating_frequency;
                            break;
                        case EFunctionType.Directional:
                            Scale = scaleValue == 0 ? EScale.OperatingCharacteristic : EScale.DynamicFaultMeter;
                            break;
                    }
                    break;
                default:
                    break;
            }
        }

        #endregion Private Methods
    }
}
