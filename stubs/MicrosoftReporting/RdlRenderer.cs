// Part of the Microsoft.Reporting.WinForms stand-in: fills a report definition from its data sources and parameters.
// It knows the plain subset of RDL that report definitions of this suite use: Textbox, Tablix/Table/List (header
// rows once, detail rows per data row, Filters: Equal, In, NotEqual; a List grouped by its row hierarchy's Group repeats
// once a group, its data regions reading the group's rows; a table so grouped shows a group's first row once),
// Rectangle, Image (external or embedded file name) and Subreport, with Visibility/Hidden; expressions are literals,
// Parameters!X.Value, Fields!X.Value, Globals!X and "&" joins of them, with an optional leading Not.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Microsoft.Reporting.WinForms
{
  internal class RdlRenderer
  {
    private const int MAX_DEPTH = 20;

    private readonly LocalReport m_oReport;
    private readonly List<Warning> m_cWarnings;

    private class Scope
    {
      public RdlDefinition Def;
      public Dictionary<string, string[]> Parameters;
      public ReportDataSourceCollection Sources;
      public int Depth;
      public string GroupDataSet;
      public List<object> GroupRows;
    }

    public RdlRenderer(LocalReport oReport, List<Warning> cWarnings)
    {
      m_oReport = oReport;
      m_cWarnings = cWarnings;
    }

    public List<RenderedBlock> Process(string sPath, Dictionary<string, string[]> cParameters, ReportDataSourceCollection cSources)
    {
      var cBlocks = new List<RenderedBlock>();
      RdlDefinition oDef = RdlDefinition.Load(sPath);
      Process(oDef, cParameters, cSources, 0, cBlocks);
      return cBlocks;
    }

    private void Process(RdlDefinition oDef, Dictionary<string, string[]> cParameters, ReportDataSourceCollection cSources, int iDepth, List<RenderedBlock> cBlocks)
    {
      var oScope = new Scope { Def = oDef, Parameters = MergeDefaults(oDef, cParameters), Sources = cSources, Depth = iDepth };
      foreach (XElement oItems in oDef.ItemContainers)
        ProcessItems(oScope, oItems, null, null, cBlocks);
    }

    private static Dictionary<string, string[]> MergeDefaults(RdlDefinition oDef, Dictionary<string, string[]> cParameters)
    {
      var cResult = new Dictionary<string, string[]>(oDef.ParameterDefaults);
      foreach (var kv in cParameters)
        cResult[kv.Key] = kv.Value;
      return cResult;
    }

    internal static ReportParameterInfoCollection MakeParameterInfos(RdlDefinition oDef, Dictionary<string, string[]> cParameters)
    {
      return new ReportParameterInfoCollection(MergeDefaults(oDef, cParameters)
        .Select(kv => new ReportParameterInfo(kv.Key, kv.Value)).ToList());
    }

    private void ProcessItems(Scope oScope, XElement oItems, object oRow, string sDataSet, List<RenderedBlock> cBlocks)
    {
      if (oItems == null)
        return;
      XNamespace ns = oScope.Def.Ns;
      foreach (XElement oItem in oItems.Elements())
      {
        if (IsHidden(oScope, oItem, oRow, sDataSet))
          continue;
        switch (oItem.Name.LocalName)
        {
          case "Textbox":
            string sText = TextOf(oScope, oItem, oRow, sDataSet);
            if (!string.IsNullOrEmpty(sText))
              cBlocks.Add(new TextBlock { Text = sText, IsHeading = IsBold(oItem) });
            break;
          case "Rectangle":
            ProcessItems(oScope, oItem.Element(ns + "ReportItems"), oRow, sDataSet, cBlocks);
            break;
          case "Tablix":
          case "Table":
          case "List":
            ProcessTablix(oScope, oItem, cBlocks);
            break;
          case "Subreport":
            ProcessSubreport(oScope, oItem, oRow, sDataSet, cBlocks);
            break;
          case "Image":
            ProcessImage(oScope, oItem, oRow, sDataSet, cBlocks);
            break;
        }
      }
    }

    private void ProcessTablix(Scope oScope, XElement oTablix, List<RenderedBlock> cBlocks)
    {
      XNamespace ns = oScope.Def.Ns;
      string sDataSet = (string)oTablix.Element(ns + "DataSetName");
      List<object> cRows = oScope.GroupRows != null && sDataSet == oScope.GroupDataSet ? oScope.GroupRows : GetRows(oScope, sDataSet);
      // A filter keeps the rows whose expression gives one of its values (Equal, In), or none of them (NotEqual).
      foreach (XElement oFilter in oTablix.Elements(ns + "Filters").Elements(ns + "Filter"))
      {
        string[] asValues = oFilter.Descendants(ns + "FilterValue").Select(v => Evaluate(oScope, v.Value, null, sDataSet)).ToArray();
        string sExpression = (string)oFilter.Element(ns + "FilterExpression");
        bool bNotEqual = (string)oFilter.Element(ns + "Operator") == "NotEqual";
        cRows = cRows.Where(r => asValues.Contains(Evaluate(oScope, sExpression, r, sDataSet)) != bNotEqual).ToList();
      }

      XElement oGroup = oTablix.Elements(ns + "TablixRowHierarchy").Descendants(ns + "GroupExpression").FirstOrDefault();
      if (oGroup != null && oTablix.Element(ns + "ReportItems") != null)
      {
        foreach (IGrouping<string, object> g in cRows.GroupBy(r => Evaluate(oScope, oGroup.Value, r, sDataSet)))
        {
          var oGroupScope = new Scope { Def = oScope.Def, Parameters = oScope.Parameters, Sources = oScope.Sources, Depth = oScope.Depth, GroupDataSet = sDataSet, GroupRows = g.ToList() };
          ProcessItems(oGroupScope, oTablix.Element(ns + "ReportItems"), g.First(), sDataSet, cBlocks);
        }
        return;
      }
      if (oGroup != null)
        cRows = cRows.GroupBy(r => Evaluate(oScope, oGroup.Value, r, sDataSet)).Select(g => g.First()).ToList();

      // Rows in document order; a row whose cells read no field is a header row, shown once.
      List<XElement> cTablixRows = oTablix.Descendants(ns + "TablixRow").ToList();
      if (cTablixRows.Count == 0)
        cTablixRows = oTablix.Descendants(ns + "TableRow").ToList();
      if (cTablixRows.Count == 0)
      {
        // A List (or a Tablix without rows): its report items repeat for every data row.
        foreach (object oRow in cRows)
          ProcessItems(oScope, oTablix.Element(ns + "ReportItems"), oRow, sDataSet, cBlocks);
        return;
      }

      var oTable = new TableBlock();
      cBlocks.Add(oTable);
      foreach (XElement oTablixRow in cTablixRows)
      {
        List<XElement> cCellItems = oTablixRow.Descendants(ns + "CellContents").Concat(oTablixRow.Descendants(ns + "ReportItems"))
          .SelectMany(c => c.Elements()).ToList();
        bool bIsDetail = cCellItems.Any(i => i.ToString().Contains("Fields!"));
        if (!bIsDetail)
        {
          oTable.HeaderRows.Add(cCellItems.Where(i => i.Name.LocalName == "Textbox").Select(i => TextOf(oScope, i, null, sDataSet)).ToArray());
          continue;
        }
        foreach (object oRow in cRows)
        {
          oTable.Rows.Add(cCellItems.Where(i => i.Name.LocalName == "Textbox").Select(i => TextOf(oScope, i, oRow, sDataSet)).ToArray());
          List<XElement> cSubreports = cCellItems.Where(i => i.Name.LocalName == "Subreport" || i.Name.LocalName == "Rectangle").ToList();
          if (cSubreports.Count == 0)
            continue;
          // Sub-report output follows its row; the rows after it go on in a table of their own.
          var oWrapper = new XElement(ns + "ReportItems", cSubreports);
          ProcessItems(oScope, oWrapper, oRow, sDataSet, cBlocks);
          oTable = new TableBlock { HeaderRows = oTable.HeaderRows };
          cBlocks.Add(oTable);
        }
      }
    }

    private void ProcessSubreport(Scope oScope, XElement oSubreport, object oRow, string sDataSet, List<RenderedBlock> cBlocks)
    {
      XNamespace ns = oScope.Def.Ns;
      if (oScope.Depth >= MAX_DEPTH)
        return;
      string sName = (string)oSubreport.Element(ns + "ReportName");
      string sPath = Path.Combine(Path.GetDirectoryName(oScope.Def.Path), sName + ".rdlc");
      RdlDefinition oSubDef;
      try
      {
        oSubDef = RdlDefinition.Load(sPath);
      }
      catch (LocalProcessingException ex)
      {
        m_cWarnings.Add(new Warning("rsErrorExecutingSubreport", ex.Message, (string)oSubreport.Attribute("Name")));
        return;
      }

      var cParameters = new Dictionary<string, string[]>();
      foreach (XElement oParm in oSubreport.Elements(ns + "Parameters").Elements(ns + "Parameter"))
        cParameters[(string)oParm.Attribute("Name")] = new[] { Evaluate(oScope, (string)oParm.Element(ns + "Value"), oRow, sDataSet) };

      var e = new SubreportProcessingEventArgs(sName, MakeParameterInfos(oSubDef, cParameters), oSubDef.DataSets.Keys.ToList());
      m_oReport.OnSubreportProcessing(e);
      Process(oSubDef, cParameters, e.DataSources, oScope.Depth + 1, cBlocks);
    }

    private void ProcessImage(Scope oScope, XElement oImage, object oRow, string sDataSet, List<RenderedBlock> cBlocks)
    {
      XNamespace ns = oScope.Def.Ns;
      string sSource = (string)oImage.Element(ns + "Source");
      if (sSource != "External" || !m_oReport.EnableExternalImages)
        return;
      string sFile = Evaluate(oScope, (string)oImage.Element(ns + "Value"), oRow, sDataSet);
      if (sFile.StartsWith("file:", StringComparison.OrdinalIgnoreCase))
        sFile = new Uri(sFile).LocalPath;
      if (!string.IsNullOrEmpty(sFile) && File.Exists(RdlDefinition.ResolvePath(sFile)))
        cBlocks.Add(new ImageBlock { Data = File.ReadAllBytes(RdlDefinition.ResolvePath(sFile)) });
    }

    private bool IsHidden(Scope oScope, XElement oItem, object oRow, string sDataSet)
    {
      XNamespace ns = oScope.Def.Ns;
      string sHidden = (string)oItem.Elements(ns + "Visibility").Elements(ns + "Hidden").FirstOrDefault();
      if (sHidden == null)
        return false;
      return string.Equals(Evaluate(oScope, sHidden, oRow, sDataSet), "true", StringComparison.OrdinalIgnoreCase);
    }

    private static bool IsBold(XElement oTextbox)
    {
      return oTextbox.Descendants().Any(d => d.Name.LocalName == "FontWeight" && d.Value == "Bold");
    }

    private string TextOf(Scope oScope, XElement oTextbox, object oRow, string sDataSet)
    {
      XNamespace ns = oScope.Def.Ns;
      // 2008 layout: Value under TextRuns; 2005 layout: Value directly under the Textbox.
      List<string> cValues = oTextbox.Descendants(ns + "TextRun").Select(r => (string)r.Element(ns + "Value")).ToList();
      if (cValues.Count == 0)
        cValues.Add((string)oTextbox.Element(ns + "Value"));
      return string.Concat(cValues.Select(v => Evaluate(oScope, v, oRow, sDataSet)));
    }

    private List<object> GetRows(Scope oScope, string sDataSet)
    {
      var cRows = new List<object>();
      ReportDataSource oSource = sDataSet == null ? null : oScope.Sources[sDataSet];
      if (oSource == null || oSource.Value == null)
      {
        if (sDataSet != null)
          m_cWarnings.Add(new Warning("rsMissingDataSource", "A data source instance has not been supplied for the data source '" + sDataSet + "'.", sDataSet));
        return cRows;
      }
      object oValue = oSource.Value;
      if (oValue is DataTable)
        oValue = ((DataTable)oValue).Rows;
      if (oValue is IEnumerable && !(oValue is string))
        foreach (object o in (IEnumerable)oValue)
          cRows.Add(o);
      else
        cRows.Add(oValue);
      return cRows;
    }

    /// <summary>
    /// A value not starting with "=" is a literal.
    /// </summary>
    private string Evaluate(Scope oScope, string sExpr, object oRow, string sDataSet)
    {
      if (string.IsNullOrEmpty(sExpr) || sExpr[0] != '=')
        return sExpr ?? string.Empty;
      string sBody = sExpr.Substring(1).Trim();
      bool bNot = false;
      if (sBody.StartsWith("Not ", StringComparison.OrdinalIgnoreCase))
      {
        bNot = true;
        sBody = sBody.Substring(4).Trim();
      }
      string sResult = string.Concat(SplitJoin(sBody).Select(t => EvaluateTerm(oScope, t.Trim(), oRow, sDataSet)));
      if (bNot)
      {
        bool b;
        sResult = bool.TryParse(sResult, out b) ? (!b).ToString() : sResult;
      }
      return sResult;
    }

    private static IEnumerable<string> SplitJoin(string sBody)
    {
      int iStart = 0;
      bool bInString = false;
      for (int i = 0; i < sBody.Length; i++)
      {
        if (sBody[i] == '"')
          bInString = !bInString;
        else if (sBody[i] == '&' && !bInString)
        {
          yield return sBody.Substring(iStart, i - iStart);
          iStart = i + 1;
        }
      }
      yield return sBody.Substring(iStart);
    }

    private string EvaluateTerm(Scope oScope, string sTerm, object oRow, string sDataSet)
    {
      if (sTerm.Length >= 2 && sTerm[0] == '"' && sTerm[sTerm.Length - 1] == '"')
        return sTerm.Substring(1, sTerm.Length - 2).Replace("\"\"", "\"");
      if (sTerm.StartsWith("First(", StringComparison.OrdinalIgnoreCase) && sTerm.EndsWith(")"))
      {
        string sInner = sTerm.Substring(6, sTerm.Length - 7).Split(',')[0].Trim();
        string sSet = sTerm.Contains(",") ? sTerm.Substring(sTerm.IndexOf(',') + 1).TrimEnd(')').Trim().Trim('"') : sDataSet;
        object oFirst = GetRows(oScope, sSet).FirstOrDefault();
        return EvaluateTerm(oScope, sInner, oFirst, sSet);
      }
      if (sTerm.StartsWith("Parameters!", StringComparison.Ordinal))
      {
        string sName = NameOf(sTerm.Substring(11));
        string[] asValues;
        return oScope.Parameters.TryGetValue(sName, out asValues) && asValues.Length > 0 ? asValues[0] ?? string.Empty : string.Empty;
      }
      if (sTerm.StartsWith("Fields!", StringComparison.Ordinal))
        return FieldValue(oScope, oRow, sDataSet, NameOf(sTerm.Substring(7)));
      if (sTerm.StartsWith("Globals!", StringComparison.Ordinal))
      {
        switch (NameOf(sTerm.Substring(8)))
        {
          case "ExecutionTime": return DateTime.Now.ToString(CultureInfo.CurrentCulture);
          case "ReportName": return Path.GetFileNameWithoutExtension(oScope.Def.Path);
          default: return string.Empty;
        }
      }
      m_cWarnings.Add(new Warning("rsUnsupportedExpression", "Expression not evaluated: " + sTerm, null));
      return string.Empty;
    }

    private static string NameOf(string sRest)
    {
      int i = sRest.IndexOf('.');
      return i < 0 ? sRest : sRest.Substring(0, i);
    }

    private static string FieldValue(Scope oScope, object oRow, string sDataSet, string sField)
    {
      if (oRow == null)
        return string.Empty;
      Dictionary<string, string> cFields;
      string sMember = sField;
      if (sDataSet != null && oScope.Def.DataSets.TryGetValue(sDataSet, out cFields) && cFields.ContainsKey(sField))
        sMember = cFields[sField];

      object oValue = null;
      if (oRow is DataRow)
      {
        DataRow r = (DataRow)oRow;
        oValue = r.Table.Columns.Contains(sMember) ? r[sMember] : null;
      }
      else
      {
        PropertyDescriptor oProp = TypeDescriptor.GetProperties(oRow).Find(sMember, false);
        if (oProp != null)
          oValue = oProp.GetValue(oRow);
        else
        {
          var oFieldInfo = oRow.GetType().GetField(sMember);
          if (oFieldInfo != null)
            oValue = oFieldInfo.GetValue(oRow);
        }
      }
      return oValue == null || oValue is DBNull ? string.Empty : Convert.ToString(oValue, CultureInfo.CurrentCulture);
    }
  }
}
