/*
 * Holds one element of a zone's characteristic: its order number within the zone, an element type
 * byte, a radius or angle, start and end angles, Z and Theta, and seven formula strings.
 * LoadFromDataRow reads all of these from fixed DataRow columns. Only a DataRow constructor
 * exists, so every instance is built from a row.
 */
using System.Data;

namespace Obsaro.Converter.Library
{
    public class F6tZoneElementData : F6tDbData
    {
        /// <summary>
        /// A null row leaves every property at its default, so Active is false, because the default
        /// of true below is applied only inside the non-null branch.
        /// </summary>
        public F6tZoneElementData(DataRow row)
        {
            LoadFromDataRow(row);
        }

        public int ZoneId { get; set; }
        public int OrderNumber { get; set; }
        public byte CharElementType { get; set; }
        public double RadiusOrAngle { get; set; }
        public double StartAngle { get; set; }
        public double EndAngle { get; set; }
        public double Z { get; set; }
        public double Theta { get; set; }
        public string RFormula { get; set; }
        public string XFormula { get; set; }
        public string ZFormula { get; set; }
        public string ThetaFormula { get; set; }
        public string RadiusOrAngleFormula { get; set; }
        public string StartAngleFormula { get; set; }
        public string EndAngleFormula { get; set; }
        public bool Active { get; set; }
        private void LoadFromDataRow(DataRow row)
        {
            if (row != null)
            {
                int rowLength = row.ItemArray.Length;
                ZoneId = ReadRowInt(row, 1);
                OrderNumber = ReadRowInt(row, 2);
                CharElementType = ReadRowByte(row, 3);
                RadiusOrAngle = ReadRowDouble(row, 4);
                StartAngle = ReadRowDouble(row, 5);
                EndAngle = ReadRowDouble(row, 6);
                Z = ReadRowDouble(row, 7);
                Theta = ReadRowDouble(row, 8);
                RFormula = ReadRowFormula(row, 9);
                XFormula = ReadRowFormula(row, 10);
                ZFormula = ReadRowFormula(row, 11);
                ThetaFormula = ReadRowFormula(row, 12);
                RadiusOrAngleFormula = ReadRowFormula(row, 13);
                StartAngleFormula = ReadRowFormula(row, 14);
                EndAngleFormula = ReadRowFormula(row, 15);
                // Column 16 is optional: when F6tHelper.HasRow rejects it for the row's column
                // count, the element counts as active.
                Active = F6tHelper.HasRow(rowLength, 16) ? ReadRowBoolean(row, 16) : true;
            }
        }
    }
}
