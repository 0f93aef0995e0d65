/*
 * Sets up the license object for the ProtectionSuite product and maps temporary-license editions
 * to feature flags. The constructors set the validation key and settings path, select
 * registry-based licensing and store the requested version.
 * GetTemporaryLicenseProductCodeDefinitions builds one product code per ProtectionSuite edition
 * for that version. GetTemporaryLicenseProductDefinitionFeatures turns a product code back into a
 * feature array indexed by ProtectionSuiteFeatures values. LicenseFeatures1to32 packs features 1
 * to 32 into an int bit mask.
 */
using System;
using System.Collections.Generic;

namespace Obsaro.Licensing
{
    public class ProtectionSuiteLicense : NewLicensing
    {
        private int m_iMajorVersion = 0;
        private int m_iMinorVersion = 0;

        public enum ProtectionSuiteFeatures
        {
            // these need to match on the vendor side
            Professional = 1,
            /// <summary>
            /// Each value is used directly as an index into the feature array and as a bit position
            /// in LicenseFeatures1to32. A value must therefore stay between 1 and 32 to appear in
            /// the mask.
            /// </summary>
            Administrator = 2,
            Calibration = 3,
            Enterprise = 4,
            FieldTest = 5,
            Electrician = 6,
            Inspector = 7,
            Everything = 8,
            Supervisor = 9,
            Basic = 10
        }
        
        public ProtectionSuiteLicense() : base()
        {
            m_sValidationKey = "<PROTECTION_SUITE_VALIDATION_KEY>";
            m_sLicenseServiceFilePath = "%AppDomainAppPath%App_Data\\ProtectionSuite_V4.1_Settings.xml";
            
            // until we can switch all to web licensing, if they have a registry based license we are going to stay with that for
            // a while, but if they don't we are going to go with web based
            SelectRegistryBasedLicensing();
        }

        /// <summary>
        /// Chains to the parameterless constructor, so the key, the path and the registry selection
        /// are set before the version fields.
        /// </summary>
        public ProtectionSuiteLicense(int iMajorVersion, int iMinorVersion) : this()
        {
            m_iMajorVersion = iMajorVersion;
            m_iMinorVersion = iMinorVersion;
        }
        
        protected override List<int> GetTemporaryLicenseProductCodeDefinitions()
        {
            List<int> cList = new List<int>();

            // Gives one code per Edition_ProtectionSuite value, each combining the product, the
            // stored major and minor version and the edition.
            foreach (int iVal in Enum.GetValues(typeof(TemporaryLicense.Edition_ProtectionSuite)))
            {
                int iProductCodeDef = TemporaryLicense.ProductDefinition(TemporaryLicense.Product.ProtectionSuite,
                    m_iMajorVersion, m_iMinorVersion, iVal);
                cList.Add(iProductCodeDef);
            }

            return cList;
        }

        protected override bool[] GetTemporaryLicenseProductDefinitionFeatures(
            int iEmergencyKeyProductDefinition)
        {
            // The array starts with every feature off. Only the flags set by the matching edition
            // below turn on.
            bool[] cFeatures = new bool[2041];

            for (int i = 0; i < 2041; ++i)
            {
                cFeatures[i] = false;
            }

            int iEditionID = (int)TemporaryLicense.GetEdition(TemporaryLicense.Product.ProtectionSuite,
                iEmergencyKeyProductDefinition);
            // An edition id outside Edition_ProtectionSuite skips the switch, so the result has no
            // feature enabled.
            if (Enum.IsDefined(typeof(TemporaryLicense.Edition_ProtectionSuite), iEditionID))
            {
                TemporaryLicense.Edition_ProtectionSuite eEdition = (TemporaryLicense.Edition_ProtectionSuite)iEditionID;
                switch(eEdition)
                {
                    case TemporaryLicense.Edition_ProtectionSuite.Administrator:
                        cFeatures[(int)ProtectionSuiteFeatures.Administrator] = true;
                        break;

                    case TemporaryLicense.Edition_ProtectionSuite.Basic:
                        cFeatures[(int)ProtectionSuiteFeatures.Basic] = true;
                        break;

                    case TemporaryLicense.Edition_ProtectionSuite.Calibration:
                        cFeatures[(int)ProtectionSuiteFeatures.Calibration] = true;
                        break;

                    case TemporaryLicense.Edition_ProtectionSuite.Electrician:
                        cFeatures[(int)ProtectionSuiteFeatures.Electrician] = true;
                        break;

                    // Everything also sets Administrator, which DetermineEdition needs in order to
                    // report "Developer".
                    case TemporaryLicense.Edition_ProtectionSuite.Everything:
                        cFeatures[(int)ProtectionSuiteFeatures.Administrator] = true;
                        cFeatures[(int)ProtectionSuiteFeatures.Everything] = true;
                        break;

                    // The Executive edition maps to the Professional feature, so it is reported as
                    // "Professional".
                    case TemporaryLicense.Edition_ProtectionSuite.Executive:
                        cFeatures[(int)ProtectionSuiteFeatures.Professional] = true;
                        break;

                    case TemporaryLicense.Edition_ProtectionSuite.Enterprise_Administrator:
                        cFeatures[(int)ProtectionSuiteFeatures.Enterprise] = true;
                        cFeatures[(int)ProtectionSuiteFeatures.Administrator] = true;
                        break;

                    case TemporaryLicense.Edition_ProtectionSuite.FieldTest:
                        cFeatures[(int)ProtectionSuiteFeatures.FieldTest] = true;
                        break;

                    case TemporaryLicense.Edition_ProtectionSuite.Inspector:
                        cFeatures[(int)ProtectionSuiteFeatures.Inspector] = true;
                        break;

                    case TemporaryLicense.Edition_ProtectionSuite.Supervisor:
                        cFeatures[(int)ProtectionSuiteFeatures.Supervisor] = true;
                        break;

                    case TemporaryLicense.Edition_ProtectionSuite.Enterprise_Basic:
                        cFeatures[(int)ProtectionSuiteFeatures.Enterprise] = true;
                        cFeatures[(int)ProtectionSuiteFeatures.Basic] = true;
                        break;

                    case TemporaryLicense.Edition_ProtectionSuite.Enterprise_Calibration:
                        cFeatures[(int)ProtectionSuiteFeatures.Enterprise] = true;
                        cFeatures[(int)ProtectionSuiteFeatures.Calibration] = true;
                        break;

                    case TemporaryLicense.Edition_ProtectionSuite.Enterprise_Electrician:
                        cFeatures[(int)ProtectionSuiteFeatures.Enterprise] = true;
                        cFeatures[(int)ProtectionSuiteFeatures.Electrician] = true;
                        break;

                    case TemporaryLicense.Edition_ProtectionSuite.Enterprise_Everything:
                        cFeatures[(int)ProtectionSuiteFeatures.Enterprise] = true;
                        cFeatures[(int)ProtectionSuiteFeatures.Administrator] = true;
                        cFeatures[(int)ProtectionSuiteFeatures.Everything] = true;
                        break;

                    case TemporaryLicense.Edition_ProtectionSuite.Enterprise_Executive:
                        cFeatures[(int)ProtectionSuiteFeatures.Enterprise] = true;
                        cFeatures[(int)ProtectionSuiteFeatures.Professional] = true;
                        break;

                    case TemporaryLicense.Edition_ProtectionSuite.Enterprise_FieldTest:
                        cFeatures[(int)ProtectionSuiteFeatures.Enterprise] = true;
                        cFeatures[(int)ProtectionSuiteFeatures.FieldTest] = true;
                        break;

                    case TemporaryLicense.Edition_ProtectionSuite.Enterprise_Inspector:
                        cFeatures[(int)ProtectionSuiteFeatures.Enterprise] = true;
                        cFeatures[(int)ProtectionSuiteFeatures.Inspector] = true;
                        break;

                    case TemporaryLicense.Edition_ProtectionSuite.Enterprise_Supervisor:
                        cFeatures[(int)ProtectionSuiteFeatures.Enterprise] = true;
                        cFeatures[(int)ProtectionSuiteFeatures.Supervisor] = true;
                        break;

                    // Only the Enterprise flag is set, and DetermineEdition reports that as
                    // "Enterprise Control Panel".
                    case TemporaryLicense.Edition_ProtectionSuite.Enterprise_ControlPanel:
                        cFeatures[(int)ProtectionSuiteFeatures.Enterprise] = true;
                        break;
                }
            }

            return cFeatures;
        }

        /// <summary>
        /// Feature i sets bit i-1, so features 1 to 32 fill bits 0 to 31. For example,
        /// Administrator (2) and Enterprise (4) set bits 1 and 3, giving 10. Feature 32 sets bit
        /// 31, the sign bit, and that makes the result negative.
        /// </summary>
        public static int LicenseFeatures1to32()
        {
            int iLicenseFlags = 0;

            // bit 0 is unused, features begin at bit 1 in the licensing library
            for (int i = 1; i <= 32; ++i)
            {
                if (IsFeatureEnabled(i))
                {
                    iLicenseFlags |= 1 << (i - 1);
                }
            }   

            return iLicenseFlags;
        }
    }
}
