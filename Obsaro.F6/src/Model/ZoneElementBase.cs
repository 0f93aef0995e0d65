/*
 * Implements the data side of a zone operating characteristic: formula-backed settings with
 * defaults, conversion between residual compensation forms, and geometry built from the boundaries
 * a derived class supplies through FillBounds. Bounds rebuilds that boundary list on each read,
 * and DrawingBounds joins consecutive boundaries at their junctions into a closed outline. The
 * intersection, inside-test and plotting methods all work from that outline, with the tolerance
 * variants first scaling it about the origin. Residual compensation values are held in whichever
 * form ResidualCompMode names and are converted on request, using the parent impedance function's
 * line impedance and CharacteristicAngle as the line angle.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Obsaro.FormulaEngine;
using Obsaro.Infrastructure;
using Obsaro.Units;
using Iocomp.Classes;
using Iocomp.Instrumentation.Plotting;
using System.Drawing;
using Obsaro.F6.LocalizedStrings;
using Obsaro.F6.Util;
using System.ComponentModel;

namespace Obsaro.F6.Model
{
    // ZoneElementBase encapsulates all the member variables for an operating characteristic.  This information
    // includes the faults that the device is exposed to and whether any or all of them operate it.  It also
    // contains a reference to the actual operating characteristic, which describes the shape of the curve.
    // It is purely data, and cannot calculate an operating curve on its own.  It refers to an instance of
    // operating characteristic which holds the math required to make that calculation.  This object reflects
    // the previous design documents "Impedance Element" and "Reactance Element".  It is specialized to
    // represent the former or the latter by the choice of Category (which specifies the Impedance or
    // Admittance calculations).  Occasionally, the particular element type is determined by the characteristic
    // as well, which will override any value found in this object.

    public abstract class ZoneElementBase : CharacteristicElementBase
    {
        #region V1321 changes

        /// <summary>
        /// Holds the first residual compensation value in the form ResidualCompMode names: Kn
        /// magnitude, Rn/Rph, or Z0/Z1 magnitude. The setter copies into this readonly holder,
        /// keeping the instance the constructor passed to SetContexts.
        /// </summary>
        private readonly FormulaHolder<double> m_oKNRNRPhZ0 = new FormulaHolder<double>();
        [XmlElement("kn-rnrph-z0")]
        public FormulaHolder<double> KNRNRPhZ0
        {
            get { return m_oKNRNRPhZ0; }
            set { m_oKNRNRPhZ0.CopyFrom(value); }
        }
        [XmlAttribute("saved-kn-rnrph-z0-formula")]
        public string SavedKNRNRPhZ0Formula { get; set; }

        /// <summary>
        /// Second value of the same pair: the Kn angle, Xn/Xph, or the Z0/Z1 angle in degrees, as
        /// FindResidualCompensation reads them.
        /// </summary>
        private readonly FormulaHolder<double> m_oThetaXNXPhZ1 = new FormulaHolder<double>();
        [XmlElement("theta-xnxph-z1")]
        public FormulaHolder<double> ThetaXNXPhZ1
        {
            get { return m_oThetaXNXPhZ1; }
            set { m_oThetaXNXPhZ1.CopyFrom(value); }
        }
        [XmlAttribute("saved-theta-xnxph-z1-formula")]
        public string SavedThetaXNXPhZ1Formula { get; set; }
        
        #endregion

        public abstract EZoneElementType Type { get; }

        protected abstract void FillBounds();

        /// <summary>
        /// Given the fixed symbol TimeDelay in the constructor, with Cycles as its display unit;
        /// both OBS_TimeDelay and NominalOpTime write into this one holder.
        /// </summary>
        private readonly FormulaHolderTime m_oNominalOpTime = new FormulaHolderTime(string.Empty, EDisplayUnitsTime.Cycles);
        /// <summary>
        /// Reads the older time-delay element into NominalOpTime; the null getter stops
        /// XmlSerializer from writing it back, so only nominal-operating-time is saved.
        /// </summary>
        [XmlElement("time-delay")]
        public FormulaHolderTime OBS_TimeDelay
        {
            get { return null; }
            set { m_oNominalOpTime.CopyFrom(value); }
        }
        [XmlElement("nominal-operating-time")]
        public FormulaHolderTime NominalOpTime
        {
            get { return m_oNominalOpTime; }
            set { m_oNominalOpTime.CopyFrom(value); }
        }

        [XmlAttribute("operating-mode")]
        public EOperatingMode OperatingMode { get; set; }

        private readonly FormulaHolder<double> m_oCharacteristicAngle = new FormulaHolder<double>();
        [XmlElement("characteristic-angle")]
        public FormulaHolder<double> CharacteristicAngle
        {
            get { return m_oCharacteristicAngle; }
            set { m_oCharacteristicAngle.CopyFrom(value); }
        }
        
        private readonly FormulaHolderPriSec m_oMinOpCurrent = new FormulaHolderPriSec();
        [XmlElement("minimum-operating-current")]
        public FormulaHolderPriSec MinOperatingCurrent
        {
            get { return m_oMinOpCurrent; }
            set { m_oMinOpCurrent.CopyFrom(value); }
        }

        private readonly FormulaHolder<double> m_okZsFactor = new FormulaHolder<double>();
        [XmlElement("kzs-factor")]
        public FormulaHolder<double> kZsFactor
        {
            get { return m_okZsFactor; }
            set { m_okZsFactor.CopyFrom(value); }
        }

        private readonly FormulaHolder<double> m_dAbsMinTolerance = new FormulaHolder<double>();

        private readonly FormulaHolderTime m_oVMemoryDuration = new FormulaHolderTime();
        [XmlElement("v-memory-duration")]
        public FormulaHolderTime VMemoryDuration
        {
            get { return m_oVMemoryDuration; }
            set { m_oVMemoryDuration.CopyFrom(value); }
        }

        [XmlAttribute("residual-compensation-mode")]
        public EResidualCompMode ResidualCompMode { get; set; }
        [XmlAttribute("saved-formula-residual-compensation-mode")]
        public EResidualCompMode SavedFormulaResidualCompMode { get; set; }

        private readonly FormulaHolderTime m_dAbsTimeTolerance = new FormulaHolderTime();

        public ZoneElementBase()
        {
            // Binds the settings holders to this element's FormulaContext before any of their
            // values are set.
            FormulaContextSupport.SetContexts(FormulaContext, m_oCharacteristicAngle, m_oNominalOpTime, m_oMinOpCurrent, m_okZsFactor, m_oVMemoryDuration, m_oKNRNRPhZ0, m_oThetaXNXPhZ1);
            m_oNominalOpTime.SetFixedSymbol("TimeDelay");

            // These defaults repeat those in InitializeNewZoneElements, so a change to one belongs
            // in both.
            NominalOpTime.CurrentValue = 0;
            CharacteristicAngle.CurrentValue = 75;
            MinOperatingCurrent.CurrentValue = 1;
            kZsFactor.CurrentValue = 0;
            VMemoryDuration.CurrentValue = 200;

            #region V1321 changes
            KNRNRPhZ0.CurrentValue = 1;
            ThetaXNXPhZ1.CurrentValue = 0;
            #endregion

            OperatingMode = EOperatingMode.Tripping;

            #region V1321 changes
            // The tolerance casts below throw InvalidCastException if the inherited tolerance
            // objects are not TolerancesPercent.
            ResidualCompMode = EResidualCompMode.KN;
            ((TolerancesPercent)AmplitudeTolerances).Minus.CurrentValue = 5;
            ((TolerancesPercent)AmplitudeTolerances).Plus.CurrentValue = 5;
            ((TolerancesPercent)TimeTolerances).Minus.CurrentValue = 10;
            ((TolerancesPercent)TimeTolerances).Plus.CurrentValue = 10;
            #endregion
        }

        // The converters for the ZoneElementBase are a subset of the function's converters
        public virtual CombinedConverters Converters
        {
            set
            {
                // Set-only, and CurrentConverter is the only part of the value applied here; the
                // other settings do not go through it.
                MinOperatingCurrent.PSConverter = value.CurrentConverter;
            }
        }

        [XmlIgnore]
        public ImpedanceFaultSpec ParentSpec
        {
            get
            {
                // Throws InvalidCastException if _Parent is a non-null object of another type.
                return (ImpedanceFaultSpec)_Parent;
            }
            set
            {
                _Parent = value;
            }
        }

        [XmlIgnore]
        public ZoneElementBase Value
        {
            get
            {
                return this;
            }
        }

        public override string ToString() => Label;

        public override void PostProcessDeserialization(SerializationBase oRoot, SerializationBase oParent)
        {
            base.PostProcessDeserialization(oRoot, oParent);

            // Runs after the base step, so the loaded element's MinOperatingCurrent gets the
            // parent function's converters.
            Converters = ParentFaultFunction.Converters;
        }

        /// <summary>
        /// Shared buffer that FillBounds appends to; Bounds clears it on each read, so a list
        /// obtained earlier changes under whoever holds it.
        /// </summary>
        protected List<BoundarySegment> m_cBounds = new List<BoundarySegment>();

        [XmlIgnore]
        public List<BoundarySegment> Bounds
        {
            get
            {
                m_cBounds.Clear();
                FillBounds();
                return m_cBounds;
            }
        }

        [XmlIgnore]        
        public List<BoundarySegment> DrawingBounds
        {
            get
            {
                var cSegments = new List<BoundarySegment>();
                // Go through the underlying bounds and create the actual drawing segments from them.
                var cBounds = Bounds;
                if (cBounds.Count == 0) { return cSegments; }

                // Starting from the last boundary makes the first junction the one between the
                // last and first boundaries, which closes the outline.
                var oPrevBound = cBounds[cBounds.Count - 1];
                CartesianPoint oPrevIntersection = null;
                CartesianPoint oFirstIntersection = null;
                var bLookingForIx = true;
                foreach (var oNextBound in cBounds)
                {
                    CartesianPoint oIx;
                    // Two adjacent circles are joined at the end angle of the earlier circle
                    // instead of by intersection.
                    if (oPrevBound is BoundaryCircle && oNextBound is BoundaryCircle)
                    {
                        var oCircle = (BoundaryCircle)oPrevBound;
                        oIx = oCircle.PointAtAngle(oCircle.EndAngle);
                    }
                    else
                    { oIx = oPrevBound.IntersectionWith(oNextBound, oPrevIntersection); }

                    // No segment is emitted until a first junction is found, and that junction is
                    // kept so the final boundary can end at it. For example, with lines A, B, C:
                    // the C-A junction is kept, A runs from C-A to A-B, B runs from A-B to B-C,
                    // and C is added after the loop from B-C back to C-A.
                    if (!bLookingForIx)
                    { cSegments.Add(oPrevBound.MakeDrawingSegment(oPrevIntersection, oIx)); }
                    else
                    { oFirstIntersection = oIx; }

                    oPrevBound = oNextBound;

                    // A null junction leaves the previous one in place, so the next segment starts
                    // from the last junction found.
                    if (oIx != null) { oPrevIntersection = oIx; }
                    if (oFirstIntersection != null)
                    {
                        bLookingForIx = false;
                    }
                }

                // If no junction was ever found, this last segment is made with null ends.
                cSegments.Add(oPrevBound.MakeDrawingSegment(oPrevIntersection, oFirstIntersection));
                return cSegments;
            }
        }

        /// <summary>
        /// Scales each boundary about the origin by dMultiplier, in place on the list Bounds
        /// returns, then joins them the same way DrawingBounds does, so a change to the joining
        /// belongs in both. For example, a circle of radius 2 centred at (1,1) with multiplier 1.5
        /// becomes radius 3 centred at (1.5,1.5).
        /// </summary>
        public List<BoundarySegment> DrawingToleranceBounds(double dMultiplier)
        {
            var cSegments = new List<BoundarySegment>();
            // Go through the underlying bounds and create the actual drawing segments from them.
            var cBounds = Bounds;
            foreach (var oBounds in cBounds)
            {
                if(oBounds is BoundaryCircle)
                {
                    ((BoundaryCircle)oBounds).Radius = ((BoundaryCircle)oBounds).Radius * dMultiplier;
                    var oCenter = ((BoundaryCircle)oBounds).Center.ToCartesian();
                    oCenter.R *= dMultiplier;
                    oCenter.X *= dMultiplier;
                    ((BoundaryCircle)oBounds).Center = oCenter;
                }
                else
                {
                    // Any boundary that is not a BoundaryCircle is cast to BoundaryLine, which
                    // throws for other types; only the line's point is scaled.
                    var oLinePoint = ((BoundaryLine)oBounds).Point.ToCartesian();
                    oLinePoint.R *= dMultiplier;
                    oLinePoint.X *= dMultiplier;
                    ((BoundaryLine)oBounds).Point = oLinePoint;
                }
            }
            
            if (cBounds.Count == 0) { return cSegments; }

            var oPrevBound = cBounds[cBounds.Count - 1];
            CartesianPoint oPrevIntersection = null;
            CartesianPoint oFirstIntersection = null;
            var bLookingForIx = true;
            foreach (var oNextBound in cBounds)
            {
                CartesianPoint oIx;
                if (oPrevBound is BoundaryCircle && oNextBound is BoundaryCircle)
                {
                    var oCircle = (BoundaryCircle)oPrevBound;
                    oIx = oCircle.PointAtAngle(oCircle.EndAngle);
                }
                else
                { oIx = oPrevBound.IntersectionWith(oNextBound, oPrevIntersection); }

                if (!bLookingForIx)
                { cSegments.Add(oPrevBound.MakeDrawingSegment(oPrevIntersection, oIx)); }
                else
                { oFirstIntersection = oIx; }

                oPrevBound = oNextBound;

                if (oIx != null) { oPrevIntersection = oIx; }
               
                if (oFirstIntersection != null)
                {
                    bLookingForIx = false;
                }
            }

            cSegments.Add(oPrevBound.MakeDrawingSegment(oPrevIntersection, oFirstIntersection));
            return cSegments;
        }

        public double GetExpectedValue(double dAngle)
        {
            // Casts a polar ray at dAngle; the result is the distance to the outline along it, or
            // -1 when no crossing lies away from the origin.
            var oAngle = new BoundaryRay(ECoordinateType.Polar) { Angle = dAngle };
            var oIntersection = GetIntersection(oAngle);

            return oIntersection.Item1;
        }


        /// <summary>
        /// Each crossing farther out than the one kept replaces it, so dShortestDistance ends as
        /// the largest distance found, paired with its angle. Crossings within 1e-6 of the origin
        /// are ignored, and with none the result is (-1, 0).
        /// </summary>
        public Tuple<double, double> GetIntersection(BoundarySegment oTest)
        {
            double dShortestDistance = -1;
            double dAngle = 0;
            var cSegments = DrawingBounds;
            for (var ix = 0; ix < cSegments.Count; ix++)
            {
                var oBoundary = cSegments[ix];
                var oPoint = oBoundary?.IntersectionWith(oTest, null)?.ToPolar();
                if (oPoint != null && oPoint.Z > 0.000001)
                {
                    if (oPoint.Z > dShortestDistance)
                    {
                        dShortestDistance = oPoint.Z;
                        dAngle = oPoint.Theta;
                    }
                }
            }

            return Tuple.Create<double, double>(dShortestDistance, dAngle);
        }

        /// <summary>
        /// Same search, but arcs and line segments of the drawing outline are first scaled about
        /// the origin by dMultiplier (arc radius and centre, segment point and length); other
        /// segment types are tested unscaled.
        /// </summary>
        public Tuple<double, double> GetIntersection(BoundarySegment oTest, double dMultiplier)
        {
            double dShortestDistance = -1;
            double dAngle = 0;
            var cSegments = DrawingBounds;
            for (var ix = 0; ix < cSegments.Count; ix++)
            {
                var oBoundary = cSegments[ix];
                if(oBoundary is BoundaryArc)
                {
                    ((BoundaryArc)oBoundary).Radius = ((BoundaryArc)oBoundary).Radius * dMultiplier;
                    var oCenter = ((BoundaryArc)oBoundary).Center.ToCartesian();
                    oCenter.R *= dMultiplier;
                    oCenter.X *= dMultiplier;
                    ((BoundaryArc)oBoundary).Center = oCenter;
                    
                }
                else if(oBoundary is BoundaryLineSegment)
                {
                    var cartesian = ((BoundaryLineSegment)oBoundary).Point.ToCartesian();
                    cartesian.R *= dMultiplier; 
                    cartesian.X *= dMultiplier;
                    ((BoundaryLineSegment)oBoundary).Point = cartesian;
                    ((BoundaryLineSegment)oBoundary).Length *= dMultiplier;
                }

                CartesianPoint oIntersection = null;
                if(oBoundary != null)
                {
                    oIntersection = oBoundary.IntersectionWith(oTest, null);
                }
                var oPoint = oIntersection?.ToPolar();
                if (oPoint != null && oPoint.Z > 0.000001)
                {
                    if (oPoint.Z > dShortestDistance)
                    {
                        dShortestDistance = oPoint.Z;
                        dAngle = oPoint.Theta;
                    }
                }
            }

            return Tuple.Create<double, double>(dShortestDistance, dAngle);
        }

        /// <summary>
        /// Adds one annotation in oColor per drawing segment, and passes the ref extents to
        /// MakePlotAnnotation for each one.
        /// </summary>
        public void Plot(Plot oPlot, Color oColor, int ixSelected, ref double dMinX, ref double dMaxX, ref double dMinY, ref double dMaxY)
        {
            // Go through the underlying bounds and create the actual drawing segments from them.
            var cSegments = DrawingBounds;
            for (var ix = 0; ix < cSegments.Count; ix++)
            {
                var oSegment = cSegments[ix];

                if (oSegment != null)
                {
                    var oLine = oSegment.MakePlotAnnotation(ref dMinX, ref dMaxX, ref dMinY, ref dMaxY);
                    oLine.Pen.Color = oColor;
                    oPlot.Annotations.Add(oLine);

                    // A negative ixSelected matches nothing; the matching segment gets a second,
                    // thick yellow annotation placed on layer 0.
                    if (oSegment.SegmentIndex >= 0 && oSegment.SegmentIndex == ixSelected)
                    {
                        var oSegment2 = oSegment.MakePlotAnnotation(ref dMinX, ref dMaxX, ref dMinY, ref dMaxY);
                        oSegment2.Pen.Color = Color.Yellow;
                        oSegment2.Pen.Thickness = 15;
                        oPlot.Annotations.Add(oSegment2);
                        oSegment2.Layer = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Draws the outline scaled by dMultiplier using the given pen's colour, thickness and
        /// style, with every line on layer 0.
        /// </summary>
        public void Plot(Plot oPlot, PlotPen oPen, double dMultiplier, ref double dMinX, ref double dMaxX, ref double dMinY, ref double dMaxY)
        {
            var cSegments = DrawingToleranceBounds(dMultiplier);

            for (var ix = 0; ix < cSegments.Count; ix++)
            {
                var oSegment = cSegments[ix];

                if (oSegment != null)
                {
                    var oLine = oSegment.MakePlotAnnotation(ref dMinX, ref dMaxX, ref dMinY, ref dMaxY);
                    oLine.Pen.Color = oPen.Color;
                    oLine.Pen.Thickness = oPen.Thickness;
                    oLine.Pen.Style = oPen.Style;
                    oLine.Layer = 0;
                    oPlot.Annotations.Add(oLine);
                }
            }
        }
        #region V1321 changes
        public static void CalculateKnToRnRph(double dKn, double dTheta, double dLineImpedance, double dLineAngle, 
            out double dRnRph, out double dXnXph)
        {
            dTheta = dTheta * (Math.PI / 180.0); // converting to radians            
            dLineAngle = dLineAngle * (Math.PI / 180.0); // converting to radians  

            double Zn = 0.0;
            double Zphase = 0.0;
            double Xnum = 0.0;
            double Xdenom = 0.0;

            // Rounding to 8 places turns tiny values such as cos 90 degrees into exactly zero, so
            // the zero checks below catch them.
            Zphase = Math.Round((Math.Cos(dLineAngle) * dLineImpedance), 8);
            Xdenom = Math.Round((Math.Sin(dLineAngle) * dLineImpedance), 8);
            Zn = dLineImpedance * dKn * Math.Cos(dLineAngle + dTheta);
            Xnum = dLineImpedance * dKn * Math.Sin(dLineAngle + dTheta);

            // A zero denominator yields 10000000 instead of a division by zero.
            dRnRph = Zphase == 0 ? 10000000 : (Zn / Zphase);
            dXnXph = Xdenom == 0 ? 10000000 :(Xnum / Xdenom);
        }

        public static void CalculateRnRphToKn(double dRnRph, double dXnXph, double dLineImpedance, double dLineAngle, 
            out double dKn, out double dTheta)
        {
            double dNum = 0.0;
            double dXdenom = 0.0;
            double Zphase = 0.0;
            double X = 0.0;

            Zphase = Math.Round((Math.Cos((dLineAngle * Math.PI) / 180) * dLineImpedance ), 8);
            dXdenom = Math.Round((Math.Sin((dLineAngle * Math.PI) / 180) * dLineImpedance), 8);
            dNum = dRnRph * Zphase;
            X = dXnXph * dXdenom;

            dKn = dLineImpedance == 0 ? 1 : Math.Round(Math.Sqrt((Math.Pow(dNum, 2))+ (Math.Pow(X, 2))) / dLineImpedance, 4);
            dTheta = dNum == 0 ? 0 : Math.Round((Math.Atan2(X, dNum) * 180) / Math.PI - dLineAngle, 3);
        }

        /// <summary>
        /// Kn is (Z0/Z1 - 1)/3, taken as a complex number from the ratio's magnitude and its angle
        /// in degrees. For example, ratio 4 at 0 degrees gives (4 - 1)/3 = 1, so Kn is 1 at 0. A
        /// zero real part gives theta 0.
        /// </summary>
        public static void CalculateZ0Z1ToKn(double dZ0Z1, double dAngle,
            out double dKn, out double dTheta)
        {
            double dNum = 0.0;
            double dYDenom = 0.0;

            dNum = (dZ0Z1 * Math.Cos(((dAngle * Math.PI) / 180)) - 1) / 3;
            dYDenom = (dZ0Z1 * Math.Sin(((dAngle * Math.PI) / 180)))/ 3;

            dKn = Math.Round(Math.Sqrt((Math.Pow(dNum, 2)) + (Math.Pow(dYDenom, 2))), 4) ;
            dTheta = (dNum == 0) ? 0 : Math.Round((Math.Atan2(dYDenom, dNum)*180)/Math.PI, 3);
        }

        /// <summary>
        /// Inverse of CalculateZ0Z1ToKn, Z0/Z1 = 3Kn + 1, rounded to 4 and 3 decimals. For example,
        /// Kn 1 at 0 degrees gives 3 + 1 = 4 at 0.
        /// </summary>
        public static void CalculateKnToZ0Z1(double dKn, double dTheta,
            out double dZ0Z1, out double dAngle)
        {
            double dNum = 0.0;
            double dYDenom = 0.0;

            dNum = 3 * dKn * Math.Cos((dTheta * Math.PI) / 180) + 1;
            dYDenom = 3 * dKn * Math.Sin((dTheta * Math.PI) / 180);
            
            dZ0Z1 = Math.Round(Math.Sqrt((Math.Pow(dNum, 2)) + (Math.Pow(dYDenom, 2))), 4);
            dAngle = (dNum == 0) ? 0 : Math.Round((Math.Atan2(dYDenom, dNum) * 180) / Math.PI, 3);
        }
        #endregion
        /// <summary>
        /// Uses a crossing-count parity test along oTest, counting each distinct crossing
        /// point once.
        /// </summary>
        public bool IsPointinside(BoundarySegment oTest)
        {
            // A crossing counts only if it lies more than 1e-6 from the origin as well as from
            // every crossing already counted, so a junction shared by two segments adds one. For
            // example, two distinct crossings give an even count, so the result is false.
            int intersections = 0;
            var cCounted = new List<CartesianPoint>();
            var cSegments = DrawingBounds;
            for (var ix = 0; ix < cSegments.Count; ix++)
            {
                var oBoundary = cSegments[ix];
                CartesianPoint oIntersection = null;
                if (oBoundary != null)
                {
                    oIntersection = oBoundary?.IntersectionWith(oTest, null);
                }
                var oPoint = oIntersection?.ToPolar();
                if (oPoint != null && oPoint.Z > 0.000001)
                {
                    if (!cCounted.Exists(c => c.DistanceTo(oIntersection) <= 0.000001))
                    {
                        cCounted.Add(oIntersection);
                        intersections += 1;
                    }
                }
            }
            return intersections % 2 != 0;
        }

        public virtual void InitializeNewZoneElements()
        {
            // Restores the same defaults as the constructor, then applies the parent function's
            // converters; a null ParentFaultFunction makes that last step throw.
            NominalOpTime.CurrentValue = 0;
            CharacteristicAngle.CurrentValue = 75;
            MinOperatingCurrent.CurrentValue = 1;
            kZsFactor.CurrentValue = 0;
            VMemoryDuration.CurrentValue = 200;

            #region V1321 changes
            KNRNRPhZ0.CurrentValue = 1;
            ThetaXNXPhZ1.CurrentValue = 0;
            #endregion

            OperatingMode = EOperatingMode.Tripping;

            #region V1321 changes
            ResidualCompMode = EResidualCompMode.KN;
            ((TolerancesPercent)AmplitudeTolerances).Minus.CurrentValue = 5;
            ((TolerancesPercent)AmplitudeTolerances).Plus.CurrentValue = 5;
            ((TolerancesPercent)TimeTolerances).Minus.CurrentValue = 10;
            ((TolerancesPercent)TimeTolerances).Plus.CurrentValue = 10;
            #endregion
            Converters = ParentFaultFunction.Converters;
        }
        #region V1321 changes
        /// <summary>
        /// dValue1 and dValue2 receive the stored pair converted from eOldRCMode to eNewRCMode. The
        /// same mode returns the pair unchanged, conversions between Rn/Rph and Z0/Z1 go through
        /// Kn, and any other mode gives 0 and 0. The line impedance is read before the switch, so
        /// ParentSpec.ParentFunction has to be a RelayFunctionImpedance even when no conversion is
        /// needed.
        /// </summary>
        public void FindResidualCompensation(EResidualCompMode eOldRCMode, EResidualCompMode eNewRCMode, 
            out double dValue1, out double dValue2)
        {
            double dKnRnRph = KNRNRPhZ0.CurrentValue;
            double dThetaXNXph = ThetaXNXPhZ1.CurrentValue;
            double dLineImpedance = ((RelayFunctionImpedance)ParentSpec.ParentFunction).Z1LineImpedance.CurrentValue1;
            // CharacteristicAngle serves as the line angle in the Rn/Rph conversions.
            double dLineAngle = CharacteristicAngle.CurrentValue;
            switch (eOldRCMode)
            {
                case EResidualCompMode.KN:
                    switch(eNewRCMode)
                    {
                        case EResidualCompMode.KN:
                            dValue1 = dKnRnRph;
                            dValue2 = dThetaXNXph;
                            break;
                        case EResidualCompMode.RN_RPh_XN_XPh:
                            CalculateKnToRnRph(dKnRnRph, dThetaXNXph, dLineImpedance, dLineAngle, out dValue1, out dValue2);
                            break;
                        case EResidualCompMode.Z0_Z1:
                            CalculateKnToZ0Z1(dKnRnRph, dThetaXNXph, out dValue1, out dValue2);
                            break;
                        default:
                            dValue1 = 0.0;
                            dValue2 = 0.0;
                            break;
                    }
                    break;
                case EResidualCompMode.RN_RPh_XN_XPh:
                    switch (eNewRCMode)
                    {
                        case EResidualCompMode.KN:
                            CalculateRnRphToKn(dKnRnRph, dThetaXNXph, dLineImpedance, dLineAngle, out dValue1, out dValue2);
                            break;
                        case EResidualCompMode.RN_RPh_XN_XPh:
                            dValue1 = dKnRnRph;
                            dValue2 = dThetaXNXph;
                            break;
                        case EResidualCompMode.Z0_Z1:
                            double dKn, dTheta;
                            CalculateRnRphToKn(dKnRnRph, dThetaXNXph, dLineImpedance, dLineAngle, out dKn, out dTheta);
                            CalculateKnToZ0Z1(dKn, dTheta, out dValue1, out dValue2);
                            break;
                        default:
                            dValue1 = 0.0;
                            dValue2 = 0.0;
                            break;
                    }
                    break;
                case EResidualCompMode.Z0_Z1:
                    switch (eNewRCMode)
                    {
                        case EResidualCompMode.KN:
                            CalculateZ0Z1ToKn(dKnRnRph, dThetaXNXph, out dValue1, out dValue2);
                            break;
                        case EResidualCompMode.RN_RPh_XN_XPh:
                            double dKn, dTheta;
                            CalculateZ0Z1ToKn(dKnRnRph, dThetaXNXph, out dKn, out dTheta);
                            CalculateKnToRnRph(dKn, dTheta, dLineImpedance, dLineAngle,
                                out dValue1, out dValue2);
                            break;
                        case EResidualCompMode.Z0_Z1:
                            dValue1 = dKnRnRph;
                            dValue2 = dThetaXNXph;
                            break;
                        default:
                            dValue1 = 0.0;
                            dValue2 = 0.0;
                            break;
                    }
                    break;
                default:
                    dValue1 = 0.0;
                    dValue2 = 0.0;
                    break;
            }
        }


        public double GetResidualCompensation1(EResidualCompMode eRCMode)
        {
            double dValue, dValue2;
            // Always converts from the current ResidualCompMode; GetResidualCompensation2 repeats
            // the whole conversion to get the second value.
            FindResidualCompensation(ResidualCompMode, eRCMode, out dValue, out dValue2);
            return dValue;
        }

        public double GetResidualCompensation2(EResidualCompMode eRCMode)
        {
            double dValue, dValue2;
            FindResidualCompensation(ResidualCompMode, eRCMode, out dValue, out dValue2);
            return dValue2;
        }

        public void UpdateCharAngle(ZoneElementBase oZone, double dNewValue)
        {
            // Also clears any formula on CharacteristicAngle; because that angle is the line angle
            // for residual conversions, later Rn/Rph results change with it.
            CharacteristicAngle.SetCurrentValueAndClearFormula(dNewValue);
        }
        #endregion
    }
}
