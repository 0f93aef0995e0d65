namespace Obsaro.PSLib.LocalizedStrings
{
    /// <summary>
    /// Texts of the control panel's expression dialog.
    /// </summary>
    public partial class SR
    {
        public static string CPExpDlg_Channel
        {
            get { return Keys_SR.GetString("CPExpDlg_Channel"); }
        }

        public static string CPExpDlg_Enbl
        {
            get { return Keys_SR.GetString("CPExpDlg_Enbl"); }
        }

        public static string CPExpDlg_Invert
        {
            get { return Keys_SR.GetString("CPExpDlg_Invert"); }
        }

        public static string CPExpDlg_Left
        {
            get { return Keys_SR.GetString("CPExpDlg_Left"); }
        }

        public static string CPExpDlg_Right
        {
            get { return Keys_SR.GetString("CPExpDlg_Right"); }
        }

        public static string CPExpDlg_Template
        {
            get { return Keys_SR.GetString("CPExpDlg_Template"); }
        }

        public static string CPExpDlg_Title
        {
            get { return Keys_SR.GetString("CPExpDlg_Title"); }
        }
    }
}
