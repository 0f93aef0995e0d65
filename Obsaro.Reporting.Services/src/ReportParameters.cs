/*
 * Carries everything one report run needs: output, sources, style, selection, display units and
 * batch position. It is marked for XML serialization; XmlIgnore members are left out of the XML.
 * The XmlElement lists name the concrete subclasses the serializer accepts for the abstract-typed
 * output and source properties.
 */
using Obsaro.Infrastructure;
using Obsaro.UI.Shared;
using Obsaro.Util;
using System;
using System.Xml.Serialization;

namespace Obsaro.Reporting.Services
{
  [Serializable]
  public class ReportParameters
  {
    [XmlIgnore]
    public ReportType Type { get; set; }

    /// <summary>
    /// XmlSerializer only handles a subclass in a ReportOutput-typed property if that subclass is
    /// listed here, so any new output class must be added to this list.
    /// </summary>
    [XmlElement(typeof(ReportOutputToScreen))]
    [XmlElement(typeof(ReportOutputToPrinter))]
    [XmlElement(typeof(ReportOutputToPdf))]
    [XmlElement(typeof(ReportOutputToExcel))]
    [XmlElement(typeof(ReportOutputToWord))]
    [XmlElement(typeof(ReportOutputToHtml))]
    public ReportOutput Output { get; set; }

    /// <summary>
    /// Only the file and indexed-file source kinds are listed, so these are the item types the
    /// serializer handles in Sources.
    /// </summary>
    [XmlElement(typeof(ReportFileSource))]
    [XmlElement(typeof(ReportIndexedFileSource))]
    public ReportSources Sources { get; set; }

    public ReportStyle Style { get; set; }

    [XmlIgnore]
    public ReportContents Contents { get; set; }

    public ReportSelection Selection { get; set; }

    [Obsolete("Warning: This property is depreciated, but is retained here for backward compatability in support of certain older applications e.g. LcmViewer", false)]
    [XmlIgnore]
    public DispatcherBase Dispatcher { get; set; }

    public EDisplayUnitsTime ReportTimeUnits { get; set; }

    [XmlIgnore]
    public System.Windows.Forms.Form OwnerForm { get; set; }

    public int EstimatedProgressTickCount { get; set; }

    public bool DeleteSourceOnCompletion { get; set; }

    public EDisplayUnitsLength ReportLengthUnits { get; set; }

    public EDisplayUnitsLinearVelocity ReportLinearVelocityUnits { get; set; }

    public EDisplayUnitsAngularVelocity ReportAngularVelocityUnits { get; set; }

    public EDisplayUnitsRotation ReportRotationUnits { get; set; }

    public double SystemReferenceFrequency { get; set; }

    public int PageOffset { get; set; }

    public int BatchIndex { get; set; }

    /// <summary>
    /// ReportHelper.GetFilename calls Type.EnsureBatchCount first. It then reads BatchCount to
    /// decide whether a Word batch needs its earlier numbered files removed.
    /// </summary>
    public int BatchCount { get; set; }

    /// <summary>
    /// Names the destination. ReportHelper rebuilds Output from this value through GetOutput before
    /// rendering.
    /// </summary>
    public EReportOutput ReportOutput { get; set; }

    public ReportParameters()
    {
      Sources = new ReportSources();
      Style = new ReportStyle();
      Selection = new ReportSelection();
      Contents = new ReportContents();

      Type = null;
      // Type stays null until a caller assigns a report type. ReportHelper calls Type.GetBuilder
      // and Type.EnsureBatchCount, so Type must be set before those paths run.
      Output = new ReportOutputToScreen();
      ReportTimeUnits = EDisplayUnitsTime.Seconds;
      ReportLengthUnits=EDisplayUnitsLength.Millimeters;
      ReportLinearVelocityUnits=EDisplayUnitsLinearVelocity.MetersPerSecond;
      ReportAngularVelocityUnits=EDisplayUnitsAngularVelocity.RadiansPerSecond;
      ReportRotationUnits=EDisplayUnitsRotation.Degrees;
      SystemReferenceFrequency = 60000;
    }

    /// <summary>
    /// This routine doesn't perform any actualy serialization work.  It is here
    /// to assist in walking the class hierarchy during serialization. It is a
    /// convenient override point for subclasses.
    /// </summary>
    /// <param name="sFile"></param>
    /// <returns></returns>
    public virtual bool Serialize(string sFile)
    {
      return false;
    }
  }
}
