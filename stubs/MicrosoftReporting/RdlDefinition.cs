// Part of the Microsoft.Reporting.WinForms stand-in: a report definition (.rdlc) as read from its file: declared
// parameters with their defaults, data sets with their fields, and the report items of header, body and footer.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Microsoft.Reporting.WinForms
{
  internal class RdlDefinition
  {
    public string Path { get; private set; }
    public XNamespace Ns { get; private set; }
    public Dictionary<string, string[]> ParameterDefaults { get; private set; }
    /// <summary>Data set name to (field name to data field).</summary>
    public Dictionary<string, Dictionary<string, string>> DataSets { get; private set; }
    public List<XElement> ItemContainers { get; private set; }

    public static RdlDefinition Load(string sPath)
    {
      if (string.IsNullOrEmpty(sPath))
        throw new LocalProcessingException("The report definition for report 'main' has not been specified.");
      string sFile = ResolvePath(sPath);
      if (!File.Exists(sFile))
        throw new LocalProcessingException("The report definition '" + sPath + "' could not be found.");

      XDocument oDoc = XDocument.Load(sFile);
      XNamespace ns = oDoc.Root.Name.Namespace;
      var oDef = new RdlDefinition { Path = sFile, Ns = ns };

      oDef.ParameterDefaults = new Dictionary<string, string[]>();
      foreach (XElement oParm in oDoc.Root.Elements(ns + "ReportParameters").Elements(ns + "ReportParameter"))
      {
        string[] asValues = oParm.Elements(ns + "DefaultValue").Elements(ns + "Values").Elements(ns + "Value")
          .Select(v => v.Value).ToArray();
        oDef.ParameterDefaults[(string)oParm.Attribute("Name")] = asValues;
      }

      oDef.DataSets = new Dictionary<string, Dictionary<string, string>>();
      foreach (XElement oSet in oDoc.Root.Elements(ns + "DataSets").Elements(ns + "DataSet"))
      {
        var cFields = new Dictionary<string, string>();
        foreach (XElement oField in oSet.Elements(ns + "Fields").Elements(ns + "Field"))
        {
          string sName = (string)oField.Attribute("Name");
          cFields[sName] = (string)oField.Element(ns + "DataField") ?? sName;
        }
        oDef.DataSets[(string)oSet.Attribute("Name")] = cFields;
      }

      // Page header, body and page footer, in that order (2008 layout or 2010 ReportSections layout).
      oDef.ItemContainers = new List<XElement>();
      foreach (string sPart in new[] { "PageHeader", "Body", "PageFooter" })
        foreach (XElement oPart in oDoc.Root.Descendants(ns + sPart))
        {
          XElement oItems = oPart.Element(ns + "ReportItems");
          if (oItems != null)
            oDef.ItemContainers.Add(oItems);
        }
      return oDef;
    }

    /// <summary>
    /// Backslashes become the platform separator; a relative path that is not under the working folder is
    /// looked up beside the application.
    /// </summary>
    public static string ResolvePath(string sPath)
    {
      string sFile = sPath.Replace('\\', System.IO.Path.DirectorySeparatorChar);
      if (!System.IO.Path.IsPathRooted(sFile) && !File.Exists(sFile))
        sFile = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, sFile);
      return sFile;
    }
  }
}
