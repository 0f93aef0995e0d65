/*
 * Loads one worksheet macro record, either from the database in two steps or from an XML element,
 * and exposes every value through plain get/set properties. On the database path, LoadFromDataRow
 * takes a first row holding the macro id and 41 text lengths and turns those lengths into
 * per-field piece counts. SetSqlStatement then builds a second query from the counts, the OdbcDb
 * runs it, and ReadFromDataRow rebuilds each long field by joining its pieces in column order. The
 * count fields are the state these three methods share, so the counts must be final before
 * SetSqlStatement runs and must stay unchanged until ReadFromDataRow has consumed the row. On the
 * XML path, LoadFromXml reads named elements directly, runs no query and leaves every length and
 * count field at 0.
 */
using System;
using System.Data;
using System.Data.Odbc;
using Obsaro.ProTesT.Common;
using System.Xml;

namespace Obsaro.Converter.Library
{
    /// <summary>
    /// Holds one worksheet macro row: twelve AC sources with name, high, low, amplitude, phase and
    /// frequency, then battery and two DC sources with name, high, low and amplitude, then action
    /// conditions, expected result, user name and time stamp. Long text columns can come back from
    /// the database in 200-character pieces, which are joined back together here.
    /// </summary>
    public class WsMacroData : CommonBaseData
    {
        #region Substring length constants
        /// <summary>
        /// Each Length field holds the character length of one long text column as read from the
        /// first row. The matching Count field holds how many pieces of that column the second
        /// query returns. Both start at 0 and only LoadFromDataRow assigns them. ReadFromDataRow
        /// uses only the counts, to decide how many consecutive columns belong to each field, so
        /// the lengths matter only while the counts are being worked out.
        /// </summary>
        private int _source1AmplitudeLength = 0;
        private int _source1PhaseLength = 0;
        private int _source1FrequencyLength = 0;
        /// <summary>
        /// A count is 1 for every field when no field in the record is longer than 200 characters.
        /// Otherwise it is length / 200 + 1 for every field. A count of 1 means the field arrives
        /// in one column, and a higher count means that many adjacent columns are joined into one
        /// value.
        /// </summary>
        private int _source1AmplitudeCount = 0;
        private int _source1PhaseCount = 0;
        private int _source1FrequencyCount = 0;

        /// <summary>
        /// Source 2 uses the same six-field layout as source 1. Each AC source from 1 to 12 has its
        /// own amplitude, phase and frequency length and count, always in that order, which is the
        /// same order used by the first row, the query and the reader.
        /// </summary>
        private int _source2AmplitudeLength = 0;
        private int _source2PhaseLength = 0;
        private int _source2FrequencyLength = 0;
        private int _source2AmplitudeCount = 0;
        private int _source2PhaseCount = 0;
        private int _source2FrequencyCount = 0;

        private int _source3AmplitudeLength = 0;
        private int _source3PhaseLength = 0;
        private int _source3FrequencyLength = 0;
        private int _source3AmplitudeCount = 0;
        private int _source3PhaseCount = 0;
        private int _source3FrequencyCount = 0;

        private int _source4AmplitudeLength = 0;
        private int _source4PhaseLength = 0;
        private int _source4FrequencyLength = 0;
        private int _source4AmplitudeCount = 0;
        private int _source4PhaseCount = 0;
        private int _source4FrequencyCount = 0;

        private int _source5AmplitudeLength = 0;
        private int _source5PhaseLength = 0;
        private int _source5FrequencyLength = 0;
        private int _source5AmplitudeCount = 0;
        private int _source5PhaseCount = 0;
        private int _source5FrequencyCount = 0;

        private int _source6AmplitudeLength = 0;
        private int _source6PhaseLength = 0;
        private int _source6FrequencyLength = 0;
        private int _source6AmplitudeCount = 0;
        private int _source6PhaseCount = 0;
        private int _source6FrequencyCount = 0;

        private int _source7AmplitudeLength = 0;
        private int _source7PhaseLength = 0;
        private int _source7FrequencyLength = 0;
        private int _source7AmplitudeCount = 0;
        private int _source7PhaseCount = 0;
        private int _source7FrequencyCount = 0;

        private int _source8AmplitudeLength = 0;
        private int _source8PhaseLength = 0;
        private int _source8FrequencyLength = 0;
        private int _source8AmplitudeCount = 0;
        private int _source8PhaseCount = 0;
        private int _source8FrequencyCount = 0;

        private int _source9AmplitudeLength = 0;
        private int _source9PhaseLength = 0;
        private int _source9FrequencyLength = 0;
        private int _source9AmplitudeCount = 0;
        private int _source9PhaseCount = 0;
        private int _source9FrequencyCount = 0;

        private int _source10AmplitudeLength = 0;
        private int _source10PhaseLength = 0;
        private int _source10FrequencyLength = 0;
        private int _source10AmplitudeCount = 0;
        private int _source10PhaseCount = 0;
        private int _source10FrequencyCount = 0;

        private int _source11AmplitudeLength = 0;
        private int _source11PhaseLength = 0;
        private int _source11FrequencyLength = 0;
        private int _source11AmplitudeCount = 0;
        private int _source11PhaseCount = 0;
        private int _source11FrequencyCount = 0;

        /// <summary>
        /// Source 12 is the last AC source. Its three lengths are at indexes 34, 35 and 36 of the
        /// first row, closing the 36 AC length columns.
        /// </summary>
        private int _source12AmplitudeLength = 0;
        private int _source12PhaseLength = 0;
        private int _source12FrequencyLength = 0;
        private int _source12AmplitudeCount = 0;
        private int _source12PhaseCount = 0;
        private int _source12FrequencyCount = 0;

        /// <summary>
        /// The battery, both DC sources and the two text fields each have one long column, so each
        /// gets a single length and count pair instead of three. The battery amplitude length sits
        /// at index 37 of the first row.
        /// </summary>
        private int _batteryAmplitudeLength = 0;
        private int _batteryAmplitudeCount = 0;

        /// <summary>
        /// The DC source 1 amplitude length is read from index 38 of the first row.
        /// </summary>
        private int _dcSource1AmplitudeLength = 0;
        private int _dcSource1AmplitudeCount = 0;

        /// <summary>
        /// The DC source 2 amplitude length is read from index 39 of the first row.
        /// </summary>
        private int _dcSource2AmplitudeLength = 0;
        private int _dcSource2AmplitudeCount = 0;

        /// <summary>
        /// The action conditions length is at index 40. These conditions have no name, high or low
        /// columns around them in either query.
        /// </summary>
        private int _actionConditionsLength = 0;
        private int _actionConditionsCount = 0;

        /// <summary>
        /// The expected result length is at index 41, the last column LoadFromDataRow reads from
        /// the first row, so that row must supply at least 42 columns: the id plus 41 lengths.
        /// </summary>
        private int _expectedResultLength = 0;
        private int _expectedResultCount = 0;
        #endregion

        /// <summary>
        /// Int32.MinValue marks an id that has not been loaded.
        /// </summary>
        private int _wsMacroId = System.Int32.MinValue;
        /// <summary>
        /// Like the macro id, these start at Int32.MinValue. The first row does not provide them;
        /// they are set only by the second query's columns 1 and 2, or by the XML elements
        /// worksheetId and testId.
        /// </summary>
        private int _workSheetId = System.Int32.MinValue;
        private int _testId = System.Int32.MinValue;

        /// <summary>
        /// Every text field starts as an empty string, so a field that no loader assigns reads back
        /// as empty through its property.
        /// </summary>
        private string _source1Name = string.Empty;
        private string _source1High = string.Empty;
        private string _source1Low = string.Empty;
        /// <summary>
        /// Amplitude, phase and frequency are the only AC source fields that may arrive in pieces.
        /// Name, high and low are always selected as single columns and read with one ReadRowString
        /// call each.
        /// </summary>
        private string _source1Amplitude = string.Empty;
        private string _source1Phase = string.Empty;
        private string _source1Frequency = string.Empty;

        private string _source2Name = string.Empty;
        private string _source2High = string.Empty;
        private string _source2Low = string.Empty;
        private string _source2Amplitude = string.Empty;
        private string _source2Phase = string.Empty;
        private string _source2Frequency = string.Empty;

        private string _source3Name = string.Empty;
        private string _source3High = string.Empty;
        private string _source3Low = string.Empty;
        private string _source3Amplitude = string.Empty;
        private string _source3Phase = string.Empty;
        private string _source3Frequency = string.Empty;

        private string _source4Name = string.Empty;
        private string _source4High = string.Empty;
        private string _source4Low = string.Empty;
        private string _source4Amplitude = string.Empty;
        private string _source4Phase = string.Empty;
        private string _source4Frequency = string.Empty;

        private string _source5Name = string.Empty;
        private string _source5High = string.Empty;
        private string _source5Low = string.Empty;
        private string _source5Amplitude = string.Empty;
        private string _source5Phase = string.Empty;
        private string _source5Frequency = string.Empty;

        private string _source6Name = string.Empty;
        private string _source6High = string.Empty;
        private string _source6Low = string.Empty;
        private string _source6Amplitude = string.Empty;
        private string _source6Phase = string.Empty;
        private string _source6Frequency = string.Empty;

        private string _source7Name = string.Empty;
        private string _source7High = string.Empty;
        private string _source7Low = string.Empty;
        private string _source7Amplitude = string.Empty;
        private string _source7Phase = string.Empty;
        private string _source7Frequency = string.Empty;

        private string _source8Name = string.Empty;
        private string _source8High = string.Empty;
        private string _source8Low = string.Empty;
        private string _source8Amplitude = string.Empty;
        private string _source8Phase = string.Empty;
        private string _source8Frequency = string.Empty;

        private string _source9Name = string.Empty;
        private string _source9High = string.Empty;
        private string _source9Low = string.Empty;
        private string _source9Amplitude = string.Empty;
        private string _source9Phase = string.Empty;
        private string _source9Frequency = string.Empty;

        private string _source10Name = string.Empty;
        private string _source10High = string.Empty;
        private string _source10Low = string.Empty;
        private string _source10Amplitude = string.Empty;
        private string _source10Phase = string.Empty;
        private string _source10Frequency = string.Empty;

        private string _source11Name = string.Empty;
        private string _source11High = string.Empty;
        private string _source11Low = string.Empty;
        private string _source11Amplitude = string.Empty;
        private string _source11Phase = string.Empty;
        private string _source11Frequency = string.Empty;

        private string _source12Name = string.Empty;
        private string _source12High = string.Empty;
        private string _source12Low = string.Empty;
        private string _source12Amplitude = string.Empty;
        private string _source12Phase = string.Empty;
        private string _source12Frequency = string.Empty;

        /// <summary>
        /// The battery and DC sources have name, high, low and amplitude but no phase or frequency.
        /// This is why each takes four columns in the result when its count is 1, against six for
        /// an AC source.
        /// </summary>
        private string _batteryName = string.Empty;
        private string _batteryHigh = string.Empty;
        private string _batteryLow = string.Empty;
        private string _batteryAmplitude = string.Empty;

        private string _dcSource1Name = string.Empty;
        private string _dcSource1High = string.Empty;
        private string _dcSource1Low = string.Empty;
        private string _dcSource1Amplitude = string.Empty;

        private string _dcSource2Name = string.Empty;
        private string _dcSource2High = string.Empty;
        private string _dcSource2Low = string.Empty;
        private string _dcSource2Amplitude = string.Empty;

        /// <summary>
        /// Action conditions and expected result are the two free-text fields that can be split. On
        /// the database path they are read right after the DC source 2 amplitude pieces.
        /// </summary>
        private string _actionConditions = string.Empty;
        private string _expectedResult = string.Empty;
        /// <summary>
        /// The database path fills this through ReadOrReplaceRowString with DefaultUserName as the
        /// replacement value. The XML path reads it with ReadXmlString and passes no fallback.
        /// </summary>
        private string _userName = string.Empty;
        /// <summary>
        /// DateTime.MinValue marks a time stamp that has not been loaded, just as Int32.MinValue
        /// marks the ids.
        /// </summary>
        private DateTime _timeStamp = System.DateTime.MinValue;
        /// <summary>
        /// Holds the query text built by SetSqlStatement, including the {0} placeholder for the
        /// macro id. It is a field so LoadFromDataRow can format and run it after SetSqlStatement
        /// returns.
        /// </summary>
        private string _sqlStatement = string.Empty;

        /// <summary>
        /// Runs two queries. The given row supplies the macro id and the text lengths, and a second
        /// query through odbcDb fetches the full record.
        /// </summary>
        public WsMacroData(DataRow row, OdbcDb odbcDb)
        {
            // Both queries run before the constructor returns, so creating the object waits on the
            // database. No exception is caught in this class, so any exception raised while
            // loading passes out of the constructor.
            this.LoadFromDataRow(row, odbcDb);
        }

        /// <summary>
        /// The XML form reads whole values, so no length, count or substring handling applies.
        /// </summary>
        public WsMacroData(XmlElement oWsMacroElement)
        {
            // On this path no query runs and no OdbcDb is needed. The length and count fields keep
            // their initial value of 0.
            this.LoadFromXml(oWsMacroElement);
        }

        #region public properties
        /// <summary>
        /// None of these setters writes back to the database or reruns a query; they only replace
        /// the in-memory value.
        /// </summary>
        public int WsMacroId
        {
            get { return _wsMacroId; }
            set { _wsMacroId = value; }
        }

        /// <summary>
        /// The property is spelled WorksheetId, while the XML element read into the same field is
        /// worksheetId and the database column is work_sheet_id.
        /// </summary>
        public int WorksheetId
        {
            get { return this._workSheetId; }
            set { this._workSheetId = value; }
        }

        public int TestId
        {
            get { return this._testId; }
            set { this._testId = value; }
        }

        /// <summary>
        /// On the database path, name, high and low properties return single column values, while
        /// the amplitude, phase and frequency properties return text joined from every piece the
        /// query returned.
        /// </summary>
        public string Source1Name
        {
            get { return this._source1Name; }
            set { this._source1Name = value; }
        }

        public string Source1High
        {
            get { return this._source1High; }
            set { this._source1High = value; }
        }

        public string Source1Low
        {
            get { return this._source1Low; }
            set { this._source1Low = value; }
        }

        public string Source1Amplitude
        {
            get { return this._source1Amplitude; }
            set { this._source1Amplitude = value; }
        }

        public string Source1Phase
        {
            get { return this._source1Phase; }
            set { this._source1Phase = value; }
        }

        public string Source1Frequency
        {
            get { return this._source1Frequency; }
            set { this._source1Frequency = value; }
        }

        public string Source2Name
        {
            get { return this._source2Name; }
            set { this._source2Name = value; }
        }

        public string Source2High
        {
            get { return this._source2High; }
            set { this._source2High = value; }
        }

        public string Source2Low
        {
            get { return this._source2Low; }
            set { this._source2Low = value; }
        }

        public string Source2Amplitude
        {
            get { return this._source2Amplitude; }
            set { this._source2Amplitude = value; }
        }

        public string Source2Phase
        {
            get { return this._source2Phase; }
            set { this._source2Phase = value; }
        }

        public string Source2Frequency
        {
            get { return this._source2Frequency; }
            set { this._source2Frequency = value; }
        }

        public string Source3Name
        {
            get { return this._source3Name; }
            set { this._source3Name = value; }
        }

        public string Source3High
        {
            get { return this._source3High; }
            set { this._source3High = value; }
        }

        public string Source3Low
        {
            get { return this._source3Low; }
            set { this._source3Low = value; }
        }

        public string Source3Amplitude
        {
            get { return this._source3Amplitude; }
            set { this._source3Amplitude = value; }
        }

        public string Source3Phase
        {
            get { return this._source3Phase; }
            set { this._source3Phase = value; }
        }

        public string Source3Frequency
        {
            get { return this._source3Frequency; }
            set { this._source3Frequency = value; }
        }

        public string Source4Name
        {
            get { return this._source4Name; }
            set { this._source4Name = value; }
        }

        public string Source4High
        {
            get { return this._source4High; }
            set { this._source4High = value; }
        }

        public string Source4Low
        {
            get { return this._source4Low; }
            set { this._source4Low = value; }
        }

        public string Source4Amplitude
        {
            get { return this._source4Amplitude; }
            set { this._source4Amplitude = value; }
        }

        public string Source4Phase
        {
            get { return this._source4Phase; }
            set { this._source4Phase = value; }
        }

        public string Source4Frequency
        {
            get { return this._source4Frequency; }
            set { this._source4Frequency = value; }
        }

        public string Source5Name
        {
            get { return this._source5Name; }
            set { this._source5Name = value; }
        }

        public string Source5High
        {
            get { return this._source5High; }
            set { this._source5High = value; }
        }

        public string Source5Low
        {
            get { return this._source5Low; }
            set { this._source5Low = value; }
        }

        public string Source5Amplitude
        {
            get { return this._source5Amplitude; }
            set { this._source5Amplitude = value; }
        }

        public string Source5Phase
        {
            get { return this._source5Phase; }
            set { this._source5Phase = value; }
        }

        public string Source5Frequency
        {
            get { return this._source5Frequency; }
            set { this._source5Frequency = value; }
        }

        public string Source6Name
        {
            get { return this._source6Name; }
            set { this._source6Name = value; }
        }

        public string Source6High
        {
            get { return this._source6High; }
            set { this._source6High = value; }
        }

        public string Source6Low
        {
            get { return this._source6Low; }
            set { this._source6Low = value; }
        }

        public string Source6Amplitude
        {
            get { return this._source6Amplitude; }
            set { this._source6Amplitude = value; }
        }

        public string Source6Phase
        {
            get { return this._source6Phase; }
            set { this._source6Phase = value; }
        }

        public string Source6Frequency
        {
            get { return this._source6Frequency; }
            set { this._source6Frequency = value; }
        }

        public string Source7Name
        {
            get { return this._source7Name; }
            set { this._source7Name = value; }
        }

        public string Source7High
        {
            get { return this._source7High; }
            set { this._source7High = value; }
        }

        public string Source7Low
        {
            get { return this._source7Low; }
            set { this._source7Low = value; }
        }

        public string Source7Amplitude
        {
            get { return this._source7Amplitude; }
            set { this._source7Amplitude = value; }
        }

        public string Source7Phase
        {
            get { return this._source7Phase; }
            set { this._source7Phase = value; }
        }

        public string Source7Frequency
        {
            get { return this._source7Frequency; }
            set { this._source7Frequency = value; }
        }

        public string Source8Name
        {
            get { return this._source8Name; }
            set { this._source8Name = value; }
        }

        public string Source8High
        {
            get { return this._source8High; }
            set { this._source8High = value; }
        }

        public string Source8Low
        {
            get { return this._source8Low; }
            set { this._source8Low = value; }
        }

        public string Source8Amplitude
        {
            get { return this._source8Amplitude; }
            set { this._source8Amplitude = value; }
        }

        public string Source8Phase
        {
            get { return this._source8Phase; }
            set { this._source8Phase = value; }
        }

        public string Source8Frequency
        {
            get { return this._source8Frequency; }
            set { this._source8Frequency = value; }
        }

        public string Source9Name
        {
            get { return this._source9Name; }
            set { this._source9Name = value; }
        }

        public string Source9High
        {
            get { return this._source9High; }
            set { this._source9High = value; }
        }

        public string Source9Low
        {
            get { return this._source9Low; }
            set { this._source9Low = value; }
        }

        public string Source9Amplitude
        {
            get { return this._source9Amplitude; }
            set { this._source9Amplitude = value; }
        }

        public string Source9Phase
        {
            get { return this._source9Phase; }
            set { this._source9Phase = value; }
        }

        public string Source9Frequency
        {
            get { return this._source9Frequency; }
            set { this._source9Frequency = value; }
        }

        public string Source10Name
        {
            get { return this._source10Name; }
            set { this._source10Name = value; }
        }

        public string Source10High
        {
            get { return this._source10High; }
            set { this._source10High = value; }
        }

        public string Source10Low
        {
            get { return this._source10Low; }
            set { this._source10Low = value; }
        }

        public string Source10Amplitude
        {
            get { return this._source10Amplitude; }
            set { this._source10Amplitude = value; }
        }

        public string Source10Phase
        {
            get { return this._source10Phase; }
            set { this._source10Phase = value; }
        }

        public string Source10Frequency
        {
            get { return this._source10Frequency; }
            set { this._source10Frequency = value; }
        }

        public string Source11Name
        {
            get { return this._source11Name; }
            set { this._source11Name = value; }
        }

        public string Source11High
        {
            get { return this._source11High; }
            set { this._source11High = value; }
        }

        public string Source11Low
        {
            get { return this._source11Low; }
            set { this._source11Low = value; }
        }

        public string Source11Amplitude
        {
            get { return this._source11Amplitude; }
            set { this._source11Amplitude = value; }
        }

        public string Source11Phase
        {
            get { return this._source11Phase; }
            set { this._source11Phase = value; }
        }

        public string Source11Frequency
        {
            get { return this._source11Frequency; }
            set { this._source11Frequency = value; }
        }

        public string Source12Name
        {
            get { return this._source12Name; }
            set { this._source12Name = value; }
        }

        public string Source12High
        {
            get { return this._source12High; }
            set { this._source12High = value; }
        }

        public string Source12Low
        {
            get { return this._source12Low; }
            set { this._source12Low = value; }
        }

        public string Source12Amplitude
        {
            get { return this._source12Amplitude; }
            set { this._source12Amplitude = value; }
        }

        public string Source12Phase
        {
            get { return this._source12Phase; }
            set { this._source12Phase = value; }
        }

        public string Source12Frequency
        {
            get { return this._source12Frequency; }
            set { this._source12Frequency = value; }
        }

        /// <summary>
        /// Battery values come from the Battery_Name, Battery_High, Battery_Low and
        /// Battery_Amplitude columns, read just after the source 12 frequency pieces.
        /// </summary>
        public string BatteryName
        {
            get { return this._batteryName; }
            set { this._batteryName = value; }
        }

        public string BatteryHigh
        {
            get { return this._batteryHigh; }
            set { this._batteryHigh = value; }
        }

        public string BatteryLow
        {
            get { return this._batteryLow; }
            set { this._batteryLow = value; }
        }

        public string BatteryAmplitude
        {
            get { return this._batteryAmplitude; }
            set { this._batteryAmplitude = value; }
        }

        public string DCSource1Name
        {
            get { return this._dcSource1Name; }
            set { this._dcSource1Name = value; }
        }

        public string DCSource1High
        {
            get { return this._dcSource1High; }
            set { this._dcSource1High = value; }
        }

        public string DCSource1Low
        {
            get { return this._dcSource1Low; }
            set { this._dcSource1Low = value; }
        }

        public string DCSource1Amplitude
        {
            get { return this._dcSource1Amplitude; }
            set { this._dcSource1Amplitude = value; }
        }

        public string DCSource2Name
        {
            get { return this._dcSource2Name; }
            set { this._dcSource2Name = value; }
        }

        public string DCSource2High
        {
            get { return this._dcSource2High; }
            set { this._dcSource2High = value; }
        }

        public string DCSource2Low
        {
            get { return this._dcSource2Low; }
            set { this._dcSource2Low = value; }
        }

        public string DCSource2Amplitude
        {
            get { return this._dcSource2Amplitude; }
            set { this._dcSource2Amplitude = value; }
        }

        /// <summary>
        /// Holds the joined pieces from the database path.
        /// </summary>
        public string ActionConditions
        {
            get { return this._actionConditions; }
            set { this._actionConditions = value; }
        }

        public string ExpectedResult
        {
            get { return this._expectedResult; }
            set { this._expectedResult = value; }
        }

        public string UserName
        {
            get { return this._userName; }
            set { this._userName = value; }
        }

        /// <summary>
        /// Returns DateTime.MinValue until a time stamp has been read from the second query or from
        /// XML.
        /// </summary>
        public System.DateTime TimeStamp
        {
            get { return this._timeStamp; }
            set { this._timeStamp = value; }
        }
        #endregion

        /// <summary>
        /// Method LoadFromDataRow is the loading method for Worksheet_Macro with substrings
        /// </summary>
        private void LoadFromDataRow(DataRow row, OdbcDb odbcDb)
        {
             // With a null row, the id stays Int32.MinValue and every length stays 0. All counts
             // then become 1 and the second query still runs with that id.
             if (row != null)
             {
                 // load field from worksheet row
                 int index = 0;

                 // Index 0 of the first row is the macro id. It is used only to fill the {0}
                 // placeholder of the second query, and ReadFromDataRow later overwrites it with
                 // column 0 of that query's result.
                 this._wsMacroId = this.ReadRowInt(row, index);
                 index++;

                 // A missing length reads as 0, which later yields one piece.
                 this._source1AmplitudeLength = this.ReadRowIntSetZero(row, index);
                 // The lengths follow in a fixed order, three per AC source: amplitude, phase,
                 // frequency. Source 1 uses indexes 1 to 3, and source n starts at index 3n - 2,
                 // so source 5 starts at 13.
                 index++;
                 this._source1PhaseLength = this.ReadRowIntSetZero(row, index);
                 index++;
                 this._source1FrequencyLength = this.ReadRowIntSetZero(row, index);
                 index++;
                 // Source 2 lengths sit at indexes 4, 5 and 6.
                 this._source2AmplitudeLength = this.ReadRowIntSetZero(row, index);
                 index++; 
                 this._source2PhaseLength = this.ReadRowIntSetZero(row, index);
                 index++;
                 this._source2FrequencyLength = this.ReadRowIntSetZero(row, index);
                 index++;
                 // Source 3 lengths sit at indexes 7, 8 and 9.
                 this._source3AmplitudeLength = this.ReadRowIntSetZero(row, index);
                 index++;
                 this._source3PhaseLength = this.ReadRowIntSetZero(row, index);
                 index++;
                 this._source3FrequencyLength = this.ReadRowIntSetZero(row, index);
                 index++;
                 // Source 4 lengths sit at indexes 10, 11 and 12.
                 this._source4AmplitudeLength = this.ReadRowIntSetZero(row, index);
                 index++;
                 this._source4PhaseLength = this.ReadRowIntSetZero(row, index);
                 index++;
                 this._source4FrequencyLength = this.ReadRowIntSetZero(row, index);
                 index++;
                 // Source 5 lengths sit at indexes 13, 14 and 15.
                 this._source5AmplitudeLength = this.ReadRowIntSetZero(row, index);
                 index++;
                 this._source5PhaseLength = this.ReadRowIntSetZero(row, index);
                 index++;
                 this._source5FrequencyLength = this.ReadRowIntSetZero(row, index);
                 index++;
                 // Source 6 lengths sit at indexes 16, 17 and 18.
                 this._source6AmplitudeLength = this.ReadRowIntSetZero(row, index);
                 index++;
                 this._source6PhaseLength = this.ReadRowIntSetZero(row, index);
                 index++;
                 this._source6FrequencyLength = this.ReadRowIntSetZero(row, index);
                 index++;
                 // Source 7 lengths sit at indexes 19, 20 and 21.
                 this._source7AmplitudeLength = this.ReadRowIntSetZero(row, index);
                 index++;
                 this._source7PhaseLength = this.ReadRowIntSetZero(row, index);
                 index++;
                 this._source7FrequencyLength = this.ReadRowIntSetZero(row, index);
                 index++;
                 // Source 8 lengths sit at indexes 22, 23 and 24.
                 this._source8AmplitudeLength = this.ReadRowIntSetZero(row, index);
                 index++;
                 this._source8PhaseLength = this.ReadRowIntSetZero(row, index);
                 index++;
                 this._source8FrequencyLength = this.ReadRowIntSetZero(row, index);
                 index++;
                 // Source 9 lengths sit at indexes 25, 26 and 27.
                 this._source9AmplitudeLength = this.ReadRowIntSetZero(row, index);
                 index++;
                 this._source9PhaseLength = this.ReadRowIntSetZero(row, index);
                 index++;
                 this._source9FrequencyLength = this.ReadRowIntSetZero(row, index);
                 index++;
                 // Source 10 lengths sit at indexes 28, 29 and 30.
                 this._source10AmplitudeLength = this.ReadRowIntSetZero(row, index);
                 index++;
                 this._source10PhaseLength = this.ReadRowIntSetZero(row, index);
                 index++;
                 this._source10FrequencyLength = this.ReadRowIntSetZero(row, index);
                 index++;
                 // Source 11 lengths sit at indexes 31, 32 and 33.
                 this._source11AmplitudeLength = this.ReadRowIntSetZero(row, index);
                 index++;
                 this._source11PhaseLength = this.ReadRowIntSetZero(row, index);
                 index++;
                 this._source11FrequencyLength = this.ReadRowIntSetZero(row, index);
                 index++;
                 // Source 12 lengths sit at indexes 34, 35 and 36, after which the single-column
                 // fields follow.
                 this._source12AmplitudeLength = this.ReadRowIntSetZero(row, index);
                 index++;
                 this._source12PhaseLength = this.ReadRowIntSetZero(row, index);
                 index++;
                 this._source12FrequencyLength = this.ReadRowIntSetZero(row, index);
                 index++;
                 // After the 36 AC lengths come the battery, DC source 1 and DC source 2 amplitude
                 // lengths at indexes 37, 38 and 39.
                 this._batteryAmplitudeLength = this.ReadRowIntSetZero(row, index);
                 index++;
                 this._dcSource1AmplitudeLength = this.ReadRowIntSetZero(row, index);
                 index++;
                 this._dcSource2AmplitudeLength = this.ReadRowIntSetZero(row, index);
                 index++;
                 // The two free-text lengths come last, action conditions at index 40 and expected
                 // result at index 41.
                 this._actionConditionsLength = this.ReadRowIntSetZero(row, index);
                 index++;
                 // No increment follows because this is the last value taken from the first row.
                 this._expectedResultLength = this.ReadRowIntSetZero(row, index);
             }

             // Splitting only happens when at least one length is over 200. If none is, every
             // count below is 1 and the plain select * query is used, whatever the other lengths
             // are.
             if (this._source1AmplitudeLength > 200 || this._source1PhaseLength > 200 || this._source1FrequencyLength > 200 || 
                 this._source2AmplitudeLength > 200 || this._source2PhaseLength > 200 || this._source2FrequencyLength > 200 || 
                 this._source3AmplitudeLength > 200 || this._source3PhaseLength > 200 || this._source3FrequencyLength > 200 || 
                 this._source4AmplitudeLength > 200 || this._source4PhaseLength > 200 || this._source4FrequencyLength > 200 || 
                 this._source5AmplitudeLength > 200 || this._source5PhaseLength > 200 || this._source5FrequencyLength > 200 || 
                 this._source6AmplitudeLength > 200 || this._source6PhaseLength > 200 || this._source6FrequencyLength > 200 || 
                 this._source7AmplitudeLength > 200 || this._source7PhaseLength > 200 || this._source7FrequencyLength > 200 || 
                 this._source8AmplitudeLength > 200 || this._source8PhaseLength > 200 || this._source8FrequencyLength > 200 || 
                 this._source9AmplitudeLength > 200 || this._source9PhaseLength > 200 || this._source9FrequencyLength > 200 || 
                 this._source10AmplitudeLength > 200 || this._source10PhaseLength > 200 || this._source10FrequencyLength > 200 || 
                 this._source11AmplitudeLength > 200 || this._source11PhaseLength > 200 || this._source11FrequencyLength > 200 || 
                 this._source12AmplitudeLength > 200 || this._source12PhaseLength > 200 || this._source12FrequencyLength > 200 || 
                 this._batteryAmplitudeLength > 200 || this._dcSource1AmplitudeLength > 200 || this._dcSource2AmplitudeLength > 200 || 
                 this._actionConditionsLength > 200 || this._expectedResultLength > 200)
             {
                 // calculate count of substrings based on number of characters
                 this._source1AmplitudeCount = Convert.ToInt32(this._source1AmplitudeLength / 200) + 1;
                 // Integer division, then plus one. Length 0 or 199 gives 1 piece, 201 gives 2,
                 // 450 gives 3 and 600 gives 4. Once this branch is taken, every field gets its
                 // own count, not just the one that hit 201.
                 this._source1PhaseCount = Convert.ToInt32(this._source1PhaseLength / 200) + 1;
                 // Example: a frequency of exactly 200 characters gets count 2 here, because 200 /
                 // 200 is 1. It would have stayed at 1 in the else branch if no field had been
                 // over 200.
                 this._source1FrequencyCount = Convert.ToInt32(this._source1FrequencyLength / 200) + 1;

                 // Both operands are int, so the division truncates before Convert.ToInt32 sees
                 // the value; 399 / 200 is 1, which gives 2 pieces.
                 this._source2AmplitudeCount = Convert.ToInt32(this._source2AmplitudeLength / 200) + 1;
                 this._source2PhaseCount = Convert.ToInt32(this._source2PhaseLength / 200) + 1;
                 this._source2FrequencyCount = Convert.ToInt32(this._source2FrequencyLength / 200) + 1;

                 this._source3AmplitudeCount = Convert.ToInt32(this._source3AmplitudeLength / 200) + 1;
                 this._source3PhaseCount = Convert.ToInt32(this._source3PhaseLength / 200) + 1;
                 this._source3FrequencyCount = Convert.ToInt32(this._source3FrequencyLength / 200) + 1;

                 this._source4AmplitudeCount = Convert.ToInt32(this._source4AmplitudeLength / 200) + 1;
                 this._source4PhaseCount = Convert.ToInt32(this._source4PhaseLength / 200) + 1;
                 this._source4FrequencyCount = Convert.ToInt32(this._source4FrequencyLength / 200) + 1;

                 this._source5AmplitudeCount = Convert.ToInt32(this._source5AmplitudeLength / 200) + 1;
                 this._source5PhaseCount = Convert.ToInt32(this._source5PhaseLength / 200) + 1;
                 this._source5FrequencyCount = Convert.ToInt32(this._source5FrequencyLength / 200) + 1;

                 this._source6AmplitudeCount = Convert.ToInt32(this._source6AmplitudeLength / 200) + 1;
                 this._source6PhaseCount = Convert.ToInt32(this._source6PhaseLength / 200) + 1;
                 this._source6FrequencyCount = Convert.ToInt32(this._source6FrequencyLength / 200) + 1;

                 this._source7AmplitudeCount = Convert.ToInt32(this._source7AmplitudeLength / 200) + 1;
                 this._source7PhaseCount = Convert.ToInt32(this._source7PhaseLength / 200) + 1;
                 this._source7FrequencyCount = Convert.ToInt32(this._source7FrequencyLength / 200) + 1;

                 this._source8AmplitudeCount = Convert.ToInt32(this._source8AmplitudeLength / 200) + 1;
                 this._source8PhaseCount = Convert.ToInt32(this._source8PhaseLength / 200) + 1;
                 this._source8FrequencyCount = Convert.ToInt32(this._source8FrequencyLength / 200) + 1;

                 this._source9AmplitudeCount = Convert.ToInt32(this._source9AmplitudeLength / 200) + 1;
                 this._source9PhaseCount = Convert.ToInt32(this._source9PhaseLength / 200) + 1;
                 this._source9FrequencyCount = Convert.ToInt32(this._source9FrequencyLength / 200) + 1;

                 this._source10AmplitudeCount = Convert.ToInt32(this._source10AmplitudeLength / 200) + 1;
                 this._source10PhaseCount = Convert.ToInt32(this._source10PhaseLength / 200) + 1;
                 this._source10FrequencyCount = Convert.ToInt32(this._source10FrequencyLength / 200) + 1;

                 this._source11AmplitudeCount = Convert.ToInt32(this._source11AmplitudeLength / 200) + 1;
                 this._source11PhaseCount = Convert.ToInt32(this._source11PhaseLength / 200) + 1;
                 this._source11FrequencyCount = Convert.ToInt32(this._source11FrequencyLength / 200) + 1;

                 this._source12AmplitudeCount = Convert.ToInt32(this._source12AmplitudeLength / 200) + 1;
                 this._source12PhaseCount = Convert.ToInt32(this._source12PhaseLength / 200) + 1;
                 this._source12FrequencyCount = Convert.ToInt32(this._source12FrequencyLength / 200) + 1;

                 // The single-column fields use the same formula; a battery amplitude of 400
                 // characters gives 400 / 200 + 1 = 3 pieces.
                 this._batteryAmplitudeCount = Convert.ToInt32(this._batteryAmplitudeLength / 200) + 1;

                 this._dcSource1AmplitudeCount = Convert.ToInt32(this._dcSource1AmplitudeLength / 200) + 1;

                 this._dcSource2AmplitudeCount = Convert.ToInt32(this._dcSource2AmplitudeLength / 200) + 1;

                 // Action conditions of 1000 characters give 1000 / 200 + 1 = 6 pieces.
                 // ReadFromDataRow then reads six consecutive columns for this field.
                 this._actionConditionsCount = Convert.ToInt32(this._actionConditionsLength / 200) + 1;

                 this._expectedResultCount = Convert.ToInt32(this._expectedResultLength / 200) + 1;
             }
             else
             {
                 // set length counts to 1 for total strings less than 200
                 this._source1AmplitudeCount = 1;
                 // Every count is set to 1 in this branch, so the all-ones test in SetSqlStatement
                 // holds and the select * query is chosen.
                 this._source1PhaseCount = 1;
                 this._source1FrequencyCount = 1;

                 this._source2AmplitudeCount = 1;
                 this._source2PhaseCount = 1;
                 this._source2FrequencyCount = 1;

                 this._source3AmplitudeCount = 1;
                 this._source3PhaseCount = 1;
                 this._source3FrequencyCount = 1;

                 this._source4AmplitudeCount = 1;
                 this._source4PhaseCount = 1;
                 this._source4FrequencyCount = 1;

                 this._source5AmplitudeCount = 1;
                 this._source5PhaseCount = 1;
                 this._source5FrequencyCount = 1;

                 this._source6AmplitudeCount = 1;
                 this._source6PhaseCount = 1;
                 this._source6FrequencyCount = 1;

                 this._source7AmplitudeCount = 1;
                 this._source7PhaseCount = 1;
                 this._source7FrequencyCount = 1;

                 this._source8AmplitudeCount = 1;
                 this._source8PhaseCount = 1;
                 this._source8FrequencyCount = 1;

                 this._source9AmplitudeCount = 1;
                 this._source9PhaseCount = 1;
                 this._source9FrequencyCount = 1;

                 this._source10AmplitudeCount = 1;
                 this._source10PhaseCount = 1;
                 this._source10FrequencyCount = 1;

                 this._source11AmplitudeCount = 1;
                 this._source11PhaseCount = 1;
                 this._source11FrequencyCount = 1;

                 this._source12AmplitudeCount = 1;
                 this._source12PhaseCount = 1;
                 this._source12FrequencyCount = 1;

                 this._batteryAmplitudeCount = 1;

                 this._dcSource1AmplitudeCount = 1;

                 this._dcSource2AmplitudeCount = 1;

                 this._actionConditionsCount = 1;

                 // With all counts at 1, each long field maps to exactly one result column,
                 // matching what select * returns for the table.
                 this._expectedResultCount = 1;
             }

             // Must run after the counts are set, because the query's shape and column count
             // follow from them.
             this.SetSqlStatement();

             // SetSqlStatement always assigns a statement, so this check only guards against an
             // empty one.
             if (this._sqlStatement.Length > 0)
             {
                 // ds stays null if ExecuteDataSet returns nothing, and the check below then skips
                 // reading.
                 DataSet ds = null;
                 // {0} is replaced by the macro id read from the first row.
                 string sql = ConverterHelper.BuildFormattedString(this._sqlStatement, new object[] { this._wsMacroId });
                 // The query runs on the OdbcDb given to the constructor. A null odbcDb makes this
                 // call throw, after the id and lengths have already been taken from the first
                 // row.
                 ds = odbcDb.ExecuteDataSet(sql);
                 // If no DataSet comes back, the object keeps only the id, lengths and counts from
                 // the first row. Worksheet id, test id and every text field stay at their initial
                 // values.
                 if (ds != null)
                 {
                     // Only the first table and the first returned row are used. If no row comes
                     // back, every loaded field keeps its earlier value.
                     DataTable dt = ds.Tables[0];
                     if (dt != null && dt.Rows.Count > 0)
                     {
                         // Column positions in this row must match the order in which
                         // SetSqlStatement lists the columns.
                         this.ReadFromDataRow(dt.Rows[0]);
                     }
                 }
             }
         }

        /// <summary>
        /// Loads parameters from XmlElement
        /// </summary>
        /// <param name="oWsMacroElement">XmlElement containing a Worksheet_Macro data</param>
        private void LoadFromXml(XmlElement oWsMacroElement)
        {
            // Each value is looked up by an element name rather than by position, unlike the
            // database path, which depends on column order.
            this.ReadFromXml(oWsMacroElement);
        }

        /// <summary>
        /// Builds the second query from the counts. ReadFromDataRow walks the result by position,
        /// so both must list the columns in the same order.
        /// </summary>
        private void SetSqlStatement()
        {
            //  if all count variables are 1 no need for building sqlStatement using substring functions
            if (this._source1AmplitudeCount == 1 && this._source1PhaseCount == 1 && this._source1FrequencyCount == 1 && 
                this._source2AmplitudeCount == 1 && this._source2PhaseCount == 1 && this._source2FrequencyCount == 1 && 
                this._source3AmplitudeCount == 1 && this._source3PhaseCount == 1 && this._source3FrequencyCount == 1 && 
                this._source4AmplitudeCount == 1 && this._source4PhaseCount == 1 && this._source4FrequencyCount == 1 && 
                this._source5AmplitudeCount == 1 && this._source5PhaseCount == 1 && this._source5FrequencyCount == 1 && 
                this._source6AmplitudeCount == 1 && this._source6PhaseCount == 1 && this._source6FrequencyCount == 1 && 
                this._source7AmplitudeCount == 1 && this._source7PhaseCount == 1 && this._source7FrequencyCount == 1 && 
                this._source8AmplitudeCount == 1 && this._source8PhaseCount == 1 && this._source8FrequencyCount == 1 && 
                this._source9AmplitudeCount == 1 && this._source9PhaseCount == 1 && this._source9FrequencyCount == 1 && 
                this._source10AmplitudeCount == 1 && this._source10PhaseCount == 1 && this._source10FrequencyCount == 1 && 
                this._source11AmplitudeCount == 1 && this._source11PhaseCount == 1 && this._source11FrequencyCount == 1 && 
                this._source12AmplitudeCount == 1 && this._source12PhaseCount == 1 && this._source12FrequencyCount == 1 && 
                this._batteryAmplitudeCount == 1 && this._dcSource1AmplitudeCount == 1 && this._dcSource2AmplitudeCount == 1 && 
                this._actionConditionsCount == 1 && this._expectedResultCount == 1)
                 {
                     // With all counts at 1, select * returns the table's own columns, and
                     // ReadFromDataRow reads them by position as 91 columns: three ids, 72 AC
                     // source columns, 12 battery and DC columns, the two text columns, user name
                     // and time stamp. The table's column order must match that layout for this
                     // path to assign the right fields.
                     this._sqlStatement = "select * from ProTesT.Worksheet_Macro where Ws_Macro_Id = {0}";
                }
            else
            {
                // There is one expression per splittable field: 36 for the AC sources plus five
                // for the battery, the two DC sources, action conditions and expected result,
                // matching the 41 lengths read from the first row.
                string source1AmplitudeExpression = string.Empty;
                string source1PhaseExpression = string.Empty;
                string source1FrequencyExpression = string.Empty;

                string source2AmplitudeExpression = string.Empty;
                string source2PhaseExpression = string.Empty;
                string source2FrequencyExpression = string.Empty;

                string source3AmplitudeExpression = string.Empty;
                string source3PhaseExpression = string.Empty;
                string source3FrequencyExpression = string.Empty;

                string source4AmplitudeExpression = string.Empty;
                string source4PhaseExpression = string.Empty;
                string source4FrequencyExpression = string.Empty;

                string source5AmplitudeExpression = string.Empty;
                string source5PhaseExpression = string.Empty;
                string source5FrequencyExpression = string.Empty;

                string source6AmplitudeExpression = string.Empty;
                string source6PhaseExpression = string.Empty;
                string source6FrequencyExpression = string.Empty;

                string source7AmplitudeExpression = string.Empty;
                string source7PhaseExpression = string.Empty;
                string source7FrequencyExpression = string.Empty;

                string source8AmplitudeExpression = string.Empty;
                string source8PhaseExpression = string.Empty;
                string source8FrequencyExpression = string.Empty;

                string source9AmplitudeExpression = string.Empty;
                string source9PhaseExpression = string.Empty;
                string source9FrequencyExpression = string.Empty;

                string source10AmplitudeExpression = string.Empty;
                string source10PhaseExpression = string.Empty;
                string source10FrequencyExpression = string.Empty;

                string source11AmplitudeExpression = string.Empty;
                string source11PhaseExpression = string.Empty;
                string source11FrequencyExpression = string.Empty;

                string source12AmplitudeExpression = string.Empty;
                string source12PhaseExpression = string.Empty;
                string source12FrequencyExpression = string.Empty;

                string batteryAmplitudeExpression = string.Empty;

                string dcSource1AmplitudeExpression = string.Empty;

                string dcSource2AmplitudeExpression = string.Empty;

                string actionConditionsExpression = string.Empty;

                string expectedResultExpression = string.Empty;

                // Each expression is expected to produce as many columns as its count, with a
                // trailing separator, because the text is appended directly before the next column
                // list. The reader loops consume exactly count columns per field.
                source1AmplitudeExpression = ConverterHelper.GetSubStringExpression(this._source1AmplitudeCount, "Source1_Amplitude");
                // The second argument is the database column to split, and the count decides how
                // many pieces the expression yields. Source 1 phase and frequency follow the same
                // pattern as amplitude.
                source1PhaseExpression = ConverterHelper.GetSubStringExpression(this._source1PhaseCount, "Source1_Phase");
                source1FrequencyExpression = ConverterHelper.GetSubStringExpression(this._source1FrequencyCount, "Source1_Frequency");

                // Source 2 uses its own column names with its own counts. A source whose count is
                // 1 still goes through the helper, so every long field is produced by an
                // expression on this path.
                source2AmplitudeExpression = ConverterHelper.GetSubStringExpression(this._source2AmplitudeCount, "Source2_Amplitude");
                source2PhaseExpression = ConverterHelper.GetSubStringExpression(this._source2PhaseCount, "Source2_Phase");
                source2FrequencyExpression = ConverterHelper.GetSubStringExpression(this._source2FrequencyCount, "Source2_Frequency");

                source3AmplitudeExpression = ConverterHelper.GetSubStringExpression(this._source3AmplitudeCount, "Source3_Amplitude");
                source3PhaseExpression = ConverterHelper.GetSubStringExpression(this._source3PhaseCount, "Source3_Phase");
                source3FrequencyExpression = ConverterHelper.GetSubStringExpression(this._source3FrequencyCount, "Source3_Frequency");

                source4AmplitudeExpression = ConverterHelper.GetSubStringExpression(this._source4AmplitudeCount, "Source4_Amplitude");
                source4PhaseExpression = ConverterHelper.GetSubStringExpression(this._source4PhaseCount, "Source4_Phase");
                source4FrequencyExpression = ConverterHelper.GetSubStringExpression(this._source4FrequencyCount, "Source4_Frequency");

                source5AmplitudeExpression = ConverterHelper.GetSubStringExpression(this._source5AmplitudeCount, "Source5_Amplitude");
                source5PhaseExpression = ConverterHelper.GetSubStringExpression(this._source5PhaseCount, "Source5_Phase");
                source5FrequencyExpression = ConverterHelper.GetSubStringExpression(this._source5FrequencyCount, "Source5_Frequency");

                source6AmplitudeExpression = ConverterHelper.GetSubStringExpression(this._source6AmplitudeCount, "Source6_Amplitude");
                source6PhaseExpression = ConverterHelper.GetSubStringExpression(this._source6PhaseCount, "Source6_Phase");
                source6FrequencyExpression = ConverterHelper.GetSubStringExpression(this._source6FrequencyCount, "Source6_Frequency");

                source7AmplitudeExpression = ConverterHelper.GetSubStringExpression(this._source7AmplitudeCount, "Source7_Amplitude");
                source7PhaseExpression = ConverterHelper.GetSubStringExpression(this._source7PhaseCount, "Source7_Phase");
                source7FrequencyExpression = ConverterHelper.GetSubStringExpression(this._source7FrequencyCount, "Source7_Frequency");

                source8AmplitudeExpression = ConverterHelper.GetSubStringExpression(this._source8AmplitudeCount, "Source8_Amplitude");
                source8PhaseExpression = ConverterHelper.GetSubStringExpression(this._source8PhaseCount, "Source8_Phase");
                source8FrequencyExpression = ConverterHelper.GetSubStringExpression(this._source8FrequencyCount, "Source8_Frequency");

                source9AmplitudeExpression = ConverterHelper.GetSubStringExpression(this._source9AmplitudeCount, "Source9_Amplitude");
                source9PhaseExpression = ConverterHelper.GetSubStringExpression(this._source9PhaseCount, "Source9_Phase");
                source9FrequencyExpression = ConverterHelper.GetSubStringExpression(this._source9FrequencyCount, "Source9_Frequency");

                source9AmplitudeExpression = ConverterHelper.GetSubStringExpression(this._source9AmplitudeCount, "Source9_Amplitude");
                source9PhaseExpression = ConverterHelper.GetSubStringExpression(this._source9PhaseCount, "Source9_Phase");
                source9FrequencyExpression = ConverterHelper.GetSubStringExpression(this._source9FrequencyCount, "Source9_Frequency");

                // Sources 10 to 12 keep the same per-source pattern of amplitude, phase and
                // frequency, each with its own count.
                source10AmplitudeExpression = ConverterHelper.GetSubStringExpression(this._source10AmplitudeCount, "Source10_Amplitude");
                source10PhaseExpression = ConverterHelper.GetSubStringExpression(this._source10PhaseCount, "Source10_Phase");
                source10FrequencyExpression = ConverterHelper.GetSubStringExpression(this._source10FrequencyCount, "Source10_Frequency");

                source11AmplitudeExpression = ConverterHelper.GetSubStringExpression(this._source11AmplitudeCount, "Source11_Amplitude");
                source11PhaseExpression = ConverterHelper.GetSubStringExpression(this._source11PhaseCount, "Source11_Phase");
                source11FrequencyExpression = ConverterHelper.GetSubStringExpression(this._source11FrequencyCount, "Source11_Frequency");

                source12AmplitudeExpression = ConverterHelper.GetSubStringExpression(this._source12AmplitudeCount, "Source12_Amplitude");
                source12PhaseExpression = ConverterHelper.GetSubStringExpression(this._source12PhaseCount, "Source12_Phase");
                source12FrequencyExpression = ConverterHelper.GetSubStringExpression(this._source12FrequencyCount, "Source12_Frequency");

                // The battery, DC and text fields use the same helper, each with its single count
                // and its own column name.
                batteryAmplitudeExpression = ConverterHelper.GetSubStringExpression(this._batteryAmplitudeCount, "Battery_Amplitude");

                dcSource1AmplitudeExpression = ConverterHelper.GetSubStringExpression(this._dcSource1AmplitudeCount, "DC_Source1_Amplitude");

                dcSource2AmplitudeExpression = ConverterHelper.GetSubStringExpression(this._dcSource2AmplitudeCount, "DC_Source2_Amplitude");

                actionConditionsExpression = ConverterHelper.GetSubStringExpression(this._actionConditionsCount, "Action_Conditions");

                // Expected_Result is the last split field, and its pieces are placed just before
                // user_name in the select list.
                expectedResultExpression = ConverterHelper.GetSubStringExpression(this._expectedResultCount, "Expected_Result");

                // The fixed column names in between must stay in step with the ReadRowString calls
                // in ReadFromDataRow.
                this._sqlStatement = "select ws_macro_id, work_sheet_id, test_id, ";
                // Source1
                this._sqlStatement = this._sqlStatement + " Source1_Name, Source1_High, Source1_Low, ";
                // Source 1's split fields follow its name, high and low. With a source 1 amplitude
                // count of 2, the amplitude pieces land at indexes 6 and 7, phase at 8, frequency
                // at 9, and Source2_Name moves to 10.
                this._sqlStatement = this._sqlStatement + source1AmplitudeExpression;
                this._sqlStatement = this._sqlStatement + source1PhaseExpression;
                this._sqlStatement = this._sqlStatement + source1FrequencyExpression;
                // Source2
                this._sqlStatement = this._sqlStatement + " Source2_Name, Source2_High, Source2_Low, ";
                // Each source block repeats the same pattern: three fixed columns, then the three
                // split fields. The leading space in each fixed list separates it from the
                // preceding expression text.
                this._sqlStatement = this._sqlStatement + source2AmplitudeExpression;
                this._sqlStatement = this._sqlStatement + source2PhaseExpression;
                this._sqlStatement = this._sqlStatement + source2FrequencyExpression;
                // Source3
                this._sqlStatement = this._sqlStatement + " Source3_Name, Source3_High, Source3_Low, ";
                this._sqlStatement = this._sqlStatement + source3AmplitudeExpression;
                this._sqlStatement = this._sqlStatement + source3PhaseExpression;
                this._sqlStatement = this._sqlStatement + source3FrequencyExpression;
                // Source4
                this._sqlStatement = this._sqlStatement + " Source4_Name, Source4_High, Source4_Low, ";
                this._sqlStatement = this._sqlStatement + source4AmplitudeExpression;
                this._sqlStatement = this._sqlStatement + source4PhaseExpression;
                this._sqlStatement = this._sqlStatement + source4FrequencyExpression;
                // Source5
                this._sqlStatement = this._sqlStatement + " Source5_Name, Source5_High, Source5_Low, ";
                this._sqlStatement = this._sqlStatement + source5AmplitudeExpression;
                this._sqlStatement = this._sqlStatement + source5PhaseExpression;
                this._sqlStatement = this._sqlStatement + source5FrequencyExpression;
                // Source6
                this._sqlStatement = this._sqlStatement + " Source6_Name, Source6_High, Source6_Low, ";
                this._sqlStatement = this._sqlStatement + source6AmplitudeExpression;
                this._sqlStatement = this._sqlStatement + source6PhaseExpression;
                this._sqlStatement = this._sqlStatement + source6FrequencyExpression;
                // Source7
                this._sqlStatement = this._sqlStatement + " Source7_Name, Source7_High, Source7_Low, ";
                this._sqlStatement = this._sqlStatement + source7AmplitudeExpression;
                this._sqlStatement = this._sqlStatement + source7PhaseExpression;
                this._sqlStatement = this._sqlStatement + source7FrequencyExpression;
                // Source8
                this._sqlStatement = this._sqlStatement + " Source8_Name, Source8_High, Source8_Low, ";
                this._sqlStatement = this._sqlStatement + source8AmplitudeExpression;
                this._sqlStatement = this._sqlStatement + source8PhaseExpression;
                this._sqlStatement = this._sqlStatement + source8FrequencyExpression;
                // Source9
                this._sqlStatement = this._sqlStatement + " Source9_Name, Source9_High, Source9_Low, ";
                // Source 9's block follows source 8's, so any extra pieces in sources 1 to 8 shift
                // every source 9 column to the right by the same number.
                this._sqlStatement = this._sqlStatement + source9AmplitudeExpression;
                this._sqlStatement = this._sqlStatement + source9PhaseExpression;
                this._sqlStatement = this._sqlStatement + source9FrequencyExpression;
                // Source10
                this._sqlStatement = this._sqlStatement + " Source10_Name, Source10_High, Source10_Low, ";
                this._sqlStatement = this._sqlStatement + source10AmplitudeExpression;
                this._sqlStatement = this._sqlStatement + source10PhaseExpression;
                this._sqlStatement = this._sqlStatement + source10FrequencyExpression;
                // Source11
                this._sqlStatement = this._sqlStatement + " Source11_Name, Source11_High, Source11_Low, ";
                this._sqlStatement = this._sqlStatement + source11AmplitudeExpression;
                this._sqlStatement = this._sqlStatement + source11PhaseExpression;
                this._sqlStatement = this._sqlStatement + source11FrequencyExpression;
                // Source12
                this._sqlStatement = this._sqlStatement + " Source12_Name, Source12_High, Source12_Low, ";
                this._sqlStatement = this._sqlStatement + source12AmplitudeExpression;
                this._sqlStatement = this._sqlStatement + source12PhaseExpression;
                this._sqlStatement = this._sqlStatement + source12FrequencyExpression;
                // Source13
                this._sqlStatement = this._sqlStatement + " Battery_Name, Battery_High, Battery_Low, ";
                // The battery block is name, high and low, then the amplitude pieces, with no
                // phase or frequency.
                this._sqlStatement = this._sqlStatement + batteryAmplitudeExpression;
                // Source14
                this._sqlStatement = this._sqlStatement + " DC_Source1_Name, DC_Source1_High, DC_Source1_Low, ";
                // DC source 1 has the same four-field shape as the battery.
                this._sqlStatement = this._sqlStatement + dcSource1AmplitudeExpression;
                // Souce15
                this._sqlStatement = this._sqlStatement + " DC_Source2_Name, DC_Source2_High, DC_Source2_Low, ";
                // DC source 2 ends the source blocks. The two text field expressions follow
                // directly, with no fixed columns between them.
                this._sqlStatement = this._sqlStatement + dcSource2AmplitudeExpression;
                // ActionConditions
                this._sqlStatement = this._sqlStatement + actionConditionsExpression;
                // Expected Result
                this._sqlStatement = this._sqlStatement + expectedResultExpression;
                // finish sqlStatement
                this._sqlStatement = this._sqlStatement + " user_name, time_stamp from ProTesT.Worksheet_Macro ";
                // The where clause selects by macro id only. user_name and time_stamp, just before
                // it, are the last two positions ReadFromDataRow reads.
                this._sqlStatement = this._sqlStatement + " where WS_Macro_Id = {0}";
            }
        }

        /// <summary>
        /// Reads the result of the second query purely by position. The index advances once per
        /// column, so each loop consumes exactly its count of pieces before the next name column.
        /// </summary>
        private void ReadFromDataRow(DataRow row)
        {
            // A null row sets nothing and leaves every field as LoadFromDataRow left it.
            if (row != null)
            {
                // index starts at 0 for the macro id, and each later read is preceded by its own
                // increment.
                int index = 0;

                // Columns 0 to 2 are the macro, worksheet and test ids, in the same order as the
                // select list of the split query.
                this._wsMacroId = this.ReadRowInt(row, index);
                index++;
                this._workSheetId = this.ReadRowInt(row, index);
                index++;
                this._testId = this.ReadRowInt(row, index);
                index++;
                // Column 3 is Source1_Name in both query shapes. Source 1's name, high and low
                // occupy columns 3, 4 and 5.
                this._source1Name = this.ReadRowString(row, index);
                index++;
                this._source1High = this.ReadRowString(row, index);
                index++;
                this._source1Low = this.ReadRowString(row, index);


                // A piece that is DBNull adds nothing, so an all-null field becomes an empty
                // string, not null. Pieces are joined in column order; for example, pieces of 200
                // and 50 characters give 250.
                int i = 0;
                string source1Amplitude = string.Empty;
                // With count 1, the loop runs once and reads column 6. With count 3, it reads
                // columns 6, 7 and 8, and every later field shifts by two.
                for (i = 0; i < _source1AmplitudeCount; i++)
                {
                    index++;
                    // DBNull.Value is the single instance ADO.NET uses for database nulls, so the
                    // reference comparison skips null pieces. Any other value is added through
                    // ToString.
                    if (row[index] != System.DBNull.Value)
                    {
                        source1Amplitude = source1Amplitude + row[index].ToString();
                    }
                }
                this._source1Amplitude = source1Amplitude;

                string source1Phase = string.Empty;
                // Phase pieces start right after the last amplitude piece. With all counts 1,
                // phase is column 7 and frequency is column 8.
                for (i = 0; i < _source1PhaseCount; i++)
                {
                    index++;
                    if (row[index] != System.DBNull.Value)
                    {
                        source1Phase = source1Phase + row[index].ToString();
                    }
                }
                this._source1Phase = source1Phase;

                string source1Frequency = string.Empty;
                for (i = 0; i < _source1FrequencyCount; i++)
                {
                    index++;
                    if (row[index] != System.DBNull.Value)
                    {
                        source1Frequency = source1Frequency + row[index].ToString();
                    }
                }
                this._source1Frequency = source1Frequency;

                // The index is advanced before each read, so after a loop it points at the last
                // piece and must move one column further.
                index++;
                // With all counts 1, Source2_Name is column 9. Each extra piece read earlier
                // pushes it one column further, so a source 1 amplitude count of 2 puts it at 10.
                this._source2Name = this.ReadRowString(row, index);
                index++;
                this._source2High = this.ReadRowString(row, index);
                index++;
                this._source2Low = this.ReadRowString(row, index);

                string source2Amplitude = string.Empty;
                // Source 2's split fields mirror source 1's and read columns 12, 13 and 14 when
                // every count is 1.
                for (i = 0; i < _source2AmplitudeCount; i++)
                {
                    index++;
                    if (row[index] != System.DBNull.Value)
                    {
                        source2Amplitude = source2Amplitude + row[index].ToString();
                    }
                }
                this._source2Amplitude = source2Amplitude;

                string source2Phase = string.Empty;
                for (i = 0; i < _source2PhaseCount; i++)
                {
                    index++;
                    if (row[index] != System.DBNull.Value)
                    {
                        source2Phase = source2Phase + row[index].ToString();
                    }
                }
                this._source2Phase = source2Phase;

                string source2Frequency = string.Empty;
                for (i = 0; i < _source2FrequencyCount; i++)
                {
                    index++;
                    if (row[index] != System.DBNull.Value)
                    {
                        source2Frequency = source2Frequency + row[index].ToString();
                    }
                }
                this._source2Frequency = source2Frequency;

                // When all counts are 1, this moves to column 15, Source3_Name, with high and low
                // at 16 and 17.
                index++;
                this._source3Name = this.ReadRowString(row, index);
                index++;
                this._source3High = this.ReadRowString(row, index);
                index++;
                this._source3Low = this.ReadRowString(row, index);

                 string source3Amplitude = string.Empty;
                // With all counts 1, source 3 amplitude, phase and frequency are columns 18, 19
                // and 20.
                for (i = 0; i < _source3AmplitudeCount; i++)
                {
                    index++;
                    if (row[index] != System.DBNull.Value)
                    {
                        source3Amplitude = source3Amplitude + row[index].ToString();
                    }
                }
                this._source3Amplitude = source3Amplitude;

                string source3Phase = string.Empty;
                for (i = 0; i < _source3PhaseCount; i++)
                {
                    index++;
                    if (row[index] != System.DBNull.Value)
                    {
                        source3Phase = source3Phase + row[index].ToString();
                    }
                }
                this._source3Phase = source3Phase;

                string source3Frequency = string.Empty;
                for (i = 0; i < _source3FrequencyCount; i++)
                {
                    index++;
                    if (row[index] != System.DBNull.Value)
                    {
                        source3Frequency = source3Frequency + row[index].ToString();
                    }
                }
                this._source3Frequency = source3Frequency;

                // Source 4's fixed columns are 21, 22 and 23 when every count is 1.
                index++;
                this._source4Name = this.ReadRowString(row, index);
                index++;
                this._source4High = this.ReadRowString(row, index);
                index++;
                this._source4Low = this.ReadRowString(row, index);

                string source4Amplitude = string.Empty;
                // A count of 0 would make the loop read no column. On the database path
                // LoadFromDataRow sets at least 1 for any non-negative length, so 0 occurs only
                // when this method is reached without that step. With all counts 1, source 4's
                // split fields are columns 24 to 26.
                for (i = 0; i < _source4AmplitudeCount; i++)
                {
                    index++;
                    if (row[index] != System.DBNull.Value)
                    {
                        source4Amplitude = source4Amplitude + row[index].ToString();
                    }
                }
                this._source4Amplitude = source4Amplitude;

                string source4Phase = string.Empty;
                for (i = 0; i < _source4PhaseCount; i++)
                {
                    index++;
                    if (row[index] != System.DBNull.Value)
                    {
                        source4Phase = source4Phase + row[index].ToString();
                    }
                }
                this._source4Phase = source4Phase;

                string source4Frequency = string.Empty;
                for (i = 0; i < _source4FrequencyCount; i++)
                {
                    index++;
                    if (row[index] != System.DBNull.Value)
                    {
                        source4Frequency = source4Frequency + row[index].ToString();
                    }
                }
                this._source4Frequency = source4Frequency;

                // Source 5 starts at column 27 when every count is 1; each AC source block spans
                // six columns in that case.
                index++;
                this._source5Name = this.ReadRowString(row, index);
                index++;
                this._source5High = this.ReadRowString(row, index);
                index++;
                this._source5Low = this.ReadRowString(row, index);

                string source5Amplitude = string.Empty;
                // Source 5's split fields are columns 30 to 32 when all counts are 1.
                for (i = 0; i < _source5AmplitudeCount; i++)
                {
                    index++;
                    if (row[index] != System.DBNull.Value)
                    {
                        source5Amplitude = source5Amplitude + row[index].ToString();
                    }
                }
                this._source5Amplitude = source5Amplitude;

                string source5Phase = string.Empty;
                for (i = 0; i < _source5PhaseCount; i++)
                {
                    index++;
                    if (row[index] != System.DBNull.Value)
                    {
                        source5Phase = source5Phase + row[index].ToString();
                    }
                }
                this._source5Phase = source5Phase;

                string source5Frequency = string.Empty;
                for (i = 0; i < _source5FrequencyCount; i++)
                {
                    index++;
                    if (row[index] != System.DBNull.Value)
                    {
                        source5Frequency = source5Frequency + row[index].ToString();
                    }
                }
                this._source5Frequency = source5Frequency;

                // Source 6 starts at column 33 when every count is 1.
                index++;
                this._source6Name = this.ReadRowString(row, index);
                index++;
                this._source6High = this.ReadRowString(row, index);
                index++;
                this._source6Low = this.ReadRowString(row, index);

                string source6Amplitude = string.Empty;
                // Source 6's split fields are columns 36 to 38 when all counts are 1.
                for (i = 0; i < _source6AmplitudeCount; i++)
                {
                    index++;
                    if (row[index] != System.DBNull.Value)
                    {
                        source6Amplitude = source6Amplitude + row[index].ToString();
                    }
                }
                this._source6Amplitude = source6Amplitude;

                string source6Phase = string.Empty;
                for (i = 0; i < _source6PhaseCount; i++)
                {
                    index++;
                    if (row[index] != System.DBNull.Value)
                    {
                        source6Phase = source6Phase + row[index].ToString();
                    }
                }
                this._source6Phase = source6Phase;

                string source6Frequency = string.Empty;
                for (i = 0; i < _source6FrequencyCount; i++)
                {
                    index++;
                    if (row[index] != System.DBNull.Value)
                    {
                        source6Frequency = source6Frequency + row[index].ToString();
                    }
                }
                this._source6Frequency = source6Frequency;

                // Source 7 starts at column 39 when every count is 1.
                index++;
                this._source7Name = this.ReadRowString(row, index);
                index++;
                this._source7High = this.ReadRowString(row, index);
                index++;
                this._source7Low = this.ReadRowString(row, index);

                string source7Amplitude = string.Empty;
                // Source 7's split fields are columns 42 to 44 when all counts are 1.
                for (i = 0; i < _source7AmplitudeCount; i++)
                {
                    index++;
                    if (row[index] != System.DBNull.Value)
                    {
                        source7Amplitude = source7Amplitude + row[index].ToString();
                    }
                }
                this._source7Amplitude = source7Amplitude;

                string source7Phase = string.Empty;
                for (i = 0; i < _source7PhaseCount; i++)
                {
                    index++;
                    if (row[index] != System.DBNull.Value)
                    {
                        source7Phase = source7Phase + row[index].ToString();
                    }
                }
                this._source7Phase = source7Phase;

                string source7Frequency = string.Empty;
                for (i = 0; i < _source7FrequencyCount; i++)
                {
                    index++;
                    if (row[index] != System.DBNull.Value)
                    {
                        source7Frequency = source7Frequency + row[index].ToString();
                    }
                }
                this._source7Frequency = source7Frequency;

                // Source 8 starts at column 45 when every count is 1.
                index++;
                this._source8Name = this.ReadRowString(row, index);
                index++;
                this._source8High = this.ReadRowString(row, index);
                index++;
                this._source8Low = this.ReadRowString(row, index);

                string source8Amplitude = string.Empty;
                // Source 8's split fields are columns 48 to 50 when all counts are 1.
                for (i = 0; i < _source8AmplitudeCount; i++)
                {
                    index++;
                    if (row[index] != System.DBNull.Value)
                    {
                        source8Amplitude = source8Amplitude + row[index].ToString();
                    }
                }
                this._source8Amplitude = source8Amplitude;

                string source8Phase = string.Empty;
                for (i = 0; i < _source8PhaseCount; i++)
                {
                    index++;
                    if (row[index] != System.DBNull.Value)
                    {
                        source8Phase = source8Phase + row[index].ToString();
                    }
                }
                this._source8Phase = source8Phase;

                string source8Frequency = string.Empty;
                for (i = 0; i < _source8FrequencyCount; i++)
                {
                    index++;
                    if (row[index] != System.DBNull.Value)
                    {
                        source8Frequency = source8Frequency + row[index].ToString();
                    }
                }
                this._source8Frequency = source8Frequency;

                // Source 9 starts at column 51 when every count is 1, matching its place after
                // source 8 in the select list.
                index++;
                this._source9Name = this.ReadRowString(row, index);
                index++;
                this._source9High = this.ReadRowString(row, index);
                index++;
                this._source9Low = this.ReadRowString(row, index);

                string source9Amplitude = string.Empty;
                // Source 9's split fields are columns 54 to 56 when all counts are 1.
                for (i = 0; i < _source9AmplitudeCount; i++)
                {
                    index++;
                    if (row[index] != System.DBNull.Value)
                    {
                        source9Amplitude = source9Amplitude + row[index].ToString();
                    }
                }
                this._source9Amplitude = source9Amplitude;

                string source9Phase = string.Empty;
                for (i = 0; i < _source9PhaseCount; i++)
                {
                    index++;
                    if (row[index] != System.DBNull.Value)
                    {
                        source9Phase = source9Phase + row[index].ToString();
                    }
                }
                this._source9Phase = source9Phase;

                string source9Frequency = string.Empty;
                for (i = 0; i < _source9FrequencyCount; i++)
                {
                    index++;
                    if (row[index] != System.DBNull.Value)
                    {
                        source9Frequency = source9Frequency + row[index].ToString();
                    }
                }
                this._source9Frequency = source9Frequency;

                // Source 10 starts at column 57 when every count is 1.
                index++;
                this._source10Name = this.ReadRowString(row, index);
                index++;
                this._source10High = this.ReadRowString(row, index);
                index++;
                this._source10Low = this.ReadRowString(row, index);

                string source10Amplitude = string.Empty;
                // Source 10's split fields are columns 60 to 62 when all counts are 1.
                for (i = 0; i < _source10AmplitudeCount; i++)
                {
                    index++;
                    if (row[index] != System.DBNull.Value)
                    {
                        source10Amplitude = source10Amplitude + row[index].ToString();
                    }
                }
                this._source10Amplitude = source10Amplitude;

                string source10Phase = string.Empty;
                for (i = 0; i < _source10PhaseCount; i++)
                {
                    index++;
                    if (row[index] != System.DBNull.Value)
                    {
                        source10Phase = source10Phase + row[index].ToString();
                    }
                }
                this._source10Phase = source10Phase;

                string source10Frequency = string.Empty;
                for (i = 0; i < _source10FrequencyCount; i++)
                {
                    index++;
                    if (row[index] != System.DBNull.Value)
                    {
                        source10Frequency = source10Frequency + row[index].ToString();
                    }
                }
                this._source10Frequency = source10Frequency;

                // Source 11 starts at column 63 when every count is 1.
                index++;
                this._source11Name = this.ReadRowString(row, index);
                index++;
                this._source11High = this.ReadRowString(row, index);
                index++;
                this._source11Low = this.ReadRowString(row, index);

                string source11Amplitude = string.Empty;
                // Source 11's split fields are columns 66 to 68 when all counts are 1.
                for (i = 0; i < _source11AmplitudeCount; i++)
                {
                    index++;
                    if (row[index] != System.DBNull.Value)
                    {
                        source11Amplitude = source11Amplitude + row[index].ToString();
                    }
                }
                this._source11Amplitude = source11Amplitude;

                string source11Phase = string.Empty;
                for (i = 0; i < _source11PhaseCount; i++)
                {
                    index++;
                    if (row[index] != System.DBNull.Value)
                    {
                        source11Phase = source11Phase + row[index].ToString();
                    }
                }
                this._source11Phase = source11Phase;

                string source11Frequency = string.Empty;
                for (i = 0; i < _source11FrequencyCount; i++)
                {
                    index++;
                    if (row[index] != System.DBNull.Value)
                    {
                        source11Frequency = source11Frequency + row[index].ToString();
                    }
                }
                this._source11Frequency = source11Frequency;

                // Source 12 starts at column 69 when every count is 1.
                index++;
                this._source12Name = this.ReadRowString(row, index);
                index++;
                this._source12High = this.ReadRowString(row, index);
                index++;
                this._source12Low = this.ReadRowString(row, index);

                string source12Amplitude = string.Empty;
                // Source 12's split fields are columns 72 to 74 when all counts are 1, closing the
                // AC blocks.
                for (i = 0; i < _source12AmplitudeCount; i++)
                {
                    index++;
                    if (row[index] != System.DBNull.Value)
                    {
                        source12Amplitude = source12Amplitude + row[index].ToString();
                    }
                }
                this._source12Amplitude = source12Amplitude;

                string source12Phase = string.Empty;
                for (i = 0; i < _source12PhaseCount; i++)
                {
                    index++;
                    if (row[index] != System.DBNull.Value)
                    {
                        source12Phase = source12Phase + row[index].ToString();
                    }
                }
                this._source12Phase = source12Phase;

                string source12Frequency = string.Empty;
                for (i = 0; i < _source12FrequencyCount; i++)
                {
                    index++;
                    if (row[index] != System.DBNull.Value)
                    {
                        source12Frequency = source12Frequency + row[index].ToString();
                    }
                }
                this._source12Frequency = source12Frequency;

                // With all counts 1, battery name, high and low are columns 75, 76 and 77.
                index++;
                this._batteryName = this.ReadRowString(row, index);
                index++;
                this._batteryHigh = this.ReadRowString(row, index);
                index++;
                this._batteryLow = this.ReadRowString(row, index);

                string batteryAmplitude = string.Empty;
                // The battery amplitude is column 78 when all counts are 1. It is joined from its
                // pieces like the AC fields.
                for (i = 0; i < _batteryAmplitudeCount; i++)
                {
                    index++;
                    if (row[index] != System.DBNull.Value)
                    {
                        batteryAmplitude = batteryAmplitude + row[index].ToString();
                    }
                }
                this._batteryAmplitude = batteryAmplitude;

                // With all counts 1, DC source 1 name, high and low are columns 79, 80 and 81.
                index++;
                this._dcSource1Name = this.ReadRowString(row, index);
                index++;
                this._dcSource1High = this.ReadRowString(row, index);
                index++;
                this._dcSource1Low = this.ReadRowString(row, index);

                string dcsource1Amplitude = string.Empty;
                // The DC source 1 amplitude is column 82 when all counts are 1.
                for (i = 0; i < _dcSource1AmplitudeCount; i++)
                {
                    index++;
                    if (row[index] != System.DBNull.Value)
                    {
                        dcsource1Amplitude = dcsource1Amplitude + row[index].ToString();
                    }
                }
                this._dcSource1Amplitude = dcsource1Amplitude;

                // With all counts 1, DC source 2 name, high and low are columns 83, 84 and 85.
                index++;
                this._dcSource2Name = this.ReadRowString(row, index);
                index++;
                this._dcSource2High = this.ReadRowString(row, index);
                index++;
                this._dcSource2Low = this.ReadRowString(row, index);

                string dcSource2Amplitude = string.Empty;
                // The DC source 2 amplitude is column 86 when all counts are 1.
                for (i = 0; i < _dcSource2AmplitudeCount; i++)
                {
                    index++;
                    if (row[index] != System.DBNull.Value)
                    {
                        dcSource2Amplitude = dcSource2Amplitude + row[index].ToString();
                    }
                }
                this._dcSource2Amplitude = dcSource2Amplitude;

                // Action conditions and expected result follow DC source 2 with no name, high or
                // low columns between them.
                string actionConditions = string.Empty;
                // With all counts 1, action conditions is column 87. With a count of 6, it spans
                // six columns starting there.
                for (i = 0; i < _actionConditionsCount; i++)
                {
                    index++;
                    if (row[index] != System.DBNull.Value)
                    {
                        actionConditions = actionConditions + row[index].ToString();
                    }
                }
                this._actionConditions = actionConditions;

                string expectedResult = string.Empty;
                // With all counts 1, expected result is column 88, the last split field before the
                // closing single columns.
                for (i = 0; i < _expectedResultCount; i++)
                {
                    index++;
                    if (row[index] != System.DBNull.Value)
                    {
                        expectedResult = expectedResult + row[index].ToString();
                    }
                }
                this._expectedResult = expectedResult;

                // With all counts 1, this reaches column 89, user_name.
                index++;
                // An empty or missing user name is replaced with DefaultUserName.
                this._userName = this.ReadOrReplaceRowString(row, index, DefaultUserName, true);
                index++;
                // time_stamp is the last column read, at 90 when all counts are 1. The result must
                // therefore have 91 columns plus one for each extra piece.
                this._timeStamp = this.ReadRowDateTime(row, index);
            }
        }

        /// <summary>
        /// Method <strong>ReadFromXml</strong> loads data from XmlElement oWsMacroElement into object.
        /// </summary>
        /// <param name="oWsMacroElement">XmlElement containing data from Worksheet_Macro table row.</param>
        private void ReadFromXml(XmlElement oWsMacroElement)
        {
            // Ids go through ReadXmlInt and text through ReadXmlString, each keyed by an element
            // name close to its property name, such as wsMacroId or dcSource1Name.
            this._wsMacroId = this.ReadXmlInt(oWsMacroElement, "wsMacroId");
            this._workSheetId = this.ReadXmlInt(oWsMacroElement, "worksheetId");
            this._testId = this.ReadXmlInt(oWsMacroElement, "testId");
            // Source values are read in the same group order as on the database path: name, high,
            // low, amplitude, phase, frequency. Each value comes from one element, whatever its
            // length.
            this._source1Name = this.ReadXmlString(oWsMacroElement, "source1Name");
            this._source1High = this.ReadXmlString(oWsMacroElement, "source1High");
            this._source1Low = this.ReadXmlString(oWsMacroElement, "source1Low");
            this._source1Amplitude = this.ReadXmlString(oWsMacroElement, "source1Amplitude");
            this._source1Phase = this.ReadXmlString(oWsMacroElement, "source1Phase");
            this._source1Frequency = this.ReadXmlString(oWsMacroElement, "source1Frequency");
            this._source2Name = this.ReadXmlString(oWsMacroElement, "source2Name");
            this._source2High = this.ReadXmlString(oWsMacroElement, "source2High");
            this._source2Low = this.ReadXmlString(oWsMacroElement, "source2Low");
            this._source2Amplitude = this.ReadXmlString(oWsMacroElement, "source2Amplitude");
            this._source2Phase = this.ReadXmlString(oWsMacroElement, "source2Phase");
            this._source2Frequency = this.ReadXmlString(oWsMacroElement, "source2Frequency");
            this._source3Name = this.ReadXmlString(oWsMacroElement, "source3Name");
            this._source3High = this.ReadXmlString(oWsMacroElement, "source3High");
            this._source3Low = this.ReadXmlString(oWsMacroElement, "source3Low");
            this._source3Amplitude = this.ReadXmlString(oWsMacroElement, "source3Amplitude");
            this._source3Phase = this.ReadXmlString(oWsMacroElement, "source3Phase");
            this._source3Frequency = this.ReadXmlString(oWsMacroElement, "source3Frequency");
            this._source4Name = this.ReadXmlString(oWsMacroElement, "source4Name");
            this._source4High = this.ReadXmlString(oWsMacroElement, "source4High");
            this._source4Low = this.ReadXmlString(oWsMacroElement, "source4Low");
            this._source4Amplitude = this.ReadXmlString(oWsMacroElement, "source4Amplitude");
            this._source4Phase = this.ReadXmlString(oWsMacroElement, "source4Phase");
            this._source4Frequency = this.ReadXmlString(oWsMacroElement, "source4Frequency");
            this._source5Name = this.ReadXmlString(oWsMacroElement, "source5Name");
            this._source5High = this.ReadXmlString(oWsMacroElement, "source5High");
            this._source5Low = this.ReadXmlString(oWsMacroElement, "source5Low");
            this._source5Amplitude = this.ReadXmlString(oWsMacroElement, "source5Amplitude");
            this._source5Phase = this.ReadXmlString(oWsMacroElement, "source5Phase");
            this._source5Frequency = this.ReadXmlString(oWsMacroElement, "source5Frequency");
            this._source6Name = this.ReadXmlString(oWsMacroElement, "source6Name");
            this._source6High = this.ReadXmlString(oWsMacroElement, "source6High");
            this._source6Low = this.ReadXmlString(oWsMacroElement, "source6Low");
            this._source6Amplitude = this.ReadXmlString(oWsMacroElement, "source6Amplitude");
            this._source6Phase = this.ReadXmlString(oWsMacroElement, "source6Phase");
            this._source6Frequency = this.ReadXmlString(oWsMacroElement, "source6Frequency");
            // Sources 7 to 12 follow the same six-element pattern, with the source number in each
            // element name.
            this._source7Name = this.ReadXmlString(oWsMacroElement, "source7Name");
            this._source7High = this.ReadXmlString(oWsMacroElement, "source7High");
            this._source7Low = this.ReadXmlString(oWsMacroElement, "source7Low");
            this._source7Amplitude = this.ReadXmlString(oWsMacroElement, "source7Amplitude");
            this._source7Phase = this.ReadXmlString(oWsMacroElement, "source7Phase");
            this._source7Frequency = this.ReadXmlString(oWsMacroElement, "source7Frequency");
            this._source8Name = this.ReadXmlString(oWsMacroElement, "source8Name");
            this._source8High = this.ReadXmlString(oWsMacroElement, "source8High");
            this._source8Low = this.ReadXmlString(oWsMacroElement, "source8Low");
            this._source8Amplitude = this.ReadXmlString(oWsMacroElement, "source8Amplitude");
            this._source8Phase = this.ReadXmlString(oWsMacroElement, "source8Phase");
            this._source8Frequency = this.ReadXmlString(oWsMacroElement, "source8Frequency");
            this._source9Name = this.ReadXmlString(oWsMacroElement, "source9Name");
            this._source9High = this.ReadXmlString(oWsMacroElement, "source9High");
            this._source9Low = this.ReadXmlString(oWsMacroElement, "source9Low");
            this._source9Amplitude = this.ReadXmlString(oWsMacroElement, "source9Amplitude");
            this._source9Phase = this.ReadXmlString(oWsMacroElement, "source9Phase");
            this._source9Frequency = this.ReadXmlString(oWsMacroElement, "source9Frequency");
            this._source10Name = this.ReadXmlString(oWsMacroElement, "source10Name");
            this._source10High = this.ReadXmlString(oWsMacroElement, "source10High");
            this._source10Low = this.ReadXmlString(oWsMacroElement, "source10Low");
            this._source10Amplitude = this.ReadXmlString(oWsMacroElement, "source10Amplitude");
            this._source10Phase = this.ReadXmlString(oWsMacroElement, "source10Phase");
            this._source10Frequency = this.ReadXmlString(oWsMacroElement, "source10Frequency");
            this._source11Name = this.ReadXmlString(oWsMacroElement, "source11Name");
            this._source11High = this.ReadXmlString(oWsMacroElement, "source11High");
            this._source11Low = this.ReadXmlString(oWsMacroElement, "source11Low");
            this._source11Amplitude = this.ReadXmlString(oWsMacroElement, "source11Amplitude");
            this._source11Phase = this.ReadXmlString(oWsMacroElement, "source11Phase");
            this._source11Frequency = this.ReadXmlString(oWsMacroElement, "source11Frequency");
            this._source12Name = this.ReadXmlString(oWsMacroElement, "source12Name");
            this._source12High = this.ReadXmlString(oWsMacroElement, "source12High");
            this._source12Low = this.ReadXmlString(oWsMacroElement, "source12Low");
            this._source12Amplitude = this.ReadXmlString(oWsMacroElement, "source12Amplitude");
            this._source12Phase = this.ReadXmlString(oWsMacroElement, "source12Phase");
            this._source12Frequency = this.ReadXmlString(oWsMacroElement, "source12Frequency");
            // The battery and both DC sources read four elements each, with no phase or frequency
            // elements.
            this._batteryName = this.ReadXmlString(oWsMacroElement, "batteryName");
            this._batteryHigh = this.ReadXmlString(oWsMacroElement, "batteryHigh");
            this._batteryLow = this.ReadXmlString(oWsMacroElement, "batteryLow");
            this._batteryAmplitude = this.ReadXmlString(oWsMacroElement, "batteryAmplitude");
            this._dcSource1Name = this.ReadXmlString(oWsMacroElement, "dcSource1Name");
            this._dcSource1High = this.ReadXmlString(oWsMacroElement, "dcSource1High");
            this._dcSource1Low = this.ReadXmlString(oWsMacroElement, "dcSource1Low");
            this._dcSource1Amplitude = this.ReadXmlString(oWsMacroElement, "dcSource1Amplitude");
            this._dcSource2Name = this.ReadXmlString(oWsMacroElement, "dcSource2Name");
            this._dcSource2High = this.ReadXmlString(oWsMacroElement, "dcSource2High");
            this._dcSource2Low = this.ReadXmlString(oWsMacroElement, "dcSource2Low");
            this._dcSource2Amplitude = this.ReadXmlString(oWsMacroElement, "dcSource2Amplitude");
            // userName is stored as read; this path does not substitute DefaultUserName when the
            // value is empty.
            this._userName = this.ReadXmlString(oWsMacroElement, "userName");
            // timeStamp goes through ReadXmlDateTime and is the last value this method sets.
            this._timeStamp = this.ReadXmlDateTime(oWsMacroElement, "timeStamp");
        }
    }
}
