using System.Data;

namespace Obsaro.Converter.Library
{
    /// <summary>
    /// One relay function element a F6Test test definition uses, as read by
    /// F6tDbHelper.ReadTestElementFromDb (Relay_ID, Relay_Fn_ID, Element_Id, Fault_Type,
    /// Function_Type, Function_Name).
    /// </summary>
    public class TestElementData : CommonBaseData
    {
        public TestElementData(DataRow row)
        {
            if (row != null)
            {
                FunctionType = ReadRowInt(row, 4);
                FunctionName = ReadRowString(row, 5);
            }
        }

        public int FunctionType { get; set; }

        public string FunctionName { get; set; }
    }
}
