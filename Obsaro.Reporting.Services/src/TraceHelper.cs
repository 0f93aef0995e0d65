using System;

namespace Obsaro.Reporting.Services
{
  /// <summary>
  /// Trace output of the reporting code, as "timestamp - action # details" lines in the category
  /// Obsaro.Reporting.Services.
  /// </summary>
  public static class TraceHelper
  {
    private const string CATEGORY = "Obsaro.Reporting.Services";

    public static void Trace(string action, string details, params object[] args)
    {
      Write(action, details, args, CATEGORY);
    }

    public static void TraceIf(bool condition, string action, string details, params object[] args)
    {
      if (condition)
        Write(action, details, args, CATEGORY);
    }

    public static void Error(string action, string details, params object[] args)
    {
      Write(action, details, args, CATEGORY + ".Error");
    }

    private static void Write(string action, string details, object[] args, string category)
    {
      // Details are a format string only when args are given.
      if (details != null && args != null && args.Length > 0)
        details = string.Format(details, args);

      System.Diagnostics.Trace.WriteLine(
        string.Format("{0} - {1} # {2}", DateTime.Now.ToString("MM/dd/yyyy hh:mm:ss:ffff tt"), action, details),
        category);
    }
  }
}
