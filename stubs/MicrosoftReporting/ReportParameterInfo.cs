// Stand-in for Microsoft.Reporting.WinForms.ReportParameterInfo and ReportParameterInfoCollection: the parameter
// values a report (or sub-report) holds, looked up by name.
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Microsoft.Reporting.WinForms
{
  public sealed class ReportParameterInfo
  {
    internal ReportParameterInfo(string name, IList<string> values)
    {
      Name = name;
      Values = new ReadOnlyCollection<string>(values);
    }

    public string Name { get; private set; }

    public IList<string> Values { get; private set; }
  }

  public sealed class ReportParameterInfoCollection : ReadOnlyCollection<ReportParameterInfo>
  {
    internal ReportParameterInfoCollection(IList<ReportParameterInfo> list) : base(list)
    {
    }

    /// <summary>
    /// Null when the report holds no parameter of that name.
    /// </summary>
    public ReportParameterInfo this[string name]
    {
      get
      {
        foreach (ReportParameterInfo oInfo in this)
          if (oInfo.Name == name)
            return oInfo;
        return null;
      }
    }
  }
}
