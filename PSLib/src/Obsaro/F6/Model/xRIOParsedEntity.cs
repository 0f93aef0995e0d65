/*
 * Holds one parsed parameter, made of its raw text fields plus three lookup tables: references
 * used in the value formula, references used in the enabled formula, and enumeration keys mapped
 * to display strings. Parsing code fills the fields and the tables through the add methods.
 * xRIOToObsaroFormulaConverter later reads ValueParam, EnableParam and EnumerationList to rewrite
 * parameterFormula, enabledFormula and parameterValue in place. showObject dumps all of it as
 * indented text.
 */
using System;
using System.Collections.Generic;

namespace Obsaro.F6.Model
{
    class xRIOParsedEntity
    {
        /// <summary>
        /// Set by xRIOParserObject.addEntry to the upper-cased minimal key. Zone and shape tables
        /// also use it as their dictionary key, so it must be filled before the entity is added
        /// there.
        /// </summary>
        public string parameterID;
        public string parameterName;
        public string parameterFormula;
        public string parameterValue;
        public string parameterComment;
        public string enabledFormula;
        public string qualifiedPath;
        public string parameterType;

        
        #region PUBLIC PROPERTIES
        /// <summary>
        /// These properties hand out the live dictionaries, not copies, so callers that change them
        /// change this entity.
        /// </summary>
        public Dictionary<string, docRef> ValueParam
        {
            get { return valueParamRef; }
        }
        public Dictionary<string, docRef> EnableParam
        {
            get { return enableParamRef; }
        }
        public Dictionary<string,string> EnumerationList
        {
            get { return enumerationList; }
        }
        
        #endregion

        #region PUBLIC METHODS
        /// <summary>
        /// Value references feed the rewrite of parameterFormula and enable references feed the
        /// rewrite of enabledFormula. Both keep the first entry for a given formula name.
        /// </summary>
        public void addValueReference(string paramId, string paramReference,bool paramEntryFlag)
        {
            addReference(ref valueParamRef, paramId, paramReference, paramEntryFlag);
        }
        public void addEnableReference(string paramId, string paramReference, bool paramEntryFlag)
        {
            addReference(ref enableParamRef, paramId, paramReference,paramEntryFlag);
        }
        /// <summary>
        /// Only the dictionary key moves. The stored docRef, including its formulaName, stays as it
        /// was.
        /// </summary>
        public void updateValueRefKey(string oldKey, string newKey)
        {
            updateRefKey(ref valueParamRef, oldKey, newKey);
        }
        public void updateEnableRefKey(string oldKey, string newKey)
        {
            updateRefKey(ref enableParamRef, oldKey, newKey);
        }
        /// <summary>
        /// Keys are stored upper-cased and the first value wins. For example, adding "off" then
        /// "OFF" keeps a single key "OFF" holding the first string. The converter looks names up in
        /// upper case, which is why the keys are stored that way.
        /// </summary>
        public void addEnumerationValue(string enumKey, string enumValue)
        {
            if (!enumerationList.ContainsKey(enumKey.ToUpper()))
            {
                enumerationList.Add(enumKey.ToUpper(), enumValue);
            }
        }
        /// <summary>
        /// Appends to the caller's string rather than returning a new one, so nested objects can
        /// write into one growing dump. Every line starts with spacer.
        /// </summary>
        public void showObject(ref string outString,string spacer)
        {
            outString += spacer + "Parameter ID : ";
            outString += parameterID;
            outString += "  Parameter Name : " + parameterName;
            outString += "  Qualified Path : " + qualifiedPath;
            outString += "  Value : " + parameterValue;
            outString += "  Formula : " + parameterFormula;
            outString += "  Enabled Formula : " + enabledFormula;
            outString += Environment.NewLine;
            outString += spacer + "    Value Formula Params";
            outString += Environment.NewLine;
            foreach (KeyValuePair<string, docRef> entry in valueParamRef)
            {
                outString += spacer + "        MinName : " + entry.Key +
                    "    |  FormulaName : " + entry.Value.formulaName + "   |  Reference : " + entry.Value.paramReferenceName
                    + " Param Flag : " + entry.Value.isParamFlag.ToString();
                outString += Environment.NewLine;
            }
            outString += spacer + "    Enabled Formula Params";
            outString += Environment.NewLine;
            foreach (KeyValuePair<string, docRef> entry in enableParamRef)
            {
                outString += spacer + "        MinName : " + entry.Key +
                    "    |  FormulaName : " + entry.Value.formulaName + "   |  Reference : " + entry.Value.paramReferenceName
                    + " Param Flag : " + entry.Value.isParamFlag.ToString();
                outString += Environment.NewLine;
            }
            outString += spacer + "    Enumeration List";
            outString += Environment.NewLine;
            foreach (KeyValuePair<string, string> entry in enumerationList)
            {
                outString += spacer + "        enumkey: " + entry.Key +
                    "    |  enum string : " + entry.Value;
                outString += Environment.NewLine;
            }
        }
        
        #endregion

        #region PROTECTED METHODS
        /// <summary>
        /// The docRef's formulaName is the key itself. The reference name is upper-cased so it
        /// matches the upper-cased qualified paths used as keys of the parser's moniker map. A
        /// repeated paramId is ignored.
        /// </summary>
        protected void addReference(ref Dictionary<string, docRef> store,string paramId,string paramReference,bool paramEntryFlag)
        {
            if (!store.ContainsKey(paramId))
            {
                docRef newRef = new docRef();
                newRef.formulaName = paramId;
                newRef.paramReferenceName = paramReference.ToUpper();
                newRef.isParamFlag = paramEntryFlag;
                store.Add(paramId, newRef);
            }
        }

        /// <summary>
        /// Does nothing if oldKey is absent. If newKey is already present, Add throws after oldKey
        /// has already been removed.
        /// </summary>
        protected void updateRefKey(ref Dictionary<string, docRef> store, string oldKey,string newKey)
        {
            if (store.ContainsKey(oldKey))
            {
                docRef theRef = store[oldKey];
                store.Remove(oldKey);
                store.Add(newKey, theRef);
            }
        }
        #endregion

        private Dictionary<string, docRef> valueParamRef = new Dictionary<string, docRef>();
        private Dictionary<string, docRef> enableParamRef = new Dictionary<string, docRef>();
        private Dictionary<string, string> enumerationList = new Dictionary<string,string>();
        /// <summary>
        /// One name found in a formula. isParamFlag true means paramReferenceName is a parameter's
        /// qualified path. False means it is a path ending in ".ENUMNAME" that names an enumeration
        /// entry of another parameter.
        /// </summary>
        public class docRef
        {
            public string formulaName;
            public string paramReferenceName;
            public bool isParamFlag;
        }
    }
}
