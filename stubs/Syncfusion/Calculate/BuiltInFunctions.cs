// Part of the stand-in for Syncfusion.Calculate.CalcEngine: the spreadsheet functions that
// Obsaro.FormulaEngine leaves in place (its SupportedFunctions setting less those it removes).
// Dates are serial numbers counted in days from 1899-12-30, as in a spreadsheet.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Syncfusion.Calculate
{
  internal static class BuiltInFunctions
  {
    private static readonly DateTime s_oEpoch = new DateTime(1899, 12, 30);
    private static readonly Random s_oRandom = new Random();

    internal static Dictionary<string, Func<object[], object>> Create()
    {
      Dictionary<string, Func<object[], object>> f = new Dictionary<string, Func<object[], object>>();

      // Math
      f["ABS"] = a => Math.Abs(Num(a, 0));
      f["ACOS"] = a => Chk(Math.Acos(Num(a, 0)));
      f["ACOSH"] = a => Chk(Math.Log(Num(a, 0) + Math.Sqrt(Num(a, 0) * Num(a, 0) - 1)));
      f["ASIN"] = a => Chk(Math.Asin(Num(a, 0)));
      f["ASINH"] = a => Math.Log(Num(a, 0) + Math.Sqrt(Num(a, 0) * Num(a, 0) + 1));
      f["ATAN"] = a => Math.Atan(Num(a, 0));
      f["ATAN2"] = a => Math.Atan2(Num(a, 1), Num(a, 0));
      f["ATANH"] = a => Chk(0.5 * Math.Log((1 + Num(a, 0)) / (1 - Num(a, 0))));
      f["COS"] = a => Math.Cos(Num(a, 0));
      f["COSH"] = a => Math.Cosh(Num(a, 0));
      f["SIN"] = a => Math.Sin(Num(a, 0));
      f["SINH"] = a => Math.Sinh(Num(a, 0));
      f["TAN"] = a => Math.Tan(Num(a, 0));
      f["TANH"] = a => Math.Tanh(Num(a, 0));
      f["DEGREES"] = a => Num(a, 0) * 180.0 / Math.PI;
      f["RADIANS"] = a => Num(a, 0) * Math.PI / 180.0;
      f["PI"] = a => Math.PI;
      f["EXP"] = a => Chk(Math.Exp(Num(a, 0)));
      f["LN"] = a => Chk(Math.Log(Num(a, 0)));
      f["LOG10"] = a => Chk(Math.Log10(Num(a, 0)));
      f["LOG"] = a => Chk(Math.Log(Num(a, 0), a.Length > 1 ? Num(a, 1) : 10.0));
      f["POWER"] = a => Chk(Math.Pow(Num(a, 0), Num(a, 1)));
      f["SQRT"] = a => Chk(Math.Sqrt(Num(a, 0)));
      f["INT"] = a => Math.Floor(Num(a, 0));
      f["TRUNC"] = a => Shift(Math.Truncate, Num(a, 0), a.Length > 1 ? Num(a, 1) : 0);
      f["ROUND"] = a => Shift(d => Math.Round(d, MidpointRounding.AwayFromZero), Num(a, 0), Num(a, 1));
      f["ROUNDDOWN"] = a => Shift(Math.Truncate, Num(a, 0), Num(a, 1));
      f["ROUNDUP"] = a => Shift(d => d < 0 ? Math.Floor(d) : Math.Ceiling(d), Num(a, 0), Num(a, 1));
      f["CEILING"] = a => Multiple(Math.Ceiling, Num(a, 0), Num(a, 1));
      f["FLOOR"] = a => Multiple(Math.Floor, Num(a, 0), Num(a, 1));
      f["EVEN"] = a => Math.Sign(Num(a, 0)) * Math.Ceiling(Math.Abs(Num(a, 0)) / 2) * 2;
      f["ODD"] = a => Math.Sign(Num(a, 0)) * (Math.Ceiling((Math.Abs(Num(a, 0)) + 1) / 2) * 2 - 1) + (Num(a, 0) == 0 ? 1 : 0);
      f["FACT"] = a => Fact(Math.Floor(Num(a, 0)));
      f["COMBIN"] = a => Math.Round(Fact(Math.Floor(Num(a, 0))) / (Fact(Math.Floor(Num(a, 1))) * Fact(Math.Floor(Num(a, 0)) - Math.Floor(Num(a, 1)))));
      f["RAND"] = a => s_oRandom.NextDouble();

      // Lists of numbers
      f["AVERAGE"] = a => Nums(a).Average();
      f["MAX"] = a => a.Length == 0 ? 0.0 : Nums(a).Max();
      f["MIN"] = a => a.Length == 0 ? 0.0 : Nums(a).Min();
      f["PRODUCT"] = a => Nums(a).Aggregate(1.0, (x, y) => x * y);
      f["SUMSQ"] = a => Nums(a).Sum(x => x * x);
      f["MEDIAN"] = a => Median(Nums(a));
      f["MODE"] = a => Mode(Nums(a));
      f["STDEV"] = a => StDev(Nums(a), 1);
      f["STDEVP"] = a => StDev(Nums(a), 0);

      // Logic and tests
      f["IF"] = a => FormulaParser.ToBool(a[0]) ? a[1] : (a.Length > 2 ? a[2] : false);
      f["AND"] = a => a.All(FormulaParser.ToBool);
      f["OR"] = a => a.Any(FormulaParser.ToBool);
      f["ISNUMBER"] = a => a[0] is double;

      // Text
      f["CONCATENATE"] = a => String.Concat(a.Select(FormulaParser.ToString));
      f["LEN"] = a => (double)Str(a, 0).Length;
      f["LEFT"] = a => Str(a, 0).Substring(0, Math.Min(Count(a, 1), Str(a, 0).Length));
      f["RIGHT"] = a => Str(a, 0).Substring(Math.Max(0, Str(a, 0).Length - Count(a, 1)));
      f["MID"] = a => Mid(Str(a, 0), (int)Num(a, 1), (int)Num(a, 2));
      f["SUBSTITUTE"] = a => Substitute(Str(a, 0), Str(a, 1), Str(a, 2), a.Length > 3 ? (int)Num(a, 3) : 0);

      // Dates and times
      f["DATE"] = a => Serial(new DateTime((int)Num(a, 0), 1, 1).AddMonths((int)Num(a, 1) - 1).AddDays(Num(a, 2) - 1));
      f["TIME"] = a => (Num(a, 0) * 3600 + Num(a, 1) * 60 + Num(a, 2)) / 86400.0 % 1.0;
      f["NOW"] = a => Serial(DateTime.Now);
      f["TODAY"] = a => Serial(DateTime.Today);
      f["YEAR"] = a => (double)Date(a).Year;
      f["MONTH"] = a => (double)Date(a).Month;
      f["DAY"] = a => (double)Date(a).Day;
      f["HOUR"] = a => (double)Date(a).Hour;
      f["MINUTE"] = a => (double)Date(a).Minute;
      f["SECOND"] = a => (double)Date(a).Second;
      // The optional second argument of WEEKDAY, which picks the numbering, is ignored in this
      // stub, so Sunday is always 1 and Saturday 7; in Excel and Syncfusion's CalcEngine that
      // argument can change the numbering.
      f["WEEKDAY"] = a => (double)Date(a).DayOfWeek + 1;

      // Finance
      f["PMT"] = a => Pmt(Num(a, 0), Num(a, 1), Num(a, 2), Opt(a, 3), Opt(a, 4));
      f["PV"] = a => Pv(Num(a, 0), Num(a, 1), Num(a, 2), Opt(a, 3), Opt(a, 4));
      f["NPER"] = a => Nper(Num(a, 0), Num(a, 1), Num(a, 2), Opt(a, 3), Opt(a, 4));
      f["SLN"] = a => (Num(a, 0) - Num(a, 1)) / Num(a, 2);
      f["SYD"] = a => (Num(a, 0) - Num(a, 1)) * (Num(a, 2) - Num(a, 3) + 1) * 2 / (Num(a, 2) * (Num(a, 2) + 1));
      f["DDB"] = a => Ddb(Num(a, 0), Num(a, 1), Num(a, 2), Num(a, 3), a.Length > 4 ? Num(a, 4) : 2.0);
      f["DB"] = a => Db(Num(a, 0), Num(a, 1), Num(a, 2), Num(a, 3), a.Length > 4 ? Num(a, 4) : 12.0);

      return f;
    }

    private static double Num(object[] a, int i)
    {
      if (i >= a.Length)
      {
        throw new FormulaParser.ValueException("#VALUE!");
      }
      return FormulaParser.ToNumber(a[i]);
    }

    private static double Opt(object[] a, int i)
    {
      return i < a.Length ? FormulaParser.ToNumber(a[i]) : 0.0;
    }

    private static string Str(object[] a, int i)
    {
      if (i >= a.Length)
      {
        throw new FormulaParser.ValueException("#VALUE!");
      }
      return FormulaParser.ToString(a[i]);
    }

    private static int Count(object[] a, int i)
    {
      int n = a.Length > i ? (int)Num(a, i) : 1;
      if (n < 0)
      {
        throw new FormulaParser.ValueException("#VALUE!");
      }
      return n;
    }

    private static List<double> Nums(object[] a)
    {
      if (a.Length == 0)
      {
        throw new FormulaParser.ValueException("#VALUE!");
      }
      return a.Select(FormulaParser.ToNumber).ToList();
    }

    private static double Chk(double d)
    {
      return FormulaParser.CheckNumber(d);
    }

    /// <summary>Applies round to value at the given number of decimal places (negative: left of the point).</summary>
    private static double Shift(Func<double, double> round, double value, double places)
    {
      double dScale = Math.Pow(10, Math.Floor(places));
      return round(value * dScale) / dScale;
    }

    private static double Multiple(Func<double, double> round, double value, double significance)
    {
      if (significance == 0)
      {
        return 0.0;
      }
      if (value > 0 && significance < 0)
      {
        throw new FormulaParser.ValueException("#NUM!");
      }
      return round(value / significance) * significance;
    }

    private static double Fact(double n)
    {
      if (n < 0)
      {
        throw new FormulaParser.ValueException("#NUM!");
      }
      double d = 1;
      for (int i = 2; i <= n; i++)
      {
        d *= i;
      }
      return d;
    }

    private static double Median(List<double> values)
    {
      values.Sort();
      int n = values.Count;
      return n % 2 == 1 ? values[n / 2] : (values[n / 2 - 1] + values[n / 2]) / 2;
    }

    private static double Mode(List<double> values)
    {
      var oBest = values.GroupBy(x => x).Where(g => g.Count() > 1).OrderByDescending(g => g.Count()).FirstOrDefault();
      if (oBest == null)
      {
        throw new FormulaParser.ValueException("#N/A");
      }
      return oBest.Key;
    }

    private static double StDev(List<double> values, int reduce)
    {
      if (values.Count - reduce <= 0)
      {
        throw new FormulaParser.ValueException("#DIV/0!");
      }
      double dMean = values.Average();
      return Math.Sqrt(values.Sum(x => (x - dMean) * (x - dMean)) / (values.Count - reduce));
    }

    private static string Mid(string s, int start, int count)
    {
      if (start < 1 || count < 0)
      {
        throw new FormulaParser.ValueException("#VALUE!");
      }
      if (start > s.Length)
      {
        return String.Empty;
      }
      return s.Substring(start - 1, Math.Min(count, s.Length - start + 1));
    }

    /// <summary>Replaces every occurrence of old, or only the given one when instance is above 0.</summary>
    private static string Substitute(string s, string oldText, string newText, int instance)
    {
      if (oldText.Length == 0)
      {
        return s;
      }
      if (instance <= 0)
      {
        return s.Replace(oldText, newText);
      }
      int nPos = -1;
      for (int i = 0; i < instance; i++)
      {
        nPos = s.IndexOf(oldText, nPos + 1, StringComparison.Ordinal);
        if (nPos < 0)
        {
          return s;
        }
      }
      return s.Substring(0, nPos) + newText + s.Substring(nPos + oldText.Length);
    }

    private static double Serial(DateTime date)
    {
      return (date - s_oEpoch).TotalDays;
    }

    private static DateTime Date(object[] a)
    {
      double d = Num(a, 0);
      if (d < 0)
      {
        throw new FormulaParser.ValueException("#NUM!");
      }
      // rounded to the millisecond so that 0.5 is exactly noon
      return s_oEpoch.AddMilliseconds(Math.Round(d * 86400000.0));
    }

    private static double Pmt(double rate, double nper, double pv, double fv, double type)
    {
      if (rate == 0)
      {
        return -(pv + fv) / nper;
      }
      double dGrowth = Math.Pow(1 + rate, nper);
      return -rate * (fv + pv * dGrowth) / ((1 + rate * type) * (dGrowth - 1));
    }

    private static double Pv(double rate, double nper, double pmt, double fv, double type)
    {
      if (rate == 0)
      {
        return -(fv + pmt * nper);
      }
      double dGrowth = Math.Pow(1 + rate, nper);
      return -(fv + pmt * (1 + rate * type) * (dGrowth - 1) / rate) / dGrowth;
    }

    private static double Nper(double rate, double pmt, double pv, double fv, double type)
    {
      if (rate == 0)
      {
        return -(pv + fv) / pmt;
      }
      double dPayment = pmt * (1 + rate * type);
      return Chk(Math.Log((dPayment - fv * rate) / (dPayment + pv * rate)) / Math.Log(1 + rate));
    }

    /// <summary>Double-declining balance: the depreciation of the given period.</summary>
    private static double Ddb(double cost, double salvage, double life, double period, double factor)
    {
      double dTotal = 0, dPeriod = 0;
      for (int i = 1; i <= period; i++)
      {
        dPeriod = Math.Max(0, Math.Min((cost - dTotal) * factor / life, cost - salvage - dTotal));
        dTotal += dPeriod;
      }
      return dPeriod;
    }

    /// <summary>Fixed-declining balance; the first year has the given months, the last one the rest.</summary>
    private static double Db(double cost, double salvage, double life, double period, double month)
    {
      double dRate = Math.Round(1 - Math.Pow(salvage / cost, 1 / life), 3);
      double dTotal = 0, dPeriod = 0;
      for (int i = 1; i <= period; i++)
      {
        if (i == 1)
        {
          dPeriod = cost * dRate * month / 12;
        }
        else if (i == (int)life + 1)
        {
          dPeriod = (cost - dTotal) * dRate * (12 - month) / 12;
        }
        else
        {
          dPeriod = (cost - dTotal) * dRate;
        }
        dTotal += dPeriod;
      }
      return dPeriod;
    }
  }
}
