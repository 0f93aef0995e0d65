using System.IO;
using System.Windows.Forms;
using Obsaro.Reporting.Services;
using Obsaro.Util;
using SR = CysaRo.LocalizedStrings.SR;

namespace Obsaro.F6.UI
{
    /// <summary>
    /// Applies the styling control's header, footer, logo and first-page choices to a report's
    /// parameters (013's control has no reference to the reporting services, so the suite adds it).
    /// </summary>
    public static class ReportStylingControlExtensions
    {
        public static bool ApplyReportSyling(this ReportStylingControl oCtrl, ReportParameters oParams)
        {
            if (!string.IsNullOrEmpty(oCtrl.Header))
                oParams.Style.HeaderText = oCtrl.Header;
            if (!string.IsNullOrEmpty(oCtrl.Footer))
                oParams.Style.FooterText = oCtrl.Footer;

            if (oCtrl.IconFile == SR.Report_ObsaroIconName)
            {
                oParams.Style.Logo.MIMEType = "image/gif";
            }
            else
            {
                if (GeneralImagesHelper.IsValidLogoFile(oCtrl.IconFile))
                {
                    oParams.Style.Logo.Filename = oCtrl.IconFile;
                    oParams.Style.Logo.MIMEType = GeneralImagesHelper.GetMimeType(Path.GetExtension(oCtrl.IconFile));
                }
                if (!string.IsNullOrEmpty(oCtrl.IconFile) && string.IsNullOrEmpty(oParams.Style.Logo.MIMEType))
                {
                    if (MessageBox.Show(oCtrl.TopLevelControl, SR.Report_BadLogo, SR.Warning, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk) != DialogResult.OK)
                        return false;
                    oParams.Style.Logo.Filename = oCtrl.BlankReportLogoPath;
                    oParams.Style.Logo.MIMEType = "image/gif";
                }
            }
            oParams.Style.PrintHeaderOnFirstPage = !oCtrl.SkipPg1Header;
            oParams.Style.PrintFooterOnFirstPage = !oCtrl.SkipPg1Footer;
            return true;
        }
    }
}
