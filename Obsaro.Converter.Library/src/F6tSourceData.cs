using System.Data;

namespace Obsaro.Converter.Library
{
    /// <summary>
    /// One source of an F6Test test definition (a Sources row: test definition id, source name,
    /// source index, instrument model, enabled). Pins from 12 on are sampled-value sources, eight
    /// to a set.
    /// </summary>
    public class F6tSourceData : F6tDbData
    {
        public F6tSourceData()
        {
        }

        public F6tSourceData(DataRow row, int ixPerdefinedConfig, string sPhaseNamesString)
        {
            if (row != null)
            {
                TestDefinitionId = ReadRowInt(row, 0);
                SourceName = ReadRowString(row, 1);
                SourceIndex = ReadRowInt(row, 2);
                F6ModelNo = ReadRowString(row, 3);
                EnableSource = ReadRowBoolean(row, 4);
                SourceName = F6tHelper.GetNewSourceName(SourceName, SourceIndex, ixPerdefinedConfig, sPhaseNamesString, F6ModelNo == "F6150A");
            }
        }

        public int TestDefinitionId { get; set; }
        public string SourceName { get; set; }
        public int SourceIndex { get; set; }
        public string F6ModelNo { get; set; }
        public bool EnableSource { get; set; }

        public bool IsSVSource
        {
            get { return SourceIndex > 11; }
        }

        public bool IsSVSet1
        {
            get { return SourceIndex > 11 && SourceIndex < 20; }
        }

        public bool IsSVSet2
        {
            get { return SourceIndex > 19 && SourceIndex < 28; }
        }

        public bool IsSVSet3
        {
            get { return SourceIndex > 27 && SourceIndex < 36; }
        }
    }
}
