/*
 * Base class for BinarySearchTest, LrampTest, LrampfTest and PrampTest that adds impedance fault
 * data on top of the steady-state offset handling. The fault equation, fault value and K factor
 * arrive as strings, either from an impedanceFault XML element or from a derived class's
 * SetActionCondition. WriteTestFaultInfo, or WriteWorksheetFaultInfo on the worksheet path, turns
 * them into numbers and an EFaultEquation on the response test's ImpedanceInfo. Both write paths
 * share TranslateFaultEquation to map the equation text to the enum.
 */
using System;
using System.Globalization;
using System.Xml;
using Obsaro.F6.Model;
using Obsaro.FormulaEngine;
using Obsaro.ProTesT.Common;

namespace Obsaro.Converter.Library
{
    /// <summary>
    /// Pertinent data for steady-state pickup and dropout tests.
    /// </summary>
    internal abstract class BinarySearchRampTest : SteadyStateOffsetTest
    {
        #region Fields

        /// <summary>
        /// These hold raw fault strings, empty until read from XML or set by a derived class. They
        /// are converted only when the text is numeric.
        /// </summary>
        private string _faultEquation = string.Empty;
        private string _faultVoltage = string.Empty;
        private string _faultKFactor = string.Empty;
        /// <summary>
        /// Protected so that derived classes can read the phase compensation angle text taken from
        /// the impedanceFault element under the name actionPhaseCompensationAngle.
        /// </summary>
        protected string _phaseCompensationAngle = string.Empty;

        #endregion

        public BinarySearchRampTest(TestData testData, int dbVersion, double baseFreq, ELegacyDb eLegacyDb)
            : base(testData, dbVersion, baseFreq, eLegacyDb)
        {
        }

        #region Properties

        protected string FaultEquation
        {
            get { return _faultEquation; }
            set { _faultEquation = value; }
        }

        protected string FaultVoltage
        {
            get { return _faultVoltage; }
            set { _faultVoltage = value; }
        }

        protected string FaultKFactor
        {
            get { return _faultKFactor; }
            set { _faultKFactor = value; }
        }

        #endregion

        #region Methods

        #region Ps Methods

        /// <summary>
        /// Translate Ashtabula string value to converter value.
        /// </summary>
        /// <param name="sFaultEquation">sASH Fault Equation </param>
        protected EFaultEquation TranslateFaultEquation(string sFaultEquation)
        {
            // The result starts at None, which is also returned for empty text or any string not
            // listed. Matching is exact and case-sensitive, so "V/I" gives Z while "v/i" gives
            // None.
            EFaultEquation eFaultEquation = EFaultEquation.None;
            if (sFaultEquation.Length > 0)
            {
                switch (sFaultEquation)
                {
                    case "V/I":
                        eFaultEquation = EFaultEquation.Z;
                        break;
                    case "V/2I":
                        eFaultEquation = EFaultEquation.ZDOUBLE;
                        break;
                    case "V/Iv3":
                        eFaultEquation = EFaultEquation.ZSQRT3;
                        break;
                    case "v3V/2I":
                        eFaultEquation = EFaultEquation.ZSQRT3DIV2;
                        break;
                    case "K*V/I":
                        eFaultEquation = EFaultEquation.ZK;
                        break;
                    case "V/(K*I)":
                        eFaultEquation = EFaultEquation.ZINVK;
                        break;
                    case "V/(I*(1+K))":
                        eFaultEquation = EFaultEquation.ZONEPLUSK;
                        break;
                    default:
                        break;
                }
            }
            return eFaultEquation;
        }

        /// <summary>
        /// Fills the action conditions from XML.
        /// </summary>
        /// <param name="oXML">The o XML.</param>
        /// <param name="bIsResult">if set to <c>true</c> [b is result].</param>
        protected override void FillActionConditionsFromXml(XmlElement oXML, bool bIsResult)
        {
            // Base values are read first. The impedance fault element is optional, and when
            // GetSingleElement returns null the four fault fields keep their current values.
            base.FillActionConditionsFromXml(oXML, bIsResult);
            XmlElement impedanceFault = GetSingleElement(oXML, "impedanceFault", false);
            if (impedanceFault != null)
            {
                FaultEquation = ReadXmlString(impedanceFault, "faultEquation");
                FaultVoltage = ReadXmlString(impedanceFault, "faultVoltage"); // This value may be current. We don't know until test is tied to potential or current.
                FaultKFactor = ReadXmlString(impedanceFault, "kFactor");
                _phaseCompensationAngle = ReadXmlString(impedanceFault, "actionPhaseCompensationAngle");
            }
        }

        /// <summary>
        /// Writes the string fields into ImpedanceInfo, but only once TestActionConditions exists.
        /// The equation is always assigned, falling back to None when unrecognised. The fault value
        /// and K factor are converted with the invariant culture and skipped when empty or rejected
        /// by IsInvariantNumeric, which leaves the holder's previous value in place.
        /// </summary>
        protected virtual void WriteTestFaultInfo()
        {
            if (ProtectionSuiteTest != null)
            {
                ResponseTestSearchBase rt = (ResponseTestSearchBase)ProtectionSuiteTest.ResponseTest;
                if (TestActionConditions != null)
                {
                    rt.ImpedanceInfo.FaultEquationSelector = TranslateFaultEquation(FaultEquation);
                    if (FaultVoltage.Length > 0 && Util.StringHelper.IsInvariantNumeric(FaultVoltage))
                    {
                        rt.ImpedanceInfo.FaultValue.CurrentValue = Convert.ToDouble(FaultVoltage, CultureInfo.InvariantCulture);
                    }
                    if (FaultKFactor.Length > 0 && Util.StringHelper.IsInvariantNumeric(FaultKFactor))
                    {
                        rt.ImpedanceInfo.KFactor.CurrentValue = Convert.ToDouble(FaultKFactor, CultureInfo.InvariantCulture);
                    }
                }
            }
        }

        /// <summary>
        /// Worksheet counterpart of WriteTestFaultInfo. Each setting is looked up in the worksheet
        /// table by a localized label, then copied as a formula and, when numeric, as a value.
        /// </summary>
        protected virtual void WriteWorksheetFaultInfo()
        {
            if (ProtectionSuiteTest != null)
            {
                ResponseTestSearchBase rt = (ResponseTestSearchBase)ProtectionSuiteTest.ResponseTest;
                LabelValueUnit lvuFaultEquation = null, lvuFaultValue = null, lvuPhaseCompAngle = null, lvuKFactor = null;

                lvuFaultEquation = CheckWsWorktableList(GetResourceText("wsFaultEquation"));
                string fault = string.Empty;
                // The fault value label depends on the action type. For any type other than
                // Voltage or Current, the label stays empty and is still looked up.
                if (ActionType == EnumActionType.Voltage)
                    fault = GetResourceText("wsFaultVoltage");
                else if (ActionType == EnumActionType.Current)
                    fault = GetResourceText("wsFaultCurrent");
                lvuFaultValue = CheckWsWorktableList(fault);
                lvuPhaseCompAngle = CheckWsWorktableList(GetResourceText("wsActionCompAngle"));
                // Falls back to the fault angle label when the compensation angle entry is missing
                // or has an empty label item.
                if (lvuPhaseCompAngle == null || string.IsNullOrEmpty(lvuPhaseCompAngle.LabelItem))
                    lvuPhaseCompAngle = CheckWsWorktableList(GetResourceText("wsFaultAngle"));
                lvuKFactor = CheckWsWorktableList(GetResourceText("wsKFactor"));

                // An empty equation value leaves FaultEquationSelector untouched here, whereas
                // WriteTestFaultInfo always assigns it.
                if (lvuFaultEquation != null && lvuFaultEquation.ValueItem.Length > 0)
                {
                    rt.ImpedanceInfo.FaultEquationSelector = TranslateFaultEquation(lvuFaultEquation.ValueItem);
                }
                if (lvuFaultValue != null)
                {
                    // The formula is copied even when empty. The numeric value is set only when it
                    // parses, so a formula-only entry keeps the holder's existing CurrentValue.
                    rt.ImpedanceInfo.FaultValue.InvariantFormula = lvuFaultValue.FormulaItem;
                    if (!string.IsNullOrEmpty(lvuFaultValue.ValueItem) && Util.StringHelper.IsInvariantNumeric(lvuFaultValue.ValueItem))
                        rt.ImpedanceInfo.FaultValue.CurrentValue = Convert.ToDouble(lvuFaultValue.ValueItem, CultureInfo.InvariantCulture);
                }
                // The angle is written only when its formula is not the default for the current
                // IsBELRAVEL setting. Each such write adds an Ok message quoting the formula or,
                // when there is none, the value.
                if (lvuPhaseCompAngle != null && !ConverterHelper.IsDefaultActionCompFormula(lvuPhaseCompAngle.FormulaItem, ConverterBase.IsBELRAVEL))
                {
                    rt.ImpedanceInfo.PhaseCompAngle.InvariantFormula = lvuPhaseCompAngle.FormulaItem;
                    if (!string.IsNullOrEmpty(lvuPhaseCompAngle.ValueItem) && Util.StringHelper.IsInvariantNumeric(lvuPhaseCompAngle.ValueItem))
                        rt.ImpedanceInfo.PhaseCompAngle.CurrentValue = Convert.ToDouble(lvuPhaseCompAngle.ValueItem, CultureInfo.InvariantCulture);

                    string msg;
                    if (string.IsNullOrEmpty(lvuPhaseCompAngle.FormulaItem))
                        msg = ConverterHelper.BuildFormattedString(F6.LocalizedStrings.SR.Conv_emPhaseCompValue, lvuPhaseCompAngle.ValueItem);
                    else
                        msg = ConverterHelper.BuildFormattedString(F6.LocalizedStrings.SR.Conv_emPhaseCompFormula, lvuPhaseCompAngle.FormulaItem);
                    AddToConverterMessage(Messages, EMessageType.Ok, EMessageSource.ZEnergyFormulaEngine, msg);
                }
                // The K factor follows the same formula-then-value rule as the fault value.
                if (lvuKFactor != null)
                {
                    rt.ImpedanceInfo.KFactor.InvariantFormula = lvuKFactor.FormulaItem;
                    if (!string.IsNullOrEmpty(lvuKFactor.ValueItem) && Util.StringHelper.IsInvariantNumeric(lvuKFactor.ValueItem))
                        rt.ImpedanceInfo.KFactor.CurrentValue = Convert.ToDouble(lvuKFactor.ValueItem, CultureInfo.InvariantCulture);
                }
            }
        }
        #endregion

        #endregion
    }
}
