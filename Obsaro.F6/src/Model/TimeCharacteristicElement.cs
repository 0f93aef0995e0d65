/*
 * Represents one time curve within a time fault spec. It holds the curve, either formula or table,
 * together with formula-backed settings: pickup, time dial, additional, minimum and maximum times,
 * multipliers and reset constants. From these it computes the expected operate time for a multiple
 * of pickup. After XML load, PostProcessDeserialization resolves the family, curve and equation
 * from the shared characteristics library and sets the pickup converter. GetExpectedTime
 * evaluates, offsets and clamps the curve, returning -1 for no trip, and Plot samples it into a
 * chart trace. Several members read ParentSpec, so the element must be attached to a TimeFaultSpec
 * first.
 */
#region Using.t

using System.Collections.Generic;
using System.Linq;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Obsaro.F6.Util;
using Obsaro.FormulaEngine;
using Obsaro.Infrastructure;
using Obsaro.Units;
using System;
using System.Collections.Generic;
using Iocomp.Classes;
using Iocomp.Instrumentation;

#endregion

namespace Obsaro.F6.Model
{
    /// <summary>
    /// This class holds a time curve inside a Time Characteristic (survey)
    /// </summary>
    public class TimeCharacteristicElement : LibraryCharacteristicElement<TimeCharacteristic>, ITimeCharacteristic
    {
        /// <summary>
        /// The XML element name decides which curve type is created; the setter writes the base
        /// class's characteristic field directly.
        /// </summary>
        [XmlElement("formula-time-characteristic", typeof(FormulaTimeCharacteristic))]
        [XmlElement("table-time-characteristic", typeof(TableTimeCharacteristic))]
        public TimeCharacteristic TimeCharacteristic
        {
            get { return m_oCharacteristic; }
            set { m_oCharacteristic = value; }
        }

        [XmlElement("pickup-setting")]
        public FormulaHolderPriSec PickupSetting
        {
            get { return m_oPickupSetting; }
            // The holder fields are readonly and get their formula context in the constructor, so
            // this setter and the ones below copy into them instead of replacing them.
            set { m_oPickupSetting.CopyFrom(value); }
        }

        [XmlElement("pickup-multiplier")]
        public FormulaHolder<double> PickupMultiplier
        {
            get { return m_oPickupMultiplier; }
            set { m_oPickupMultiplier.CopyFrom(value); }
        }

        [XmlElement("time-dial-setting")]
        public FormulaHolder<double> TimeDialSetting
        {
            get { return m_oTimeDialSetting; }
            set { m_oTimeDialSetting.CopyFrom(value); }
        }

        [XmlElement("additional-time")]
        public FormulaHolderTime AdditionalTime
        {
            get { return m_oAdditionalTime; }
            set { m_oAdditionalTime.CopyFrom(value); }
        }

        [XmlElement("definite-minimum-time")]
        public FormulaHolderTime DefiniteMinimumTime
        {
            get { return m_oDefiniteMinimumTime; }
            set { m_oDefiniteMinimumTime.CopyFrom(value); }
        }

        [XmlElement("maximum-trip-time")]
        public FormulaHolderTime MaximumTripTime
        {
            get { return m_oMaximumTripTime; }
            set { m_oMaximumTripTime.CopyFrom(value); }
        }

        [XmlElement("current-multiplier")]
        public FormulaHolder<double> OBS_CurrentMultiplier
        {
            // Returns null so this element is never written; a value read from XML lands in the
            // same holder as CharacteristicMultiplier.
            get { return null; }
            set { m_oCharacteristicMultiplier.CopyFrom(value); }
        }

        [XmlElement("characteristic-multiplier")]
        public FormulaHolder<double> CharacteristicMultiplier
        {
            get { return m_oCharacteristicMultiplier; }
            set { m_oCharacteristicMultiplier.CopyFrom(value); }
        }

        [XmlElement("reset-time-constant")]
        public FormulaHolder<double> ResetTimeConstant
        {
            get { return m_oResetTimeConstant; }
            set { m_oResetTimeConstant.CopyFrom(value); }
        }

        [XmlElement("use-default-reset-time-constant")]
        public FormulaHolder<bool> UseDefaultResetTimeConstant
        {
            get { return m_oUseDefResetTimeConstant; }
            set { m_oUseDefResetTimeConstant.CopyFrom(value); }
        }

        [XmlAttribute("characteristic-name")]
        public string OBS_CharacteristicName
        {
            get { return null; }
            // The attribute is only read, and its value becomes the characteristic reference used
            // after load to find the family and curve.
            set { m_oCharacteristicReference.CurrentValue = value; }
        }

        [XmlElement("manufacturer")]
        public string OBS_Manufacturer
        {
            get { return null; }
            // Both the manufacturer and family elements set the same family field, so whichever is
            // read last wins.
            set { m_sFamily = value; }
        }

        [XmlElement("family")]
        public string OBS_Family
        {
            get { return null; }
            set { m_sFamily = value; }
        }

        [XmlElement("formula-time-equation")]
        public Equation Equation
        {
            get;
            set;
        }

        [XmlIgnore]
        public TimeFaultSpec ParentSpec
        {
            // The cast throws if the parent is set but is not a TimeFaultSpec; fault type,
            // direction, characteristic function and the pickup converter all go through this
            // property.
            get { return (TimeFaultSpec)_Parent; }
            set { _Parent = value; }
        }

        /// <summary>
        /// Cross-assembly method for TimeCharacteristicInfo
        /// </summary>
        public FormulaHolder<double> TimeDialHolder(bool bUnder)
        {
            // The direction flag is not used; one holder serves both directions, as in
            // TapValueHolder.
            return TimeDialSetting;
        }

        /// <summary>
        /// Cross-assembly method for TimeCharacteristicInfo
        /// </summary>
        public FormulaHolderPriSec TapValueHolder(bool bUnder)
        {
            return PickupSetting;
        }

        [XmlIgnore]
        public EFaultType FaultType
        {
            get { return ParentSpec.FaultType; }
        }

        [XmlIgnore]
        public bool IsUnder
        {
            get { return ParentSpec.UnderTimeElements.Contains(this); }
        }

        [XmlIgnore]
        public override ECharacteristic CharacteristicFunction
        {
            // Computed on each read from the parent function's type and IsUnder, so it follows the
            // list the element sits in.
            get { return DeriveTimeFunction(ParentSpec.ParentFunction.FunctionType, IsUnder); }
        }

        [XmlIgnore]
        public bool IsValidAndEnabled
        {
            get { return m_oCharacteristic != null && Enabled.CurrentValue; }
        }

        /// <summary>
        /// Allow access to the name of the underlying time characteristic object.
        /// </summary>
        [XmlIgnore]
        public string CharacteristicName
        {
            get
            {
                if (m_oCharacteristic != null)
                    return m_oCharacteristic.Name;
                return string.Empty;
            }
        }
        
        readonly FormulaHolderPriSec m_oPickupSetting = new FormulaHolderPriSec();
        readonly FormulaHolder<double> m_oPickupMultiplier = new FormulaHolder<double>();
        readonly FormulaHolder<double> m_oTimeDialSetting = new FormulaHolder<double>();
        readonly FormulaHolderTime m_oAdditionalTime = new FormulaHolderTime(string.Empty, EDisplayUnitsTime.Seconds);
        readonly FormulaHolderTime m_oDefiniteMinimumTime = new FormulaHolderTime(string.Empty, EDisplayUnitsTime.Seconds);
        readonly FormulaHolderTime m_oMaximumTripTime = new FormulaHolderTime(string.Empty, EDisplayUnitsTime.Seconds);
        readonly FormulaHolder<double> m_oCharacteristicMultiplier = new FormulaHolder<double>();
        readonly FormulaHolder<double> m_oResetTimeConstant = new FormulaHolder<double>();
        readonly FormulaHolder<bool> m_oUseDefResetTimeConstant = new FormulaHolder<bool>();

        public TimeCharacteristicElement()
        {
            // All nine holders get this element's FormulaContext, so their formulas evaluate
            // against the element.
            m_oPickupSetting.IsPseudoFormulaDependency = true;

            FormulaContextSupport.SetContexts(FormulaContext,
                m_oPickupSetting, m_oPickupMultiplier, m_oTimeDialSetting,
                m_oAdditionalTime, m_oDefiniteMinimumTime, m_oMaximumTripTime,
                m_oCharacteristicMultiplier,
                m_oResetTimeConstant, m_oUseDefResetTimeConstant);
        }

        /// <inheritdoc />
        public override void PostProcessDeserialization(SerializationBase oRoot, SerializationBase oParent)
        {
            base.PostProcessDeserialization(oRoot, oParent);

            string sCharReference = m_oCharacteristicReference.CurrentValue;

            // special handling for definite time since it doesn't have a family
            // defined in the XML
            if (m_sFamily == null && sCharReference == "Definite Time")
            {
                m_sFamily = "Common";
            }

            // The lookup runs only when a reference exists and the shared library is loaded;
            // otherwise the family stays as read.
            if (String.IsNullOrEmpty(m_sFamily) && !String.IsNullOrEmpty(sCharReference) && DeviceFunctionBase.CharacteristicsLibrary != null)
            {
                m_sFamily = DeviceFunctionBase.CharacteristicsLibrary.FindFamilyForReference(sCharReference);
            }

            // A curve is resolved only when the XML did not supply one inline;
            // UpdateCharacteristic also refreshes the equation when a curve is found.
            if (m_oCharacteristic == null)
            {
                UpdateCharacteristic();
            }

            // A formula curve that was read without an equation still needs one from the library.
            if (m_oCharacteristic is FormulaTimeCharacteristic && Equation == null)
            {
                UpdateEquation(CharacteristicFunction);
            }

            // A zero pickup multiplier with no formula counts as unset, and the parent function
            // recomputes the pickup. The cast requires the parent function to be a
            // RelayFunctionTime.
            if (PickupMultiplier.CurrentValue == 0 && !PickupMultiplier.HasFormula)
            {
                // If when we deserialized this element, the pickup was 0, trick this element into
                // adjusting the pickup based on the current function.  This should handle models
                // plotting with no pre-engineered characteristics (like from archived surveys) 
                // that don't have a pickup multiplier defined
                ((RelayFunctionTime)ParentSpec.ParentFunction).UpdatePickup(false, this, PickupSetting.CurrentValue);
            }

            // This is a short term hack since the pickup setting current value is not defined by the library
            m_oPickupSetting.PSConverter = ParentSpec.ParentFunction.Converters.TypeConverter(ParentSpec.ParentFunction.TestPointType);
        }

        public override void UpdateCharacteristic()
        {
            base.UpdateCharacteristic();

            if (m_oCharacteristic != null)
            {
                UpdateEquation(CharacteristicFunction);
            }
        }

        /// <inheritdoc />
        public override void SetNewCharacteristic(TimeCharacteristic oChar)
        {
            base.SetNewCharacteristic(oChar);
            double dCharTD = oChar.DefaultTimeDial;
            // Double.MinValue marks a curve without a default time dial, so the current setting is
            // kept.
            if (dCharTD != Double.MinValue)
                TimeDialSetting.CurrentValue = dCharTD;
        }

        public void UpdateEquation(ECharacteristic eFunction)
        {
            CharacteristicLibrary oLibrary = DeviceFunctionBase.CharacteristicsLibrary;
            // Without a loaded library, the existing Equation is left unchanged.
            if (oLibrary == null)
                return;

            // Equation may also become null if the formula is invalid.
            // An old archive time element did not have an Equation at all before
            // Equations were implemented.
            string sEquationName = m_oCharacteristic.GetEquationName();
            Equation oEquation = oLibrary.FindEquationByName(eFunction, sEquationName);
            // A null equation name clears Equation; otherwise a library match replaces it, and a
            // failed lookup keeps the current one. m_oCharacteristic must be set before this call.
            Equation = (sEquationName == null) ? null : (oEquation ?? Equation);
        }

        public double GetExpectedTime(double dTapValueMultiple, bool bUnder)
        {
            // Check whether the expected time should be infinite for whatever reason
            bool bInfinite;
            if (bUnder)
            {
                // Under elements trip only below pickup and over elements only above it, so a
                // multiple on the wrong side of 1 returns -1, meaning no trip; exactly 1 is
                // evaluated either way.
                bInfinite = dTapValueMultiple > 1;
            }
            else
            {
                bInfinite = dTapValueMultiple < 1;
            }

            if (bInfinite)
                return -1d;

            // The characteristic multiplier scales the multiple before the curve sees it, e.g. 2
            // times pickup with a multiplier of 1.5 evaluates the curve at 3.
            dTapValueMultiple *= m_oCharacteristicMultiplier.CurrentValue;

            if (m_oCharacteristic == null)
                return -1d;

            double dExpectedTime = m_oCharacteristic.TimeValue(m_oTimeDialSetting.CurrentValue, dTapValueMultiple, Equation);

            // Negative, infinite or NaN curve results are all reported as -1.
            if (dExpectedTime < 0 || Double.IsInfinity(dExpectedTime) || Double.IsNaN(dExpectedTime) || Double.IsNegativeInfinity(dExpectedTime) || Double.IsPositiveInfinity(dExpectedTime))
            {
                return -1d;
            }

            // Add the additional time and clip if necessary
            dExpectedTime += m_oAdditionalTime.CurrentValueInSeconds;

            double dMaxTime = m_oMaximumTripTime.CurrentValueInSeconds;
            // A maximum of 0 or Double.MinValue means no cap. For example, a 4 s curve time plus
            // 0.1 s additional time against a 3 s maximum gives 3 s.
            if (dMaxTime != 0d && dMaxTime != Double.MinValue && dExpectedTime > dMaxTime)
            {
                dExpectedTime = dMaxTime;
            }

            double dMinTime = m_oDefiniteMinimumTime.CurrentValueInSeconds;
            // The minimum is applied after the maximum, so a minimum above the maximum wins; only
            // Double.MinValue disables it.
            if (dMinTime != Double.MinValue && dExpectedTime < dMinTime)
            {
                dExpectedTime = dMinTime;
            }

            // The parent's inherent operating time is added after clamping, and a missing parent
            // adds nothing.
            dExpectedTime += ParentSpec?.InherentOperatingTime ?? 0.0;

            return dExpectedTime;
        }

        public void Plot(double dXFactor, double dYFactor, PlotChannelTraceXY oChan, double dStartX, double dEndX, double dMaxXPlot, double dMaxYPlot, ref double dMinY, ref double dMaxY, int icPoints, List<double> cTestPoints, bool bIsLog)
        {
            // An inverted range, with start above end, is plotted for under elements; the same
            // flag is passed as bUnder when sampling.
            bool bInverted = dStartX > dEndX;

            // Start point
            double dLeftPlot = (dMaxYPlot * dYFactor);
            // The trace starts at the start X at the maximum plotted Y.
            PlotPoint(oChan, dStartX, dLeftPlot, false, ref dMinY, ref dMaxY);

            // bump extra point on one side or the other
            double dFirstPt = (bIsLog ? 1.0001 : 1.01);
            if (bInverted)
                dFirstPt = 1 / dFirstPt;
            dFirstPt *= dStartX;

            // bump extra point on one side or the other
            double dLastXFactor = bInverted ? 0 : dMaxXPlot;

            // Calc remaining standard points
            List<double> cPoints = new List<double>() { dFirstPt, dEndX, dLastXFactor };  // include the transition tap (some plotters have trouble drawing a jump otherwise)
            // Test points are merged in so the curve is sampled at them; sorting, then reversing
            // for inverted plots, makes the enumerator walk from the start toward 0 or the maximum
            // X.
            cPoints.AddRange(cTestPoints);
            cPoints.Sort();

            if (bInverted)
                cPoints.Reverse();

            foreach (double dIndepVariable in new PlotAxisEnumerator(cPoints, icPoints, bIsLog))
            {
                // Only points on the operating side of dEndX widen the Y range.
                bool bIncYRange = bInverted ? dIndepVariable > dEndX : dIndepVariable < dEndX;
                // X is divided by dXFactor to get a multiple of pickup, and the time is scaled by
                // dYFactor; a -1 result stays negative and is dropped by PlotPoint.
                double dY = this.GetExpectedTime(dIndepVariable / dXFactor, bInverted) * dYFactor;

                PlotPoint(oChan, dIndepVariable, dY, bIncYRange, ref dMinY, ref dMaxY);
            }
        }

        public static void PlotPoint(PlotChannelTraceXY oChan, double dX, double dY, bool bIncludeInYRange, ref double dMinY, ref double dMaxY)
        {
            // Negative Y, including the no-trip -1, is never drawn; infinite Y is drawn but does
            // not widen the range.
            if (dY >= 0)
            {
                oChan.AddXY(dX, dY);

                if (bIncludeInYRange && !Double.IsInfinity(dY))
                {
                    if (dY < dMinY)
                        dMinY = dY;

                    if (dY > dMaxY)
                        dMaxY = dY;
                }
            }
        }

        public static ECharacteristic DeriveTimeFunction(EFunctionType eType, bool bIsUnder)
        {
            switch (eType)
            {
                case EFunctionType.Current:
                    return ECharacteristic.Overcurrent;

                case EFunctionType.Voltage:
                    return bIsUnder ? ECharacteristic.UnderVoltage : ECharacteristic.OverVoltage;

                case EFunctionType.Frequency:
                    return bIsUnder ? ECharacteristic.UnderFrequency : ECharacteristic.OverFrequency;

                case EFunctionType.VperHz:
                    return ECharacteristic.VperHz;

                // Any other function type falls back to Overcurrent.
                default:
                    return ECharacteristic.Overcurrent;
            }
        }

        public void InitializeDefaults(TimeFaultSpec oFault)
        {
            RelayFunctionBase oParentFunction = oFault.ParentFunction;
            EFaultType eFaultType = oFault.FaultType;

            m_oTimeDialSetting.CurrentValue = 1;
            m_oCharacteristicMultiplier.CurrentValue = 1;
            m_oPickupMultiplier.CurrentValue = 1;
            m_oResetTimeConstant.CurrentValue = 0;
            m_oUseDefResetTimeConstant.CurrentValue = false;

            double dDefault;
            // CharacteristicFunction reads ParentSpec, not oFault, so the element must already be
            // attached to a spec.
            switch (CharacteristicFunction)
            {
                case ECharacteristic.Overcurrent:
                    dDefault = oParentFunction.NominalCurrent.CurrentValue;
                    break;
                case ECharacteristic.OverVoltage:
                case ECharacteristic.UnderVoltage:
                    // Multiphase faults default to phase-to-phase voltage and all others to
                    // phase-to-neutral.
                    dDefault = eFaultType == EFaultType.Multiphase
                        ? oParentFunction.NominalVoltagePhPh.CurrentValue
                        : oParentFunction.NominalVoltagePhN.CurrentValue;
                    break;
                case ECharacteristic.OverFrequency:
                case ECharacteristic.UnderFrequency:
                    dDefault = Relay.NominalFrequency.CurrentValue;
                    break;

                case ECharacteristic.VperHz:
                    // Volts per hertz defaults to nominal voltage over nominal frequency, e.g. 120
                    // V / 60 Hz gives 2; here only PhaseToPhase selects phase-to-phase voltage.
                    dDefault = (eFaultType == EFaultType.PhaseToPhase
                        ? oParentFunction.NominalVoltagePhPh.CurrentValue
                        : oParentFunction.NominalVoltagePhN.CurrentValue) /
                        Relay.NominalFrequency.CurrentValue;
                    break;

                default:
                    dDefault = 1;
                    break;
            }
            m_oPickupSetting.CurrentValue = dDefault;
            // This is a short term hack since the pickup setting current value is not defined by the library
            m_oPickupSetting.PSConverter = ParentSpec.ParentFunction.Converters.TypeConverter(ParentSpec.ParentFunction.TestPointType);
        }

        /// <summary>
        /// Calc expected operate time for backing the curve into the pickup tap value for the relay overridde.
        /// This is not intended to be a replacement for GetExpectedTime.  This is only for determining location
        /// of where to perform pause during dynamic pickup tests.
        /// </summary>
        internal double GetExpectedTimeForDynamicTest(double dTapValueMultiple, bool bUnder)
        {
            // Check whether the expected time should be infinite for whatever reason
            if (bUnder ? dTapValueMultiple > 1 : dTapValueMultiple < 1)
                return -1d;

            // Unlike GetExpectedTime, the multiple skips the characteristic multiplier, and no
            // inherent operating time is added at the end.
            if (m_oCharacteristic == null)
                return -1d;

            double dExpectedTime = m_oCharacteristic.TimeValue(m_oTimeDialSetting.CurrentValue, dTapValueMultiple, Equation);

            if (dExpectedTime < 0 || Double.IsInfinity(dExpectedTime) || Double.IsNaN(dExpectedTime) || Double.IsNegativeInfinity(dExpectedTime) || Double.IsPositiveInfinity(dExpectedTime))
            {
                return -1d;
            }

            // Add the additional time and clip if necessary
            dExpectedTime += m_oAdditionalTime.CurrentValueInSeconds;

            double dMaxTime = m_oMaximumTripTime.CurrentValueInSeconds;
            if (dMaxTime != 0 && dMaxTime != Double.MinValue && dExpectedTime > dMaxTime)
            {
                dExpectedTime = dMaxTime;
            }

            double dMinTime = m_oDefiniteMinimumTime.CurrentValueInSeconds;
            if (dMinTime != Double.MinValue && dExpectedTime < dMinTime)
            {
                dExpectedTime = dMinTime;
            }

            return dExpectedTime;
        }

        /// <summary>
        /// Calculate default time reset time constant based on the time curve being loaded.
        /// </summary>
        /// <returns></returns>
        private FormulaHolder<double> GetDefaultTimeConstant()
        {
            FormulaHolder<double> oDefaultResetTime = new FormulaHolder<double>();
            // A new holder is built on each call from the curve's value, so edits to it are not
            // kept; m_oCharacteristic must be set.
            oDefaultResetTime.CurrentValue = m_oCharacteristic.ResetTimeConstant;
            return oDefaultResetTime;
        }

        [XmlIgnore]
        public FormulaHolder<double> EffectiveResetTimeConstant
        {
            get
            {
                // When the default flag is on, the curve's reset constant is used; otherwise the
                // entered holder is returned.
                if (m_oUseDefResetTimeConstant.CurrentValue)
                {
                    return GetDefaultTimeConstant();
                }

                return m_oResetTimeConstant;
            }
        }
    }
}
