/*
 * Configures the shared licensing base for this product and supplies the emergency-key rules it
 * needs. The constructors set the product name, validation key and settings path and choose
 * registry-based licensing. They take the major and minor version from the application unless
 * these are given. GetTemporaryLicenseProductCodeDefinitions builds one product definition code
 * per temporary edition from that version. GetTemporaryLicenseProductDefinitionFeatures turns a
 * key's code back into an edition and marks that edition's features in a flag array indexed by
 * ProtectionSuiteFeatures values, and LicenseFeatures1to32 packs the first 32 feature flags into
 * an int.
 */
using System.Windows.Forms;
using System.Collections.Generic;
using System;
using Obsaro.Util;
using Obsaro.FormulaEngine;
using Obsaro.Licensing;
using Obsaro.F6.Model;

namespace Obsaro.PSLib.Util
{
    public class ProtectionSuiteLicense : NewLicensing
    {
        /// <summary>
        /// Defaults to the running application's version; the two-argument constructor overrides
        /// both, which changes every product definition code produced below.
        /// </summary>
        private int    m_iMajorVersion = ApplicationAttributesHelper.Version.Major;
        private int    m_iMinorVersion = ApplicationAttributesHelper.Version.Minor;

        public ProtectionSuiteLicense()
        {
            // Sets the static product name, which is shared by all licensing instances.
            NewLicensing.ProductName = Application.ProductName;

            m_sValidationKey = "VALIDATION_KEY_PLACEHOLDER";
            m_sLicenseServiceFilePath = "%AppDomainAppPath%App_Data\\ProtectionSuite_V4.1_Settings.xml";
            SelectRegistryBasedLicensing();
        }

        public ProtectionSuiteLicense(int iMajorVersion, int iMinorVersion)
            : this()
        {
            m_iMajorVersion = iMajorVersion;
            m_iMinorVersion = iMinorVersion;
        }

        /// <summary>
        /// Legacy Protection Suite license edition values,
        /// or equivalently, features.
        /// </summary>
        public enum ProtectionSuiteFeatures
        {
            Professional = 1,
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

        protected override List<int> GetTemporaryLicenseProductCodeDefinitions()
        {
            List<int>   ltProductDefinitions = new List<int>();
            
            //for each Edition, add a product definition code (this is what is printed in the emergency keys for the product's editions)
            foreach (int iEdition in Enum.GetValues(typeof(TemporaryLicense.Edition_ProtectionSuite)))
            {
                int iProductDefinitionCode = TemporaryLicense.ProductDefinition(
                    TemporaryLicense.Product.ProtectionSuite,
                    m_iMajorVersion,
                    m_iMinorVersion,
                    iEdition);
                ltProductDefinitions.Add(iProductDefinitionCode);
            }

            return ltProductDefinitions;
        }

        protected override bool[] GetTemporaryLicenseProductDefinitionFeatures(int iEmergencyKeyProductDefinition)
        {
            // Index n is the feature whose ProtectionSuiteFeatures value is n, so slot 0 is never
            // set.
            bool[] toDefineFeatures = new bool[2041];
            for (int n = 0; n < toDefineFeatures.Length; ++n)
            {
                toDefineFeatures[n] = false;
            }

            int iEdition = TemporaryLicense.GetEdition(TemporaryLicense.Product.ProtectionSuite, iEmergencyKeyProductDefinition);

            // An edition value outside the enum leaves every flag false.
            if (Enum.IsDefined(typeof(TemporaryLicense.Edition_ProtectionSuite), iEdition))
            {
                switch ((TemporaryLicense.Edition_ProtectionSuite)iEdition)
                {
                    case TemporaryLicense.Edition_ProtectionSuite.Basic:
                        // Protection suite basic currently has no edition associated to it, so no features
                        break;
                    case TemporaryLicense.Edition_ProtectionSuite.Professional:
                        toDefineFeatures[ProtectionSuiteFeatures.Professional.ToInt()] = true;
                        break;
                    case TemporaryLicense.Edition_ProtectionSuite.Administrator:
                        toDefineFeatures[ProtectionSuiteFeatures.Administrator.ToInt()] = true;
                        break;
                    case TemporaryLicense.Edition_ProtectionSuite.Enterprise:
                        toDefineFeatures[ProtectionSuiteFeatures.Calibration.ToInt()] = true;
                        break;
                    case TemporaryLicense.Edition_ProtectionSuite.FieldTest:
                        toDefineFeatures[ProtectionSuiteFeatures.FieldTest.ToInt()] = true;
                        break;
                    case TemporaryLicense.Edition_ProtectionSuite.Electrician:
                        toDefineFeatures[ProtectionSuiteFeatures.Electrician.ToInt()] = true;
                        break;
                    // The only edition that turns on two features.
                    case TemporaryLicense.Edition_ProtectionSuite.AdministratorEnterprise:
                        toDefineFeatures[ProtectionSuiteFeatures.Administrator.ToInt()] = true;
                        toDefineFeatures[ProtectionSuiteFeatures.Everything.ToInt()] = true;
                        break;
                    case TemporaryLicense.Edition_ProtectionSuite.Inspector:
                        toDefineFeatures[ProtectionSuiteFeatures.Inspector.ToInt()] = true;
                        break;
                    case TemporaryLicense.Edition_ProtectionSuite.Everything:
                        toDefineFeatures[ProtectionSuiteFeatures.Basic.ToInt()] = true;
                        break;
                    case TemporaryLicense.Edition_ProtectionSuite.Supervisor:
                        toDefineFeatures[ProtectionSuiteFeatures.Supervisor.ToInt()] = true;
                        break;
                }
            }

            return toDefineFeatures;
        }

        public static int LicenseFeatures1to32()
        {
	        // F6.Model has a 2k bit DWORD but interop with legacy code.
	        int iResult = 0;
	        // Feature n goes to bit n-1: with features 1 and 3 enabled the result is 1 | 4 = 5,
	        // and feature 32 sets bit 31, so the int turns negative.
	        for( int iBit = 1; iBit <= 32; iBit ++ ) 
	        {
		        if ( IsFeatureEnabled( iBit ) ) // bits one-up for F6.Model
			        iResult |= (1 << (iBit - 1));
	        }

	        return iResult;
        }
    }
}
