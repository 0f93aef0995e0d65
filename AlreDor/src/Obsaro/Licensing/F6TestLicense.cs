/*
 * Sets up the license object for the F6Test product. The parameterless constructor sets the
 * validation key and settings path and selects registry-based licensing. The versioned constructor
 * chains to it and then stores the version numbers. GetTemporaryLicenseProductCodeDefinitions uses
 * those numbers to build one product code per F6Test edition.
 */
using System;
using System.Collections.Generic;

namespace Obsaro.Licensing
{
    public class F6TestLicense : NewLicensing
    {
        private int m_iMajorVersion = 0;
        private int m_iMinorVersion = 0;

        public F6TestLicense() : base()
        {
            m_sValidationKey = "<F6TEST_VALIDATION_KEY>";
            m_sLicenseServiceFilePath = "%AppDomainAppPath%App_Data\\F6Test_V4.0_Settings.xml";
            
            // until we can switch all to web licensing, if they have a registry based license we are going to stay with that for
            // a while, but if they don't we are going to go with web based
            SelectRegistryBasedLicensing();
        }

        /// <summary>
        /// Chaining to this() runs the base setup first. The version fields are assigned only after
        /// it returns.
        /// </summary>
        public F6TestLicense(int iMajorVersion, int iMinorVersion) : this()
        {
            m_iMajorVersion = iMajorVersion;
            m_iMinorVersion = iMinorVersion;

        }
        protected override List<int> GetTemporaryLicenseProductCodeDefinitions()
        {
            List<int> cList = new List<int>();
            
            // Gives one code per value of Edition_F6Test, each combining the product, the stored
            // major and minor version and the edition value.
            foreach (int iVal in Enum.GetValues(typeof(TemporaryLicense.Edition_F6Test)))
            {
                int iProductCodeDef = TemporaryLicense.ProductDefinition(TemporaryLicense.Product.F6Test,
                    m_iMajorVersion, m_iMinorVersion, iVal);
                cList.Add(iProductCodeDef);
            }
            
            return cList;
        }

        protected override bool[] GetTemporaryLicenseProductDefinitionFeatures(
            int iTemporaryLicenseProductDefinition)
        {
            // The array indexes features by their numeric id, and every entry starts out false.
            bool[] cFeatures = new bool[2041];

            for (int i = 0; i < 2041; ++i)
            {
                cFeatures[i] = false;
            }

            int iEditionID = (int)TemporaryLicense.GetEdition(TemporaryLicense.Product.F6Test,
                iTemporaryLicenseProductDefinition);
            if (Enum.IsDefined(typeof(TemporaryLicense.Edition_F6Test), iEditionID))
            {
                TemporaryLicense.Edition_F6Test eEdition = (TemporaryLicense.Edition_F6Test)iEditionID;
            }

            return cFeatures;
        }

    }
}
