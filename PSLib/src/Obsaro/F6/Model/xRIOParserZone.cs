/*
 * Holds one parsed impedance zone: its name, fault loop, parameters keyed by parameterID, and one
 * zone shape. convertFormulas rewrites the parameters and then the shape through a shared
 * converter. getObsaroShape builds the zone element from the shape, labels it with the zone name,
 * and fills its nominal operating time from the trip-time parameter when one exists.
 */
using System;
using System.Collections.Generic;

using Obsaro.FormulaEngine;



namespace Obsaro.F6.Model
{
    class xRIOParserZone
    {

        #region Public Properties

        public string Name
        {
            get { return zoneID; }
            set { zoneID = value; }
        }

        public string FaultLoop
        {
            get { return faultLoop; }
            set { faultLoop = value; }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Replaces any shape set earlier. A zone holds only one.
        /// </summary>
        public void addZoneShape(xRIOParserZoneShape inShape)
        {
            theImpedanceZoneShape = inShape;
        }

        /// <summary>
        /// Null is ignored. A repeated parameterID makes Add throw.
        /// </summary>
        public void addZoneParameter(xRIOParsedEntity inParam)
        {
            if (inParam != null)
            {
                theZoneParameters.Add(inParam.parameterID, inParam);
            }
        }
        public void showParameters(ref string outString,string spacer)
        {
            outString += spacer + "Zone Parameters";
            outString += Environment.NewLine;
            // Indents the parameter lines one tab deeper than the heading.
            spacer = "\t" + spacer;
            foreach (KeyValuePair<string, xRIOParsedEntity> entry in theZoneParameters)
            {
                entry.Value.showObject(ref outString, spacer);
            }
        }

        /// <summary>
        /// Needs a shape to have been set. With no shape, the call through theImpedanceZoneShape
        /// fails.
        /// </summary>
        public void showShape(ref string outString, string spacer)
        {
            outString += spacer + "Zone Shape";
            outString += Environment.NewLine;
            string tempSpacer = spacer + "\t";
            theImpedanceZoneShape.showShape(ref outString, tempSpacer);
        }

        public ZoneElementBase getObsaroShape()
        {
            ZoneElementBase toReturn = theImpedanceZoneShape.getObsaroShape();
            toReturn.Label = Name;
            // The trip-time value must parse as a number, as FillFormulaHolder requires. With no
            // trip-time parameter, the operating time is set to 0.
            if (theZoneParameters.ContainsKey(xRIO_DEFINES.ZONE_TRIPTIME_TAG))
            {
                xRioParserHelpers.FillFormulaHolder(toReturn.NominalOpTime, theZoneParameters[xRIO_DEFINES.ZONE_TRIPTIME_TAG]);
            }
            else
            {
                toReturn.NominalOpTime.CurrentValue = 0;
            }
            return toReturn;
        }

        public void convertFormulas(xRIOToObsaroFormulaConverter inConverter)
        {
            inConverter.convertEntities(ref theZoneParameters);
            // Unlike showShape and getObsaroShape, this tolerates a zone with no shape.
            if (theImpedanceZoneShape != null)
            {
                theImpedanceZoneShape.convertFormulas(inConverter);
            }
        }

        

        #endregion
        private string zoneID = "";
        private string faultLoop = "";
        Dictionary<string, xRIOParsedEntity> theZoneParameters = new Dictionary<string, xRIOParsedEntity>();
        private xRIOParserZoneShape theImpedanceZoneShape;
    }
}
