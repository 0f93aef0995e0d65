/*
 * Exposes the report styling controls so callers can read and set the header, footer, icon file
 * and first-page skip flags as plain properties backed directly by the controls. The constructor
 * builds the controls, replaces their placeholder texts with localized strings and sizes itself to
 * fit them. It also stores a blank logo path beside the executable in a static field shared by
 * every instance. IsValidLogoFile lets derived controls check an icon path against existing files
 * and known image extensions.
 */
using System.IO;
using System.Windows.Forms;
using System;
using Obsaro.Util;
using CysaRo.LocalizedStrings;

namespace Obsaro.F6.UI
{
    public partial class ReportStylingControl : UserControl
    {
        protected static string s_sBlankReportLogoPath;

        public string Header
        {
            get { return txtHeader.Text; }
            set { txtHeader.Text = value; }
        }

        public string Footer
        {
            get { return txtFooter.Text; }
            set { txtFooter.Text = value; }
        }

        public string IconFile
        {
            get { return txtIconFile.Text; }
            set { txtIconFile.Text = value; }
        }

        public bool SkipPg1Header
        {
            get { return chkSkipPg1Header.Checked; }
            set { chkSkipPg1Header.Checked = value; }
        }

        public bool SkipPg1Footer
        {
            get { return chkSkipPg1Footer.Checked; }
            set { chkSkipPg1Footer.Checked = value; }
        }

        public string BlankReportLogoPath
        {
            get { return s_sBlankReportLogoPath; }
        }

        public ReportStylingControl()
        {
            InitializeComponent();
            InitializeLiterals();

            // Left plus Right of the group gives its width plus equal margins on both sides; with
            // the group at x 0, this is its 575 width.
            Width = grpStyling.Left + grpStyling.Right;
            Height = lblFootnote.Bottom + 5;

            s_sBlankReportLogoPath = Path.Combine( Path.GetDirectoryName( Application.ExecutablePath ), @"reports\blank_logo.gif" );
        }

        protected bool IsValidLogoFile( string sPath )
        {
            if ( !File.Exists( sPath ) )
                return false;

            // Compared lower-cased, so "LOGO.PNG" matches a listed ".png" entry.
            string sExt = Path.GetExtension( sPath ).ToLower();
            foreach ( string sKnown in GeneralImagesHelper.SupportedImageExtensions )
                if ( sExt == sKnown )
                    return true;

            return false;
        }

        #region Localization

        void InitializeLiterals()
        {
            grpStyling.Text = SR.Report_StylingGrpTitle;
            lblHeader.Text = SR.Report_Header;
            lblFooter.Text = SR.Report_Footer;
            chkSkipPg1Header.Text = SR.Report_SkipPg1Header;
            chkSkipPg1Footer.Text = SR.Report_SkipPg1Footer;
            lblIconFile.Text = SR.Report_IconFile;
            lblTemplate.Text = SR.Report_Template;
            lblFootnote.Text = SR.Report_Footnote;
            txtIconFile.Text = SR.Report_ObsaroIconName;
        }
        #endregion
    }
}
