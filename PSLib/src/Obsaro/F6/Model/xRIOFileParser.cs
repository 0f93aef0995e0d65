/*
 * Reads a relay settings XML file into an xRIOParserObject and exposes the results as impedance
 * fault specs and worksheet entries. A caller runs initialize first, which records the path and
 * clears the storage object. It then runs parseXRIOFile, which loads the file into an
 * XPathDocument and checks that five required sections each occur once. If they do, it fills the
 * storage object with custom parameters, a device name and zones, and then asks it to convert
 * formulas. Each zone gets a trip-time entity and at most one shape (mho, lens/tomato or generic),
 * all read through the shared getEntity, loadEntity and loadEntityReference helpers. Missing
 * sections and exceptions inside the parse steps are recorded in a current code, a current message
 * and two lists rather than thrown.
 */
using System;
using System.Collections.Generic;

using System.IO;
using System.Xml;
using System.Xml.Schema;
using System.Xml.XPath;

using Obsaro.FormulaEngine;

namespace Obsaro.F6.Model
{
    /// <summary>
    /// Holds per-file state, so one instance parses one file at a time; calling initialize for
    /// another file clears the storage object but keeps the error lists, the validation text and
    /// the last error code.
    /// </summary>
    internal class xRIOFileParser
    {
        /// <summary>
        /// Selects which collection loadEntityReference fills; ENUMERATION matches neither of its
        /// branches, so a call with it adds nothing to the entity.
        /// </summary>
        protected enum parserValueListType { VALUE, ENABLED, ENUMERATION }

        /// <summary>
        /// Codes kept in myCurrentErrorCode; the five NO_*_SECTION values correspond one to one to
        /// the five checks in validateDocument.
        /// </summary>
        public enum parserErrorEnum
        {
            NO_ERROR,
            FILE_READ_ERROR,
            INVALID_INITIALIZATION,
            NO_XRIO_SECTION,
            NO_RIO_SECTION,
            NO_DISTANCE_SECTION,
            NO_PROTECTIONDEVICE_SECTION,
            NO_PROTECTIONDEVICE_ZONES_SECTION,
            INVALID_PARAMETER_VALUE
        };

        /// <summary>
        /// Path recorded by initialize and opened by parseXRIOFile through XmlReader.Create.
        /// </summary>
        private string theFileURL = "";
        /// <summary>
        /// True only after the most recent initialize found the file and cleared storage; it is the
        /// value initialize returns.
        /// </summary>
        private bool theInitializedFlag = false;
        /// <summary>
        /// Parse steps overwrite this with exception text without touching the code, so LastError
        /// and CurrentError can describe different problems.
        /// </summary>
        private string myCurrentErrorString = "";
        /// <summary>
        /// Starts as NO_ERROR, and every assignment in this file sets a failure code, so a later
        /// successful parse leaves an earlier code in place.
        /// </summary>
        private parserErrorEnum myCurrentErrorCode = parserErrorEnum.NO_ERROR;
        /// <summary>
        /// validateDocument appends to this list and to myListOfErrorCodes together, so the same
        /// index in both lists describes one failed check.
        /// </summary>
        private List<string> myListOfErrorString = new List<string>();
        private List<parserErrorEnum> myListOfErrorCodes = new List<parserErrorEnum>();
        /// <summary>
        /// Accumulates messages from ProcessValidationEvents, one per line; nothing in this file
        /// clears it.
        /// </summary>
        private string myValidationString = "";
        /// <summary>
        /// One storage object reused for every file; initialize clears it, and the device, custom
        /// parameter and zone steps all write into it.
        /// </summary>
        private xRIOParserObject thexRIOStorageObject = new xRIOParserObject();

        /// <summary>
        /// Holds the last message set by initialize, validateDocument or a caught parse exception,
        /// whichever ran most recently.
        /// </summary>
        public String LastError
        {
            get { return myCurrentErrorString; }
        }

        public string ValidationString
        {
            get { return myValidationString; }
        }

        public parserErrorEnum CurrentError
        {
            get { return myCurrentErrorCode; }
        }

        /// <summary>
        /// Reflects whatever the storage object reports, so it only has meaning after
        /// parseXRIOFile, which also returns false when this is false.
        /// </summary>
        public bool fileHasZones()
        {
            return thexRIOStorageObject.HasZoneInfo;
        }

        /// <summary>
        /// Wraps the specs from getObsaroShapes in a new RelayFunctionImpedance. Each spec's
        /// ParentFunction is pointed at the new function before the specs are added to
        /// ImpedanceFaults, so every returned spec links back to its owner. When the storage object
        /// yields no list, the result is null rather than an empty function.
        /// </summary>
        public RelayFunctionImpedance GetImpedanceFunction()
        {
            List<ImpedanceFaultSpec> theSpecs = getObsaroShapes();
            if (theSpecs == null)
            {
                return null;
            }
            
            RelayFunctionImpedance thefunc = new RelayFunctionImpedance();
            foreach (ImpedanceFaultSpec aSpec in theSpecs)
            {
                aSpec.ParentFunction = thefunc;
            }
            thefunc.ImpedanceFaults.AddRange(theSpecs);
            return thefunc;
        }

        /// <summary>
        /// Copies each stored custom parameter into a WorksheetEntry keyed by its parameterID,
        /// which becomes the Symbol. Dictionary.Add throws ArgumentException if two stored entries
        /// carry the same parameterID, even when their qualified paths differ. An empty dictionary
        /// comes back when nothing was parsed.
        /// </summary>
        public Dictionary<string, WorksheetEntry> getCustomParametersList()
        {
            Dictionary<string, WorksheetEntry> thedict = new Dictionary<string, WorksheetEntry>();
            foreach (KeyValuePair<string, xRIOParsedEntity> the_kvp in thexRIOStorageObject.theCustomParameters)
            {
                WorksheetEntry anEntry = new WorksheetEntry() { Symbol = the_kvp.Value.parameterID
                                                             ,Name = the_kvp.Value.parameterName
                                                             ,Comment = the_kvp.Value.parameterComment
                                                               ,InvariantFormula = the_kvp.Value.parameterFormula
                                                             ,CurrentValue = the_kvp.Value.parameterValue
                };
                thedict.Add(anEntry.Symbol, anEntry);
            }

            return thedict;
        }

        /// <summary>
        /// Forwards the ref string to the storage object's showObject, so any change made there is
        /// visible to the caller.
        /// </summary>
        public void showParsedObject(ref string outString)
        {
            thexRIOStorageObject.showObject(ref outString);
        }

        /// <summary>
        /// This only checks that the file exists and clears earlier results; the file is not opened
        /// until parseXRIOFile. The initialized flag is reset on each call, so a call for a missing
        /// file returns false even after an earlier success.
        /// </summary>
        public bool initialize(string fileName)
        {
            theFileURL = fileName;
            theInitializedFlag = false;

            if (File.Exists(theFileURL))
            {
                try
                {
                    // Clearing happens only when the file exists, so a failed initialize leaves
                    // the previous file's parsed data in storage.
                    thexRIOStorageObject.Clear();
                    theInitializedFlag = true;
                }
                catch (System.Exception theException)
                {
                    // An exception from Clear is reported as a file read error with the
                    // StreamReader prefix, and the flag stays false.
                    myCurrentErrorCode = parserErrorEnum.FILE_READ_ERROR;
                    myCurrentErrorString = "StreamReader Error : " + theException.Message;
                }

            }
            else
            {
                myCurrentErrorCode = parserErrorEnum.FILE_READ_ERROR;
                myCurrentErrorString = "File does not exist - " + theFileURL;
            }
            return theInitializedFlag;
        }

        /// <summary>
        /// The signature matches ValidationEventHandler; each message is appended with a newline,
        /// so ValidationString reads one message per line.
        /// </summary>
        public void ProcessValidationEvents(object sender, ValidationEventArgs args)
        {
            myValidationString += args.Message;
            myValidationString += Environment.NewLine;
        }

        /// <summary>
        /// Opens theFileURL directly without reading theInitializedFlag, so running initialize
        /// first is left to the caller. Exceptions from opening or loading the XML are not caught
        /// here and reach the caller.
        /// </summary>
        public bool parseXRIOFile()
        {
            bool ret = true;
            // Comments, processing instructions and insignificant whitespace are dropped, so
            // whitespace-only text nodes do not show up among the nodes that the XPath queries
            // return.
            XmlReaderSettings theSettings = new XmlReaderSettings();
            theSettings.IgnoreComments = true;
            theSettings.IgnoreProcessingInstructions = true;
            theSettings.IgnoreWhitespace = true;

            using (XmlReader theReader = XmlReader.Create(theFileURL, theSettings))
            {
                // XPathDocument reads the whole stream up front, so every later query runs against
                // the in-memory tree rather than the reader.
                XPathDocument xpathdoc = new XPathDocument(theReader);
                XPathNavigator thedocnav = xpathdoc.CreateNavigator();
                // The three parse steps and convertFormulas run only if all five required sections
                // occur exactly once; otherwise this call adds nothing to storage.
                ret = validateDocument(thedocnav);
                if (ret)
                {
                    parseCustomParameters(thedocnav, xRIO_DEFINES.CUSTOM_BLOCK_BLOCK_PATH, "Custom");
                    parseDeviceParameters(thedocnav);
                    parseZoneShapeInformation(thedocnav);
                    thexRIOStorageObject.convertFormulas();
                }

                // The result is false whenever storage reports no zone info, whatever validation
                // returned.
                if (!thexRIOStorageObject.HasZoneInfo)
                {
                    ret = false;
                }
            }

            return ret;
        }

        public List<ImpedanceFaultSpec> getObsaroShapes()
        {
            return thexRIOStorageObject.getObsaroShape();
        }

        /// <summary>
        /// Runs every check instead of stopping at the first failure, so one call can record
        /// several problems, and Count != 1 rejects a duplicated section as well as a missing one.
        /// Each failure overwrites the current code and message. If both the RIO and the zones
        /// sections are missing, both lists gain two entries and CurrentError ends as
        /// NO_PROTECTIONDEVICE_ZONES_SECTION.
        /// </summary>
        protected bool validateDocument(XPathNavigator inNavigator)
        {
            bool returnValue = true;

            XPathNodeIterator nodeiter = inNavigator.Select(xRIO_DEFINES.XRIO_BLOCK_TAG);
            if (nodeiter.Count != 1) {
                myCurrentErrorString = "Document does not contain the " + xRIO_DEFINES.XRIO_BLOCK_TAG + " tag.";
                myCurrentErrorCode = parserErrorEnum.NO_XRIO_SECTION;
                myListOfErrorCodes.Add(myCurrentErrorCode);
                myListOfErrorString.Add(myCurrentErrorString);
                returnValue = false;
            }

            XPathNodeIterator riotor = inNavigator.Select(xRIO_DEFINES.RIO_BLOCK_PATH);
            if (riotor.Count != 1) {
                myCurrentErrorString = "Document does not contain the " + xRIO_DEFINES.RIO_BLOCK_PATH + " tag.";
                myCurrentErrorCode = parserErrorEnum.NO_RIO_SECTION;
                myListOfErrorCodes.Add(myCurrentErrorCode);
                myListOfErrorString.Add(myCurrentErrorString);
                returnValue = false;
            }

            XPathNodeIterator distanceItor = inNavigator.Select(xRIO_DEFINES.DISTANCE_BLOCK_PATH);
            if (distanceItor.Count != 1) {
                myCurrentErrorString = "Document does not contain the " + xRIO_DEFINES.DISTANCE_BLOCK_PATH + " tag.";
                myCurrentErrorCode = parserErrorEnum.NO_DISTANCE_SECTION;
                myListOfErrorCodes.Add(myCurrentErrorCode);
                myListOfErrorString.Add(myCurrentErrorString);
                returnValue = false;
            }

            XPathNodeIterator protectionItor = inNavigator.Select(xRIO_DEFINES.PROTECTIONDEVICE_BLOCK_PATH);
            if (protectionItor.Count != 1) {
                myCurrentErrorString = "Document does not contain the " + xRIO_DEFINES.PROTECTIONDEVICE_BLOCK_PATH + " tag.";
                myCurrentErrorCode = parserErrorEnum.NO_PROTECTIONDEVICE_SECTION;
                myListOfErrorCodes.Add(myCurrentErrorCode);
                myListOfErrorString.Add(myCurrentErrorString);
                returnValue = false;
            }

            XPathNodeIterator zoneItor = inNavigator.Select(xRIO_DEFINES.ZONES_BLOCK_PATH);
            if (zoneItor.Count != 1){
                myCurrentErrorString = "Document does not contain the " + xRIO_DEFINES.ZONES_BLOCK_PATH + " tag.";
                myCurrentErrorCode = parserErrorEnum.NO_PROTECTIONDEVICE_ZONES_SECTION ;
                myListOfErrorCodes.Add(myCurrentErrorCode);
                myListOfErrorString.Add(myCurrentErrorString);
                returnValue = false;
            }

            return returnValue;
        }

        /// <summary>
        /// Walks the custom parameter tree depth first. Each block found by searchPath gets the key
        /// keyPrefix plus its id attribute, and each parameter is stored under that key plus its
        /// own id. Prefix Custom, block B1 and parameter P give Custom.B1.P, and a block B2 nested
        /// in B1 gives keys starting with Custom.B1.B2. A missing id attribute reads as an empty
        /// string, producing keys such as Custom..P.
        /// </summary>
        protected void parseCustomParameters(XPathNavigator inNavigator, String searchPath, String keyPrefix)
        {
            XPathNodeIterator blockItor = inNavigator.Select(searchPath);
            //CustomData
            while (blockItor.MoveNext())
            {
                XPathNavigator blockItorCurrent = blockItor.Current;
                string blockID = keyPrefix + "." + blockItorCurrent.GetAttribute(xRIO_DEFINES.CUSTOM_BLOCK_ID_ATTRIBUTE, "");
                // The XPath union returns parameters and nested blocks together in document order,
                // so entries are stored in the file's order.
                string blockSearchPath = xRIO_DEFINES.CUSTOM_BLOCK_PARAMETER_TAG + " | "
                                       + xRIO_DEFINES.CUSTOM_BLOCK_TAG;

                XPathNodeIterator parameterItor = blockItorCurrent.Select(blockSearchPath);
                while (parameterItor.MoveNext())
                {
                    // The try wraps each child on its own, so an exception on one parameter or
                    // nested block records its message and the loop moves on to the next sibling.
                    try
                    {
                        if (parameterItor.Current.Matches(xRIO_DEFINES.CUSTOM_BLOCK_PARAMETER_TAG))//Custom Parameter
                        {
                            string theID = parameterItor.Current.GetAttribute(xRIO_DEFINES.CUSTOM_BLOCK_PARAMETER_ID_ATTRIBUTE, "");
                            // getEntity sets parameterID to the tag name; the id attribute
                            // replaces it below once the reference and enumeration lists are
                            // loaded.
                            xRIOParsedEntity theEntity = getEntity(parameterItor,
                                                                   xRIO_DEFINES.CUSTOM_BLOCK_PARAMETER_TAG,
                                                                   xRIO_DEFINES.CUSTOM_BLOCK_PARAMETER_VALUE_TAG,
                                                                   xRIO_DEFINES.CUSTOM_BLOCK_PARAMETER_VALUE_FORMULA_TAG,
                                                                   xRIO_DEFINES.CUSTOM_BLOCK_PARAMETER_ENABLED_FORMULA_TAG,
                                                                   xRIO_DEFINES.CUSTOM_BLOCK_PARAMETER_NAME_TAG,
                                                                   xRIO_DEFINES.CUSTOM_BLOCK_PARAMETER_DESCRIPTION_TAG,
                                                                   xRIO_DEFINES.CUSTOM_BLOCK_PARAMETER_TYPE_TAG);

                            // Value references and enabled references come from separate lists and
                            // go into separate collections of the same entity.
                            loadEntityReference(parserValueListType.VALUE, parameterItor, ref theEntity,
                                                                            xRIO_DEFINES.CUSTOM_BLOCK_PARAMETER_VALUE_REF_LIST_TAG,
                                                                            xRIO_DEFINES.CUSTOM_BLOCK_PARAMETER_REF_PARAM_TAG,
                                                                            xRIO_DEFINES.CUSTOM_BLOCK_PARAMETER_REF_ENUM_TAG,
                                                                            xRIO_DEFINES.CUSTOM_BLOCK_PARAMETER_REF_ID_ATTRIBUTE);

                            loadEntityReference(parserValueListType.ENABLED, parameterItor, ref theEntity,
                                                                            xRIO_DEFINES.CUSTOM_BLOCK_PARAMETER_ENABLED_REF_LIST_TAG,
                                                                            xRIO_DEFINES.CUSTOM_BLOCK_PARAMETER_REF_PARAM_TAG,
                                                                            xRIO_DEFINES.CUSTOM_BLOCK_PARAMETER_REF_ENUM_TAG,
                                                                            xRIO_DEFINES.CUSTOM_BLOCK_PARAMETER_REF_ID_ATTRIBUTE);

                            loadEntityEnumerationList(parameterItor, ref theEntity,
                                                                xRIO_DEFINES.CUSTOM_BLOCK_PARAMETER_ENUM_LIST_TAG,
                                                                xRIO_DEFINES.CUSTOM_BLOCK_PARAMETER_ENUM_LIST_VALUE_TAG,
                                                                xRIO_DEFINES.CUSTOM_BLOCK_PARAMETER_ENUM_LIST_ID_ATTRIBUTE);


                            // If getEntity returned null, a NullReferenceException is thrown here
                            // or in an earlier list load; the catch records it and that parameter
                            // is not stored.
                            theEntity.parameterID = theID;
                            theEntity.qualifiedPath = blockID + "." + theID;

                            thexRIOStorageObject.addEntry(blockID + "." + theID, theEntity);
                        }
                        else if (parameterItor.Current.Matches(xRIO_DEFINES.CUSTOM_BLOCK_TAG))
                        {
                            // The nested block is searched with "." from the child itself, so the
                            // select returns only that child, and its key prefix becomes the
                            // parent's qualified id. Each sibling block is reached once.
                            string newSearchPath = ".";
                            parseCustomParameters(parameterItor.Current, newSearchPath, blockID);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Only the message is kept; the error code and the error lists stay
                        // unchanged, so CurrentError does not show these failures.
                        myCurrentErrorString = ex.Message;
                    }
                }
            }
        }

        /// <summary>
        /// Reads only the device name: the first node matched by the nameplate path becomes the
        /// storage object's Name, and without a match Name keeps its previous value.
        /// </summary>
        protected void parseDeviceParameters(XPathNavigator inNavigator)
        {
            inNavigator.MoveToFirst();
            XPathNodeIterator stationNameItor = inNavigator.Select(xRIO_DEFINES.NAMEPLATE_BLOCK_NAME_PATH);
            // MoveNext must run before Current refers to the first match, and the Count test means
            // Current is read only when at least one node matched.
            stationNameItor.MoveNext();
            if (stationNameItor.Count > 0)
            {
                thexRIOStorageObject.Name = stationNameItor.Current.Value;
            }
        }

        /// <summary>
        /// Builds one xRIOParserZone per zone node inside the zones block and adds each to storage
        /// in document order. One try covers the whole loop, so an exception in any zone stops the
        /// remaining zones while those already added stay in storage. Only the message is recorded.
        /// </summary>
        protected void parseZoneShapeInformation(XPathNavigator inNavigator)
        {
            inNavigator.MoveToFirst();
            try
            {
                XPathNodeIterator zonesBlockItor = inNavigator.Select(xRIO_DEFINES.ZONES_BLOCK_PATH);
                zonesBlockItor.MoveNext();
                // Repeats the exactly-one rule from validateDocument, so any other count parses no
                // zones at all.
                if (zonesBlockItor.Count == 1)
                {
                    XPathNodeIterator zonesItor = zonesBlockItor.Current.Select(xRIO_DEFINES.ZONE_BLOCK_PATH);
                    while (zonesItor.MoveNext()) // This will iterate through each zone //
                    {
                        xRIOParserZone aZone = new xRIOParserZone();
                        // Name and fault loop are optional; a missing node leaves that zone
                        // property at its default.
                        if (zonesItor.Current.SelectSingleNode(xRIO_DEFINES.ZONE_SHAPE_NAME_PATH) != null)
                        {
                            //name//
                            string zoneShapeName = zonesItor.Current.SelectSingleNode(xRIO_DEFINES.ZONE_SHAPE_NAME_PATH).Value;
                            aZone.Name = zoneShapeName;
                        }
                        if (zonesItor.Current.SelectSingleNode(xRIO_DEFINES.FAULTLOOP_SHAPE_PATH) != null)
                        {
                            //faultloop//
                            string faultLoop = zonesItor.Current.SelectSingleNode(xRIO_DEFINES.FAULTLOOP_SHAPE_PATH).Value;
                            aZone.FaultLoop = faultLoop;
                        }

                        // loadEntity replaces this new instance with getEntity's result, which is
                        // null when the trip-time path is absent, and that null is what
                        // addZoneParameter receives.
                        xRIOParsedEntity theEntity = new xRIOParsedEntity();
                        loadEntity(zonesItor, ref theEntity, xRIO_DEFINES.TRIPTIME_SHAPE_PATH);
                        aZone.addZoneParameter(theEntity);

                        // Only the first matching shape kind is read, checked in the order mho,
                        // lens/tomato, generic; a zone with none of them is still added, without a
                        // shape.
                        if (zonesItor.Current.SelectSingleNode(xRIO_DEFINES.MHOSHAPE_BLOCK_PATH) != null)
                        {
                            getMhoShapeFromZone(zonesItor, aZone);
                        }
                        else if (zonesItor.Current.SelectSingleNode(xRIO_DEFINES.LENSTOMATO_BLOCK_PATH) != null)
                        {
                            getLensTomatoShapeFromZone(zonesItor, aZone);
                        }
                        else if (zonesItor.Current.SelectSingleNode(xRIO_DEFINES.GENERICSHAPE_BLOCK_PATH) != null)
                        {
                            getGenericShapeFromZone(zonesItor, aZone);
                        }
                        thexRIOStorageObject.addZone(aZone);
                    }
                }
            }
            catch (Exception ex)
            {
                myCurrentErrorString = ex.Message;
            }
        }

        /// <summary>
        /// Returns null unless tagName selects a child of the current node or equals the current
        /// node's own name; the second test lets a caller whose iterator already sits on the
        /// parameter element pass that element's tag. The six other paths are evaluated relative to
        /// the current node, and only the first node each one matches is read. A path that matches
        /// nothing leaves its field unset.
        /// </summary>
        protected xRIOParsedEntity getEntity(XPathNodeIterator zoneItor, string tagName, string valuePath, string valueFormula, string enabledFormula, string namePath, string descriptionPath, string valueTypePath)
        {
            xRIOParsedEntity retEntity = null;
            if (zoneItor.Current.SelectSingleNode(tagName) != null || zoneItor.Current.Name.CompareTo(tagName) == 0)
            {
                retEntity = new xRIOParsedEntity();
                retEntity.parameterID = tagName;
                if (zoneItor.Current.SelectSingleNode(valuePath) != null)
                {
                    retEntity.parameterValue = zoneItor.Current.SelectSingleNode(valuePath).Value;
                }
                if (zoneItor.Current.SelectSingleNode(valueFormula) != null)
                {
                    retEntity.parameterFormula = zoneItor.Current.SelectSingleNode(valueFormula).Value;
                }
                if(zoneItor.Current.SelectSingleNode(enabledFormula) != null)
                {
                    retEntity.enabledFormula = zoneItor.Current.SelectSingleNode(enabledFormula).Value;
                }
                if (zoneItor.Current.SelectSingleNode(namePath) != null)
                {
                    retEntity.parameterName = zoneItor.Current.SelectSingleNode(namePath).Value;
                }
                if (zoneItor.Current.SelectSingleNode(descriptionPath) != null)
                {
                    retEntity.parameterComment = zoneItor.Current.SelectSingleNode(descriptionPath).Value;
                }
                if (zoneItor.Current.SelectSingleNode(valueTypePath) != null)
                {
                    retEntity.parameterType = zoneItor.Current.SelectSingleNode(valueTypePath).Value;
                }
            }
            return retEntity;
        }

        /// <summary>
        /// Reads the reference list under listStartTag, if present, into the value or enabled
        /// references according to inType. Each child matching listParamTag or listEnumTag yields
        /// three things: its nameAttribute value (empty when absent), its text, and true for a
        /// parameter reference or false for an enumeration reference. With no list node the entity
        /// is never dereferenced, so a null entity passes through without error.
        /// </summary>
        protected void loadEntityReference(parserValueListType inType,
                                        XPathNodeIterator parameterItor,
                                        ref xRIOParsedEntity entity,
                                        string listStartTag,
                                        string listParamTag,
                                        string listEnumTag,
                                        string nameAttribute)
        {
            if (parameterItor.Current.SelectSingleNode(listStartTag) != null)
            {
                XPathNodeIterator refValItor = parameterItor.Current.SelectSingleNode(listStartTag).Select(listParamTag + "|" + listEnumTag);
                while (refValItor.MoveNext())
                {
                    string refParamID = refValItor.Current.GetAttribute(nameAttribute, "");
                    string refParamValue = refValItor.Current.Value;
                    bool theirIsParameter = refValItor.Current.Matches(listParamTag);

                    if (inType == parserValueListType.VALUE)
                    {
                        entity.addValueReference(refParamID, refParamValue, theirIsParameter);
                    }
                    else if (inType == parserValueListType.ENABLED)
                    {
                        entity.addEnableReference(refParamID, refParamValue, theirIsParameter);
                    }
                }
            }
        }

        /// <summary>
        /// Adds every listEnumTag child of the first listStartTag node as an enumeration value,
        /// pairing its nameAttribute value with the element's text; nothing happens when the list
        /// node is missing.
        /// </summary>
        protected void loadEntityEnumerationList(XPathNodeIterator parameterItor,
                                    ref xRIOParsedEntity entity,
                                    string listStartTag,
                                    string listEnumTag,
                                    string nameAttribute)
        {
            if (parameterItor.Current.SelectSingleNode(listStartTag) != null)
            {
                XPathNodeIterator refEnumItor = parameterItor.Current.SelectSingleNode(listStartTag).Select(listEnumTag);
                while (refEnumItor.MoveNext())
                {
                    string refEnumValue = refEnumItor.Current.GetAttribute(nameAttribute, "");
                    string refEnumValueStr = refEnumItor.Current.Value;
                    entity.addEnumerationValue(refEnumValue, refEnumValueStr);
                }
            }
        }

        /// <summary>
        /// Reads one setting whose elements sit under basePath relative to the current node: a
        /// basePath P gives P/ followed by the value tag, and likewise for formula, enabled
        /// formula, name and description. The entity passed in is always replaced by getEntity's
        /// return, so the caller's preallocated object is discarded. parameterType is set only if a
        /// child element named NULL exists.
        /// </summary>
        protected void loadEntity(XPathNodeIterator zoneItor, ref xRIOParsedEntity entity, string basePath)
        {
            entity = getEntity(zoneItor,
                                basePath,
                                basePath + "/" + xRIO_DEFINES.SHAPE_ZONE_VALUE_TAG,
                                basePath + "/" + xRIO_DEFINES.SHAPE_ZONE_VALUE_FORMULA_TAG,
                                basePath + "/" + xRIO_DEFINES.SHAPE_ZONE_ENABLED_FORMULA_TAG,
                                basePath + "/" + xRIO_DEFINES.SHAPE_ZONE_NAME_TAG,
                                basePath + "/" + xRIO_DEFINES.SHAPE_ZONE_DESCRIPTION_TAG,
                                "NULL");

            // The reference lists are also looked up under basePath, while the tag and attribute
            // names inside them are matched relative to the list node.
            loadEntityReference(parserValueListType.VALUE, zoneItor, ref entity,
                                        basePath + "/" + xRIO_DEFINES.SHAPE_ZONE_VALUE_REF_TAG,   //path//
                                        xRIO_DEFINES.SHAPE_ZONE_VALUE_REF_PARAM_TAG,              //Parameter Tag
                                        xRIO_DEFINES.SHAPE_ZONE_VALUE_ENUM_PARAM_TAG,              //Parameter Tag
                                        xRIO_DEFINES.SHAPE_ZONE_VALUE_REF_PARAM_NAME_TAG          //Parameter Attribute
                                        );

            loadEntityReference(parserValueListType.ENABLED, zoneItor, ref entity,
                                        basePath + "/" + xRIO_DEFINES.SHAPE_ZONE_ENABLED_REF_TAG,   //path//
                                        xRIO_DEFINES.SHAPE_ZONE_ENABLED_REF_PARAM_TAG,              //Parameter Tag
                                        xRIO_DEFINES.SHAPE_ZONE_ENABLED_ENUM_PARAM_TAG, //Parameter Tag
                                        xRIO_DEFINES.SHAPE_ZONE_ENABLED_REF_PARAM_NAME_TAG          //Parameter Attribute
                                        );
        }

        /// <summary>
        /// Reads angle, reach, offset and invert in that fixed order into a new mho shape and
        /// attaches it to the zone; an absent setting passes null to addShapeParameter rather than
        /// being skipped.
        /// </summary>
        protected void getMhoShapeFromZone(XPathNodeIterator zoneItor, xRIOParserZone zone)
        {

            xRIOParserMhoShape aShape = new xRIOParserMhoShape();

            //GET ANGLE//
            xRIOParsedEntity theEntity = new xRIOParsedEntity();
            loadEntity(zoneItor, ref theEntity, xRIO_DEFINES.MHOSHAPE_ANGLE_PATH);
            aShape.addShapeParameter(theEntity);


            //GET REACH//
            theEntity = new xRIOParsedEntity();
            loadEntity(zoneItor, ref theEntity, xRIO_DEFINES.MHOSHAPE_REACH_PATH);
            aShape.addShapeParameter(theEntity);


            //GET Offset//
            theEntity = new xRIOParsedEntity();
            loadEntity(zoneItor, ref theEntity, xRIO_DEFINES.MHOSHAPE_OFFSET_PATH);
            aShape.addShapeParameter(theEntity);

            //GET Invert//
            theEntity = new xRIOParsedEntity();
            loadEntity(zoneItor, ref theEntity, xRIO_DEFINES.MHOSHAPE_INVERT_PATH);
            aShape.addShapeParameter(theEntity);

            zone.addZoneShape(aShape);
        }

        /// <summary>
        /// Follows the mho pattern with width and the A/B ratio added, six entities in a fixed
        /// order, all read relative to the zone node.
        /// </summary>
        protected void getLensTomatoShapeFromZone(XPathNodeIterator zoneItor, xRIOParserZone zone)
        {

            xRIOParserLensTomatoShape aShape = new xRIOParserLensTomatoShape();

            //GET ANGLE//
            xRIOParsedEntity theEntity = new xRIOParsedEntity();
            loadEntity(zoneItor, ref theEntity, xRIO_DEFINES.LENSTOMATOSHAPE_ANGLE_PATH);
            aShape.addShapeParameter(theEntity);

            //GET REACH//
            theEntity = new xRIOParsedEntity();
            loadEntity(zoneItor, ref theEntity, xRIO_DEFINES.LENSTOMATOSHAPE_REACH_PATH);
            aShape.addShapeParameter(theEntity);

            //GET Offset//
            theEntity = new xRIOParsedEntity();
            loadEntity(zoneItor, ref theEntity, xRIO_DEFINES.LENSTOMATOSHAPE_OFFSET_PATH);
            aShape.addShapeParameter(theEntity);

            //GET Invert//
            theEntity = new xRIOParsedEntity();
            loadEntity(zoneItor, ref theEntity, xRIO_DEFINES.LENSTOMATOSHAPE_INVERT_PATH);
            aShape.addShapeParameter(theEntity);

            //GET Width//
            theEntity = new xRIOParsedEntity();
            loadEntity(zoneItor, ref theEntity, xRIO_DEFINES.LENSTOMATOSHAPE_WIDTH_PATH);
            aShape.addShapeParameter(theEntity);

            //GET Wide A/B//
            theEntity = new xRIOParsedEntity();
            loadEntity(zoneItor, ref theEntity, xRIO_DEFINES.LENSTOMATOSHAPE_RATIO_AB_PATH);
            aShape.addShapeParameter(theEntity);

            zone.addZoneShape(aShape);
        }

        /// <summary>
        /// Reads invert and autoclose, then one geometry entity per line or arc node in document
        /// order. Line settings are read relative to the line node through lineItor, seven per
        /// line, and arc settings relative to the arc node, ten per arc, each in a fixed order.
        /// </summary>
        protected void getGenericShapeFromZone(XPathNodeIterator zoneItor, xRIOParserZone zone)
        {
            xRIOParserGenericShape aShape = new xRIOParserGenericShape();

            xRIOParsedEntity theGeneralEntity = new xRIOParsedEntity();

            //GET INVERT//
            xRIOParsedEntity theEntity = new xRIOParsedEntity();
            loadEntity(zoneItor, ref theEntity, xRIO_DEFINES.GENERICSHAPE_BLOCK_INVERT_PATH);
            aShape.addShapeParameter(theEntity);

            //GET AUTOCLOSE//
            theEntity = new xRIOParsedEntity();
            loadEntity(zoneItor, ref theEntity, xRIO_DEFINES.GENERICSHAPE_BLOCK_AUTOCLOSE_PATH);
            aShape.addShapeParameter(theEntity);

            //PROCESS LINE AND ARC //
            XPathNodeIterator lineItor = zoneItor.Current.Select(xRIO_DEFINES.LINE_OR_ARC_PATH);
            while (lineItor.MoveNext())
            {
                xRIOParsedGeometryEntity aLine = null;
                // A node that matches neither the line pattern nor the arc pattern leaves aLine
                // null, and that null is still passed to addGeometryEntity.
                if (lineItor.Current.Matches(xRIO_DEFINES.LINE_BLOCK_PATH))
                {
                    aLine = new xRIOParsedGeometryEntity(xRIOParsedGeometryEntity.GEOMETRY_ENTITY_TYPE.LINE);
                    theEntity = new xRIOParsedEntity();//GET LINE INFO//
                    loadEntity(lineItor, ref theEntity, xRIO_DEFINES.LINE_REFPOINT_TYPE_TAG);
                    aLine.AddGeomEntity(theEntity);

                    theEntity = new xRIOParsedEntity();
                    loadEntity(lineItor, ref theEntity, xRIO_DEFINES.LINE_REFPOINT_R_TAG);
                    aLine.AddGeomEntity(theEntity);

                    theEntity = new xRIOParsedEntity();
                    loadEntity(lineItor, ref theEntity, xRIO_DEFINES.LINE_REFPOINT_X_TAG);
                    aLine.AddGeomEntity(theEntity);

                    theEntity = new xRIOParsedEntity();
                    loadEntity(lineItor, ref theEntity, xRIO_DEFINES.LINE_REFPOINT_MAG_TAG);
                    aLine.AddGeomEntity(theEntity);

                    theEntity = new xRIOParsedEntity();
                    loadEntity(lineItor, ref theEntity, xRIO_DEFINES.LINE_REFPOINT_ANGLE_TAG);
                    aLine.AddGeomEntity(theEntity);

                    theEntity = new xRIOParsedEntity();
                    loadEntity(lineItor, ref theEntity, xRIO_DEFINES.LINE_ANGLE_TAG);
                    aLine.AddGeomEntity(theEntity);

                    theEntity = new xRIOParsedEntity();
                    loadEntity(lineItor, ref theEntity, xRIO_DEFINES.LINE_INSIDE_TAG);
                    aLine.AddGeomEntity(theEntity);
                }
                else if (lineItor.Current.Matches(xRIO_DEFINES.ARC_BLOCK_PATH))
                {
                   aLine = new xRIOParsedGeometryEntity(xRIOParsedGeometryEntity.GEOMETRY_ENTITY_TYPE.ARC);
                    theEntity = new xRIOParsedEntity();//GET ARC INFO//

                    loadEntity(lineItor, ref theEntity, xRIO_DEFINES.ARC_REFPOINT_TYPE_TAG);
                    aLine.AddGeomEntity(theEntity);

                    theEntity = new xRIOParsedEntity();
                    loadEntity(lineItor, ref theEntity, xRIO_DEFINES.ARC_REFPOINT_R_TAG);
                    aLine.AddGeomEntity(theEntity);

                    theEntity = new xRIOParsedEntity();
                    loadEntity(lineItor, ref theEntity, xRIO_DEFINES.ARC_REFPOINT_X_TAG);
                    aLine.AddGeomEntity(theEntity);

                    theEntity = new xRIOParsedEntity();
                    loadEntity(lineItor, ref theEntity, xRIO_DEFINES.ARC_REFPOINT_MAG_TAG);
                    aLine.AddGeomEntity(theEntity);

                    theEntity = new xRIOParsedEntity();
                    loadEntity(lineItor, ref theEntity, xRIO_DEFINES.ARC_REFPOINT_ANGLE_TAG);
                    aLine.AddGeomEntity(theEntity);

                    theEntity = new xRIOParsedEntity();
                    loadEntity(lineItor, ref theEntity, xRIO_DEFINES.ARC_RADIUS_TAG);
                    aLine.AddGeomEntity(theEntity);

                    theEntity = new xRIOParsedEntity();
                    loadEntity(lineItor, ref theEntity, xRIO_DEFINES.ARC_STARTANGLE_TAG);
                    aLine.AddGeomEntity(theEntity);

                    theEntity = new xRIOParsedEntity();
                    loadEntity(lineItor, ref theEntity, xRIO_DEFINES.ARC_ENDANGLE_TAG);
                    aLine.AddGeomEntity(theEntity);

                    theEntity = new xRIOParsedEntity();
                    loadEntity(lineItor, ref theEntity, xRIO_DEFINES.ARC_INSIDE_TAG);
                    aLine.AddGeomEntity(theEntity);

                    theEntity = new xRIOParsedEntity();
                    loadEntity(lineItor, ref theEntity, xRIO_DEFINES.ARC_DIR_TAG);
                    aLine.AddGeomEntity(theEntity);

                }

                aShape.addGeometryEntity(aLine);

            }
            zone.addZoneShape(aShape);
        }
    }
}
