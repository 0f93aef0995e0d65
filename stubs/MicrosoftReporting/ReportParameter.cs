// Stand-in for Microsoft.Reporting.WinForms.ReportParameter: a named report parameter and its values.
using System.Collections.Specialized;

namespace Microsoft.Reporting.WinForms
{
  public class ReportParameter
  {
    private readonly StringCollection m_cValues = new StringCollection();

    public ReportParameter()
    {
      Visible = true;
    }

    public ReportParameter(string name) : this()
    {
      Name = name;
    }

    public ReportParameter(string name, string value) : this(name)
    {
      m_cValues.Add(value);
    }

    public ReportParameter(string name, string[] values) : this(name)
    {
      m_cValues.AddRange(values);
    }

    public string Name { get; set; }

    public StringCollection Values { get { return m_cValues; } }

    public bool Visible { get; set; }
  }
}
