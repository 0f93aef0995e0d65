using System;

namespace AlreDor.Common
{
    /// <summary>
    /// Splits a "Label=Value" settings parameter into its two trimmed halves.
    /// </summary>
    class LabelValue
    {
        //  Example for LicenseService_Settings.xml:
        //  <LicenseField Label="License:" Value="{XXXX-XXXX-XXXX-XXXX-XXXX-XXXX}" />
        //  The attributes may be named dufferently, but only two parameters will be passed:
        //
        //  param:  "License:={XXXX-XXXX-XXXX-XXXX-XXXX-XXXX}"
        //  Label:  "License:"
        //  Value:  "{XXXX-XXXX-XXXX-XXXX-XXXX-XXXX}"
        //
        public bool Initialize(string sParam)
        {
            // Null or empty input fails and leaves Label and Value unchanged.
            if ((sParam == null) || (sParam.Length == 0))
            {
                return false;
            }

            // The split is at the first '=', so any later '=' stays in Value; "a=b=c" gives Label
            // "a" and Value "b=c".
            int iPos = sParam.IndexOf('=');
            if (iPos >= 0)
            {
                Label = sParam.Substring(0, iPos).Trim();
                Value = sParam.Substring(iPos+1).Trim();
                return true;
            }
            // Input without '=' fails and leaves Label and Value unchanged.
            return false;
        }

        public string Label
        {
            get { return m_sLabel; }
            set { m_sLabel = value; }
        }

        public string Value
        {
            get { return m_sValue; }
            set { m_sValue = value; }
        }

        private string m_sLabel = string.Empty;
        private string m_sValue = string.Empty;

    }
}
