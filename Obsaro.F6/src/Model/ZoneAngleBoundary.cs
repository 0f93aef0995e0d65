/*
 * Models zone boundary pieces: infinite lines, rays, finite line segments, and circles that may be
 * limited to an angle range. For these pieces it finds crossings, tests whether a point lies
 * within a piece's limits, and builds plot annotations while widening coordinate ranges. Each
 * intersection request dispatches on the other piece's type, and circle methods hand line pairs to
 * the line code. That code solves on the full line or circle, then either filters by
 * IsWithinBounds or picks one candidate with help from an optional previous point. Points keep the
 * horizontal coordinate in R and the vertical one in X, as the cosine and sine terms show, and all
 * angles are in degrees.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Iocomp.Classes;
using Iocomp.Instrumentation;
using static Obsaro.Util.Complex;

namespace Obsaro.F6.Model
    {
    /// <summary>
    /// Base of every boundary piece. By default it accepts any point and draws nothing, and it
    /// supplies the angle helpers used by the subclasses.
    /// </summary>
    public abstract class BoundarySegment
        {
        /// <summary>
        /// One tolerance serves three purposes: distances between points, a near-zero discriminant,
        /// and a margin in degrees on arc limits.
        /// </summary>
        public const double FUDGE_FACTOR = 0.000001;

        public int SegmentIndex { get; internal set; }

        protected BoundarySegment()
            {
            // -1 marks a piece with no assigned index. MakeDrawingSegment copies whatever value is
            // here into the piece it creates.
            SegmentIndex = -1;
            }

        /// <summary>
        /// Returns every crossing found, which may be an empty list but is never null.
        /// </summary>
        public abstract List<CartesianPoint> IntersectionsWith(BoundarySegment oOther);

        /// <summary>
        /// Returns a single crossing or null. oPrevious is a point already passed, used to choose
        /// between two candidates.
        /// </summary>
        public abstract CartesianPoint IntersectionWith(BoundarySegment oOther, CartesianPoint oPrevious = null);

        public abstract BoundarySegment MakeDrawingSegment(CartesianPoint oStart, CartesianPoint oEnd);

        public PlotAnnotationOutlineBase MakePlotAnnotation()
            {
            // The ranges start at zero and are thrown away, so callers of this overload get only
            // the annotation.
            double dDummy1 = 0, dDummy2 = 0, dDummy3 = 0, dDummy4 = 0;
            return MakePlotAnnotation(ref dDummy1, ref dDummy3, ref dDummy2, ref dDummy4);
            }
        public virtual bool IsWithinBounds(CartesianPoint oPoint)
            {
            return true;
            }


        public virtual PlotAnnotationOutlineBase MakePlotAnnotation(ref double dMinX, ref double dMaxX, ref double dMinY, ref double dMaxY)
            {
            return null;
            }

        /// <summary>
        /// True when dAngle lies on the counterclockwise sweep from dStart to dEnd. Equal start and
        /// end cover the whole circle. For example, start 350 and end 10 cover 5 but not 180.
        /// </summary>
        public static bool AngleIsBetween(double dAngle, double dStart, double dEnd)
            {
            dAngle = Polar.Deg.Normalize(dAngle);
            dStart = Polar.Deg.Normalize(dStart);
            dEnd = Polar.Deg.Normalize(dEnd);

            // Pushing the end a turn past the start makes the sweep run counterclockwise,
            // including across 0, and makes equal ends span a full 360.
            if (dEnd <= dStart)
                dEnd += 360;

            // An angle below the start can still fall on a wrapped sweep, so it is compared one
            // turn up.
            if (dStart <= dAngle)
                return dEnd >= dAngle;

            return dEnd >= dAngle + 360;
            }
        /// <summary>
        /// Gives the smaller separation of two angles, from 0 to 180. For example, 350 and 10 give
        /// 340, which wraps to -20, and the result is 20.
        /// </summary>
        protected static double AngleDiff(double dAngle1, double dAngle2)
            {
            double dDiff = dAngle1 - dAngle2;
            // C#'s % keeps the sign of the dividend, so both wrap checks below are needed.
            dDiff = dDiff % 360;
            if (dDiff > 180)
                dDiff -= 360;
            if (dDiff <= -180)
                dDiff += 360;
            return Math.Abs(dDiff);
            }
        }

    /// <summary>
    /// An infinite line through Point in direction Angle. The subclasses narrow it by overriding
    /// IsWithinBounds.
    /// </summary>
    public class BoundaryLine : BoundarySegment
        {
        [XmlElement("cartesian-point", typeof(CartesianPoint))]
        [XmlElement("polar-point", typeof(PolarPoint))]
        public CoordinatePoint Point { get; set; }
        [XmlAttribute("angle")]
        public double Angle { get; set; }

        public BoundaryLine()
            {
            }
        public BoundaryLine(ECoordinateType eType)
            {
            Point = CoordinatePoint.MakePoint(eType);
            }
		/// <summary>
		/// Any piece that is not a line is cast to BoundaryCircle, so a piece of another type
		/// throws InvalidCastException.
		/// </summary>
		public override List<CartesianPoint> IntersectionsWith(BoundarySegment oOther)
            {
            List<CartesianPoint> cRet;
            if (oOther is BoundaryLine)
                cRet = IntersectionsWithLine((BoundaryLine)oOther);
            else // Arc or Circle.
                cRet = IntersectionsWithArc((BoundaryCircle)oOther);
            return cRet;
            }
        public override CartesianPoint IntersectionWith(BoundarySegment oOther, CartesianPoint oPrevious = null)
            {
            CartesianPoint cRet;
            if (oOther is BoundaryLine)
                cRet = IntersectionWithLine((BoundaryLine)oOther);
            else // Arc or Circle.
                cRet = IntersectionWithArc((BoundaryCircle)oOther, oPrevious);
            return cRet;
            }

        /// <summary>
        /// Writes each line as X = m·(R − R0) + X0 with m = tan(Angle), and solves for the shared
        /// R. It returns zero or one point, never two.
        /// </summary>
        List<CartesianPoint> IntersectionsWithLine(BoundaryLine oOther)
            {
            bool bOtherVertical = IsVertical(oOther.Angle);
            // A vertical line has no usable slope, so the roles swap and the other line's slope is
            // used instead. Two vertical lines give no point, even when they coincide.
            if (IsVertical(Angle))
                {
                if (bOtherVertical)
                    return new List<CartesianPoint>();
                return oOther.IntersectionsWithLine(this);
                }
            CartesianPoint cThisPoint = Point.ToCartesian();
            CartesianPoint cThatPoint = oOther.Point.ToCartesian();
            // The local names are crossed: the "Y" variables hold the R coordinate and the "X"
            // variables hold the X coordinate.
            double dThisY = cThisPoint.R;
            double dThisX = cThisPoint.X;
            double dThatY = cThatPoint.R;
            double dThatX = cThatPoint.X;
            double dThisAngle = Angle * Math.PI / 180;
            double dThatAngle = oOther.Angle * Math.PI / 180;
            double dThisM = Math.Tan(dThisAngle);
            double dThatM = 0;

            double dX;
            if (bOtherVertical)
                {
                dX = dThatY;
                }
            else
                {
                dThatM = Math.Tan(dThatAngle);
                // Equating the two line equations gives R·(m1 − m2) = X2 − X1 + m1·R1 − m2·R2. For
                // example, this line at (0,0) at 45° and the other at (2,0) at 135° give 2/(1 −
                // (−1)) = 1, so the point is R 1, X 1.
                double dYInt = dThatX - dThisX + (dThisM * dThisY) - (dThatM * dThatY);
                // The slopes are compared exactly. Equal slopes with a zero numerator mean the
                // lines coincide, and the other line's R is then taken as the point.
                if (dThisM == dThatM)
                    {
                    if (dYInt != 0)
                        // The lines are parallel, so they don't intersect.
                        return new List<CartesianPoint>();
                    dX = dThatY;  // May as well be a copy of thatY.  I can break this coincidence later
                    }
                else
                    dX = dYInt / (dThisM - dThatM);
                }
            double dY;
            // The other line's equation is used only when R equals this line's own start R and the
            // other line is not vertical. Every other case uses this line's equation, which also
            // covers a vertical other line.
            if (dX == dThisY && !bOtherVertical)
                dY = dThatM * (dX - dThatY) + dThatX;
            else
                dY = dThisM * (dX - dThisY) + dThisX;
            CartesianPoint cPoint = new CartesianPoint()
            {
                R = dX,
                X = dY,
            };
            // The crossing must lie within the limits of both pieces, so rays and segments reject
            // points outside their extent.
            if (double.IsNaN(dX) || double.IsNaN(dY) || !IsWithinBounds(cPoint) || !oOther.IsWithinBounds(cPoint))
                // The point we've come up with is outside the bounds of at least one of the segments.
                return new List<CartesianPoint>();
            return new List<CartesianPoint>() { cPoint };
            }
        CartesianPoint IntersectionWithLine(BoundaryLine oOther)
            {
            List<CartesianPoint> cIntersects = IntersectionsWithLine(oOther);
            return cIntersects.Count == 0 ? null : cIntersects[0];
            }
		/// <summary>
		/// Intersects this line with the other piece's full circle and ignores that piece's start
		/// and end angles. Choosing among the points and checking them against bounds is left to
		/// the callers.
		/// </summary>
		private List<CartesianPoint> IntersectionsWithArc(BoundaryCircle oOther)
            {
            CartesianPoint cThisPoint = Point.ToCartesian();
            CartesianPoint cCenter = oOther.Center.ToCartesian();

            double dCenterY = cCenter.R;
            double dCenterX = cCenter.X;
            double dRadius = oOther.Radius;

            double dThisY = cThisPoint.R;
            double dThisX = cThisPoint.X;

            CartesianPoint cP1 = new CartesianPoint();
            CartesianPoint cP2 = new CartesianPoint();
            // For a vertical line, R is fixed, and X = centre X ± √(r² − (R − centre R)²).
            if (IsVertical(Angle))
                {
                double dDistFromCenter = dThisY - dCenterY;
                double dRemainingValue = dRadius * dRadius - dDistFromCenter * dDistFromCenter;
                if (dRemainingValue < 0)
                    return new List<CartesianPoint>();
                double dRemaining = Math.Sqrt(dRemainingValue);
                cP1.R = dThisY;
                cP1.X = dCenterX + dRemaining;
                if (dRemaining == 0)
                    cP2 = null;
                else
                    {
                    cP2.R = dThisY;
                    cP2.X = dCenterX - dRemaining;
                    }
                }
            else
                {
                // Substituting the line equation into (R − Rc)² + (X − Xc)² = r² gives a quadratic
                // in R with A = m² + 1. B and C fold in the line's offset from the centre.
                double dM = Math.Tan(Angle * Math.PI / 180);
                double dXDist = dThisX - dCenterX;

                double dA = dM * dM + 1;
                double dB = 2 * (dM * (dXDist - (dM * dThisY)) - dCenterY);
                double dC = (dXDist * dXDist) - (dRadius * dRadius) - 2 * dM * dThisY * dXDist + (dCenterY * dCenterY) + (dM * dM) * (dThisY * dThisY);

                double dDiscriminant = (dB * dB - 4 * dA * dC);
                // A discriminant that is negative only by rounding is treated as a tangent, so a
                // line that just touches the circle still yields its single point.
                if (dDiscriminant < 0)
                    {
                    if (dDiscriminant > -FUDGE_FACTOR)
                        dDiscriminant = 0;
                    else
                        return new List<CartesianPoint>();
                    }
                double dY1 = (-dB + Math.Sqrt(dDiscriminant)) / (2 * dA);
                double dX1 = dM * (dY1 - dThisY) + dThisX;
                cP1.R = dY1;
                cP1.X = dX1;
                // A zero discriminant is a tangent and yields only one point.
                if (dDiscriminant == 0)
                    cP2 = null;
                else
                    {
                    double dY2 = (-dB - Math.Sqrt(dDiscriminant)) / (2 * dA);
                    double dX2 = dM * (dY2 - dThisY) + dThisX;
                    cP2.R = dY2;
                    cP2.X = dX2;
                    }
                }
            // Points with NaN coordinates are dropped one by one, so the list returned may hold
            // zero, one or two points.
            if (double.IsNaN(cP1.X) || double.IsNaN(cP1.R))
                cP1 = null;
            if (cP2 != null)
                {
                if (double.IsNaN(cP2.X) || double.IsNaN(cP2.R))
                    cP2 = null;
                }
            if (cP1 == null && cP2 == null)
                return new List<CartesianPoint>();
            if (cP2 == null)
                return new List<CartesianPoint>() { cP1 };
            if (cP1 == null)
                return new List<CartesianPoint>() { cP2 };
            return new List<CartesianPoint>() { cP1, cP2 };
            }
        /// <summary>
        /// Picks one crossing with a circle. First it avoids the point just passed. Next it prefers
        /// the point inside both pieces' bounds. With no previous point and both points valid, it
        /// returns the one with the larger absolute polar Z.
        /// </summary>
        CartesianPoint IntersectionWithArc(BoundaryCircle oOther, CartesianPoint oPrevious)
            {
            List<CartesianPoint> cIntersect = IntersectionsWithArc(oOther);
            if (cIntersect.Count == 0)
                return null;
            CartesianPoint cP1 = cIntersect[0];
            // With only one crossing, both candidates are the same point, so every branch below
            // returns that point or null.
            CartesianPoint cP2 = cIntersect.Count == 1 ? cP1 : cIntersect[1];
            // A candidate within tolerance of oPrevious was already passed, so the other candidate
            // is returned.
            if (oPrevious != null && oPrevious.DistanceTo(cP1) < FUDGE_FACTOR)
                return cP2;
            if (oPrevious != null && oPrevious.DistanceTo(cP2) < FUDGE_FACTOR)
                return cP1;

            bool bP1Valid = IsWithinBounds(cP1) && oOther.IsWithinBounds(cP1);
            bool bP2Valid = IsWithinBounds(cP2) && oOther.IsWithinBounds(cP2);
            if (bP1Valid && !bP2Valid)
                return cP1;
            if (!bP1Valid && bP2Valid)
                return cP2;
            if (!bP1Valid && !bP2Valid)
                {
                // When neither point is in bounds, a BoundaryArc gives null. Any other circle
                // gives the point whose angle is closest to one of its end angles.
                if (oOther is BoundaryArc)
                    return null;
                double dDist1 = oOther.AngleToBounds(cP1);
                double dDist2 = oOther.AngleToBounds(cP2);
                if (dDist1 < dDist2) return cP1;
                return cP2;
                }
            // Otherwise, both are valid.
            // The closer one is the one we've already passed.
            if (oPrevious == null)
                return Math.Abs(cP1.ToPolar().Z) < Math.Abs(cP2.ToPolar().Z) ? cP2 : cP1;
            // The arc gives us the problem that we have two valid points.  Use the angle to determine which is correct.
            double dAngle1 = cP1.ToPolar().Theta;
            // When both points are valid, the code takes the one met first going counterclockwise
            // from the previous point's angle. The sweep starts 1° past that angle so the previous
            // point itself is not found again.
            double dAngle2 = cP2.ToPolar().Theta;
            double dPrevAngle = oPrevious.ToPolar().Theta;
            if (AngleIsBetween(dAngle2, dPrevAngle + 1, dAngle1))
                return cP2;
            return cP1;
            }
        /// <summary>
        /// The angle is compared exactly, so 90.0000001 counts as not vertical and goes through the
        /// tangent path.
        /// </summary>
        static bool IsVertical(double dAngle)
            {
            return dAngle == 90 || dAngle == 270 || dAngle == -90 || dAngle == -270;
            }

        /// <summary>
        /// Builds a Cartesian line segment from oStart to oEnd that carries this piece's
        /// SegmentIndex. A null start means this line's Point.
        /// </summary>
        public override BoundarySegment MakeDrawingSegment(CartesianPoint oStart, CartesianPoint oEnd)
            {
            BoundaryLineSegment oNewLine = new BoundaryLineSegment(ECoordinateType.Cartesian)
                {
                SegmentIndex = this.SegmentIndex
                };
            // The cast depends on MakePoint(Cartesian) yielding a CartesianPoint. The start is
            // then written into that point in place.
            CartesianPoint cStart = (CartesianPoint)oNewLine.Point;

            if (oStart == null)
                oStart = Point.ToCartesian();
            // With no end given, only a line segment can derive one, from its Length. A plain line
            // or ray returns null.
            if (oEnd == null)
                {
                BoundaryLineSegment oThisLine = this as BoundaryLineSegment;
                if (oThisLine == null)
                    return null;
                oEnd = new CartesianPoint()
                    {
                    R = oThisLine.Point.ToCartesian().R + oThisLine.Length * Math.Cos(Angle * Math.PI / 180),
                    X = oThisLine.Point.ToCartesian().X + oThisLine.Length * Math.Sin(Angle * Math.PI / 180),
                    };
                }
            cStart.X = oStart.X;
            cStart.R = oStart.R;
            // Angle and length are recomputed from the two points. The new direction therefore
            // follows the order of start and end, not this line's Angle.
            oNewLine.Angle = oStart.AngleTo(oEnd);
            oNewLine.Length = oStart.DistanceTo(oEnd);
            return oNewLine;
            }

        /// <summary>
        /// Tests, for the region this line bounds, whether the candidate line's crossing with this
        /// line is cut away relative to oPoint. Returns false when this line misses oLine2, or when
        /// the two crossings differ in polar angle by more than the tolerance.
        /// </summary>
        public bool Clip(CoordinatePoint oPoint, BoundaryLine oLine2, BoundaryLine oCandidate)
            {
            CartesianPoint cInt = this.IntersectionWith(oLine2, null);
            if (cInt == null)
                // Totally irrelevant.
                return false;
            // The region the line bounds extends from -infinity to the intersection, only which direction depends on where the oPoint is.
            PolarPoint pInt = cInt.ToPolar();
            PolarPoint pCand = this.IntersectionWith(oCandidate, null)?.ToPolar();
            // If this line never meets the candidate, the result is true.
            if (pCand == null)
                // Relation to the candidate line is of no predictive value.  It's not relevant.
                return true;
            if (Math.Abs(pInt.Theta - pCand.Theta) > BoundarySegment.FUDGE_FACTOR)
                // Candidate is irrelevant.
                return false;

            // The line is cut unless they are on the same side.
            double dDistAfter = oPoint.DistanceTo(pCand) + pCand.DistanceTo(pInt);
            // The two distances match only when the candidate crossing lies on the straight path
            // from oPoint to the oLine2 crossing. A true result therefore means it lies off that
            // path.
            double dDistBefore = oPoint.DistanceTo(pInt);
            return Math.Abs(dDistAfter - dDistBefore) > FUDGE_FACTOR;
            }
		/// <summary>
		/// Gives the signed perpendicular distance from the origin to the line, Z·sin(Theta −
		/// Angle). For example, a point at Z 2 and Theta 90 on a line at angle 0 gives 2.
		/// </summary>
		public double DistanceFromOrigin()
			{
			PolarPoint pPolar = this.Point.ToPolar();
			double dDeltaR = pPolar.Theta - this.Angle;
			double dDist = pPolar.Z * Math.Sin(dDeltaR * Math.PI / 180); // in polar, distance from origin direct is r * sin(delta r)
			return dDist;
			}

		}

    /// <summary>
    /// A half-line that starts at Point and runs in direction Angle.
    /// </summary>
    public class BoundaryRay : BoundaryLine
        {
        public BoundaryRay()
            {
            }
        public BoundaryRay(ECoordinateType eType) : base(eType)
            {
            }

        public override bool IsWithinBounds(CartesianPoint oPoint)
            {
            // The start point itself counts, even though its direction to itself is undefined.
            if (Point.DistanceTo(oPoint) <= FUDGE_FACTOR)
                return true;
            // Accepts any point whose direction from the start is within 90° of Angle, that is,
            // the half-plane ahead of the start. Points passed in are expected to lie on the line
            // already.
            return AngleIsBetween(Point.AngleTo(oPoint), Angle - 90, Angle + 90);
            }
        }

    /// <summary>
    /// A segment of Length from Point along Angle.
    /// </summary>
    public class BoundaryLineSegment : BoundaryRay
        {
        [XmlAttribute("length")]
        public double Length { get; set; }
        public BoundaryLineSegment()
            {
            }
        public BoundaryLineSegment(ECoordinateType eType) : base(eType)
            {
            }

        /// <summary>
        /// Draws the segment from its start to its far end. The ranges only widen, so they take
        /// both endpoints.
        /// </summary>
        public override PlotAnnotationOutlineBase MakePlotAnnotation(ref double dMinX, ref double dMaxX, ref double dMinY, ref double dMaxY)
            {
            PlotAnnotationLine oLine = new PlotAnnotationLine();
            CartesianPoint cPoint = Point.ToCartesian();
            double dAngle = Angle * Math.PI / 180;
            oLine.Point1X = cPoint.R;
            oLine.Point1Y = cPoint.X;
            oLine.Point2X = cPoint.R + Length * Math.Cos(dAngle);
            oLine.Point2Y = cPoint.X + Length * Math.Sin(dAngle);
            dMinX = Math.Min(dMinX, oLine.Point1X);
            dMinX = Math.Min(dMinX, oLine.Point2X);
            dMaxX = Math.Max(dMaxX, oLine.Point1X);
            dMaxX = Math.Max(dMaxX, oLine.Point2X);
            dMinY = Math.Min(dMinY, oLine.Point1Y);
            dMinY = Math.Min(dMinY, oLine.Point2Y);
            dMaxY = Math.Max(dMaxY, oLine.Point1Y);
            dMaxY = Math.Max(dMaxY, oLine.Point2Y);
            return oLine;
            }
        /// <summary>
        /// A point must lie ahead of the start and also ahead of the far end looking back. For
        /// example, with start (0,0), angle 0 and length 5, R 3 passes both tests and R 6 fails the
        /// second.
        /// </summary>
        public override bool IsWithinBounds(CartesianPoint oPoint)
            {
            if (!base.IsWithinBounds(oPoint))
                return false;
            // The other extremity of this line is the starting point plus the length at the angle.
            BoundaryRay oDummy = new BoundaryRay(ECoordinateType.Cartesian);
            CartesianPoint cThis = Point.ToCartesian();
            CartesianPoint cOther = (CartesianPoint)oDummy.Point;
            double dAngle = Angle * Math.PI / 180;
            cOther.R = cThis.R + Length * Math.Cos(dAngle);
            cOther.X = cThis.X + Length * Math.Sin(dAngle);
            // The reversed ray starts at the far end and points back along the segment toward the
            // start.
            oDummy.Angle = Angle + 180;

            return oDummy.IsWithinBounds(oPoint);
            }
        }
    /// <summary>
    /// A circle with Center and Radius. Equal StartAngle and EndAngle make it whole; otherwise it
    /// is the counterclockwise arc from start to end.
    /// </summary>
    public class BoundaryCircle : BoundarySegment
        {
        [XmlElement("cartesian-center", typeof(CartesianPoint))]
        [XmlElement("polar-center", typeof(PolarPoint))]
        public CoordinatePoint Center { get; set; }
        [XmlAttribute("radius")]
        public double Radius { get; set; }
        [XmlAttribute("start-angle")]
        public double StartAngle { get; set; }
        [XmlAttribute("end-angle")]
        public double EndAngle { get; set; }

        public BoundaryCircle()
            {
            }
        public BoundaryCircle(ECoordinateType eType)
            {
            Center = CoordinatePoint.MakePoint(eType);
            }

		/// <summary>
		/// Line crossings use the line's code so that both orders give the same result.
		/// </summary>
		public override List<CartesianPoint> IntersectionsWith(BoundarySegment oOther)
            {
            if (oOther is BoundaryLine)
                return oOther.IntersectionsWith(this);
            return IntersectionsWithArc((BoundaryCircle)oOther);
            }
        /// <summary>
        /// For circle pairs, oPrevious is ignored and the first crossing found is returned.
        /// </summary>
        public override CartesianPoint IntersectionWith(BoundarySegment oOther, CartesianPoint oPrevious = null)
            {
            if (oOther is BoundaryLine)
                return oOther.IntersectionWith(this, oPrevious);
            return IntersectionWithArc((BoundaryCircle)oOther);
            }
        /// <summary>
        /// For example, centre (0,0), radius 2 and angle 90 give R ≈ 0 and X 2.
        /// </summary>
        public CartesianPoint PointAtAngle(double dAngle)
            {
            CartesianPoint cCenter = Center.ToCartesian();
            dAngle *= (Math.PI / 180);
            double dX = cCenter.R + Radius * Math.Cos(dAngle);
            double dY = cCenter.X + Radius * Math.Sin(dAngle);
            return new CartesianPoint()
                {
                R = dX,
                X = dY,
                };
            }

        /// <summary>
        /// An arc annotation is placed by its centre and sized by its diameter; equal start and
        /// end angles give the whole circle. The ranges take the ends of the arc and every axis
        /// direction it passes.
        /// </summary>
        public override PlotAnnotationOutlineBase MakePlotAnnotation(ref double dMinX, ref double dMaxX, ref double dMinY, ref double dMaxY)
            {
            CartesianPoint cCenter = Center.ToCartesian();
            // The sweep wraps when the end is below the start. For example, start 300 and end 60
            // give a sweep of 120.
            double dSweep = EndAngle - StartAngle;
            if (dSweep <= 0)
                dSweep += 360;
            PlotAnnotationArc oArc = new PlotAnnotationArc();
            oArc.X = cCenter.R;
            oArc.Y = cCenter.X;
            oArc.Width = oArc.Height = 2 * Radius;
            oArc.StartAngle = StartAngle;
            oArc.SweepAngle = dSweep;
            foreach (double dAngle in new[] { StartAngle, EndAngle, 0, 90, 180, 270 })
                {
                if (StartAngle != EndAngle && !AngleIsBetween(dAngle, StartAngle, EndAngle))
                    continue;
                CartesianPoint oPoint = PointAtAngle(dAngle);
                dMinX = Math.Min(dMinX, oPoint.R);
                dMaxX = Math.Max(dMaxX, oPoint.R);
                dMinY = Math.Min(dMinY, oPoint.X);
                dMaxY = Math.Max(dMaxY, oPoint.X);
                }
            return oArc;
            }
        /// <summary>
        /// Circle-to-circle crossings, found with the law of cosines. The arc limits of both
        /// circles are ignored.
        /// </summary>
        List<CartesianPoint> IntersectionsWithArc(BoundaryCircle oOther)
            {
            CartesianPoint cCenter1 = Center.ToCartesian();
            CartesianPoint cCenter2 = oOther.Center.ToCartesian();
            double dCenter1Y = cCenter1.R;
            double dCenter1X = cCenter1.X;
            double dRadius1 = Radius;
            double dCenter2Y = cCenter2.R;
            double dCenter2X = cCenter2.X;
            double dRadius2 = oOther.Radius;

            double deltaX = dCenter2X - dCenter1X;
            double deltaY = dCenter2Y - dCenter1Y;
            // Concentric circles return nothing, even when their radii are equal.
            if (deltaX == 0 && deltaY == 0)
                return new List<CartesianPoint>();
            // Atan2 takes the X difference as its sine term and the R difference as its cosine
            // term, which gives the direction from this centre to the other's.
            double d = Math.Atan2(deltaX, deltaY);
            double dDist = Math.Sqrt(deltaX * deltaX + deltaY * deltaY);
            // Circles too far apart, or one lying wholly inside the other, have no crossings.
            if (dDist > dRadius1 + dRadius2 || dDist < Math.Abs(dRadius1 - dRadius2))
                {
                // The circles don't intersect.
                return new List<CartesianPoint>();
                }
            // This is the half-angle at this centre between the two crossings. For example,
            // centres 2 apart with radii 2 and 2 give acos(0.5) = 60°, so the points lie at ±60°
            // from the centre line, at R 1 and X ±1.732.
            double dDeltaAngle = Math.Acos((dDist * dDist + dRadius1 * dRadius1 - dRadius2 * dRadius2) / (2 * dRadius1 * dDist));
            double dSolutionAngle1 = d + dDeltaAngle;
            double dSolutionAngle2 = d - dDeltaAngle;
            double dInt1X = dCenter1Y + dRadius1 * Math.Cos(dSolutionAngle1);
            double dInt1Y = dCenter1X + dRadius1 * Math.Sin(dSolutionAngle1);
            CartesianPoint cInt1 = new CartesianPoint()
            {
                R = dInt1X,
                X = dInt1Y,
            };
            // An exactly zero angle means the circles touch, and only one point is returned.
            if (dDeltaAngle == 0)
                return new List<CartesianPoint>() { cInt1 };
            double dInt2X = dCenter1Y + dRadius1 * Math.Cos(dSolutionAngle2);
            double dInt2Y = dCenter1X + dRadius1 * Math.Sin(dSolutionAngle2);
            CartesianPoint cInt2 = new CartesianPoint()
            {
                R = dInt2X,
                X = dInt2Y,
            };
            return new List<CartesianPoint>() { cInt1, cInt2 };
            }
        CartesianPoint IntersectionWithArc(BoundaryCircle oOther)
            {
            List<CartesianPoint> cIntersects = IntersectionsWith(oOther);
            return cIntersects.Count == 0 ? null : cIntersects[0];
            }


        /// <summary>
        /// Builds an arc between the angles of the two points, or this circle's own angles where a
        /// point is null. The order is chosen so that the arc covers the same side as this one. For
        /// example, with this arc at 0→90 and new ends 80 and 10, the new midpoint is 225. That is
        /// 180° from 45, so the ends swap to 10→80.
        /// </summary>
        public override BoundarySegment MakeDrawingSegment(CartesianPoint oStart, CartesianPoint oEnd)
            {
            BoundaryArc oNewArc = new BoundaryArc()
                {
                Center = this.Center.Copy(),
                Radius = this.Radius,
                SegmentIndex = this.SegmentIndex
                };
            double dStart = oStart == null ? StartAngle : CalculateAngle(oStart);
            double dEnd = oEnd == null ? EndAngle : CalculateAngle(oEnd);
            double dNewMidpoint = Midpoint(dStart, dEnd);
            double dMyMidpoint = Midpoint(StartAngle, EndAngle);
            // A full circle has no side to keep, so it keeps the given order.
            if (StartAngle == EndAngle || AngleDiff(dMyMidpoint, dNewMidpoint) <= 90)
                {
                oNewArc.StartAngle = dStart;
                oNewArc.EndAngle = dEnd;
                }
            else
                {
                oNewArc.StartAngle = dEnd;
                oNewArc.EndAngle = dStart;
                }
            return oNewArc;
            }
        /// <summary>
        /// Averages the two angles, then flips the result by 180 when the plain average falls
        /// outside the counterclockwise sweep. For example, 80 and 10 average to 45, which is
        /// outside 80→10, so the result becomes 225.
        /// </summary>
        double Midpoint(double dStart, double dEnd)
            {
            double dMid = (dStart + dEnd) / 2;
            if (!AngleIsBetween(dMid, dStart, dEnd))
                dMid += 180;
            return Polar.Deg.Normalize(dMid);
            }

        double CalculateAngle(CartesianPoint oPoint)
            {
            if (oPoint == null)
                return 0;
            return Center.AngleTo(oPoint);
            }
        /// <summary>
        /// Arcs use the tolerance as degrees on both ends, so a crossing that rounds just outside
        /// the arc is still accepted.
        /// </summary>
        public override bool IsWithinBounds(CartesianPoint oPoint)
            {
            if (StartAngle == EndAngle)
                {
                // A full circle.
                return true;
                }
            return AngleIsBetween(Center.AngleTo(oPoint),
                                  StartAngle - FUDGE_FACTOR,
                                  EndAngle + FUDGE_FACTOR);
            }

        /// <summary>
        /// Gives the separation in degrees, from 0 to 180, between the point's angle from the
        /// centre and the nearer end angle.
        /// </summary>
        internal double AngleToBounds(CartesianPoint oPoint)
            {
            double dAngle = Center.AngleTo(oPoint);
            double dDist0 = AngleDiff(StartAngle, dAngle);
            double dDist180 = AngleDiff(EndAngle, dAngle);
            return Math.Min(dDist0, dDist180);
            }
        }
    }
