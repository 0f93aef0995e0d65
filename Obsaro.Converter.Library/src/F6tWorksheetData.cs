/*
 * Reads one worksheet or generic function row into a flat record, and the row kind chosen by the
 * caller decides where several fields sit. The type, time unit and label-selected flag come from
 * different columns for the two kinds. The time unit is then mapped to a dimension, and only
 * worksheets also get a level from column 10.
 */
using System.Data;
using Obsaro.F6.Model;
using Obsaro.F6.Util;

namespace Obsaro.Converter.Library
{
    /// <summary>
    /// Represents F6Test Worksheet data.
    /// </summary>
    public class F6tWorksheetData : F6tDbData
    {        
        /// <summary>
        /// Creates an instance of F6tWorksheetData object.
        /// </summary>
        /// <param name="row">Data Row</param>
        /// <param name="wsOrGeneric">Type of data, WorkSheet or Generic Function</param>
        public F6tWorksheetData(DataRow row,EWorksheetType wsOrGeneric)
        {
            // The kind passed here must match the row's table, since it alone selects the column
            // layout.
            LoadFromDataRow(row,wsOrGeneric);
        }

        /// <summary>
        /// Gets or sets WS/Generic Id.
        /// </summary>
        public int WsOrGenericId { get; set; }

        /// <summary>
        /// Gets or sets Label.
        /// </summary>
        public string Label { get; set; }

        /// <summary>
        /// Gets or sets Value.
        /// </summary>
        public string Value { get; set; }

        /// <summary>
        /// Gets or sets Value Formula.
        /// </summary>
        public string ValueFormula { get; set; }

        /// <summary>
        /// Gets or sets Remarks.
        /// </summary>
        public string Remarks { get; set; }

        /// <summary>
        /// Gets or sets Type.
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// Gets or sets Time Unit.
        /// </summary>
        public byte TimeUnit { get; set; }

        /// <summary>
        /// Gets or sets IsLabelSelected.
        /// </summary>
        public bool IsLabelSelected { get; set; }

        /// <summary>
        /// Gets or sets WSLevel.
        /// </summary>
        public EWorksheetLevel WSLevel { get; set; }

        /// <summary>
        /// Gets or sets dimension of worksheet.
        /// </summary>
        public EWorksheetDImension WSDimension { get; set; }

        /// <summary>
        /// Columns 0 and 2 to 5 hold the same fields for both kinds, and the label is passed
        /// through SettingsHelper before it is stored.
        /// </summary>
        private void LoadFromDataRow(DataRow row, EWorksheetType wsOrGeneric)
        {
            // A null row leaves every property at its default.
            if (row != null)
            {
                WsOrGenericId = ReadRowInt(row, 0);
                Label = SettingsHelper.MakeRawSymbolPSCompatible(ReadRowString(row, 2));
                Value = ReadRowString(row, 3);
                ValueFormula = ReadRowString(row, 4);
                Remarks = ReadRowString(row, 5);
                // The layouts swap here: a generic function row has Type in column 10, the time
                // unit in 11 and the label flag in 6, while a worksheet row has Type in 7, the
                // time unit in 6 and the flag in 11.
                Type = wsOrGeneric == EWorksheetType.GenericFunction ? ReadRowString(row, 10) : ReadRowString(row, 7);
                TimeUnit = wsOrGeneric == EWorksheetType.GenericFunction ? ReadRowByte(row, 11) : ReadRowByte(row, 6);                      
                IsLabelSelected = wsOrGeneric == EWorksheetType.GenericFunction ? ReadRowBoolean(row, 6) : ReadRowBoolean(row, 11);

                // Codes 5, 6, 7 and 9 all give Power, 8 gives Frequency, and 0 or any code above 9
                // gives None. Example: a time unit of 4 gives Time.
                switch (TimeUnit)
                {
                    case 1:
                        WSDimension = EWorksheetDImension.Impedance; 
                        break;
                    case 2:
                        WSDimension = EWorksheetDImension.Voltage;
                        break;
                    case 3:
                        WSDimension = EWorksheetDImension.Current;
                        break;
                    case 4:
                        WSDimension = EWorksheetDImension.Time;
                        break;
                    case 5:
                        WSDimension = EWorksheetDImension.Power;
                        break;
                    case 6:
                        WSDimension = EWorksheetDImension.Power;
                        break;
                    case 7:
                        WSDimension = EWorksheetDImension.Power;
                        break;
                    case 8:
                        WSDimension = EWorksheetDImension.Frequency;
                        break;
                    case 9:
                        WSDimension = EWorksheetDImension.Power;
                        break;
                    default:
                        WSDimension = EWorksheetDImension.None;
                        break;
                }

                // Generic function rows use column 10 for Type, so the level is read only for
                // worksheets.
                if (wsOrGeneric == EWorksheetType.Worksheet)
                {
                    // A value matching none of the listed levels leaves WSLevel unchanged, which
                    // on a new instance is its default.
                    switch (ReadRowInt(row, 10))
                    {
                        case (int)EWorksheetLevel.TestDefinitionLevel:
                            WSLevel = EWorksheetLevel.TestDefinitionLevel; 
                            break;
                        case (int)EWorksheetLevel.FunctionLevel:
                            WSLevel = EWorksheetLevel.FunctionLevel; 
                            break;
                        case (int)EWorksheetLevel.ZElementLevel:
                            WSLevel = EWorksheetLevel.ZElementLevel; 
                            break;
                        case (int)EWorksheetLevel.IVFElementLevel:
                            WSLevel = EWorksheetLevel.IVFElementLevel; 
                            break;
                        case (int)EWorksheetLevel.DiffElementLevel: 
                            WSLevel = EWorksheetLevel.DiffElementLevel; 
                            break;
                    }
                }
            }
        }
    }
}
