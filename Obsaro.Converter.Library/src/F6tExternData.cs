using System.Data;

namespace Obsaro.Converter.Library
{
    /// <summary>
    /// The external program of an F6Test Extern test (an Extern row: test definition id, program,
    /// working directory, arguments, file to the program, file from it, append option).
    /// </summary>
    public class F6tExternData : F6tDbData
    {
        public F6tExternData(DataRow row)
        {
            if (row != null)
            {
                TestDefinitionId = ReadRowInt(row, 0);
                ProgrammeName = ReadRowString(row, 1);
                WorkingDirectory = ReadRowString(row, 2);
                Arguments = ReadRowString(row, 3);
                FileToExtenalProgramme = ReadRowString(row, 4);
                FileFromExtenalProgramme = ReadRowString(row, 5);
                AppendDataFromExternalProgram = ReadRowString(row, 6);
            }
        }

        public int TestDefinitionId { get; set; }
        public string ProgrammeName { get; set; }
        public string WorkingDirectory { get; set; }
        public string Arguments { get; set; }
        public string FileToExtenalProgramme { get; set; }
        public string FileFromExtenalProgramme { get; set; }
        public string AppendDataFromExternalProgram { get; set; }
    }
}
