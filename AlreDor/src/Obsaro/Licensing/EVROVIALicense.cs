using System;
using System.Collections.Generic;

namespace Obsaro.Licensing
{
    /// <summary>
    /// Licensing for EVROVIA: sets the validation key and settings file, and maps temporary-licence
    /// editions to feature bits.
    /// </summary>
    public class EVROVIALicense : NewLicensing
    {
        public enum EVROVIAFeatures
        {
            /// <summary>
            /// Feature numbers match the TemporaryLicense feature bits, so they can index the
            /// feature array directly.
            /// </summary>
            Basic            = TemporaryLicense.FeatureBit_Basic,
            Professional     = TemporaryLicense.FeatureBit_Professional
        }

        private int m_iMajorVersion;
        private int m_iMinorVersion;

        public EVROVIALicense()
        {
            // Pro Activation Key.
            m_sValidationKey = "AMAAMACLBISo3iJ4NJZMwLboUiC1XZ8iqUOdXwMSrO7OSb3ZYkmoZdnwaFyD85TUwfpdMbMDAAEAAQ==";
            // %AppDomainAppPath% is left in the text here; this class does not expand it.
            m_sLicenseServiceFilePath = @"%AppDomainAppPath%App_Data\EVROVIA_V7.4_Settings.xml";

            //  EVROVIA V7.4 and above uses registry based licensing  
            //
            SelectRegistryBasedLicensing();
        }

        /// <summary>
        /// The version set here is used when temporary-licence product definitions are built, so it
        /// must match the version being checked.
        /// </summary>
        public EVROVIALicense(int iMajorVersion, int iMinorVersion)
            : this()
        {
            m_iMajorVersion = iMajorVersion;
            m_iMinorVersion = iMinorVersion;
        }

        // Returns the list of valid Temporary License Product Definition codes.
        //
        protected override System.Collections.Generic.List<int> GetTemporaryLicenseProductCodeDefinitions()
        {
            List<int> oListTempLicenseProdCodeDefinitions = new List<int>();

            // Builds one product definition per EVROVIA edition for the current version.
            foreach (int iEnumValue in Enum.GetValues(typeof(TemporaryLicense.Edition_EVROVIA)))
            {
                int iProdCodeDefinition = TemporaryLicense.ProductDefinition(TemporaryLicense.Product.EVROVIA,
                                                                            m_iMajorVersion, m_iMinorVersion,
                                                                            iEnumValue);
                oListTempLicenseProdCodeDefinitions.Add(iProdCodeDefinition);
            }

            return oListTempLicenseProdCodeDefinitions;
        }

        // Specifies the features available for each valid Temporary License Product Definition.
        //
        protected override bool[] GetTemporaryLicenseProductDefinitionFeatures(int iTemporaryLicenseProductDefinition)
        {
            // Every feature starts disabled; only a recognised edition turns one on.
            bool[] abFeatures = new bool[TemporaryLicense.MAX_FEATURES];

            for (int i = 0; i < TemporaryLicense.MAX_FEATURES; i++)
            {
                abFeatures[i] = false;
            }

            int iEdition = TemporaryLicense.GetEdition(TemporaryLicense.Product.EVROVIA, iTemporaryLicenseProductDefinition);

            // An edition that is not in the enum leaves all features off.
            if (Enum.IsDefined(typeof(TemporaryLicense.Edition_EVROVIA), iEdition))
            {
                TemporaryLicense.Edition_EVROVIA eEdition = (TemporaryLicense.Edition_EVROVIA)iEdition;

                switch (eEdition)
                {
                    // Basic turns on no bit, so only Professional is marked by a feature.
                    case TemporaryLicense.Edition_EVROVIA.Basic:
                        break;

                    case TemporaryLicense.Edition_EVROVIA.Professional:
                        {
                            abFeatures[TemporaryLicense.FeatureBit_Professional] = true;
                            break;
                        }
                }
            }

            return abFeatures;
        }
    }
}
