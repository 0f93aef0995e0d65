/*
 * Configures licensing for F6Test. The parameterless constructor sets the validation key and the
 * settings file path and selects registry-based licensing; the version constructor runs it first
 * and then stores the version. The first override builds one temporary-license product definition
 * per F6 edition for that version. The second decodes the edition from a definition and returns
 * the feature array, in which only Professional sets a bit.
 */
using System;
using System.Collections.Generic;

namespace Obsaro.Licensing
{
    /// <summary>
    /// Licensing for F6Test, with its own validation key and settings file; editions follow the
    /// same Basic/Professional scheme as EVROVIA.
    /// </summary>
    public class F6TestLicense : NewLicensing
    {
        /// <summary>
        /// These stay 0 if the parameterless constructor is used, so definitions would then be
        /// built for version 0.0.
        /// </summary>
        private int m_iMajorVersion;
        private int m_iMinorVersion;

        public F6TestLicense()
        {
            // Pro Activation Key.
            m_sValidationKey = "AMAAMAD+3yQ2XsVLu6nRWqrIH/a9yIOyKF3TajkL7MKn8RNDlgyrGXOcE9jrBLTC+WzhNRsDAAEAAQ==";
            m_sLicenseServiceFilePath = @"%AppDomainAppPath%App_Data\F6Test_V1.7_Settings.xml";

            //  F6Test V1.7 and above uses registry based licensing  
            //
            SelectRegistryBasedLicensing();
        }

        /// <summary>
        /// Chaining to this() ensures the key, the path and registry mode are set before the
        /// version is stored.
        /// </summary>
        public F6TestLicense(int iMajorVersion, int iMinorVersion)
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

            // One definition is built per member of Edition_F6, in the order Enum.GetValues
            // returns them, which is sorted by value.
            foreach (int iEnumValue in Enum.GetValues(typeof(TemporaryLicense.Edition_F6)))
            {
                int iProdCodeDefinition = TemporaryLicense.ProductDefinition(TemporaryLicense.Product.F6,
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
            // Every entry starts false, so a definition whose decoded edition is not in Edition_F6
            // gets no features.
            bool[] abFeatures = new bool[TemporaryLicense.MAX_FEATURES];

            for (int i = 0; i < TemporaryLicense.MAX_FEATURES; i++)
            {
                abFeatures[i] = false;
            }

            // The edition is decoded with Product.F6, the same product used to build the
            // definitions, so a definition built here decodes back to its edition.
            int iEdition = TemporaryLicense.GetEdition(TemporaryLicense.Product.F6, iTemporaryLicenseProductDefinition);

            // Guards the cast below: an edition number not defined in Edition_F6 skips the switch
            // and leaves the array all false.
            if (Enum.IsDefined(typeof(TemporaryLicense.Edition_F6), iEdition))
            {
                TemporaryLicense.Edition_F6 eEdition = (TemporaryLicense.Edition_F6)iEdition;

                switch (eEdition)
                {
                    // Basic sets no bit, so a Basic license leaves the array all false.
                    case TemporaryLicense.Edition_F6.Basic:
                        break;

                    case TemporaryLicense.Edition_F6.Professional:
                        {
                            // FeatureBit_Professional is used as an array index, so it must be
                            // below MAX_FEATURES.
                            abFeatures[TemporaryLicense.FeatureBit_Professional] = true;
                            break;
                        }
                }
            }

            return abFeatures;
        }
    }
}
