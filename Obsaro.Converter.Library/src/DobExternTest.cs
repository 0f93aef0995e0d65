/*
 * Converts a test that runs an external program into an F6 ExternStep. The six program settings
 * come from one of three sources: the expanded action-condition array for F2Mdb databases,
 * F6tExertnData for any other database kind, or the action-condition elements of a macro XML node.
 * WriteProtectionSuiteTest builds a new ExternStep from these fields and fixes its shell, autorun
 * and credential settings. It enables input and output only when a file path was given, and no
 * test condition items are written.
 */
using System;
using System.Xml;

using Obsaro.ProTesT.Common;
using F6Shared = Obsaro.F6.Model;

namespace Obsaro.Converter.Library
{
    internal class DobExternTest : SteadyStateBase
    {
        /// <summary>
        /// This is kept so SetActionCondition can choose where the settings come from; both
        /// constructors set it.
        /// </summary>
        private ELegacyDb _eLegacyDb;
        string _workingDirectory = string.Empty;
        string _programName = string.Empty;
        string _arguments = string.Empty;
        string _fileToExternalProgram = string.Empty;
        string _fileFromExternalProgram = string.Empty;
        string _appendDataFromExternalProgram = string.Empty;

        public DobExternTest(TestData testData, int dbVersion, double baseFreq, ELegacyDb eLegacyDb)
            : base(testData, dbVersion, baseFreq, eLegacyDb) 
        {
            _eLegacyDb = eLegacyDb;
        }

        /// <summary>
        /// This constructor stores the test definition as well as the database kind.
        /// </summary>
        public DobExternTest(TestData testData, F6tTestDefinitionData testDefData, int dbVersion, double baseFreq, ELegacyDb eLegacyDb)
            : base(testData, dbVersion, baseFreq, eLegacyDb)
        {
            // Only this constructor sets TestDefinition; the other one leaves it as the base class
            // set it.
            TestDefinition = testDefData;
            _eLegacyDb = eLegacyDb;
        }

        public string WorkingDirectory
        {
            get { return _workingDirectory; }
            set { _workingDirectory = value; }
        }

        public string ProgramName
        {
            get { return _programName; }
            set { _programName = value; }
        }

        public string Arguments
        {
            get { return _arguments; }
            set { _arguments = value; }
        }

        public string FileToExternalProgram
        {
            get { return _fileToExternalProgram; }
            set { _fileToExternalProgram = value; }
        }

        public string FileFromExternalProgram
        {
            get { return _fileFromExternalProgram; }
            set { _fileFromExternalProgram = value; }
        }

        public string AppendDataFromExternalProgram
        {
            get { return _appendDataFromExternalProgram; }
            set { _appendDataFromExternalProgram = value; }
        }

        protected override void SetActionCondition()
        {
            // Only F2Mdb reads the positional array. Every other database kind copies the settings
            // from F6tExertnData, whether or not a macro is present.
            if (_eLegacyDb == ELegacyDb.F2Mdb)
            {

                // Six entries are read, so the array must hold at least six.
                if ((TestMacro != null) && ((ExpandedActionConditionArray != null) && (ExpandedActionConditionArray.Length >= 6)))
                {
                    // Positions 0 to 5 map to the six settings in the same order that the XML
                    // reader uses for its elements.
                    WorkingDirectory = ExpandedActionConditionArray[0];
                    ProgramName = ExpandedActionConditionArray[1];
                    Arguments = ExpandedActionConditionArray[2];
                    FileToExternalProgram = ExpandedActionConditionArray[3];
                    FileFromExternalProgram = ExpandedActionConditionArray[4];
                    AppendDataFromExternalProgram = ExpandedActionConditionArray[5];
                }
            }
            else
            {
                WorkingDirectory = F6tExertnData.WorkingDirectory;
                ProgramName = F6tExertnData.ProgrammeName;
                Arguments = F6tExertnData.Arguments;
                FileToExternalProgram = F6tExertnData.FileToExtenalProgramme;
                FileFromExternalProgram = F6tExertnData.FileFromExtenalProgramme;
                AppendDataFromExternalProgram = F6tExertnData.AppendDataFromExternalProgram;
            }
        }

        protected override void ReadAdditionalMacroDataFromXml(XmlElement oMacroNode, bool bIsResult)
        {
            // Results read summaryActionCondition elements and definitions read actionCondition
            // elements. The acValue of the nth element fills the nth setting.
            XmlNodeList nl = oMacroNode.GetElementsByTagName(bIsResult ? "summaryActionCondition" : "actionCondition");
            if (nl.Count > 0)
            {
                WorkingDirectory = ReadXmlString((XmlElement)nl[0], "acValue");
                ProgramName = ReadXmlString((XmlElement)nl[1], "acValue");
                Arguments = ReadXmlString((XmlElement)nl[2], "acValue");
                FileToExternalProgram = ReadXmlString((XmlElement)nl[3], "acValue");
                FileFromExternalProgram = ReadXmlString((XmlElement)nl[4], "acValue");
                AppendDataFromExternalProgram = ReadXmlString((XmlElement)nl[5], "acValue");
            }
        }

        protected override void WriteProtectionSuiteTest()
        {
            if (Test != null)
            {
                // Each call replaces any previous ProtectionSuiteTestBase with a new step, and
                // SetProtectionSuiteTestMacro runs only after that replacement.
                ProtectionSuiteTestBase = new F6Shared.ExternStep();
                F6Shared.ExternStep externTest = (F6Shared.ExternStep)ProtectionSuiteTestBase;
                SetProtectionSuiteTestMacro();
                externTest.ExePath = _programName;
                externTest.WorkingDirectory = _workingDirectory;
                externTest.Arguments = _arguments;
                // These values are the same for every converted step: no shell, no autorun
                // continuation, no completion action, status NA, and an empty verb, user name and
                // password.
                externTest.UseShell = false;
                externTest.ContinueAutorun = false;
                externTest.OnCompletion = F6Shared.ECompletion.None;
                externTest.TestStatus = Infrastructure.EPassFail.NA;
                externTest.Verb = string.Empty;
                externTest.Username = string.Empty;
                externTest.Password = string.Empty;
                // An empty path disables input and leaves the other input settings as the new step
                // created them.
                if (_fileToExternalProgram.Length > 0)
                {
                    externTest.Input.Enabled = true;
                    externTest.Input.Path = _fileToExternalProgram;
                    externTest.Input.IOHandling = F6Shared.EIOHandling.Text;
                    externTest.Input.TxtEncoding = F6Shared.EExternEncoding.ANSI;
                    if (this.NotebookData != null)
                    {
                        // The input text comes from the originator notes, and without notebook
                        // data RawText is not set.
                        externTest.Input.RawText = this.NotebookData.OriginatorNotes;
                    }
                }
                else
                {
                    externTest.Input.Enabled = false;
                }
                if (_fileFromExternalProgram.Length > 0)
                {
                    externTest.Output.Enabled = true;
                    // This is true only for APPEND in any letter case, such as append or Append.
                    // Any other text, including an empty string, gives false.
                    externTest.Output.IsAppend = _appendDataFromExternalProgram.Equals("APPEND", StringComparison.OrdinalIgnoreCase);
                    externTest.Output.Path = _fileFromExternalProgram;
                    externTest.Output.IOHandling = F6Shared.EIOHandling.Text;
                    externTest.Output.TxtEncoding = F6Shared.EExternEncoding.ANSI;
                    if (this.NotebookData != null)
                    {
                        // The output text comes from the user notes, while the input text uses the
                        // originator notes.
                        externTest.Output.RawText = this.NotebookData.UserNotes;
                    }
                }
                else
                {
                    externTest.Output.Enabled = false;
                }
            }
        }

        protected override void WriteTestConditionItems()
        {
            //NO_OP No Test Condition Items
        }
    }
}
