using System.Data;

namespace Obsaro.Converter.Library
{
    /// <summary>
    /// One sampled-value set a test definition uses (a Test_Merging_Unit row: test definition id,
    /// SV channel number).
    /// </summary>
    public class F6tUsedSVSetData : F6tDbData
    {
        public F6tUsedSVSetData(DataRow row)
        {
            if (row != null)
            {
                TestDefinitionId = ReadRowInt(row, 0);
                SVChannelNo = ReadRowInt(row, 1);
            }
        }

        public int TestDefinitionId { get; set; }
        public int SVChannelNo { get; set; }
    }
}
