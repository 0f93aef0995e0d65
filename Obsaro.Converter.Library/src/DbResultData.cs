/*
 * Holds the data gathered for one test result: a TestResultData, lists of individual results and
 * of source and state summaries, single test, macro and prefault summaries, and an XML element.
 * Only the three lists and _resultData start non-null; the three summary objects and XML stay null
 * until they are assigned.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Obsaro.Converter.Library;

namespace Obsaro.Converter.Library
{
  public class DbResultData
  {
    #region Private Attributes
    private TestResultData _resultData = new TestResultData();

    private List<IndividualResultData> _indivResultDataList =
                                           new List<IndividualResultData>();

    private SummaryTestData _testSummaryData;
    private SummaryMacroData _macroSummaryData;
    private SummaryPrefaultData _prefaultSummaryData;

    private List<SummarySourceData> _sourceSummaryDataList =
                                          new List<SummarySourceData>();

    private List<SummaryStateData> _stateSummaryDataList =
                                        new List<SummaryStateData>();

    #endregion

    #region Construtor
    public DbResultData()
    { }


    #endregion

    #region Public Methods

    public TestResultData ResultData
    {
      get { return _resultData; }
      set { _resultData = value; }
    }

    public List<IndividualResultData> IndividualResults
    {
      get { return _indivResultDataList; }
      set
      {
        // The list setters copy the given items into the list already held rather than replacing
        // it, so references taken earlier from the getter stay current. Passing null makes
        // AddRange throw ArgumentNullException. Passing the held list itself leaves it empty,
        // because the list is cleared before it is read.
        _indivResultDataList.Clear();
        _indivResultDataList.AddRange(value);
      }
    }

    public SummaryTestData TestDataSummary
    {
      get { return _testSummaryData; }
      set { _testSummaryData = value; }
    }

    public SummaryMacroData MacroDataSummary
    {
      get { return _macroSummaryData; }
      set { _macroSummaryData = value; }
    }

    public SummaryPrefaultData PrefaultDataSummary
    {
      get { return _prefaultSummaryData; }
      set { _prefaultSummaryData = value; }
    }

    public List<SummarySourceData> SourceSummaryDataList
    {
      get { return _sourceSummaryDataList; }
      set
      {
        // The same copy rule applies here and to StateSummaryDataList.
        _sourceSummaryDataList.Clear();
        _sourceSummaryDataList.AddRange(value);
      }
    }


    public List<SummaryStateData> StateSummaryDataList
    {
      get { return _stateSummaryDataList; }
      set
      {
        _stateSummaryDataList.Clear();
        _stateSummaryDataList.AddRange(value);
      }
    }

    public XmlElement XML
    {
      get;
      set;
    }

    #endregion
  }

}
