/*
 * Builds a mho zone element from two shape parameters and dumps those parameters as text. The
 * values are parsed as invariant-culture doubles, so "1.5" reads as 1.5 on any machine culture.
 */
using System;
using System.Collections.Generic;

using Obsaro.FormulaEngine;
using Obsaro.Util;


namespace Obsaro.F6.Model
{
    /// <summary>
    /// A mho circle; both the angle and the reach parameter must be present, or the lookup throws.
    /// </summary>
    class xRIOParserMhoShape:xRIOParserZoneShape
    {
        public xRIOParserMhoShape() 
        {
            // The shape type is the header that showShape prints.
            this.ShapeType = xRIOParserZoneShape.xRIOShapeEnum.MHOSHAPE;
        }

        override public void showShape(ref string outString, string spacer) 
        {
            outString += spacer + "Shape\t" + ShapeType;
            outString += Environment.NewLine;
            string tempSpacer = spacer + "\t";
            foreach (KeyValuePair<string, xRIOParsedEntity> entry in theShapeParameters)
            {
                entry.Value.showObject(ref outString, tempSpacer);
            }
        }
        

        override public ZoneElementBase getObsaroShape()
        {
            ZoneElementMho theMhoZone = new ZoneElementMho();
            // The angle is filled before the reach, so a bad angle throws before the reach is
            // looked up.
            xRioParserHelpers.FillFormulaHolder(theMhoZone.Angle, theShapeParameters[xRIO_DEFINES.MHOSHAPE_ANGLE_PATH]);
            xRioParserHelpers.FillFormulaHolder(theMhoZone.Reach, theShapeParameters[xRIO_DEFINES.MHOSHAPE_REACH_PATH]);
            return theMhoZone;
        }
    }
}
