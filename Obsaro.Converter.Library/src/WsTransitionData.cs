/*
 * Loads a worksheet transition record by taking the id and the stored lengths of the delay and
 * duration texts from the given row, then re-querying the full record. The lengths decide how many
 * substr columns each text is split into. SetSqlStatement writes those expressions itself, and
 * ReadFromDataRow rejoins them from the first result row by position. A leading '=' routes a text
 * to its formula field. The chunk counts are the state the builder and reader share, so their
 * column positions stay in step only if both change together.
 */
using System;
using System.Data;

using Obsaro.ProTesT.Common;

namespace Obsaro.Converter.Library
{
  public class WsTransitionData : CommonBaseData
  {
    private int     _delayLength;
    private int     _delayCount;
    private int     _durationLength;
    private int     _durationCount;

    private int     _transitionId     = int.MinValue;
    private int     _stateId          = int.MinValue;
    private double  _orderNumber      = double.MinValue;
    private string  _delay            = string.Empty;
    private string  _delayFormula     = string.Empty;
    private string  _duration         = string.Empty;
    private string  _durationFormula = string.Empty;
    private string  _transitionOutput = string.Empty;
    private string  _userName         = string.Empty;
    private DateTime _timeStamp       = DateTime.MinValue;
    private string  _sqlStatement     = string.Empty;

    public WsTransitionData(DataRow row, int stateId, OdbcDb odbcDb)
    {
      LoadFromDataRow(row, stateId, odbcDb);
    }
    #region Public Properties

    public int TransitionId
    {
      get { return _transitionId; }
      set { _transitionId = value; }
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

    public string Delay
    {
      get { return _delay; }
      set { _delay = value; }
    }

    public string DelayFormula
    {
      get { return _delayFormula; }
      set { _delayFormula = value; }
    }

    public string Duration
    {
      get { return _duration; }
      set { _duration = value; }
    }

    public string DurationFormula
    {
      get { return _durationFormula; }
      set { _durationFormula = value; }
    }

    public string TransitionOutput
    {
      get { return _transitionOutput; }
      set { _transitionOutput = value; }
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
    /// The id read from the row, not the transitionId argument, is what goes into the query. The id
    /// read from the row is overwritten by the re-queried row's id.
    /// </summary>
    public void LoadFromDataRow(DataRow row, int transitionId, OdbcDb odbcDb)
    {
      if (row != null)
      {
        _transitionId = ReadRowInt(row, 0);
        _stateId = ReadRowInt(row, 1);
        _delayLength = ReadRowIntSetZero(row, 2);
        // The stored lengths are read before the query so that the chunk layout can be chosen from
        // them.
        _durationLength = ReadRowIntSetZero(row, 3);
      }
      // Chunking starts only when one of the lengths exceeds 200; a length of 201 then gives
      // 201 / 200 + 1 = 2 chunks.
      if (_delayLength > 200 || _durationLength > 200)
      {
        _delayCount = _delayLength / 200 + 1;
        _durationCount = _durationLength / 200 + 1;
      }
      else
      {
        _delayCount = 1;
        _durationCount = 1;
      }
      SetSqlStatement();

      if (_sqlStatement.Length > 0)
      {
        DataSet tempDataSet = null;
        string tempSqlStatement = ConverterHelper.BuildFormattedString(_sqlStatement, _transitionId);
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
    /// With one chunk each the statement falls back to select *, so the reader's positions rely on
    /// the table's column order.
    /// </summary>
    private void SetSqlStatement()
    {
      if (_delayCount == 1 && _durationCount == 1)
      {
        _sqlStatement = "select * from ProTesT.Worksheet_Transition where Transition_Id = {0}";
        return;
      }

      string delayField = string.Empty;
      string durationField = string.Empty;
      int start = 0;
      int end = 200;
      int i = 0;
      _sqlStatement = "select Transition_Id, State_Id, Order_Number, ";
      // Each pass adds a 200-character piece, and the final piece has no length, so it takes the
      // rest. For a count of 3 this gives substr(Delay, 0, 200), substr(Delay, 201, 200),
      // substr(Delay, 401); end only feeds the next start. A count of 1 yields just substr(Delay,
      // 0).
      for (i = 1; i < _delayCount; i++)
      {
        delayField += "substr(Delay, " + start.ToString();
        delayField += ", " + 200.ToString() + "), ";
        start = end + 1;
        end = 200 * (i + 1);
      }
      delayField += "substr(Delay, " + start.ToString() + "), ";
      // The start and end values are reset so the duration pieces are counted from the beginning
      // of their own column.
      start = 0;
      end = 200;
      for (i = 1; i < _durationCount; i++)
      {
        durationField += "substr(Duration, " + start.ToString();
        durationField += ", " + 200.ToString() + "), ";
        start = end + 1;
        end = 200 * (i + 1);
      }
      durationField += "substr(Duration, " + start.ToString() + "), ";
      _sqlStatement += delayField;
      _sqlStatement += durationField;
      // Both fragments end in ", ", so the remaining columns can be joined on directly.
      _sqlStatement += " Transition_Output, User_Name, Time_Stamp ";
      _sqlStatement += " from ProTesT.Worksheet_Transition ";
      _sqlStatement += " where Transition_Id = {0}";
    }

    private void ReadFromDataRow(DataRow row)
    {
      if (row != null)
      {
        int i = 0;
        _transitionId = ReadRowInt(row, i);
        // state id
        i++;
        _stateId = ReadRowInt(row, i);
        // order number
        i++;
        _orderNumber = ReadRowDouble(row, i);
        // delay
        string delayText = string.Empty;
        // Delay chunks begin at position 3. With a count of 2 they take positions 3 and 4, the
        // duration chunks follow, and output, user name and time stamp are the last three columns.
        for (int j = 0; j < _delayCount; j++)
        {
          i++;
          if (row[i] != System.DBNull.Value)
          {
            delayText += row[i].ToString();
          }
        }
        // Any text without a leading '=', empty text included, overwrites _delay. For example,
        // "=T*2" sets _delayFormula to "T*2" and leaves _delay as it was.
        if (delayText.Length > 0 && delayText[0] == '=')
        {
          _delayFormula = delayText.Substring(1);
        }
        else
        {
          _delay = delayText;
        }
        // duration
        string durationText = string.Empty;
        for (int k = 0; k < _durationCount; k++)
        {
          i++;
          if (row[i] != System.DBNull.Value)
          {
            durationText += row[i].ToString();
          }
        }
        if (durationText.Length > 0 && durationText[0] == '=')
        {
          _durationFormula = durationText.Substring(1);
        }
        else
        {
          _duration = durationText;
        }
        // transition output
        i++;
        _transitionOutput = ReadRowString(row, i);
        // user name
        i++;
        _userName = ReadOrReplaceRowString(row, i, DefaultUserName, true);
        // time stamp
        i++;
        _timeStamp = ReadRowDateTime(row, i);
      }
    }
  }
}
