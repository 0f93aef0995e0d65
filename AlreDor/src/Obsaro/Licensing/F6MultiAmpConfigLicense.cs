/*
 * Configures licensing for F6MultiAmpConfig. The parameterless constructor sets the validation key
 * and the settings file path and selects registry-based licensing; the version constructor runs it
 * first and then stores the version. The overrides supply one temporary-license product definition
 * for each F6MultiAmpConfig edition at that version, and a feature array that is all false
 * whatever definition is passed.
 */
using System;
using System.Collections.Generic;

namespace Obsaro.Licensing
{
    public class F6MultiAmpConfigLicense : NewLicensing
    {
        /// <summary>
        /// These stay 0 when the parameterless constructor is used, so product definitions would
        /// then be built for version 0.0.
        /// </summary>
        private int m_iMajorVersion;
        private int m_iMinorVersion;

        public F6MultiAmpConfigLicense()
        {
            // Pro Activation Key.
            m_sValidationKey = "AMAAMAC/C1BJe7Zp8xv7pM8eZIJGMh46BlLnf6yXBFLGC+PsEO8GgLdsGbeZ1vrDHpHp3y0DAAEAAQ==";
            m_sLicenseServiceFilePath = @"%AppDomainAppPath%App_Data\F6MultiAmpConfig_V5.0_Settings.xml";

            //  F6MultiAmpConfig V5.0 and above uses registry based licensing
            //
            SelectRegistryBasedLicensing();
        }

        /// <summary>
        /// Chaining to this() sets the key, the path and registry mode before the version is
        /// stored.
        /// </summary>
        public F6MultiAmpConfigLicense(int iMajorVersion, int iMinorVersion)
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

            // The list gets one entry per member of the edition enum, in the order Enum.GetValues
            // returns them, which is sorted by value.
            foreach (int iEnumValue in Enum.GetValues(typeof(TemporaryLicense.Edition_F6MultiAmpConfig)))
            {
                int iProdCodeDefinition = TemporaryLicense.ProductDefinition(TemporaryLicense.Product.F6MultiAmpConfig,
                                                                            m_iMajorVersion, m_iMinorVersion,
                                                                            iEnumValue);
                oListTempLicenseProdCodeDefinitions.Add(iProdCodeDefinition);
            }

            return oListTempLicenseProdCodeDefinitions;
        }

        // No edition enables additional features.
        //
        protected override bool[] GetTemporaryLicenseProductDefinitionFeatures(int iTemporaryLicenseProductDefinition)
        {
            // The argument is not used: every definition gets MAX_FEATURES entries, all false.
            bool[] abFeatures = new bool[TemporaryLicense.MAX_FEATURES];

            for (int i = 0; i < TemporaryLicense.MAX_FEATURES; i++)
            {
                abFeatures[i] = false;
            }

            return abFeatures;
        }
    }
}
