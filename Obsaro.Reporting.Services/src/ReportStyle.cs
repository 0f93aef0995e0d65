/*
 * Holds a report's header, footer, title, font sizes and logo, and turns them into report-viewer
 * parameters. The internal constructor starts with small fonts, the default logo, and the footer
 * but not the header on the first page. AsReportParameters yields named parameters and fills in
 * defaults for an empty title or an incomplete logo along the way.
 */
using System;
using System.Collections.Generic;
using CysaRo.LocalizedStrings;
using Microsoft.Reporting.WinForms;
using Obsaro.Reporting.Services.Extensions;
using System.Windows.Forms;

namespace Obsaro.Reporting.Services
{
  [Serializable]
  public class ReportStyle
  {
    public enum FontSize
    {
      Small = 0,
      Medium = 1,
      Large = 2
    }

    public string FooterText { get; set; }
    public string HeaderText { get; set; }
    public string TitleText { get; set; }
    public bool PrintHeaderOnFirstPage { get; set; }
    public bool PrintFooterOnFirstPage { get; set; }
    public int RegularFontSize { get; set; }
    public int SectionHeadingFontSize { get; set; }
    public int HeaderFontSize { get; set; }
    public int FooterFontSize { get; set; }

    /// <summary>
    /// Any value other than Small or Medium, Large included, gives the largest set: 10pt text and
    /// 13pt section headings.
    /// </summary>
    public void SetFontSize(FontSize size)
    {
        switch (size)
        {
            case FontSize.Small:
                this.RegularFontSize = 8;
                this.SectionHeadingFontSize = 10;
                this.HeaderFontSize = 8;
                this.FooterFontSize = 8;
                break;
            case FontSize.Medium:
                this.RegularFontSize = 9;
                this.SectionHeadingFontSize = 11;
                this.HeaderFontSize = 9;
                this.FooterFontSize = 9;
                break;
            default:
                this.RegularFontSize = 10;
                this.SectionHeadingFontSize = 13;
                this.HeaderFontSize = 10;
                this.FooterFontSize = 10;
                break;
        }
    }

        public LogoInformation Logo { get; set; }

        internal ReportStyle()
    {
      this.SetFontSize(FontSize.Small);

      this.Logo = this.GetDefaultLogoInformation();

      this.PrintFooterOnFirstPage = true;
      this.PrintHeaderOnFirstPage = false;
    }

    public LogoInformation GetDefaultLogoInformation()
    {
      return new LogoInformation();
    }

    /// <summary>
    /// The default points at Reports\report_logo.gif under the application startup folder, built by
    /// IOHelper.GetFilenameDefaultLogo, with the image/gif MIME type.
    /// </summary>
    [Serializable]
    public class LogoInformation
    {
      internal LogoInformation()
      {
        Filename = IOHelper.GetFilenameDefaultLogo();
        MIMEType = "image/gif";
      }
      public string Filename { get; set; }
      public string MIMEType { get; set; }
    }

    /// <summary>
    /// Runs lazily: nothing executes, including the default-filling writes to this style, until the
    /// sequence is enumerated, and each enumeration runs it again. A null footer, header or title
    /// is omitted, not sent empty.
    /// </summary>
    public IEnumerable<ReportParameter> AsReportParameters()
    {
      if (this.FooterText != null)
        yield return ListReportParameterExtension.ConstructParameter("FooterText", this.FooterText);

      if (this.HeaderText != null)
        yield return ListReportParameterExtension.ConstructParameter("HeaderText", this.HeaderText);

      if (this.TitleText != null)
      {
        // An empty title is replaced on the style itself, so later readers of TitleText also see
        // the placeholder.
        if (this.TitleText == string.Empty) { this.TitleText = "[Title]";}
        yield return ListReportParameterExtension.ConstructParameter("TitleText", this.TitleText);
      }

      // Sizes go out as strings with a pt suffix; for example, RegularFontSize 8 becomes "8pt".
      yield return ListReportParameterExtension.ConstructParameter("RegularFontSizeInPoints", this.RegularFontSize.ToString() + "pt");
      yield return ListReportParameterExtension.ConstructParameter("HeaderFontSizeInPoints", this.SectionHeadingFontSize.ToString() + "pt");
      yield return ListReportParameterExtension.ConstructParameter("PageHeaderFontSizeInPoints", this.HeaderFontSize.ToString() + "pt");
      yield return ListReportParameterExtension.ConstructParameter("PageFooterFontSizeInPoints", this.FooterFontSize.ToString() + "pt");

      // If either the logo filename or the MIME type is empty, both are replaced by the default
      // pair, so the two logo parameters come from one source.
      if (string.IsNullOrEmpty(Logo.Filename) || string.IsNullOrEmpty(Logo.MIMEType))
        this.Logo = GetDefaultLogoInformation();

      yield return ListReportParameterExtension.ConstructParameter("LogoMIMEType", Logo.MIMEType);

      yield return ListReportParameterExtension.ConstructParameter("LogoFilename", Logo.Filename);
    }
  }
}
