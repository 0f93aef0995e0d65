/*
 * Describes the timing of a relay fault as two ordered lists of characteristic elements, one for
 * over-value and one for under-value operation, and derives expected trip times and plot curves
 * from them. Settings such as tap value, time dial and multiplier come from the first enabled
 * element of the chosen list, while a trip time is the fastest positive time any element gives.
 * The plotting methods build a sorted list of breakpoints around each element's pickup, walk it
 * with PlotAxisEnumerator and ask GetExpectedTime for each point's y value. Two pseudo formulas
 * expose the first enabled over element's time dial and tap value in the spec's FormulaContext,
 * and UpdatePseudoFormulas refreshes their dependencies.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

using Obsaro.FormulaEngine;
using Obsaro.Units;

using Iocomp.Classes;

namespace Obsaro.F6.Model
{
    public class TimeFaultSpec : FaultSpec<TimeCharacteristicElement>, ITimeCharacteristic
    {
        private readonly TimeDialPseudoFormula m_oTimeDial;
        private readonly TapValuePseudoFormula m_oTapValue;

        /// <summary>
        /// Over elements come first, then under elements; XML serialization skips this property
        /// because both lists are written under their own array names.
        /// </summary>
        [XmlIgnore]
        public override IEnumerable<TimeCharacteristicElement> Elements
        {
            get { return OverTimeElements.Concat(UnderTimeElements); }
        }

        [XmlArray("fault-elements")]
        [XmlArrayItem("fault-element")]
        public FormulaOwnerCollection<TimeCharacteristicElement> OverTimeElements { get; }

        [XmlArray("fault-under-elements")]
        [XmlArrayItem("fault-under-element")]
        public FormulaOwnerCollection<TimeCharacteristicElement> UnderTimeElements { get; }

        /// <summary>
        /// Falls back to 0 s when the parent function is not a RelayFunctionTime, so callers can
        /// add it without a check.
        /// </summary>
        public double InherentOperatingTime => (ParentFunction as RelayFunctionTime)?.InherentOperatingTime.CurrentValueInSeconds ?? 0.0;

        public TimeFaultSpec()
        {
            OverTimeElements = new FormulaOwnerCollection<TimeCharacteristicElement>();
            UnderTimeElements = new FormulaOwnerCollection<TimeCharacteristicElement>();
            m_oTimeDial = new TimeDialPseudoFormula("TimeDial", this);
            m_oTapValue = new TapValuePseudoFormula("TapValue", this);
            // Ties both element collections and both pseudo formulas to this spec's
            // FormulaContext, so element formulas and the TimeDial and TapValue symbols share one
            // context.
            FormulaContextSupport.SetContexts(FormulaContext, OverTimeElements, UnderTimeElements, m_oTimeDial, m_oTapValue);
        }

        /// <summary>
        /// Only the spec's own context is added; the element collections were tied to that same
        /// context in the constructor.
        /// </summary>
        internal override void AddContexts(List<FormulaContext> cContexts)
        {
            cContexts.Add(FormulaContext);
        }

        /// <summary>
        /// Searches over elements before under elements and returns the first label match, so
        /// duplicate labels resolve to the earliest one; null when nothing matches.
        /// </summary>
        internal TimeCharacteristicElement FindCharacteristic(string sLabel)
        {
            foreach (TimeCharacteristicElement oElement in Elements)
            {
                if (oElement.Label == sLabel)
                {
                    return oElement;
                }
            }

            return null;
        }

        /// <summary>
        /// Checks Enabled alone, without the IsValidAndEnabled test that GetExpectedTime applies;
        /// returns null for an empty or fully disabled list, and the three holder accessors below
        /// then return null too.
        /// </summary>
        private TimeCharacteristicElement FirstElement(bool bUnder)
        {
            foreach (TimeCharacteristicElement oElement in (bUnder ? UnderTimeElements : OverTimeElements))
            {
                if (oElement.Enabled.CurrentValue)
                {
                    return oElement;
                }
            }

            return null;
        }

        public FormulaHolderPriSec TapValueHolder(bool bUnder)
        {
            return FirstElement(bUnder)?.PickupSetting;
        }

        public FormulaHolder<double> TimeDialHolder(bool bUnder)
        {
            return FirstElement(bUnder)?.TimeDialSetting;
        }

        public FormulaHolder<double> MultiplierHolder(bool bUnder)
        {
            return FirstElement(bUnder)?.PickupMultiplier;
        }

        /// <summary>
        /// Each element is evaluated at its own multiple: the requested multiple of the spec's tap
        /// value divided by that element's pickup. Example: multiple 3, tap value 1 A and element
        /// pickup 2 A give the element a multiple of 1.5. Elements with zero pickup or a
        /// non-positive time are ignored, the shortest remaining time wins, and -1 means no element
        /// trips.
        /// </summary>
        public double GetExpectedTime(double dTapValueMultiple, bool bUnder)
        {
            // A missing tap value becomes 0, which makes every element multiple 0.
            double dTapValue = TapValueHolder(bUnder)?.CurrentValue ?? 0.0;
            double dMinTime = Double.PositiveInfinity;

            foreach (TimeCharacteristicElement oElement in (bUnder ? UnderTimeElements : OverTimeElements))
            {
                if (oElement.IsValidAndEnabled)
                {
                    double dElementPickup = oElement.PickupSetting.CurrentValue;
                    double dElementTime = -1.0;

                    if (dElementPickup != 0.0)
                    {
                        dElementTime = oElement.GetExpectedTime(dTapValueMultiple * dTapValue / dElementPickup, bUnder);
                    }

                    if ((dElementTime > 0.0) && (dElementTime < dMinTime))
                    {
                        dMinTime = dElementTime;
                    }
                }
            }

            return (dMinTime == Double.PositiveInfinity) ? -1.0 : dMinTime;
        }

        /// <summary>
        /// The direction comes from the x range: a start above the end means an under
        /// characteristic drawn from high to low x. Nothing is plotted without a tap value.
        /// </summary>
        public void Plot(double dXFactor, double dYFactor, PlotChannelTraceXY oChan, double dStartX, double dEndX, double dMaxXPlot, double dMaxYPlot, ref double dMinY, ref double dMaxY, int icPoints, List<double> cTestPoints, bool bIsLog)
        {
            bool bUnder = (dStartX > dEndX);
            double dTapValue = TapValueHolder(bUnder)?.CurrentValue ?? 0.0;

            if (dTapValue == 0.0)
            {
                return;
            }

            // Opens the trace at the top of the y range above the start x, with the flag false.
            TimeCharacteristicElement.PlotPoint(oChan, dStartX, dMaxYPlot * dYFactor, false, ref dMinY, ref dMaxY);

            List<double> cPlotPoints = new List<double>();

            foreach (TimeCharacteristicElement oElement in (bUnder ? UnderTimeElements : OverTimeElements))
            {
                if (oElement.IsValidAndEnabled)
                {
                    // Each element's pickup in plot units gets points 0.0001 either side,
                    // bracketing the jump in trip time at that pickup.
                    double dPinpoint = oElement.PickupSetting.CurrentValue * dTapValue / dXFactor;
                    cPlotPoints.Add(dPinpoint - 0.0001);
                    cPlotPoints.Add(dPinpoint + 0.0001);
                }
            }

            cPlotPoints.AddRange(cTestPoints);

            cPlotPoints.Add(dEndX);
            cPlotPoints.Add(dMaxXPlot);

            // After sorting, and reversing for under plots so the list runs in travel order, the
            // first two points are dropped and replaced by a start 1% inside the range, e.g. start
            // 1 gives 1.01 for over and 0.99 for under.
            cPlotPoints.Sort();

            if (bUnder)
            {
                cPlotPoints.Reverse();
            }

            cPlotPoints.RemoveAt(0);
            cPlotPoints.RemoveAt(0);
            cPlotPoints.Insert(0, dStartX * (bUnder ? 0.99 : 1.01));

            // Each y is the expected time at dPoint / dXFactor scaled by dYFactor; the flag is
            // true for points that have not passed dEndX in the travel direction.
            foreach (double dPoint in new PlotAxisEnumerator(cPlotPoints, icPoints, bIsLog))
            {
                TimeCharacteristicElement.PlotPoint(oChan, dPoint, GetExpectedTime(dPoint / dXFactor, bUnder) * dYFactor,
                    (bUnder ? (dPoint >= dEndX) : (dPoint <= dEndX)), ref dMinY, ref dMaxY);
            }
        }

        /// <summary>
        /// Variant working on pickup multipliers of a caller-supplied element list instead of tap
        /// values; x is plotted as a multiple when bIsMultiple is set and otherwise scaled by
        /// dRatedValue. Tolerance plot types shift breakpoints and times through GetToleranceX and
        /// the tolerance-aware GetExpectedTime.
        /// </summary>
        public void Plot(ETypeOfPlot eTypeOfPlot, List<TimeCharacteristicElement> cElements, double dRatedValue, double dXFactor, double dYFactor, PlotChannelTraceXY oChan, double dStartX, double dEndX, double dMaxXPlot, double dMaxYPlot, ref double dMinY, ref double dMaxY, int icPoints, bool bIsLog, bool bIsMultiple, bool bIsUder)
        {
            bool bUnder = bIsUder;
            FormulaHolder<double> oMultFormulaHolder = MultiplierHolder(bUnder);
            double dMultiplier = oMultFormulaHolder != null ? oMultFormulaHolder.CurrentValue : 0;
            bool bAreTolerancesPlot = eTypeOfPlot == ETypeOfPlot.ToleranceMinus || eTypeOfPlot == ETypeOfPlot.TolerancePlus;

            // Without a multiplier from the first enabled element every time would be computed
            // from 0, so nothing is drawn.
            if (dMultiplier == 0.0)
            {
                return;
            }

            if (eTypeOfPlot == ETypeOfPlot.Characteristic)
            {
                TimeCharacteristicElement.PlotPoint(oChan, bIsMultiple ? 1 : dRatedValue, dMaxYPlot * dYFactor, false, ref dMinY, ref dMaxY);
            }

            List<double> cPlotPoints = new List<double>();

            foreach (TimeCharacteristicElement oElement in cElements)
            {
                double dPinpoint = oElement.PickupMultiplier.CurrentValue / dXFactor;

                if (bAreTolerancesPlot)
                {
                    // The absolute minimum amplitude tolerance is divided by dRatedValue so it
                    // compares with per-unit pickups; it is 0 for other parent types.
                    double dAbsMinAmplTol = ParentFunction is RelayFunctionTime ? ((RelayFunctionTime)ParentFunction).AbsMinAmplitudeTolerance.CurrentValue / dRatedValue : 0;
                    TolerancesPercent oTolerances = oElement.EffectiveAmplitudeTolerances;
                    dPinpoint = GetToleranceX(eTypeOfPlot, oTolerances, dPinpoint, dAbsMinAmplTol, bUnder, true);
                }

                cPlotPoints.Add(dPinpoint - 0.00001);
                cPlotPoints.Add(dPinpoint + 0.00001);
            }

            cPlotPoints.Add(dEndX);
            cPlotPoints.Add(dMaxXPlot);

            cPlotPoints.Sort();

            if (bUnder)
            {
                cPlotPoints.Reverse();
            }

            cPlotPoints.RemoveAt(0);
            cPlotPoints.RemoveAt(0);
            // Replacement start point: 0.9888 for under plots, 0.95 for the minus tolerance curve
            // and 1.0 otherwise.
            cPlotPoints.Insert(0, bUnder ? 0.9888 : ((eTypeOfPlot == ETypeOfPlot.ToleranceMinus) ? 0.95 : 1.0));

            foreach (double dPoint in new PlotAxisEnumerator(cPlotPoints, icPoints, bIsLog))
            {
                double dPointPlot = bIsMultiple ? dPoint : dPoint * dRatedValue;

                TimeCharacteristicElement.PlotPoint(oChan, dPointPlot, GetExpectedTime(eTypeOfPlot, cElements, dRatedValue, dPoint, bUnder, false) * dYFactor,
                (bUnder ? (dPoint >= dEndX) : (dPoint <= dEndX)), ref dMinY, ref dMaxY);
            }
        }

        /// <summary>
        /// Turns a percentage tolerance into a shifted x value. For plot points the percent is
        /// scaled by dValue into an absolute offset; otherwise the bare fraction is used. Either
        /// way it is raised to at least dAbsMinAmplTol. Example: minus 5%, dValue 2, over, plot
        /// point: offset 0.1, result 1.9; as a non-plot point it gives 2 + 0.05 = 2.05, the sign
        /// reversed because that value is the multiple handed to the element rather than a pickup
        /// position.
        /// </summary>
        private double GetToleranceX(ETypeOfPlot eTypeOfPlot, TolerancesPercent oTolerances, double dValue, double dAbsMinAmplTol, bool bUnder, bool bIsPlotPoint)
        {
            double dToleranceVal = 0;
            bool bIsToleranceMinus = eTypeOfPlot == ETypeOfPlot.ToleranceMinus;
            double dTolerancePerc = eTypeOfPlot == ETypeOfPlot.ToleranceMinus ? oTolerances.ToleranceMinus / 100 : oTolerances.TolerancePlus / 100;

            if (bIsPlotPoint)
            {
                dTolerancePerc = dTolerancePerc * dValue;
            }
            
            if (dTolerancePerc < dAbsMinAmplTol)
            {
                dTolerancePerc = dAbsMinAmplTol;
            }

            if (bIsToleranceMinus)
            {
                if (bIsPlotPoint)
                {
                    dToleranceVal = bUnder ? dValue + dTolerancePerc : dValue - dTolerancePerc;
                }
                else
                {
                    dToleranceVal = bUnder ? dValue - dTolerancePerc : dValue + dTolerancePerc;
                }
            }
            else
            {
                if (bIsPlotPoint)
                {
                    dToleranceVal = bUnder ? dValue - dTolerancePerc : dValue + dTolerancePerc;
                }
                else
                {
                    dToleranceVal = bUnder ? dValue + dTolerancePerc : dValue - dTolerancePerc;
                }
            }

            return dToleranceVal;
        }

        /// <summary>
        /// Unlike the first GetExpectedTime, this uses the first enabled element's multiplier,
        /// evaluates every element in cElements without an enabled check, and adds the parent's
        /// inherent operating time to each candidate. Returns -1 when no element gives a positive
        /// time.
        /// </summary>
        public double GetExpectedTime(ETypeOfPlot eTypeOfPlot, List<TimeCharacteristicElement> cElements, double dRatedValue, double dTapValueMultiple, bool bUnder, bool bIsAddPoint)
        {
            FormulaHolder<double> oMultiplier = MultiplierHolder(bUnder);
            RelayFunctionTime oRelayFunction = ParentFunction as RelayFunctionTime;
            double dMultiplier = oMultiplier?.CurrentValue ?? 0.0;

            double dMinTime = Double.PositiveInfinity;

            foreach (TimeCharacteristicElement oElement in cElements)
            {
                double dElementPickup = oElement.PickupMultiplier.CurrentValue;
                double dElementTime = -1.0;
                // Computed before the zero-pickup check; a zero pickup still skips the element
                // because its time is only fetched when the pickup is non-zero.
                double dValue = dTapValueMultiple * dMultiplier / dElementPickup;

                bool bAreTolerancesPlot = eTypeOfPlot == ETypeOfPlot.ToleranceMinus || eTypeOfPlot == ETypeOfPlot.TolerancePlus;

                if (bAreTolerancesPlot)
                {
                    double dAbsMinAmplTol = oRelayFunction != null ? oRelayFunction.AbsMinAmplitudeTolerance.CurrentValue / dRatedValue : 0;
                    TolerancesPercent oTolerances = oElement.EffectiveAmplitudeTolerances;
                    dValue = GetToleranceX(eTypeOfPlot, oTolerances, dValue, dAbsMinAmplTol, bUnder, false);
                }

                if (dElementPickup != 0.0)
                {
                    dElementTime = oElement.GetExpectedTimeForDynamicTest(dValue, bUnder);
                }

                if (dElementTime > 0.0)
                {
                    double dInherentElementTimeInSec = oRelayFunction?.InherentOperatingTime.CurrentValueInSeconds ?? 0.0;
                    bool bIsToleranceMinus = eTypeOfPlot == ETypeOfPlot.ToleranceMinus;

                    if (bAreTolerancesPlot)
                    {
                        TolerancesPercent oTolerances = oElement.EffectiveTimeTolerances;
                        // Example: element time 2 s with plus 10% gives 0.2 s; if
                        // AbsMinTimeTolerance were 0.25 s that is used instead, giving 2.25 s
                        // after rounding to four decimals, before the inherent time is added.
                        double dToleranceTime = dElementTime * (bIsToleranceMinus ? oTolerances.ToleranceMinus / 100 : oTolerances.TolerancePlus / 100);

                        if (dToleranceTime < oRelayFunction.AbsMinTimeTolerance.CurrentValueInSeconds)
                        {
                            dToleranceTime = oRelayFunction.AbsMinTimeTolerance.CurrentValueInSeconds;
                        }

                        dElementTime = bIsToleranceMinus ? Math.Round(dElementTime - dToleranceTime, 4) : Math.Round(dElementTime + dToleranceTime, 4);
                    }

                    dMinTime = Math.Min(dMinTime, dElementTime + dInherentElementTimeInSec);
                }
            }

            return (dMinTime == Double.PositiveInfinity) ? -1.0 : dMinTime;
        }

        /// <summary>
        /// Needed whenever the first enabled over element may have changed, because both pseudo
        /// formulas read their Dependencies from it.
        /// </summary>
        public void UpdatePseudoFormulas()
        {
            m_oTimeDial.UpdateDependencies();
            m_oTapValue.UpdateDependencies();
        }

        /// <summary>
        /// Exposes the first enabled over element's time dial as the TimeDial symbol, 0 when there
        /// is none.
        /// </summary>
        private class TimeDialPseudoFormula : PseudoFormulaHolder<double, TimeFaultSpec>
        {
            public override double CurrentValue => DataSource.TimeDialHolder(false)?.CurrentValue ?? 0.0;
            public override List<FormulaHolderBase> Dependencies => new List<FormulaHolderBase> { DataSource.TimeDialHolder(false) };

            public TimeDialPseudoFormula(string sSymbol, TimeFaultSpec oDataSource) : base(sSymbol, oDataSource)
            {
            }
        }

        /// <summary>
        /// Exposes the first enabled over element's pickup as the TapValue symbol, 0 when there is
        /// none; its dependencies include that element's multiplier as well as its pickup.
        /// </summary>
        private class TapValuePseudoFormula : PseudoFormulaHolder<double, TimeFaultSpec>
        {
            public override double CurrentValue => DataSource.TapValueHolder(false)?.CurrentValue ?? 0.0;
            public override List<FormulaHolderBase> Dependencies => new List<FormulaHolderBase> { DataSource.TapValueHolder(false), DataSource.MultiplierHolder(false) };

            public TapValuePseudoFormula(string sSymbol, TimeFaultSpec oDataSource) : base(sSymbol, oDataSource)
            {
            }
        }
    }
}
