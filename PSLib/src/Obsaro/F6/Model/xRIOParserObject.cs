/*
 * Collects everything parsed for one device: its custom parameters, keyed by a shortest-unique
 * "minimal key" derived from each qualified path, and its zones. addEntry assigns the minimal key
 * and records qualified path to minimal key in theParameterMonikerMap. When a new path collides
 * with an existing key, getMinimalKey, makeUnique and extendKey lengthen keys by prepending path
 * segments and may rename the entry already stored. convertFormulas must run after every entry is
 * added, because it hands both tables to the converter, which rewrites the formulas.
 * getObsaroShape then groups the zones into fault specs by fault loop.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Obsaro.FormulaEngine;
using Obsaro.Infrastructure;

namespace Obsaro.F6.Model
{
    class xRIOParserObject
    {
        #region Public Properties

        public bool HasZoneInfo
        {
            get { return theListOfZones.Count > 0; }
        }

        public string Name
        {
            get { return deviceName; }
            set { deviceName = value; }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Name and the formula converter are left as they are.
        /// </summary>
        public void Clear()
        {
            theCustomParameters.Clear();
            theParameterMonikerMap.Clear();
            theParameterPromotionList.Clear();
            theListOfZones.Clear();
        }
        /// <summary>
        /// The new dictionary refers to the same entity objects, so changing an entity through it
        /// changes the stored one.
        /// </summary>
        public Dictionary<string, xRIOParsedEntity> getCustomParameters()
        {
            Dictionary<string, xRIOParsedEntity> toReturn = new Dictionary<string, xRIOParsedEntity>(theCustomParameters);
            return toReturn;
        }

        /// <summary>
        /// The minimal key is computed before the entity is stored, so key lengthening can already
        /// rename earlier entries here. A repeated minimal key or qualified path makes Add throw.
        /// </summary>
        public void addEntry(string fullyQualifiedPath, xRIOParsedEntity inEntity)
        {
            if (inEntity != null)
            {
                string minimalKey = getMinimalKey(fullyQualifiedPath);
                inEntity.parameterID = minimalKey.ToUpper();
                if (inEntity.parameterType == xRIO_DEFINES.CUSTOM_BLOCK_PARAMETER_TYPE_ENUMERATION_STRING)
                {
                    // The value is wrapped in double quotes. convertEnumerationValue strips them
                    // again before its lookup.
                    inEntity.parameterValue = "\"" + inEntity.parameterValue + "\"";
                }

                theCustomParameters.Add(inEntity.parameterID, inEntity);
                // The moniker map is keyed by the upper-cased qualified path, which matches the
                // upper-cased paramReferenceName in docRef. Its value is the minimal key as
                // returned, which is not upper-cased.
                theParameterMonikerMap.Add(inEntity.qualifiedPath.ToUpper(), minimalKey);
            }
        }


        public void addZone(xRIOParserZone inZone)
        {
            theListOfZones.Add(inZone);
        }

        public List<ImpedanceFaultSpec> getObsaroShape()
        {
            // Stays null when there are no zones, rather than becoming an empty list.
            List<ImpedanceFaultSpec> toReturn = null;
            if (theListOfZones.Count > 0)
            {
                Dictionary<string, ImpedanceFaultSpec> labeledSpecs = new Dictionary<string, ImpedanceFaultSpec>();

                toReturn = new List<ImpedanceFaultSpec>(theListOfZones.Count);
                foreach (xRIOParserZone parsedZone in theListOfZones)
                {
                    ZoneElementBase zone = parsedZone.getObsaroShape();
                    string faultLoop = parsedZone.FaultLoop;

                    ImpedanceFaultSpec spec;
                    // Zones sharing a FaultLoop go into one spec, and specs appear in the order
                    // their loop first occurs. For example, loops L1, L2, L1 give two specs, with
                    // L1 holding two zones.
                    if (labeledSpecs.ContainsKey(faultLoop))
                    {
                        spec = labeledSpecs[faultLoop];
                    }
                    else
                    {
                        spec = new ImpedanceFaultSpec();
                        spec.Label = faultLoop;
                        spec.FaultType = EFaultType.LineLine;
                        labeledSpecs[faultLoop] = spec;
                        toReturn.Add(spec);
                    }
                    zone.ParentSpec = spec;
                    spec.Zones.Add(zone);
                }
            }
            return toReturn;
        }

        public void showObject( ref string outString)
        {
            outString += Name;
            outString += Environment.NewLine;

            outString += "\tCUSTOM PARAMETERS";
            outString += Environment.NewLine;
            string spacer = "\t";

            foreach (KeyValuePair<string, xRIOParsedEntity> entry in theCustomParameters)
            {
                outString += "\t\t\tKey : " + entry.Key;
                outString += Environment.NewLine;
                entry.Value.showObject(ref outString, spacer);
                outString += Environment.NewLine;
            }

            outString += "\tZONE DATA";
            outString += Environment.NewLine;
            spacer = "\t\t";
            foreach (xRIOParserZone zone in theListOfZones)
            {
                outString += "\tZONE ";
                outString += zone.Name;
                outString += Environment.NewLine;
                zone.showParameters(ref outString, spacer);
                zone.showShape(ref outString, spacer);
            }
        }

        /// <summary>
        /// The converter keeps references to these same two dictionaries, so the lookups it uses
        /// reflect every addEntry made so far. Custom parameters are converted first, then each
        /// zone with the same converter.
        /// </summary>
        public void convertFormulas()
        {
            theFormulaConverter.CustomParameters = theCustomParameters;
            theFormulaConverter.ParameterMonikers = theParameterMonikerMap;
            theFormulaConverter.convertEntities(ref theCustomParameters);
            foreach (xRIOParserZone zone in theListOfZones)
            {
                zone.convertFormulas(theFormulaConverter);
            }
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Tries the last path segment first and prepends earlier segments until the key is new.
        /// For example, after "A.B.X" is stored as "X", a second path "A.C.X" finds "X" at level 1.
        /// makeUnique renames the stored entry to "B.X", the loop below builds "C.X", and "C.X" is
        /// recorded at level 1.
        /// </summary>
        protected string getMinimalKey(string fullPathIn)
        {
            Regex theRegex = new Regex(@"\.");

            string[] pathSplit = theRegex.Split(fullPathIn);
            int index = pathSplit.Length - 1; //length index based on 1 not 0
            string keyToTry = pathSplit[index];

            int promotionLevel = 1;
            // When the key is absent, TryGetValue sets promotionLevel to 0, so the increment below
            // gives 1, not 2.
            if (theParameterPromotionList.TryGetValue(keyToTry, out promotionLevel))
            {
                //key seen before, see if it is unique
                makeUnique(keyToTry,ref promotionLevel);
                //need to add at the correct level
                for (int i = (index - 1); i >= promotionLevel; i--)
                {
                    // Prepends segments from just before the last one down to promotionLevel, so a
                    // level of 1 never includes segment 0.
                    keyToTry = pathSplit[i] + "." + keyToTry;
                }
            }
            else
            {
                promotionLevel++;
            }
            // Each pass lets makeUnique move any stored entry with this key and then prepends one
            // more segment of the new path.
            while (theParameterPromotionList.ContainsKey(keyToTry))
            {
                
                    makeUnique(keyToTry, ref promotionLevel);
                
                index--;
                keyToTry = pathSplit[index] + "." + keyToTry;
            }
            theParameterPromotionList.Add(keyToTry,promotionLevel);
            return keyToTry;
        }

        

        /// <summary>
        /// Lengthens a stored entry's key by one segment of that entry's own qualified path and
        /// moves the entry, together with its moniker map value, to the longer key. If the longer
        /// key is also taken, it raises promotionLevel and repeats on that key. Keys absent from
        /// theCustomParameters come back unchanged.
        /// </summary>
        protected string makeUnique(string inKey,ref int promotionLevel)
        {
            string newKey = inKey;
            if (theCustomParameters.ContainsKey(inKey))
            {
                newKey = extendKey(inKey);
                if (theCustomParameters.ContainsKey(newKey))
                {
                    promotionLevel++;
                    newKey = makeUnique(newKey,ref promotionLevel);
                }
                else
                {
                    //time to replace the element
                    //first get the object
                    xRIOParsedEntity entToRemove = theCustomParameters[inKey];
                    //Replace the Promotion level
                    theParameterPromotionList[inKey] = promotionLevel;
                    //change the key in the local object
                    entToRemove.parameterID = newKey;
                    //remove the element
                    theCustomParameters.Remove(inKey);
                    //re-add it
                    theCustomParameters.Add(newKey, entToRemove);
                    //re-add the moniker Map element
                    theParameterMonikerMap[entToRemove.qualifiedPath.ToUpper()] = newKey;
                }
            }
            return newKey;
        }

        /// <summary>
        /// Adds the segment of the stored entity's qualified path that sits just before the part
        /// inKey already covers. For example, "B.X" with path "A.B.X" becomes "A.B.X". If the key
        /// already spans the whole path, or is not stored, it is returned unchanged.
        /// </summary>
        protected string extendKey(string inKey)
        {
            string toReturn = inKey;
            if (theCustomParameters.ContainsKey(inKey))
            {
                Regex theRegex = new Regex(@"\.");

                string[] pathSplit = theRegex.Split(inKey);
                string[] qualifiedPath = theRegex.Split(theCustomParameters[inKey].qualifiedPath);
                if ((qualifiedPath.Length - pathSplit.Length) > 0)
                {
                    toReturn = qualifiedPath[(qualifiedPath.Length - 1) - pathSplit.Length] + "." + inKey;
                }

            }
            return toReturn;
        }



        #endregion
        /// <summary>
        /// Public and passed to the converter by reference, so any change here is seen during
        /// conversion.
        /// </summary>
        public Dictionary<string, xRIOParsedEntity> theCustomParameters = new Dictionary<string, xRIOParsedEntity>();
        public Dictionary<string, string> theParameterMonikerMap = new Dictionary<string, string>();
        /// <summary>
        /// Maps each minimal key handed out to the promotion level recorded for it.
        /// </summary>
        private Dictionary<string, int> theParameterPromotionList = new Dictionary<string, int>();
        private List<xRIOParserZone> theListOfZones = new List<xRIOParserZone>();
        xRIOToObsaroFormulaConverter theFormulaConverter = new xRIOToObsaroFormulaConverter();
        private string deviceName = "";


    }
}
