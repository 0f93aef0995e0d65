/*
 * Turns an ordered list of parsed line and arc geometry entities into a general zone element with
 * one segment per entity. Entities come in through addGeometryEntity and sit in one list that
 * showShape, convertFormulas and getObsaroShape all walk. For each line or arc, getObsaroShape
 * decides whether the reference point is Cartesian or polar, then copies the tagged values into
 * the segment's formula holders. Formulas are copied as they stand when getObsaroShape runs, so
 * convertFormulas has to run first if the segments are to hold rewritten references.
 */
using System;
using System.Collections.Generic;

using Obsaro.FormulaEngine;


namespace Obsaro.F6.Model
{
    /// <summary>
    /// A free-form shape made of line and arc segments, kept in input order.
    /// </summary>
    class xRIOParserGenericShape:xRIOParserZoneShape
    {

        

        public xRIOParserGenericShape() 
        {
            // The shape type is the only thing the constructor sets, and showShape prints it as
            // the header.
            this.ShapeType = xRIOParserZoneShape.xRIOShapeEnum.SHAPE;
        }

        override public void showShape(ref string outString, string spacer)
        {
            outString += spacer + "Shape\t" + ShapeType;
            outString += Environment.NewLine;
            string tempSpacer = spacer + "\t";
            // Shape parameters are indented one tab deeper than the header.
            foreach (KeyValuePair<string, xRIOParsedEntity> entry in theShapeParameters)
            {
                entry.Value.showObject(ref outString, tempSpacer);
            }
            outString += Environment.NewLine;

            foreach (xRIOParsedGeometryEntity geomentry in theGeometry)
            {
                // Geometry entities get the caller's spacer, not tempSpacer, so their output
                // starts at the same level as the "Shape" header.
                geomentry.showShape(ref outString, spacer);
            }
        }


        public void addGeometryEntity(xRIOParsedGeometryEntity inEntity)
        {
            theGeometry.Add(inEntity);
        }

        public override void convertFormulas(xRIOToObsaroFormulaConverter inConverter)
        {
            // The base rewrites theShapeParameters, and this loop then rewrites each geometry
            // entity's own formulas in list order.
            base.convertFormulas(inConverter);
            foreach (xRIOParsedGeometryEntity theGeom in theGeometry)
            {
                theGeom.convertFormulas(inConverter);
            }
        }

        override public ZoneElementBase getObsaroShape()
        {
            ZoneElementGeneral theGenericShape = new ZoneElementGeneral();
            FormulaOwnerCollection<Segment> theSegmentList = theGenericShape.Segments;
            // Segments are added in input order, so the outline follows the order of the geometry
            // entities.
            foreach (xRIOParsedGeometryEntity theGeomEnt in theGeometry)
            {
                // RText starts out false for every entity, so a line or arc with neither a type
                // tag nor an X tag is built as polar.
                bool RText = false;
                switch (theGeomEnt.Type)
                {
                    case xRIOParsedGeometryEntity.GEOMETRY_ENTITY_TYPE.LINE:
                        SegmentLine line;
                        //Determine whether Polar or Rectangular
                        if (theGeomEnt.entityParameters.ContainsKey(xRIO_DEFINES.LINE_REFPOINT_TYPE_TAG))
                        {
                            // An explicit type tag takes priority over whether an X tag is
                            // present. For example, type "POLAR" with an X tag still gives polar.
                            // The CompareTo check is case-sensitive, so "cartesian" also selects
                            // polar.
                            RText = (theGeomEnt.entityParameters[xRIO_DEFINES.LINE_REFPOINT_TYPE_TAG].parameterValue.CompareTo("CARTESIAN") == 0);
                        }
                        else if (theGeomEnt.entityParameters.ContainsKey(xRIO_DEFINES.LINE_REFPOINT_X_TAG))
                        {
                            // With no type tag, the presence of an X tag alone is enough to choose
                            // Cartesian.
                            RText = true;
                        }
                        //create the object
                        if (RText)
                        {
                            line = new SegmentLine(ECoordinateType.Cartesian);
                            CartesianPointFormula theRefPoint = (CartesianPointFormula)line.Point;
                            // A Cartesian line needs both the R and X tags, and the polar branch
                            // needs both the angle and magnitude tags instead.
                            theGeomEnt.FillFormulaHolder(theRefPoint.R, xRIO_DEFINES.LINE_REFPOINT_R_TAG);
                            theGeomEnt.FillFormulaHolder(theRefPoint.X, xRIO_DEFINES.LINE_REFPOINT_X_TAG);
                            // Both forms need the angle tag; FillFormulaHolder throws when a tag
                            // is missing.
                            theGeomEnt.FillFormulaHolder(line.Angle, xRIO_DEFINES.LINE_ANGLE_TAG);

                        }
                        else
                        {
                            line = new SegmentLine(ECoordinateType.Polar);
                            PolarPointFormula theRefPoint = (PolarPointFormula)line.Point;
                            theGeomEnt.FillFormulaHolder(theRefPoint.Theta, xRIO_DEFINES.LINE_REFPOINT_ANGLE_TAG);
                            theGeomEnt.FillFormulaHolder(theRefPoint.Z, xRIO_DEFINES.LINE_REFPOINT_MAG_TAG);
                            theGeomEnt.FillFormulaHolder(line.Angle, xRIO_DEFINES.LINE_ANGLE_TAG);
                        }
                        // The segment is appended only after every fill has succeeded, so a throw
                        // from a missing tag leaves no half-built line in the list.
                        theSegmentList.Add(line);
                        break;
                    case xRIOParsedGeometryEntity.GEOMETRY_ENTITY_TYPE.ARC:
                        SegmentArc arc;
                        //Determine whether Polar or Rectangular
                        if (theGeomEnt.entityParameters.ContainsKey(xRIO_DEFINES.ARC_REFPOINT_TYPE_TAG))
                        {
                            // This uses the same selection rule as for lines, but with the arc
                            // tags: the type tag decides first, and an arc X tag is the fallback.
                            RText = (theGeomEnt.entityParameters[xRIO_DEFINES.ARC_REFPOINT_TYPE_TAG].parameterValue.CompareTo("CARTESIAN") == 0);
                        }
                        else if (theGeomEnt.entityParameters.ContainsKey(xRIO_DEFINES.ARC_REFPOINT_X_TAG))
                        {
                            RText = true;
                        }
                        //create the object
                        if (RText)
                        {
                            arc = new SegmentArc(ECoordinateType.Cartesian);
                            CartesianPointFormula theRefPoint = (CartesianPointFormula)arc.Center;
                            theGeomEnt.FillFormulaHolder(theRefPoint.R, xRIO_DEFINES.ARC_REFPOINT_R_TAG);
                            // A Cartesian arc sets only the centre and takes no angle of its own.
                            // Its extent comes from the start and end angles below.
                            theGeomEnt.FillFormulaHolder(theRefPoint.X, xRIO_DEFINES.ARC_REFPOINT_X_TAG);                           
                        }
                        else
                        {
                            arc = new SegmentArc(ECoordinateType.Polar);
                            PolarPointFormula theRefPoint = (PolarPointFormula)arc.Center;
                            theGeomEnt.FillFormulaHolder(theRefPoint.Z, xRIO_DEFINES.ARC_REFPOINT_MAG_TAG);
                            theGeomEnt.FillFormulaHolder(theRefPoint.Theta, xRIO_DEFINES.ARC_REFPOINT_ANGLE_TAG);
                        }
                        // The direction tag must be present or the lookup throws. For a clockwise
                        // arc the start and end angles are swapped, so the arc is always stored
                        // counter-clockwise. Any other value leaves both angles as they were.
                        if (theGeomEnt.entityParameters[xRIO_DEFINES.ARC_DIR_TAG].parameterValue == "CCW")
                        {
                            if (theGeomEnt.entityParameters.ContainsKey(xRIO_DEFINES.ARC_STARTANGLE_TAG))
                            {
                                theGeomEnt.FillFormulaHolder(arc.StartAngle, xRIO_DEFINES.ARC_STARTANGLE_TAG);
                            }
                            else
                            {
                                // A missing start or end angle becomes 0 instead of throwing. For
                                // example, a CCW arc with only an end angle of 90 runs from 0 to
                                // 90.
                                arc.StartAngle.CurrentValue = 0;
                            }

                            if (theGeomEnt.entityParameters.ContainsKey(xRIO_DEFINES.ARC_ENDANGLE_TAG))
                            {
                                theGeomEnt.FillFormulaHolder(arc.EndAngle, xRIO_DEFINES.ARC_ENDANGLE_TAG);
                            }
                            else
                            {
                                arc.EndAngle.CurrentValue = 0;
                            }
                        }
                        else if (theGeomEnt.entityParameters[xRIO_DEFINES.ARC_DIR_TAG].parameterValue == "CW")
                        {
                            if (theGeomEnt.entityParameters.ContainsKey(xRIO_DEFINES.ARC_STARTANGLE_TAG))
                            {
                                // In the CW case the input start angle fills EndAngle. For
                                // example, CW start 90 and end 0 becomes StartAngle 0 and EndAngle
                                // 90.
                                theGeomEnt.FillFormulaHolder(arc.EndAngle, xRIO_DEFINES.ARC_STARTANGLE_TAG);
                            }
                            else
                            {
                                arc.EndAngle.CurrentValue = 0;
                            }

                            if (theGeomEnt.entityParameters.ContainsKey(xRIO_DEFINES.ARC_ENDANGLE_TAG))
                            {
                                theGeomEnt.FillFormulaHolder(arc.StartAngle, xRIO_DEFINES.ARC_ENDANGLE_TAG);
                            }
                            else
                            {
                                arc.StartAngle.CurrentValue = 0;
                            }
                        }
                        // The radius is optional and keeps the segment's default when absent.
                        if (theGeomEnt.entityParameters.ContainsKey(xRIO_DEFINES.ARC_RADIUS_TAG))
                        {
                            theGeomEnt.FillFormulaHolder(arc.Radius, xRIO_DEFINES.ARC_RADIUS_TAG);
                        }
                        // The arc is added after its radius, so every optional and required value
                        // is set before the segment joins the outline.
                        theSegmentList.Add(arc);
                        // Entity types other than LINE and ARC match no case, so they add no
                        // segment and raise no error.
                        break;
                }
            }            
            return theGenericShape;
        }

        /// <summary>
        /// This list is the one store that all three methods share. Its order is the order of the
        /// addGeometryEntity calls.
        /// </summary>
        private List<xRIOParsedGeometryEntity> theGeometry = new List<xRIOParsedGeometryEntity>();
    }
}
