/*
 * Combines two zone elements, held by reference and saved by id, into one bounds list. After
 * deserialization, the parent fault spec resolves the saved ids back into zone references.
 * FillBounds skips a zone that is null or whose enabled formula is false. With one zone left it
 * copies that zone's bounds. With both, it walks Zone1's drawing segments and splits a line
 * segment wherever it crosses a Zone2 circle twice.
 */
using System;
using System.Collections.Generic;
using Obsaro.FormulaEngine;
using System.Xml.Serialization;

namespace Obsaro.F6.Model
    {
    public class ZoneElementCompound : ZoneElementBase
        {
        [XmlIgnore]
        public ZoneElementBase Zone1 { get; set; }
        [XmlIgnore]
        public ZoneElementBase Zone2 { get; set; }
        /// <summary>
        /// The getter reads the live Zone1 reference, while the setter only stores a pending id.
        /// That id takes effect once PostProcessDeserialization runs.
        /// </summary>
        [XmlAttribute]
        public Guid Zone1Id
        {
            get {
              return GetID(Zone1);
            }
            set
            {
              m_oZone1Id = value;
            }
        }
        [XmlAttribute]
        public Guid Zone2Id
        {
            get {
              return GetID(Zone2);
            }
            set
            {
              m_oZone2Id = value;
            }
        }
        /// <summary>
        /// The setter copies into the existing holder instead of replacing it. The holders
        /// registered with their formula context in the constructor therefore stay the ones in use.
        /// </summary>
        [XmlElement]
        public FormulaHolder<bool> Zone1Enabled
        {
        get
          {
          return m_oZone1Enabled;
          }

        set
          {
          m_oZone1Enabled.CopyFrom(value);
          }
        }

        [XmlElement]
        public FormulaHolder<bool> Zone2Enabled
        {
        get
          {
          return m_oZone2Enabled;
          }

        set
          {
          m_oZone2Enabled.CopyFrom(value);
          }
        }

        [XmlAttribute]
        public EZoneCombination CombinationType { get; set; }

        public override EZoneElementType Type
            {
            get
                {
                return EZoneElementType.Compound;
                }
            }

        /// <summary>
        /// oParent must be an ImpedanceFaultSpec, or the cast throws. The pending ids are cleared
        /// once they are resolved.
        /// </summary>
        public override void PostProcessDeserialization(SerializationBase oRoot, SerializationBase oParent)
            {
            base.PostProcessDeserialization(oRoot, oParent);
            ImpedanceFaultSpec oSpec = (ImpedanceFaultSpec)oParent;
            Zone1 = oSpec.FindZoneById(m_oZone1Id);
            Zone2 = oSpec.FindZoneById(m_oZone2Id);
            m_oZone1Id = Guid.Empty;
            m_oZone2Id = Guid.Empty;
            }

        private Guid m_oZone1Id = Guid.Empty;
        private Guid m_oZone2Id = Guid.Empty;
        FormulaHolder<bool> m_oZone1Enabled = new FormulaHolder<bool>();
        FormulaHolder<bool> m_oZone2Enabled = new FormulaHolder<bool>();

        public ZoneElementCompound()
            {
            FormulaContextSupport.SetContexts(FormulaContext, new IFormulaOwner[] { m_oZone1Enabled, m_oZone2Enabled });
            }

        /// <summary>
        /// Adds to m_cBounds and never clears it here.
        /// </summary>
        protected override void FillBounds()
            {
            bool bFirstMissing = Zone1 == null || !Zone1Enabled.CurrentValue;
            bool bSecondMissing = Zone2 == null || !Zone2Enabled.CurrentValue;
            if (bFirstMissing && bSecondMissing)
                return;
            else if (bFirstMissing)
                {
                // With one zone present, its Bounds are copied rather than its DrawingBounds.
                m_cBounds.AddRange(Zone2.Bounds);
                return;
                }
            else if (bSecondMissing)
                {
                m_cBounds.AddRange(Zone1.Bounds);
                return;
                }

            // Each drawing segment of Zone1 is compared with Zone2's: the first Zone2 segment that
            // cuts it in two puts its pieces in its place, and one that none cuts is added once;
            // Zone2's own segments are never added here.
            foreach (BoundarySegment oSeg1 in Zone1.DrawingBounds)
                {
                bool bCut = false;
                foreach (BoundarySegment oSeg2 in Zone2.DrawingBounds)
                    {
                    if (oSeg1 == null || oSeg2 == null)
                        continue;
                    List<CartesianPoint> cIntersections = oSeg1.IntersectionsWith(oSeg2);
                    // Only a line segment crossing a circle or arc twice is cut; a first segment
                    // that is an arc is kept whole, as one that is not cut.
                    if (cIntersections.Count == 2 && oSeg1 is BoundaryLineSegment)
                        {
                        // They intersect, so we need to break up the first segment into two segments.
                        BoundaryLineSegment oSeg1Line = (BoundaryLineSegment)oSeg1;
                        // Line-to-line crossings give at most one point, so two crossings mean
                        // oSeg2 is a circle or arc.
                        BoundaryCircle oSeg2Circle = (BoundaryCircle)oSeg2;

                        CartesianPoint oInt1 = cIntersections[0];
                        CartesianPoint oInt2 = cIntersections[1];

                        if (((BoundaryLine)oSeg1).Point.DistanceTo(oInt2) < ((BoundaryLine)oSeg1).Point.DistanceTo(oInt1))
                            {
                            // Make the first intersection the closer one to the line start.
                            oInt1 = cIntersections[1];
                            oInt2 = cIntersections[0];
                            }
                        // For example, a segment from R 0 along angle 0 with length 10, crossing a
                        // circle at R 3 and R 7, yields a first piece of length 3 and a last piece
                        // of 10 − 7 = 3.
                        double dOriginalLength = oSeg1Line.Point.DistanceTo(oInt1);


                        BoundaryLineSegment oAppend = new BoundaryLineSegment()
                        {
                            Point = oSeg1Line.Point,
                            Angle = oSeg1Line.Angle,
                            Length = dOriginalLength,
                        };
                        BoundaryArc oArc = new BoundaryArc()
                        {
                            Center = oSeg2Circle.Center.Copy(),
                            Radius = Math.Abs(oSeg2Circle.Radius),
                        };
                        double dStart = oArc.Center.AngleTo(oInt1);
                        double dEnd = oArc.Center.AngleTo(oInt2);
                        // Start and end are ordered so that the arc runs the counterclockwise way
                        // of at most 180° between the two crossings.
                        if (BoundarySegment.AngleIsBetween(dEnd, dStart, dStart + 180))
                            {
                            oArc.StartAngle = dStart;
                            oArc.EndAngle = dEnd;
                            }
                        else
                            {
                            oArc.StartAngle = dEnd;
                            oArc.EndAngle = dStart;
                            }
                        double dRemainingLength = oSeg1Line.Length - oSeg1Line.Point.DistanceTo(oInt2);
                        BoundaryLineSegment oAppend2 = new BoundaryLineSegment()
                        {
                            Point = oInt2,
                            Angle = oSeg1Line.Angle,
                            Length = dRemainingLength,
                        };
                        m_cBounds.Add(oAppend);
                        m_cBounds.Add(oArc);
                        m_cBounds.Add(oAppend2);
                        bCut = true;
                        // Only the first cutting Zone2 segment is used for each Zone1 segment.
                        break;
                        }
                    }
                if (!bCut && oSeg1 != null)
                    m_cBounds.Add(oSeg1);
                }
            }
        }
    }
