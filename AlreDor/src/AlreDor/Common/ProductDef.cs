/*
 * Holds the fixed description of one product: its command-line name, display name, major and minor
 * version and ProxyTask product type, all set by the constructor and kept in plain read-write
 * properties with no checks.
 */
namespace AlreDor.Common
{
    public class ProductDef
    {
        //  The Command Line Name is the name of the product without the version information.
        //  Such as "F6Test" or "EVROVIA".
        //
        private string m_sCommandLineName = string.Empty;
        private string m_sDisplayName = string.Empty;
        /// <summary>
        /// Versions here default to 0, whereas ProxyTask uses -1 to mark a version that was never
        /// set.
        /// </summary>
        private int m_iMajorVersion;
        private int m_iMinorVersion;
        /// <summary>
        /// Has no initializer, so it holds the enum default, ProductType.Undefined (0), until the
        /// constructor assigns it.
        /// </summary>
        ProxyTask.ProductType m_eProductType;

        //
        //  For initializing an individual product.
        //
        public ProductDef(string sCommandLineName, ProxyTask.ProductType eProductType, string sDisplayName,
                            int iMajorVersion, int iMinorVersion)
        {
            // Arguments pass straight through the public setters, so null names or negative
            // versions are stored as given.
            CommandLineName = sCommandLineName;
            ProductType = eProductType;
            DisplayName = sDisplayName;
            MajorVersion = iMajorVersion;
            MinorVersion = iMinorVersion;
        }

        public string CommandLineName
        {
            get { return m_sCommandLineName; }
            set { m_sCommandLineName = value; }
        }

        public string DisplayName
        {
            get { return m_sDisplayName; }
            set { m_sDisplayName = value; }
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

        public ProxyTask.ProductType ProductType
        {
            get { return m_eProductType; }
            set { m_eProductType = value; }
        }
    }
}
