/*
 * Reads setting values out of text files laid out in bracketed sections, where each line inside a
 * section holds a parameter name before the first comma and its value in double quotes.
 * getFileMatchesCatgoryName picks the file holding a section, and ParseAndFillSettingFile walks
 * that section line by line. ParseParamString splits each line, and UpdateSettingParam copies the
 * value onto the SettingParam with that name. ReadFromSELTxtFile applies this to a category and
 * then to its nested categories, depth first.
 */
using ComEngineLib;

namespace SELTXT_IFM
{
    public class SELTXTParser
    {
        /// <summary>
        /// Stops with PARAMETER_NOT_AVAILABLE at the first category whose section is in no file,
        /// also in a nested category, and with GEN_ERROR at the first file that cannot be read.
        /// </summary>
        public static RCE_ERRCODE ReadFromSELTxtFile(string[] files, SettingCategory[] settings)
        {
            if (files == null)
                return RCE_ERRCODE.RCE_NULL_PARAMETER;

            if (settings == null)
                return RCE_ERRCODE.RCE_NULL_PARAMETER;

            string matchingfile;

            foreach (SettingCategory setting in settings)
            {                
                matchingfile = getFileMatchesCatgoryName(files, setting.IFM_Identifier);
                if (matchingfile != "")
                {
                    // Only RCE_GEN_ERROR stops the walk here. An RCE_NULL_PARAMETER from a
                    // category without SettingParams is passed over, and its subcategories are
                    // still read.
                    if (ParseAndFillSettingFile(matchingfile, setting.SettingParams, setting.IFM_Identifier) == RCE_ERRCODE.RCE_GEN_ERROR)
                        return RCE_ERRCODE.RCE_GEN_ERROR;
                }
                else
                {
                    return RCE_ERRCODE.RCE_PARAMETER_NOT_AVAILABLE;
                }

                if (setting.SettingCategories != null)
                {
                    // Nested categories search the same file list, so a subsection may sit in any
                    // file of the set.
                    RCE_ERRCODE ret = ReadFromSELTxtFile(files, setting.SettingCategories);
                    if (ret != RCE_ERRCODE.RCE_SUCCESS)
                        return ret;
                }
 
            }
            
            return RCE_ERRCODE.RCE_SUCCESS;
        }

        

        /// <summary>
        /// Scans files in array order and returns the first path containing a line exactly equal to
        /// the bracketed identifier. No trimming is done, so leading spaces or different letter
        /// case do not match. Files that cannot be opened or read are skipped.
        /// </summary>
        public static string getFileMatchesCatgoryName(string[] files, string ifm_identifier)
        {
            if (files == null)
                return "";

            string input;
            System.IO.StreamReader file = null;

            foreach (string strpath in files)
            {
                try
                {
                    file = new System.IO.StreamReader(strpath);
                    while (file.Peek() != -1)
                    {
                        input = file.ReadLine();
                        if (input == ("[" + ifm_identifier + "]"))
                        {
                            return strpath;
                        }
                    }
                }
                catch { }
                finally
                {
                    if (file != null)
                        file.Close();
                }
            }

            return "";
        }

        /// <summary>
        /// Returns RCE_SUCCESS even when the section header never appears, in which case no
        /// parameter is touched.
        /// </summary>
        public static RCE_ERRCODE ParseAndFillSettingFile(string file, SettingParam[] settingparams, string ifm_identifier)
        {
            if (settingparams == null)
                return RCE_ERRCODE.RCE_NULL_PARAMETER;

            string input, paramname = "", value = "";

            System.IO.StreamReader sr = null;

            try
            {
                bool ReadValues = false;

                sr = new System.IO.StreamReader(file);
                while (sr.Peek() != -1)
                {
                    input = sr.ReadLine();
                    if (input == ("[" + ifm_identifier + "]"))
                    {
                        // Once the header is seen, following lines are parsed until the next
                        // header line.
                        ReadValues = true;
                    }
                    else if (ReadValues && input.StartsWith("[") && input.EndsWith("]"))
                    {
                        break;
                    }
                    else if (ReadValues)
                    {
                        // Both are reset because ParseParamString appends to them rather than
                        // assigning.
                        paramname = ""; value = "";
                        ParseParamString(input, ref paramname, ref value);
                        if (paramname != "")
                            UpdateSettingParam(settingparams, paramname, value);
                    }
                }
            }
            catch
            {
                return RCE_ERRCODE.RCE_GEN_ERROR;
            }
            finally
            {
                if (sr != null)
                    sr.Close();
            }
            
            return RCE_ERRCODE.RCE_SUCCESS;
        }

        

        /// <summary>
        /// Example: the line X,"1,2" gives name X and value 1,2. Only the first comma ends the
        /// name, and later commas inside quotes stay in the value. Quote marks are never copied,
        /// and a line with no quotes gives an empty value.
        /// </summary>
        public static void ParseParamString(string Input, ref string name, ref string value)
        {
            bool beforeFirstComma = true;
            bool insideQuotes = false;
            foreach (char item in Input)
            {
                if (item == ',' && beforeFirstComma != false)
                {
                    beforeFirstComma = false;                    
                }
                else if (item == '"')
                {
                    insideQuotes = !insideQuotes;
                }
                else
                {
                    if (beforeFirstComma)
                    {
                        name = name + item;
                    }
                    if (insideQuotes)
                    {
                        value = value + item;
                    }
                }
            }

        }

        /// <summary>
        /// Only the first parameter with an exactly equal Name is updated and marked done.
        /// Parameters not found in the section keep their earlier Value and status.
        /// </summary>
        public static void UpdateSettingParam(SettingParam[] Setparams, string paramname, string value)
        {
            if (Setparams == null)
                return;

            foreach (SettingParam param in Setparams)
            {
                if (param != null)
                    if (param.Name == paramname)
                    {
                        param.Value = value;
                        param.IFMOperationStatus = true;
                        break;
                    }
            }

        }
    }
}
