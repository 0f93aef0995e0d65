/*
 * Builds a lens or tomato zone element from shape parameters and offers a text dump of them.
 * getObsaroShape fills the value specific to the chosen form, then three values both forms use,
 * all through xRioParserHelpers.FillFormulaHolder. That helper parses each value as an
 * invariant-culture double and copies its formula.
 */
using System;
using System.Collections.Generic;

using Obsaro.FormulaEngine;
using Obsaro.Util;

namespace Obsaro.F6.Model
{
    /// <summary>
    /// A lens or tomato shape. A ratio parameter selects the ratio form and otherwise the width
    /// form is used, so the width must be present.
    /// </summary>
    class xRIOParserLensTomatoShape:xRIOParserZoneShape
    {
        public xRIOParserLensTomatoShape()
        {
            // The shape type is the header that showShape prints.
            this.ShapeType = xRIOParserZoneShape.xRIOShapeEnum.LENSTOMATOSHAPE;
        }

        override public void showShape(ref string outString, string spacer)
        {
            // Unlike the generic shape, this dump has no geometry list, so nothing follows the
            // parameters.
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
            ZoneElementLensTomatoBase theLensTomatoZone;
            // When both the ratio and the width are present, the ratio wins and the width is
            // ignored.
            if (theShapeParameters.ContainsKey(xRIO_DEFINES.LENSTOMATOSHAPE_RATIO_AB_PATH))
            {
                theLensTomatoZone = new ZoneElementLensTomatoRatio();
                xRioParserHelpers.FillFormulaHolder((theLensTomatoZone as ZoneElementLensTomatoRatio).AspectRatio, theShapeParameters[xRIO_DEFINES.LENSTOMATOSHAPE_RATIO_AB_PATH]); 
            }
            else
            {
                theLensTomatoZone = new ZoneElementLensTomatoWidth();
                // A missing width key makes the dictionary indexer throw KeyNotFoundException
                // before anything is parsed.
                xRioParserHelpers.FillFormulaHolder((theLensTomatoZone as ZoneElementLensTomatoWidth).Width, theShapeParameters[xRIO_DEFINES.LENSTOMATOSHAPE_WIDTH_PATH]); 
            }
            // The reach, angle and offset are needed for both forms; a missing one throws.
            xRioParserHelpers.FillFormulaHolder(theLensTomatoZone.Zf, theShapeParameters[xRIO_DEFINES.LENSTOMATOSHAPE_REACH_PATH]);
            xRioParserHelpers.FillFormulaHolder(theLensTomatoZone.ZfAngle, theShapeParameters[xRIO_DEFINES.LENSTOMATOSHAPE_ANGLE_PATH]);
            // The form-specific value is filled first, so a bad width or ratio throws before the
            // common values are read.
            xRioParserHelpers.FillFormulaHolder(theLensTomatoZone.Zoffset, theShapeParameters[xRIO_DEFINES.LENSTOMATOSHAPE_OFFSET_PATH]);
            return theLensTomatoZone;
        }
    }
}
