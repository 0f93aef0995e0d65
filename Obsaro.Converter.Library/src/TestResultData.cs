/*
 * Holds one test result with seventeen fields, kept in public fields and also exposed through
 * matching properties. A result is built empty, from a data row read by column position, or from
 * an XML element read by name. The row constructor also takes a test time and a count. It stores
 * them in private properties before loading, and only the row path uses them, to derive a fallback
 * timestamp.
 */
using System;
using System.Data;
using System.Xml;
using Obsaro.ProTesT.Common;

namespace Obsaro.Converter.Library
{
    public class TestResultData : CommonBaseData
    {
        /// <summary>
        /// Set only by the row constructor and read only by LoadFromDataRow when it builds the
        /// fallback timestamp.
        /// </summary>
        private DateTime TestDateTime { get; set; }
        private int ResultNumber { get; set; }

        #region "Fields"
        /// <summary>
        /// The fields start at MinValue or empty values, and they keep those values when the object
        /// is built empty or from a null row.
        /// </summary>
        public int _testResultId = Int32.MinValue;
        public int _testId = Int32.MinValue;
        public double _orderNumber = Double.MinValue;
        public string _userName = String.Empty;
        public string _result = String.Empty;
        public string _comments = String.Empty;
        public DateTime _timeStamp = DateTime.MinValue;
        public DateTime _gpsTimeStamp = DateTime.MinValue;
        /// <summary>
        /// Char.MinValue is '\0'. Latest and Outdated stay '\0' until a load sets them.
        /// </summary>
        public char _latest = Char.MinValue;
        public char _outdated = Char.MinValue;
        public string _relayFirmwareVersion = String.Empty;
        public DateTime _relayFwChangeDate = DateTime.MinValue;
        public string _instModelNumber = String.Empty;
        public string _instSerialNumber = String.Empty;
        public string _instFirmwareVersion = String.Empty;
        public DateTime _instCalibrationDate = DateTime.MinValue;
        public DateTime _latestTime = DateTime.MinValue;
        #endregion

        public TestResultData() { }

        /// <summary>
        /// dtTest and nCount are stored before LoadFromDataRow because the timestamp fallback for
        /// column 6 is computed from them.
        /// </summary>
        public TestResultData(DataRow row, DateTime dtTest, int nCount)
        {
            this.TestDateTime = dtTest;
            this.ResultNumber = nCount;
            this.LoadFromDataRow(row);
        }

        /// <summary>
        /// The XML path never sets TestDateTime or ResultNumber, and it does not use them.
        /// </summary>
        public TestResultData(XmlElement oNode)
        {
            this.LoadFromXml(oNode);
        }

        #region "Properties"
        public int TestResultId { get{return _testResultId;} set{_testResultId=value;} }
        public int TestId { get{return _testId;} set{_testId=value;} }
        public double OrderNumber { get{return _orderNumber;} set{_orderNumber=value;} }
        public string UserName { get{return _userName;} set{_userName=value;} }
        public string Result { get{return _result;} set{_result=value;} }
        public string Comments { get{return _comments;} set{_comments=value;} }
        public DateTime TimeStamp { get{return _timeStamp;} set{_timeStamp=value;} }
        public DateTime GpsTimeStamp { get{return _gpsTimeStamp;} set{_gpsTimeStamp=value;} }
        public char Latest { get{return _latest;} set{_latest=value;} }
        public char Outdated { get{return _outdated;} set{_outdated=value;} }
        public string RelayFirmwareVersion { get{return _relayFirmwareVersion;} set{_relayFirmwareVersion=value;} }
        public DateTime RelayFwChangeDate { get{return _relayFwChangeDate;} set{_relayFwChangeDate=value;} }
        public string InstModelNumber { get{return _instModelNumber;} set{_instModelNumber=value;} }
        public string InstSerialNumber { get{return _instSerialNumber;} set{_instSerialNumber=value;} }
        public string InstFirmwareVersion { get{return _instFirmwareVersion;} set{_instFirmwareVersion=value;} }
        public DateTime InstCalibrationDate { get{return _instCalibrationDate;} set{_instCalibrationDate=value;} }
        public DateTime LatestTime { get{return _latestTime;} set{_latestTime=value;} }
        #endregion

        #region "Private Methods"

        /// <summary>
        /// Reads columns 0 to 16 in the order of the field list, so the query behind the row must
        /// return columns in exactly that order.
        /// </summary>
        private void LoadFromDataRow(DataRow row)
        {
            if (row != null)
            {
                _testResultId = ReadRowInt(row, 0);
                _testId = ReadRowInt(row, 1);
                _orderNumber = ReadRowDouble(row, 2);
                _userName = ReadOrReplaceRowString(row, 3, DefaultUserName, true);
                _result = ReadRowString(row, 4);
                _comments = ReadRowString(row, 5);
                // The fallback is the test time plus ResultNumber minutes. For a test at 09:00
                // with count 3 it is 09:03, so results with different counts get fallback times
                // one minute apart.
                _timeStamp = ReadOrReplaceRowDateTime(row, 6, TestDateTime.AddMinutes(ResultNumber));
                _gpsTimeStamp = ReadRowDateTime(row, 7);
                _latest = ReadRowChar(row, 8);
                _outdated = ReadRowChar(row, 9);
                _relayFirmwareVersion = ReadRowString(row, 10);
                _relayFwChangeDate = ReadRowDateTime(row,11);
                _instModelNumber = ReadRowString(row,12);
                _instSerialNumber = ReadRowString(row,13);
                _instFirmwareVersion = ReadRowString(row,14);
                _instCalibrationDate = ReadRowDateTime(row,15);
                _latestTime = ReadRowDateTime(row,16);
            }
        }

        /// <summary>
        /// Reads every field by element name and applies no fallbacks, so the user name and
        /// timestamp are taken as found, without DefaultUserName or a derived time.
        /// </summary>
        private void LoadFromXml(XmlElement oNode)
        {
            _testResultId = ReadXmlInt(oNode, "testResultId");
            _testId = ReadXmlInt(oNode, "testId");
            _orderNumber = ReadXmlDouble(oNode, "orderNumber");
            _userName = ReadXmlString(oNode, "userName");
            _result = ReadXmlString(oNode, "result");
            // The element is named "resultComments" here, but it fills the Comments field.
            _comments = ReadXmlString(oNode, "resultComments");
            _timeStamp = ReadXmlDateTime(oNode, "timeStamp");
            _gpsTimeStamp = ReadXmlDateTime(oNode, "gpsTimeStamp");
            _latest = ReadXmlChar(oNode, "latest");
            _outdated = ReadXmlChar(oNode, "outdated");
            _relayFirmwareVersion = ReadXmlString(oNode, "relayFirmwareVersion");
            _relayFwChangeDate = ReadXmlDateTime(oNode, "relayFwChangeDate");
            _instModelNumber = ReadXmlString(oNode, "instModelNumber");
            _instSerialNumber = ReadXmlString(oNode, "instSerialNumber");
            _instFirmwareVersion = ReadXmlString(oNode, "instFirmwareVersion");
            _instCalibrationDate = ReadXmlDateTime(oNode, "instCalibrationDate");
            _latestTime = ReadXmlDateTime(oNode, "latestTime");
        }

        #endregion

    }
}
