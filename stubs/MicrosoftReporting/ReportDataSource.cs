// Stand-in for Microsoft.Reporting.WinForms.ReportDataSource and ReportDataSourceCollection: named row sets
// (any IEnumerable of objects, or a DataTable) that fill the data sets of a report definition.
using System.Collections.ObjectModel;

namespace Microsoft.Reporting.WinForms
{
  public class ReportDataSource
  {
    public ReportDataSource()
    {
    }

    public ReportDataSource(string name)
    {
      Name = name;
    }

    public ReportDataSource(string name, object dataSourceValue)
    {
      Name = name;
      Value = dataSourceValue;
    }

    public string Name { get; set; }

    public object Value { get; set; }
  }

  public sealed class ReportDataSourceCollection : Collection<ReportDataSource>
  {
    /// <summary>
    /// Null when no source of that name was added.
    /// </summary>
    public ReportDataSource this[string name]
    {
      get
      {
        foreach (ReportDataSource oSource in this)
          if (oSource.Name == name)
            return oSource;
        return null;
      }
    }
  }
}
