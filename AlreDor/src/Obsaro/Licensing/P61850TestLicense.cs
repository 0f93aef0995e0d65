/*
 * Configures licensing for 61850Test. The parameterless constructor sets the validation key and
 * the settings file path and selects registry-based licensing; the version constructor runs it
 * first and then stores the version. The first override builds one temporary-license product
 * definition per P61850Test edition for that version. The second decodes the edition from a
 * definition and returns a feature array with that edition's bit set. The feature enum gives
 * callers the bit numbers to test.
 */
using System;
using System.Collections.Generic;

namespace Obsaro.Licensing
{
    /// <summary>
    /// Licensing for 61850Test; unlike EVROVIA and F6, its Basic edition also sets a feature bit.
    /// </summary>
    public class P61850TestLicense : NewLicensing
    {
        /// <summary>
        /// Each member equals a feature bit number, so casting it to int gives the index of that
        /// feature in the array returned below.
        /// </summary>
        public enum P61850TestFeatures
        {
            Basic = TemporaryLicense.FeatureBit_Basic,
            Professional = TemporaryLicense.FeatureBit_Professional
        }

        /// <summary>
        /// These stay 0 if the parameterless constructor is used, so definitions would then be
        /// built for version 0.0.
        /// </summary>
        private int m_iMajorVersion;
        private int m_iMinorVersion;

        public P61850TestLicense()
        {
            // Pro Activation Key.
            m_sValidationKey = "AMAAMADJX4d7srFcSbtIDCn81c2Ugo8InSrLAf/6yaElvs1RYXcQSMzABwI79jjPuV0vyc8DAAEAAQ==";
            m_sLicenseServiceFilePath = @"%AppDomainAppPath%App_Data\61850Test_V2.0_Settings.xml";

            //  61850Test V2.0 and above uses registry based licensing  
            //
            SelectRegistryBasedLicensing();
        }

        /// <summary>
        /// Chaining to this() sets the key, the path and registry mode before the version is
        /// stored.
        /// </summary>
        public P61850TestLicense(int iMajorVersion, int iMinorVersion)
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

            // One definition is built per member of Edition_P61850Test, in the order
            // Enum.GetValues returns them, which is sorted by value.
            foreach (int iEnumValue in Enum.GetValues(typeof(TemporaryLicense.Edition_P61850Test)))
            {
                int iProdCodeDefinition = TemporaryLicense.ProductDefinition(TemporaryLicense.Product.P61850Test,
                                                                            m_iMajorVersion, m_iMinorVersion,
                                                                            iEnumValue);
                oListTempLicenseProdCodeDefinitions.Add(iProdCodeDefinition);
            }

            return oListTempLicenseProdCodeDefinitions;
        }

        // Specifies the features available for each valid Temporary License Product Definition.
        //
        protected override bool[] GetTemporaryLicenseProductDefinitionFeatures(int iEmergencyKeyProductDefinition)
        {
            // Every entry starts false, so an unrecognized definition yields no features.
            bool[] abFeatures = new bool[TemporaryLicense.MAX_FEATURES];

            for (int i = 0; i < TemporaryLicense.MAX_FEATURES; i++)
            {
                abFeatures[i] = false;
            }

            // The edition is decoded with Product.P61850Test, matching the product used when the
            // definitions were built.
            int iEdition = TemporaryLicense.GetEdition(TemporaryLicense.Product.P61850Test, iEmergencyKeyProductDefinition);

            // An edition number not defined in the enum skips the switch, and any defined edition
            // other than Basic or Professional also leaves every entry false.
            if (Enum.IsDefined(typeof(TemporaryLicense.Edition_P61850Test), iEdition))
            {
                TemporaryLicense.Edition_P61850Test eEdition = (TemporaryLicense.Edition_P61850Test)iEdition;

                switch (eEdition)
                {
                    // Only the Basic bit is set here, not Professional, so a Basic license tests
                    // false for Professional.
                    case TemporaryLicense.Edition_P61850Test.Basic:
                        {
                            abFeatures[TemporaryLicense.FeatureBit_Basic] = true;
                            break;
                        }

                    // Only the Professional bit is set here; Basic stays false, so a Professional
                    // license tests false for Basic.
                    case TemporaryLicense.Edition_P61850Test.Professional:
                        {
                            abFeatures[TemporaryLicense.FeatureBit_Professional] = true;
                            break;
                        }
                }
            }

            // FeatureBit_Basic and FeatureBit_Professional index this array, so both must be below
            // MAX_FEATURES.
            return abFeatures;
        }

    }
}
