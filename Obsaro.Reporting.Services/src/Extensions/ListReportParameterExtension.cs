using System.Collections.Generic;
using Microsoft.Reporting.WinForms;

namespace Obsaro.Reporting.Services.Extensions
{
  public static class ListReportParameterExtension
  {
    /// <summary>
    /// Extends the List class.
    /// 
    /// The new method accepts strings, constructs a new ReportParameter 
    /// instance, and adds it to the generic list.
    /// </summary>
    /// <param name="list">Generic list object</param>
    /// <param name="name">Name of the report parameter</param>
    /// <param name="value">Parameter value</param>
    public static void Add(
      this List<ReportParameter> list, 
      string name, 
      string value)
    {
      ReportParameter par = ConstructParameter(name, value);

      list.Add(par);
    }

    /// <summary>
    /// Returns the first parameter whose name matches exactly and case-sensitively, or null when
    /// none does or the collection is empty.
    /// </summary>
    public static ReportParameterInfo Find(
      this ReportParameterInfoCollection list, string name)
    {
      foreach (ReportParameterInfo par in list)
      {
        if (par.Name == name)
        {
          return par;
        }
      }

      return null;
    }


    public static ReportParameter ConstructParameter(string name, string value)
    {
      ReportParameter par =
        new ReportParameter { Name = name, Values = { value } };

      return par;
    }

    /// <summary>
    /// The int is stored as its text form, e.g. 42 becomes "42", because report parameter values
    /// are strings.
    /// </summary>
    public static ReportParameter ConstructIntParameter(string name, int value)
    {
      ReportParameter par =
        new ReportParameter { Name = name, Values = { value.ToString() } };

      return par;
    }
  }
}
