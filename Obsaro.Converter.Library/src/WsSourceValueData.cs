/*
 * Loads one worksheet source value record in two steps. The constructor's row gives the id and the
 * stored lengths of the amplitude and phase texts, and those lengths decide how many chunk columns
 * each text is fetched in. SetSqlStatement builds either a plain select or one that splits long
 * texts into chunks, and the id is formatted into it and run through the OdbcDb. ReadFromDataRow
 * walks the first returned row by position, rejoins the chunks and sorts each text into a value or
 * a formula by a leading '='. The counts set in LoadFromDataRow must match the columns
 * SetSqlStatement selects, or the positional reads drift.
 */
using System;
using System.Data;

using Obsaro.ProTesT.Common;

namespace Obsaro.Converter.Library
{
  public class WsSourceValueData : CommonBaseData
  {
    /// <summary>
    /// The stored lengths come from columns 1 and 2 of the incoming row and only feed the chunk
    /// counts.
    /// </summary>
    private int     _amplitudeLength;
    private int     _amplitudeCount;
    private int     _phaseLength;
    private int     _phaseCount;

    private int     _sourceValueId  = int.MinValue;
    private int     _stateId        = int.MinValue;
    private int     _sourceId       = int.MinValue;
    private string  _amplitude      = string.Empty;
    private string  _amplitudeFormula = string.Empty;
    private string  _phase          = string.Empty;
    private string  _phaseFormula   = string.Empty;
    private string  _userName       = string.Empty;
    private DateTime _timeStamp     = DateTime.MinValue;
    /// <summary>
    /// This is a query template with a {0} placeholder for the id, rebuilt on each load.
    /// </summary>
    private string  _sqlStatement = string.Empty;

    public WsSourceValueData(DataRow row, OdbcDb odbcDb, int stateId)
    {
      LoadFromDataRow(row, odbcDb, stateId);
    }

    #region Public Properties
    
    public int SourceValueId
    {
      get { return _sourceValueId; }
      set { _sourceValueId = value; }
    }

    public int StateId
    {
      get { return _stateId; }
      set { _stateId = value; }
    }

    public int SourceId
    {
      get { return _sourceId; }
      set { _sourceId = value; }
    }

    public string Amplitude
    {
      get { return _amplitude; }
      set { _amplitude = value; }
    }

    public string AmplitudeFormula
    {
      get { return _amplitudeFormula; }
      set { _amplitudeFormula = value; }
    }

    public string Phase
    {
      get { return _phase; }
      set { _phase = value; }
    }

    public string PhaseFormula
    {
      get { return _phaseFormula; }
      set { _phaseFormula = value; }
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
    /// If row is null the lengths stay 0, so each text gets one chunk and the plain query runs with
    /// _sourceValueId still int.MinValue. Only the first row of the first table is read. An empty
    /// result leaves the id from the incoming row and every other field at its default.
    /// </summary>
    private void LoadFromDataRow(DataRow row, OdbcDb odbcDb, int stateId)
    {
      if (row != null)
      {
        _sourceValueId = ReadRowInt(row, 0);
        _amplitudeLength = ReadRowIntSetZero(row, 1);
        _phaseLength = ReadRowIntSetZero(row, 2);
      }
      // Chunked loading applies when some length is over 200; otherwise each field is read as a
      // single column with one chunk.
      if (_amplitudeLength > 200 || _phaseLength > 200)
      {
        // For example, a 450-character amplitude gives 450 / 200 + 1 = 3 chunks, while a
        // 50-character phase still gets 50 / 200 + 1 = 1.
        _amplitudeCount = _amplitudeLength / 200 + 1;
        _phaseCount = _phaseLength / 200 + 1;
      }
      else
      {
        _amplitudeCount = 1;
        _phaseCount = 1;
      }
      SetSqlStatement();

      if (_sqlStatement.Length > 0)
      {
        DataSet tempDataSet = null;
        string tempSqlStatement = ConverterHelper.BuildFormattedString(_sqlStatement, _sourceValueId);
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
    /// With one chunk each the query is select *, so ReadFromDataRow's positional reads rely on the
    /// table's column order matching the explicit list below.
    /// </summary>
    private void SetSqlStatement()
    {
      if (_amplitudeCount == 1 && _phaseCount == 1)
      {
        _sqlStatement = "select * from ProTesT.Worksheet_Source_Value where Source_Value_Id = {0}";
        return;
      }

      string amplitudeField = string.Empty;
      string phaseField = string.Empty;

      _sqlStatement = "select Source_Value_Id, State_Id, Source_Id, ";
      amplitudeField = ConverterHelper.GetSubStringExpression(_amplitudeCount, "Amplitude");
      phaseField = ConverterHelper.GetSubStringExpression(_phaseCount, "Phase");
      // The two fragments and the trailing columns are joined here with no separator, so the
      // statement is well formed only if each fragment ends with its own comma.
      _sqlStatement += amplitudeField;
      _sqlStatement += phaseField;
      _sqlStatement += " user_name, time_stamp ";
      _sqlStatement += "from ProTesT.Worksheet_Source_Value where Source_Value_Id = {0}";
    }

    private void ReadFromDataRow(DataRow row)
    {
      if (row != null)
      {
        int i = 0;
        _sourceValueId = ReadRowInt(row, i);
        // state id
        i++;
        _stateId = ReadRowInt(row, i);
        // source id
        i++;
        _sourceId = ReadRowInt(row, i);
        // amplitude
        string amplitudeText = string.Empty;
        // A null chunk adds no text but still takes its position, so i advances by exactly
        // _amplitudeCount either way.
        for (int j = 0; j < _amplitudeCount; j++)
        {
          i++;
          if (row[i] != System.DBNull.Value)
          {
            amplitudeText += row[i].ToString();

          }
        }
        if (amplitudeText.Length > 0)
        {
          // For example, "=A1*2" stores "A1*2" in _amplitudeFormula and leaves _amplitude as it
          // was. Empty text changes neither field.
          if (amplitudeText[0] == '=')
          {
            _amplitudeFormula = amplitudeText.Substring(1);
          }
          else
          {
            _amplitude = amplitudeText;
          }
        }
        // phase
        string phaseText = string.Empty;
        for (int k = 0; k < _phaseCount; k++)
        {
          i++;
          if (row[i] != System.DBNull.Value)
          {
            phaseText += row[i].ToString();

          }
        }
        if (phaseText.Length > 0)
        {
          if (phaseText[0] == '=')
          {
            _phaseFormula = phaseText.Substring(1);
          }
          else
          {
            _phase = phaseText;
          }
        }
        // user name
        i++;
        // User name sits at position 3 plus both chunk counts, so it is 5 when each count is 1,
        // and the time stamp follows it.
        _userName = ReadOrReplaceRowString(row, i, DefaultUserName, true);
        // time stamp
        i++;
        _timeStamp = ReadRowDateTime(row, i);
      }
    }
  }
}
