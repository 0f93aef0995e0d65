/*
 * Holds one characteristic record loaded from a DataRow, with each field taken from a fixed column
 * index through the CommonBaseData read helpers, so the row must supply its ten columns in this
 * order. The properties are plain read/write wrappers, and an object built without a row keeps
 * zero ids, empty strings and DateTime.MinValue.
 */
using System;
using System.Data;

namespace Obsaro.Converter.Library
{
    /// <summary>
    /// Data for based on the CharacteristicTable SQL table
    /// </summary>
    public class CharacteristicData : CommonBaseData
    {
        private int _characteristicId;
        public int CharacteristicId
        {
            get { return _characteristicId; }
            set { _characteristicId = value; }
        }

        private string _characteristicCurve = string.Empty;
        public string CharacteristicCurve
        {
            get { return _characteristicCurve; }
            set { _characteristicCurve = value; }
        }

        private int _manufacturerId;
        public int ManufacturerId
        {
            get { return _manufacturerId; }
            set { _manufacturerId = value; }
        }

        private string _manufacturerName = string.Empty;
        public string ManufacturerName
        {
            get { return _manufacturerName; }
            set { _manufacturerName = value; }
        }

        private string _autoLookupString = string.Empty;
        public string AutoLookupString
        {
            get { return _autoLookupString; }
            set { _autoLookupString = value; }
        }

        private string _characteristicType = string.Empty;
        public string CharacteristicType
        {
            get { return _characteristicType; }
            set { _characteristicType = value; }
        }

        private string _characteristicSource = string.Empty;
        public string CharacteristicSource
        {
            get { return _characteristicSource; }
            set { _characteristicSource = value; }
        }

        private string _exactOrInterpolation = string.Empty;
        public string ExactOrInterpolation
        {
            get { return _exactOrInterpolation; }
            set { _exactOrInterpolation = value; }
        }

        private string _userName = string.Empty;
        public string UserName
        {
            get { return _userName; }
            set { _userName = value; }
        }
        /// <summary>
        /// Stays DateTime.MinValue until a row is loaded.
        /// </summary>
        private DateTime _modifiedTimeStamp = DateTime.MinValue;
        public DateTime ModifiedTimeStamp
        {
            get { return _modifiedTimeStamp; }
            set { _modifiedTimeStamp = value; }
        }

        public CharacteristicData() { }

        /// <summary>
        /// Delegates to LoadFromDataRow, so a null row yields the same defaults as the
        /// parameterless constructor.
        /// </summary>
        public CharacteristicData(DataRow row)
        {
            LoadFromDataRow(row);
        }
        /// <summary>
        /// A null row is ignored and leaves every field as it was; a second call on the same object
        /// overwrites all ten fields from the new row.
        /// </summary>
        public void LoadFromDataRow(DataRow row)
        {
            if (row != null)
            {
                _characteristicId = ReadRowInt(row, 0);
                _characteristicCurve = ReadRowString(row, 1);
                _manufacturerId = ReadRowInt(row, 2);
                _manufacturerName = ReadRowString(row, 3);
                _autoLookupString = ReadRowString(row, 4);
                _characteristicType = ReadRowString(row, 5);
                _characteristicSource = ReadRowString(row, 6);
                _exactOrInterpolation = ReadRowString(row, 7);
                // Column 8 goes through ReadOrReplaceRowString with DefaultUserName instead of
                // ReadRowString, the only field here read that way.
                _userName = ReadOrReplaceRowString(row, 8, DefaultUserName, true);
                // Column 9 is read as a DateTime; indices 0 to 9 must match the column order of
                // the source row.
                _modifiedTimeStamp = ReadRowDateTime(row, 9);
            }
        }
    }
}
