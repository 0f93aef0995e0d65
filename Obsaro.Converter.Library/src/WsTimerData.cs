/*
 * Loads a worksheet timer record by re-querying it. The constructor's row gives the timer id, the
 * state id and the stored lengths of the expected value and the plus and minus tolerances. Those
 * lengths fix how many chunk columns each of the three texts is selected in; SetSqlStatement
 * builds the matching query, and ReadFromDataRow reads the first result row strictly by position.
 * Chunked texts are rejoined, and a leading '=' routes each one to its formula field instead of
 * its value field. The three counts are state shared by the query builder and the reader, so both
 * must be changed together.
 */
using System;
using System.Data;

using Obsaro.ProTesT.Common;

namespace Obsaro.Converter.Library
{
  public class WsTimerData : CommonBaseData
  {
    private char    _timerType1;
    private char    _timerType2;
    private char    _timerType3;

    /// <summary>
    /// These are stored lengths from columns 2 to 4 of the incoming row; they only feed the chunk
    /// counts.
    /// </summary>
    private int     _expectedValueLength;
    private int     _expectedValueCount;
    private int     _plusToleranceLength;
    private int     _plusToleranceCount;
    private int     _minusToleranceLength;
    private int     _minusToleranceCount;

    private int     _timerId        = int.MinValue;
    private int     _stateId        = int.MinValue;
    private double  _orderNumber    = double.MinValue;
    private string  _source         = string.Empty;
    private int     _timerInput     = int.MinValue;
    private string  _startEvent     = string.Empty;
    private string  _stopEvent      = string.Empty;
    private string  _timerName      = string.Empty;
    private string _expectedValue   = string.Empty;
    private string _expectedValueFormula = string.Empty;
    private string  _expectedValueUnits = string.Empty;
    private string _plusTolerance   = string.Empty;
    private string _plusToleranceFormula = string.Empty;
    private string _minusTolerance  = string.Empty;
    private string _minusToleranceFormula = string.Empty;
    private string  _toleranceUnits = string.Empty;
    private string  _timerUnits     = string.Empty;
    private string  _userName       = string.Empty;
    private DateTime _timeStamp     = DateTime.MinValue;
    /// <summary>
    /// This is a query template with a {0} placeholder for the timer id, rebuilt on every load.
    /// </summary>
    private string  _sqlStatement   = string.Empty;

    public WsTimerData(DataRow row, OdbcDb odbcDb)
    {
      LoadFromDataRow(row, odbcDb);
    }

    #region Public Properties

    public int TimerId
    {
      get { return _timerId; }
      set { _timerId = value; }
    }

    public int StateId
    {
      get { return _stateId; }
      set { _stateId = value; }
    }

    public double OrderNumber
    {
      get { return _orderNumber; }
      set { _orderNumber = value; }
    }

    public string Source
    {
      get { return _source; }
      set { _source = value; }
    }

    public int TimerInput
    {
      get { return _timerInput; }
      set { _timerInput = value; }
    }

    public string StartEvent
    {
      get { return _startEvent; }
      set { _startEvent = value; }
    }

    public string StopEvent
    {
      get { return _stopEvent; }
      set { _stopEvent = value; }
    }

    public string TimerName
    {
      get { return _timerName; }
      set { _timerName = value; }
    }

    public string ExpectedValue
    {
      get { return _expectedValue; }
      set { _expectedValue= value; }
    }

    public string ExpectedValueFormula
    {
      get { return _expectedValueFormula; }
      set { _expectedValueFormula = value; }
    }

    public string ExpectedValueUnits
    {
      get { return _expectedValueUnits; }
      set { _expectedValueUnits = value; }
    }

    public string PlusTolerance
    {
      get { return _plusTolerance; }
      set { _plusTolerance = value; }
    }

    public string PlusToleranceFormula
    {
      get { return _plusToleranceFormula; }
      set { _plusToleranceFormula = value; }
    }

    public string MinusTolerance
    {
      get { return _minusTolerance; }
      set { _minusTolerance = value; }
    }

    public string MinusToleranceFormula
    {
      get { return _minusToleranceFormula; }
      set { _minusToleranceFormula = value; }
    }

    public string ToleranceUnits
    {
      get { return _toleranceUnits; }
      set { _toleranceUnits = value; }
    }

    public char TimerType1
    {
      get { return _timerType1; }
      set { _timerType1 = value; }
    }

    public char TimerType2
    {
      get { return _timerType2; }
      set { _timerType2 = value; }
    }

    public char TimerType3
    {
      get { return _timerType3; }
      set { _timerType3 = value; }
    }

    public string TimerUnits
    {
      get { return _timerUnits; }
      set { _timerUnits = value; }
    }

    public string UserName
    {
      get { return _userName; }
      set { _userName = value; }
    }

    public DateTime TimeStamp
    {
      get { return _timeStamp; }
      set { _timeStamp = value; }
    }

    #endregion

    /// <summary>
    /// Because this method is public it can run again after construction. Each call rebuilds the
    /// query from the new row's lengths and overwrites only the fields it reads. With a null row
    /// the lengths keep their current values (zero on first load), and the query uses the current
    /// _timerId. If the query returns no rows, only the id, state id and lengths from the incoming
    /// row are taken.
    /// </summary>
    public void LoadFromDataRow(DataRow row, OdbcDb odbcDb)
    {
      if (row != null)
      {
        _timerId = ReadRowInt(row, 0);
        _stateId = ReadRowInt(row, 1);
        _expectedValueLength = ReadRowIntSetZero(row, 2);
        _plusToleranceLength = ReadRowIntSetZero(row, 3);
        _minusToleranceLength = ReadRowIntSetZero(row, 4);
      }
      // Chunking starts when any of the three lengths is over 200. All three fields then
      // switch to computed counts, and a field with length 0 still gets one chunk (0 / 200 + 1 =
      // 1).
      if (_expectedValueLength > 200 || _plusToleranceLength > 200 || 
        _minusToleranceLength > 200)
      {
        // For example, an expected value of 650 characters with a plus tolerance of 10 gives 650 /
        // 200 + 1 = 4 and 10 / 200 + 1 = 1 chunks.
        _expectedValueCount = _expectedValueLength / 200 + 1;
        _plusToleranceCount = _plusToleranceLength / 200 + 1;
        _minusToleranceCount = _minusToleranceLength / 200 + 1;
      }
      else
      {
        _expectedValueCount = 1;
        _plusToleranceCount = 1;
        _minusToleranceCount = 1;
      }
      SetSqlStatement();

      if (_sqlStatement.Length > 0)
      {
        DataSet tempDataSet = null;
        // Only the first row of the first table is read; any further rows are ignored.
        string tempSqlStatement = ConverterHelper.BuildFormattedString(_sqlStatement, _timerId);
        tempDataSet = odbcDb.ExecuteDataSet(tempSqlStatement);
        if (tempDataSet != null)
        {
          DataTable dataTable = tempDataSet.Tables[0];
          if (dataTable != null)
          {
            if (dataTable.Rows.Count > 0)
            {
              ReadFromDataRow(dataTable.Rows[0]);
            }
          }
        }
      }
    }

    /// <summary>
    /// When all three counts are 1 the statement is select *, so the positional reader depends on
    /// the table's columns being in the same order as the explicit list built below.
    /// </summary>
    private void SetSqlStatement()
    {
      if (_expectedValueCount == 1 && _plusToleranceCount == 1 &&
        _minusToleranceCount == 1)
      {
        _sqlStatement = "select * from ProTesT.Worksheet_Timer where Timer_Id = {0}";
        return;
      }

      string expectedValueField = string.Empty;
      string plusToleranceField = string.Empty;
      string minusToleranceField = string.Empty;

      // This column order must match ReadFromDataRow exactly: eight fixed columns, the expected
      // value chunks, its units, the plus chunks, the minus chunks, then seven trailing columns.
      _sqlStatement = "select Timer_Id, State_Id, Order_Number, Source, Timer_Input, ";
      _sqlStatement += "Start_Event, Stop_Event, Name, ";
      expectedValueField = ConverterHelper.GetSubStringExpression(
        _expectedValueCount, "Expected_Value");
      plusToleranceField= ConverterHelper.GetSubStringExpression(
       _plusToleranceCount, "Plus_Tolerance");
      minusToleranceField = ConverterHelper.GetSubStringExpression(
        _minusToleranceCount, "Minus_Tolerance");
      // Fragments are appended with no separator, so each helper fragment has to end with a comma
      // for the statement to parse.
      _sqlStatement += expectedValueField;
      _sqlStatement += " Expected_Value_Units, ";
      _sqlStatement += plusToleranceField;
      _sqlStatement += minusToleranceField;
      _sqlStatement += " Tolerance_Units, Timer_Type_1, ";
      _sqlStatement += " Timer_Type_2, Timer_Type_3, Timer_Units, ";
      _sqlStatement += " User_Name, Time_Stamp from ProTesT.Worksheet_Timer ";
      _sqlStatement += " where Timer_Id = {0}";
    }

    private void ReadFromDataRow(DataRow row)
    {
      if (row != null)
      {
        int i = 0;
        _timerId = ReadRowInt(row, i);
        // state id
        i++;
        _stateId = ReadRowInt(row, i);
        // order number
        i++;
        _orderNumber = ReadRowDouble(row, i);
        // source
        i++;
        _source = ReadRowString(row, i);
        // timer input
        i++;
        _timerInput = ReadRowInt(row, i);
        // start event
        i++;
        _startEvent = ReadRowString(row, i);
        // stop event
        i++;
        _stopEvent = ReadRowString(row, i);
        // timer name
        i++;
        _timerName = ReadRowString(row, i);
        // expected value
        string expectedValueText = string.Empty;
        // Expected value chunks start at position 8. With a count of 4 they take positions 8 to
        // 11, and the units column is 12.
        for (int j = 0; j < _expectedValueCount; j++)
        {
          i++;
          // A null chunk adds no text but still uses up its position, which keeps every later
          // index aligned.
          if (row[i] != System.DBNull.Value)
          {
            expectedValueText += row[i].ToString();
          }
        }
        if (expectedValueText.Length > 0)
        {
          // For example, "=X+1" puts "X+1" in the formula field. Plain text goes to
          // _expectedValue, and empty text changes neither field. On a repeat load, the field of
          // the pair that is not written keeps what it held before.
          if (expectedValueText[0] == '=')
          {
            _expectedValueFormula = expectedValueText.Substring(1);
          }
          else
          {
            _expectedValue = expectedValueText;
          }
        }
        // expected value units
        i++;
        _expectedValueUnits = ReadRowString(row, i);
        // plus tolerance
        string plusToleranceText = string.Empty;
        for (int k = 0; k < _plusToleranceCount; k++)
        {
          i++;
          if (row[i] != System.DBNull.Value)
          {
            plusToleranceText += row[i].ToString();

          }
        }
        if (plusToleranceText.Length > 0)
        {
          if (plusToleranceText[0] == '=')
          {
            _plusToleranceFormula = plusToleranceText.Substring(1);
          }
          else
          {
            _plusTolerance = plusToleranceText;
          }
        }
        // minus tolerance
        string minusToleranceText = string.Empty;
        // Minus tolerance chunks follow the plus chunks directly, with no units column between
        // them; tolerance units come after both.
        for (int l = 0; l < _minusToleranceCount; l++)
        {
          i++;
          if (row[i] != System.DBNull.Value)
          {
            minusToleranceText += row[i].ToString();
          }
        }
        if (minusToleranceText.Length > 0)
        {
          if (minusToleranceText[0] == '=')
          {
            _minusToleranceFormula = minusToleranceText.Substring(1);
          }
          else
          {
            _minusTolerance = minusToleranceText;
          }
        }
        // tolerance units
        i++;
        _toleranceUnits = ReadRowString(row, i);
        // timer type 1
        i++;
        string timerTypeText = string.Empty;
        // Only the first character of the column's text is kept. A null column leaves the type at
        // its current value, which is '\0' on first load.
        if (row[i] != System.DBNull.Value)
        {
          timerTypeText = ReadRowString(row, i);
          _timerType1 = timerTypeText[0];
        }
        else
        {
          timerTypeText = string.Empty;
        }
        // timer type 2
        i++;
        if (row[i] != System.DBNull.Value)
        {
          timerTypeText = ReadRowString(row, i);
          _timerType2 = timerTypeText[0];
        }
        else
        {
          timerTypeText = string.Empty;
        }
        // timer type 3
        i++;
        if (row[i] != System.DBNull.Value)
        {
          timerTypeText = ReadRowString(row, i);
          _timerType3 = timerTypeText[0];
        }
        else
        {
          timerTypeText = string.Empty;
        }
        // timer units
        i++;
        _timerUnits = ReadRowString(row, i);
        // user name
        i++;
        // User name sits at 14 plus the sum of the three chunk counts, so it is 17 when each count
        // is 1, and the time stamp is the next column.
        _userName = ReadOrReplaceRowString(row, i, DefaultUserName, true);
        // time stamp
        i++;
        _timeStamp = ReadRowDateTime(row, i);
      }
    }
  }
}
