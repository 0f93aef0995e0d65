/*
 * Loads one table-based characteristic from the characteristic schema and writes it into a
 * characteristic library as a table time characteristic. ReadFromDb fills the time-dial list in
 * two steps: one query fetches the distinct dial values, then one query per dial fetches that
 * dial's tap and table values. WriteToCharacteristicLibrary builds a new library entry from that
 * list and puts it in place of any entry with the same curve name and manufacturer. Reading must
 * therefore come before writing, or the new entry carries no dials.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Globalization;
using Obsaro.ProTesT.Common;
using Obsaro.Util;


namespace Obsaro.Converter.Library
{
    public class DobTableCharacteristics : DobCharacteristics
    {
        /// <summary>
        /// This list is only ever appended to by ReadTimeDialFromDb. Nothing in this class clears
        /// it before reading, so each ReadFromDb call adds another full set of dials.
        /// </summary>
        private List<CTimeDial> _timeDialList = new List<CTimeDial>();

        public DobTableCharacteristics(CharacteristicData charData, OdbcDb odbcDb)
            :
            base(charData, odbcDb)
        {
        }
        public List<CTimeDial> TimeDialList
        {
            get { return _timeDialList; }
            // The setter copies the items into the existing list instead of swapping the
            // reference. A null value throws from AddRange, and assigning the list to itself
            // leaves it empty because it is cleared before the copy.
            set
            {
                _timeDialList.Clear();
                _timeDialList.AddRange(value);
            }
        }

        public override void ReadFromDb()
        {
            ReadTimeDialFromDb();
        }

        private void ReadTimeDialFromDb()
        {
            CTimeDial cTimeDial = null;
            DataSet ds = null;
            string query = string.Empty;

            try
            {
                // Casting to float sorts the dials by number, so the texts 2, 10 and 0.5 come back
                // as 0.5, 2, 10. The table has one row per tap, so distinct is what reduces it to
                // one row per dial.
                query = ConverterHelper.BuildFormattedString("select distinct(variable1_value) from characteristic.Table_Based_Value " +
                    "where characteristic_id = {0} " +
                    "order by (cast(variable1_value as float))", Characteristic.CharacteristicId);
                ds = PtOdbcDb.ExecuteDataSet(query);
            }
            catch (ObsaroException ex)
            {
                throw ex;
            }

            if (ds != null)
            {
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    cTimeDial = new CTimeDial();
                    cTimeDial.LoadFromDataRow(row);
                    // Each dial's taps are loaded before the dial is added to the list, which
                    // costs one extra query per distinct dial.
                    ReadTapValuesFromDb(cTimeDial);
                    _timeDialList.Add(cTimeDial);
                }
            }
        }

        private void ReadTapValuesFromDb(CTimeDial cTimeDial)
        {
            CTapValues cTapValues = null;
            DataSet ds = null;
            string query = string.Empty;

            try
            {
                query = ConverterHelper.BuildFormattedString("select variable2_value, table_based_value from characteristic.Table_Based_Value " +
                    "where characteristic_id = {0} and variable1_value = {1} " +
                    "order by (cast(variable2_value as float))", Characteristic.CharacteristicId, cTimeDial.TimeDial);
                ds = PtOdbcDb.ExecuteDataSet(query);
            }
            catch (ObsaroException ex)
            {
                throw ex;
            }

            if (ds != null)
            {
                DataTable dt = ds.Tables[0];
                if (dt != null)
                {
                    foreach (DataRow row in dt.Rows)
                    {
                        cTapValues = new CTapValues();
                        cTapValues.LoadFromDataRow(row);
                        cTimeDial.TapValues.Add(cTapValues);
                    }
                }
            }
        }


        public override void WriteToCharacteristicLibrary(Obsaro.F6.Model.CharacteristicLibrary oCharacteristicLibrary)
        {
            Obsaro.F6.Model.TableTimeCharacteristic oTableTimeCharacteristic;
            CheckManufacturer(oCharacteristicLibrary);
            
            // An existing TableBased entry with the same curve name and manufacturer is removed,
            // and a new one is added at the end. Rerunning the conversion therefore replaces the
            // entry instead of merging rows into it.
            oTableTimeCharacteristic = oCharacteristicLibrary.FindCharacteristicByName<Obsaro.F6.Model.TableTimeCharacteristic>(Obsaro.F6.Model.ECharacteristic.TableBased, Characteristic.CharacteristicCurve, Characteristic.ManufacturerName);

            // Remove characteristic if it already exists, so it will be overwritten.
            if (oTableTimeCharacteristic != null)
            {
                oCharacteristicLibrary.Characteristics.Remove(oTableTimeCharacteristic);
            }
            
            oTableTimeCharacteristic = new F6.Model.TableTimeCharacteristic(Obsaro.F6.Model.ECharacteristic.TableBased);
            oTableTimeCharacteristic.Initialize(oCharacteristicLibrary);
            oTableTimeCharacteristic.Family = Characteristic.ManufacturerName;
            oTableTimeCharacteristic.Name = Characteristic.CharacteristicCurve;
            oTableTimeCharacteristic.Description = string.Empty;

            // The match is exact and case-sensitive: only the text INTERPOLATION turns
            // interpolation on, and any other value, including lowercase or null, leaves it off.
            if (Characteristic.ExactOrInterpolation == "INTERPOLATION")
            {
                oTableTimeCharacteristic.Interpolate = true;
            }
            else
            {
                oTableTimeCharacteristic.Interpolate = false;
            }

            oTableTimeCharacteristic.ChangeInfo.Owner = Characteristic.UserName;
            oTableTimeCharacteristic.ChangeInfo.DateModified_utc = Characteristic.ModifiedTimeStamp;
            oTableTimeCharacteristic.LookupLabel = Characteristic.AutoLookupString;
            // Only curves owned by OBSARO_EDIT stay editable; every other curve is written locked.
            if (Characteristic.UserName == "OBSARO_EDIT")
            {
				oTableTimeCharacteristic.Locked = false;
            }
            else
            {
				oTableTimeCharacteristic.Locked = true;
			}

            foreach (CTimeDial cTimeDial in _timeDialList)
            {
				// A dial that is empty or not numeric in invariant culture is skipped together
				// with all its taps, so it adds neither a dial value nor any entries.
				if (cTimeDial.TimeDial.Length > 0 && StringHelper.IsInvariantNumeric(cTimeDial.TimeDial))
                {
                    oTableTimeCharacteristic.TimeDialValues.Add(Convert.ToDouble(cTimeDial.TimeDial, CultureInfo.InvariantCulture));

                    foreach (CTapValues cTapValues in cTimeDial.TapValues)
                    {
						// A tap row is kept only when both its tap value and its table value are
						// non-empty invariant numerics; otherwise only that one row is dropped.
						if (cTapValues.TapValue.Length > 0 && cTapValues.TableValue.Length > 0 && StringHelper.IsInvariantNumeric(cTapValues.TapValue) && StringHelper.IsInvariantNumeric(cTapValues.TableValue))
                        {
							// The argument order is tap, dial, value. For example, dial 0.5 with
							// tap 2 and table value 1.3 becomes AddEntry(2, 0.5, 1.3). Invariant
							// culture makes the dot the decimal separator whatever the machine
							// locale is.
							oTableTimeCharacteristic.AddEntry(Convert.ToDouble(cTapValues.TapValue, CultureInfo.InvariantCulture), Convert.ToDouble(cTimeDial.TimeDial, CultureInfo.InvariantCulture), Convert.ToDouble(cTapValues.TableValue, CultureInfo.InvariantCulture));
                        }
                    }
                }
            }

            oCharacteristicLibrary.Characteristics.Add(oTableTimeCharacteristic);
        }        
    }
}
