/*
 * Rewrites parsed formulas in place so they use the parser's minimal keys and enumeration strings.
 * For each entity, convertEntities replaces every reference name in parameterFormula and
 * enabledFormula, either with the referenced parameter's minimal key or with the quoted text of an
 * enumeration entry. It also swaps an enumeration-string value for its display text.
 * CustomParameters and ParameterMonikers must be set before convertEntities, because the lookups
 * read them.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;



namespace Obsaro.F6.Model
{
    class xRIOToObsaroFormulaConverter
    {
        

        #region PUBLIC METHODS
        /// <summary>
        /// Only the reference is stored, so the converter sees later changes to the caller's
        /// dictionaries.
        /// </summary>
        public Dictionary<string, xRIOParsedEntity> CustomParameters
        {
            set { theCustomParameters = value; }
        }

        public Dictionary<string, string> ParameterMonikers
        {
            set { theParameterMonikerMap = value; }
        }

        /// <summary>
        /// Null formulas are skipped. Only fields of the entities change, never the dictionary
        /// itself, so the loop can write while it iterates.
        /// </summary>
        public void convertEntities(ref Dictionary<string, xRIOParsedEntity> inEntitiesList)
        {
            foreach (KeyValuePair<string, xRIOParsedEntity> kvp in inEntitiesList)
            {

                string formula = "";
                if (kvp.Value.parameterFormula != null)
                {
                    formula = kvp.Value.parameterFormula;
                    convertEntityFormula(ref formula, kvp.Value.ValueParam, kvp.Value.EnumerationList);
                    kvp.Value.parameterFormula = formula;
                }
                if (kvp.Value.enabledFormula != null)
                {
                    formula = kvp.Value.enabledFormula;
                    convertEntityFormula(ref formula, kvp.Value.EnableParam, kvp.Value.EnumerationList);
                    kvp.Value.enabledFormula = formula;
                }
                if (kvp.Value.parameterType == xRIO_DEFINES.CUSTOM_BLOCK_PARAMETER_TYPE_ENUMERATION_STRING)
                {
                    if (kvp.Value.parameterValue != null)
                    {
                        convertEnumerationValue(kvp.Value);
                    }
                }
            }
        }
        #endregion

        #region PROTECTED METHODS
        /// <summary>
        /// Looks up the value with its quotes removed, exactly as written, while the enumeration
        /// keys are stored upper-cased. When no key matches, the value keeps its quotes.
        /// </summary>
        private void convertEnumerationValue(xRIOParsedEntity entity)
        {
            string value = "";
            if (entity.EnumerationList.TryGetValue(entity.parameterValue.Replace("\"", ""), out value))
            {
                entity.parameterValue = "\"" + value + "\"";
            }

        }

        /// <summary>
        /// Works through each reference in turn on the same string, so later replacements see text
        /// produced by earlier ones.
        /// </summary>
        private void convertEntityFormula(ref string inFormula, Dictionary<string, xRIOParsedEntity.docRef> conversionList,Dictionary<string,string> enumerationLookup)
        {
            
            foreach (KeyValuePair<string, xRIOParsedEntity.docRef> replaceEntry in conversionList)
            {
                // Matches formulaName only as a whole word, starting at a word boundary and not
                // followed by a word character, so "p1" does not match inside "p10".
                Regex theRegex = new Regex(@"(?<=\b)" + replaceEntry.Value.formulaName + @"(?!\w)");
                if (replaceEntry.Value.isParamFlag)
                {
                    // Replaces the name with the referenced parameter's minimal key. If the path
                    // is not in the moniker map, the name stays as written.
                    if (theParameterMonikerMap.ContainsKey(replaceEntry.Value.paramReferenceName.ToUpper()))
                    {
                        string outEntry = theParameterMonikerMap[replaceEntry.Value.paramReferenceName.ToUpper()];
                        inFormula = theRegex.Replace(inFormula, outEntry);
                    }
                }
                else
                {
                    //check to see if it is an enumeration
                    string pathName = replaceEntry.Value.paramReferenceName.Substring(0, replaceEntry.Value.paramReferenceName.LastIndexOf(".")).ToUpper();
                    // Splits the reference at its last dot into a parameter path and an
                    // enumeration name. For example, "DEV.MODE.OFF" gives path "DEV.MODE" and name
                    // "OFF".
                    string enumName = replaceEntry.Value.paramReferenceName.Substring(replaceEntry.Value.paramReferenceName.LastIndexOf(".") + 1).ToUpper();
                    if (theParameterMonikerMap.ContainsKey(pathName))
                    {
                        if (theCustomParameters.ContainsKey(theParameterMonikerMap[pathName]))
                        {
                            if (theCustomParameters[theParameterMonikerMap[pathName]].EnumerationList.ContainsKey(enumName))
                            {
                                string enumValue = theCustomParameters[theParameterMonikerMap[pathName]].EnumerationList[enumName];
                                // The name is replaced by the quoted enumeration text, for example
                                // p1 becomes "Off". If any of the three lookups fails, the formula
                                // is left unchanged.
                                inFormula = theRegex.Replace(inFormula, "\"" + enumValue + "\"");
                            }
                        }
                    }
                }

            }
        }
        #endregion

        protected Dictionary<string, xRIOParsedEntity> theCustomParameters;
        protected Dictionary<string, string> theParameterMonikerMap;
    }
}
