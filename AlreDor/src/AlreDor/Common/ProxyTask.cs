namespace AlreDor.Common
{
    /// <summary>
    /// Describes one request from the calling application: which task to run, for which product and
    /// version, plus the licence string and locale it needs.
    /// </summary>
    public class ProxyTask
    {
        public enum ProductType
        {
            Undefined = 0,
            EVROVIA = 1,
            ProtectionSuite = 2,
            P61850Test = 3,
            F6MultiAmpConfig = 4,
            F6Test = 5,
        }

        public enum Task
        {
            Undefined = 0,
            IsLicensed = 1,
            Deactivate = 2,
            UpdateLicense = 3
        }

        public Task Request
        {
            get { return m_eTask; }
            set { m_eTask = value; }
        }

        public ProductType Product
        {
            get { return m_eProduct; }
            set { m_eProduct = value; }
        }

        public int MajorVersion
        {
            get { return m_iMajorVersion; }
            set { m_iMajorVersion = value; }
        }

        public int MinorVersion
        {
            get { return m_iMinorVersion; }
            set { m_iMinorVersion = value; }
        }

        public string License
        {
            get { return m_sLicense; }
            set { m_sLicense = value; }
        }

        public string Locale
        {
            get { return m_sLocale; }
            set { m_sLocale = value; }
        }


        /// <summary>
        /// Returns false for an undefined task or any field still at its default, so callers can
        /// reject a request before touching licensing.
        /// </summary>
        public bool AreAllTaskParametersProvided()
        {
            switch (Request)
            {
                case ProxyTask.Task.IsLicensed:
                case ProxyTask.Task.Deactivate:
                case ProxyTask.Task.UpdateLicense:
                    {
                        // Validate the Client and License strigs.  If Request is IsLicensed or Deactivate, only the Client
                        // must be present.  If Request is UpdateLicense, both Client and License must be present.
                        //
                        if ((Product == ProxyTask.ProductType.Undefined) ||         // If not all params are initialized, fail.
                            (MajorVersion == -1) || (MinorVersion == -1) ||         // If not all params are initialized, fail.
                            (Locale == string.Empty))                               // If not all params are initialized, fail.
                        {
                            return false;
                        }

                        // If request is UpdateLicense, the licnese string must be provided.
                        if (Request == ProxyTask.Task.UpdateLicense)
                        {
                            // Only UpdateLicense needs a licence string; IsLicensed and Deactivate
                            // pass with it empty.
                            if (License == string.Empty)
                            {
                                return false;
                            }
                        }

                        return true;
                    }
                // Undefined, or any value cast outside the enum, is rejected.
                default:
                    {
                        return false;
                    }
            }
        }

        /// <summary>
        /// These defaults are the "not provided" markers that AreAllTaskParametersProvided tests
        /// for; changing them breaks that check.
        /// </summary>
        private ProxyTask.Task m_eTask = ProxyTask.Task.Undefined;
        private ProxyTask.ProductType m_eProduct = ProxyTask.ProductType.Undefined;
        private int m_iMajorVersion = -1;
        private int m_iMinorVersion = -1;
        private string m_sLicense = string.Empty;
        private string m_sLocale = string.Empty;

    }
}
