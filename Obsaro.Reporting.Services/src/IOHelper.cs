using System;
using System.IO;
using System.Text;
using System.Xml;
using Obsaro.Util;
using System.Windows.Forms;
using System.Xml.Serialization;
using Obsaro.F6.IO;
using Obsaro.F6.Model;

namespace Obsaro.Reporting.Services
{
  /// <summary>
  /// File and XML helpers for the reporting services.
  /// </summary>
  static internal class IOHelper
  {
    /// <summary>
    /// Deserializes the XML string into an object instance.
    ///
    /// Returns an instance of type T, or null, if unable
    /// to parse the XML.
    /// </summary>
    static private T Deserialize<T>(string xml)
    {
      try
      {
        // Return an instance of XmlSerializer.
        XmlSerializer xs = XmlSerializerHelper.GetXmlSerializer(typeof(T), null);

        // The MemoryStream will autmatically release
        // the memory allocated for readBuffer
        //  when this routine exits.
        MemoryStream stream = new MemoryStream(
          new UTF8Encoding().GetBytes(xml));
        // This writer is never used. Deserialization reads the stream directly.
        XmlTextWriter writer = new XmlTextWriter(stream, Encoding.UTF8);

        return (T)xs.Deserialize(stream);
      }
      catch (Exception)
      {
        // Any parse or serializer error gives default(T), which is null for reference types.
        return default(T);
      }
    }

    /// <summary>
    /// Opens the relay file read-only and loads its first test plan; the relay and its descriptor come back
    /// for the later plans.
    /// </summary>
    static internal ProtectionSuiteTestPlan LoadFirstTestPlanFromFile(string sFilename, out RelayDescriptor oDescriptor, out Relay oRelay)
    {
      oRelay = RelayIOHelper.OpenRelayFile(sFilename, false, true);
      oDescriptor = oRelay.IOHelper.RelayDescriptor;
      return LoadTestPlan(0, oDescriptor, oRelay);
    }

    /// <summary>
    /// The test plan at ixPlan of the descriptor's catalog, from the relay's package.
    /// </summary>
    static internal ProtectionSuiteTestPlan LoadTestPlan(int ixPlan, RelayDescriptor oDescriptor, Relay oRelay)
    {
      return oRelay.IOHelper.OpenTestPlanAt(ixPlan);
    }

    /// <summary>
    /// Help obtain a filename if the needed logo is not specified by the caller.
    /// </summary>
    /// <returns></returns>
    static internal string GetFilenameDefaultLogo()
    {
      // The path is relative to the application startup folder. The file's existence is not
      // checked.
      string sOldPath = Path.Combine(Application.StartupPath, "Reports\\report_logo.gif");
      return sOldPath;
    }
  }
}
