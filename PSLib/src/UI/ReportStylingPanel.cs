/*
 * Wraps one report styling control in a leaf panel and seeds its logo, header and footer from
 * session preferences.
 */
using System.Drawing;

using Obsaro.Reporting.Services;
using Obsaro.F6.UI;
using Obsaro.UI.LeafPanels;
using Obsaro.UI.Shared;

namespace Obsaro.PSLib.UI
{
    public partial class ReportStylingPanel : LeafPanelBase
    {
        public override string HelpContext
        {
            get { return "403"; }
        }

        public ReportStylingControl StylingControl
        {
            get { return ctrlStyling; }
        }

        public ReportStylingPanel()
        {
            // Must run first: it creates ctrlStyling, which the lines below fill, replacing the
            // blank designer defaults.
            InitializeComponent();
            PreferredLocation = new Point(10, 10);

            ctrlStyling.IconFile = string.Empty;
            ctrlStyling.IconFile = SessionPreferences.ReportLogoPath;
            ctrlStyling.Header = SessionPreferences.ReportHeader;
            ctrlStyling.Footer = SessionPreferences.ReportFooter;
        }

    }
}
