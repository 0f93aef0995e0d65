/*
 * Writes SettingParam values back into the same section-based text files the parser reads.
 * WriteToSELTxtFile walks the category tree, and WriteSettingFile loads one whole file into
 * memory, swaps the quoted value on each matching parameter line through SetParamString, then
 * overwrites the file with the edited lines. Lines outside the section, and section lines whose
 * name matches no parameter, are written back unchanged.
 */
using System.Collections.Generic;
using ComEngineLib;


namespace SELTXT_IFM
{
    public class SELTXTWriter
    {
        /// <summary>
        /// Mirrors the parser's category walk: it stops at the first missing section, also in a
        /// nested category, and at the first file that cannot be written.
        /// </summary>
        public static RCE_ERRCODE WriteToSELTxtFile(string[] files, SettingCategory[] settings)
        {
            if (files == null)
                return RCE_ERRCODE.RCE_NULL_PARAMETER;

            if (settings == null)
                return RCE_ERRCODE.RCE_NULL_PARAMETER;

            string matchingfile;
            foreach (SettingCategory setting in settings)
            {
                matchingfile = SELTXTParser.getFileMatchesCatgoryName(files, setting.IFM_Identifier);
                if (matchingfile != "")
                {
                    // As in the reader, only RCE_GEN_ERROR stops the walk, so a category with null
                    // SettingParams is skipped and its subcategories still run.
                    if (WriteSettingFile(matchingfile, setting.SettingParams, setting.IFM_Identifier) == RCE_ERRCODE.RCE_GEN_ERROR)
                        return RCE_ERRCODE.RCE_GEN_ERROR;
                }
                else
                {
                    return RCE_ERRCODE.RCE_PARAMETER_NOT_AVAILABLE;
                }

                if (setting.SettingCategories != null)
                {
                    RCE_ERRCODE ret = WriteToSELTxtFile(files, setting.SettingCategories);
                    if (ret != RCE_ERRCODE.RCE_SUCCESS)
                        return ret;
                }
            }

            return RCE_ERRCODE.RCE_SUCCESS;
        }

        /// <summary>
        /// Unlike the parser, this does not stop at the next header but keeps reading, so a later
        /// repeat of the same header turns editing back on. If reading fails the file is left
        /// untouched, because nothing is written until all lines are loaded.
        /// </summary>
        public static RCE_ERRCODE WriteSettingFile(string file, SettingParam[] paramsSet, string ifm_identifier)
        {
            if (paramsSet == null)
                return RCE_ERRCODE.RCE_NULL_PARAMETER;

            string input, paramname = "", value = "";
            System.IO.StreamReader sr = null;
            System.IO.StreamWriter sw = null;
            string newLineAfterValueSet = "";

            try
            {
                List<string> inputLines = new List<string>();
                bool ReadValues = false;

                sr = new System.IO.StreamReader(file);
                while (sr.Peek() != -1)
                {
                    inputLines.Add(sr.ReadLine());
                    // The line just added is edited in place by index, so the list keeps the
                    // file's line order.
                    input = inputLines[inputLines.Count - 1];
                    // Every line after the header counts as part of the section until the next
                    // section header or the end of the file.
                    if (input == ("[" + ifm_identifier + "]"))
                    {
                        ReadValues = true;
                    }
                    else if (input.StartsWith("[") && input.EndsWith("]"))
                    {
                        ReadValues = false;
                    }
                    else if (ReadValues)
                    {
                        paramname = ""; value = ""; newLineAfterValueSet = "";
                        SELTXTParser.ParseParamString(input, ref paramname, ref value);
                        if (paramname != "")
                        {
                            foreach (SettingParam Param in paramsSet)
                            {
                                // Only the first parameter with this name is applied, and each
                                // matching line in the section gets that parameter's Value.
                                if (Param.Name == paramname)
                                {
                                    SetParamString(input, ref newLineAfterValueSet, Param.Value);
                                    inputLines[inputLines.Count - 1] = newLineAfterValueSet;
                                    Param.IFMOperationStatus = true;
                                    break;
                                }
                            }
                        }
                    }
                }

                // The reader is closed before the writer opens the same path with append false,
                // which truncates the file and writes every kept line back.
                if (sr != null)
                    sr.Close();

                sw = new System.IO.StreamWriter(file, false);

                foreach (string lineToWrite in inputLines)
                {
                    sw.WriteLine(lineToWrite);
                }

                if (sw != null)
                    sw.Close();
            }
            catch
            {
                return RCE_ERRCODE.RCE_GEN_ERROR;
            }
            finally
            {

                if (sr != null)
                    sr.Close();
                if (sw != null)
                    sw.Close();
            }

            return RCE_ERRCODE.RCE_SUCCESS;
        }

        /// <summary>
        /// Example: with value NEW, the line TID,"OLD" becomes TID,"NEW". The name part and any
        /// text after the first comma that lies outside quotes are kept, and each quoted pair on
        /// the line gets the new value.
        /// </summary>
        public static void SetParamString(string Input, ref string stringAfterReplacingValue, string value)
        {
            stringAfterReplacingValue = "";
            bool beforeFirstComma = true;
            bool insideQuotes = false;
            foreach (char item in Input)
            {
                if (item == ',' && beforeFirstComma != false)
                {
                    stringAfterReplacingValue = stringAfterReplacingValue + item;
                    beforeFirstComma = false;
                }
                else if (item == '"')
                {
                    insideQuotes = !insideQuotes;
                    if (insideQuotes)
                    {
                        // The new value is written right after the opening quote, and the old
                        // characters are dropped because insideQuotes is true while they are read.
                        stringAfterReplacingValue = stringAfterReplacingValue + item + value;
                    }
                    else
                    {
                        stringAfterReplacingValue = stringAfterReplacingValue + item;
                    }
                    
                }
                else if (beforeFirstComma)
                {
                    stringAfterReplacingValue = stringAfterReplacingValue + item;
                }
                else if (!insideQuotes)
                {
                    stringAfterReplacingValue = stringAfterReplacingValue + item;
                }
            }

        }
    }
}
