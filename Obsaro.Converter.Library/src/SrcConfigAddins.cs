/*
 * Converts the test base's ordered source list into a padded, pin-numbered list of SourcePadInfo
 * entries. ConvertSources classifies the list by the first source's kind. ValidateConvertSources
 * then splits the sources, using their channel IDs, into voltage, current and transient lists held
 * in ConvConfigSourceInfo. VerifySources picks the first fixed phase-ID set that each list fits
 * and writes one SourcePadInfo per set entry, filling gaps with new placeholder sources, and
 * AssignConfigPinNumbers then hands out pin numbers in list order. The writes need the lists built
 * by the split, and pin assignment needs the entries the writes appended, so the steps must run in
 * that order.
 */
using System.Collections.Generic;
using Obsaro.F6.Model;
using Obsaro.FormulaEngine;
using Obsaro.Infrastructure;
using Obsaro.Preferences;

namespace Obsaro.Converter.Library
{
    /// <summary>
    /// Holds the state of one conversion; PhaseNaming is fixed at construction and only decides
    /// whether the sets that use '0', '4' and '8' as phase IDs are tried.
    /// </summary>
    public class SrcConfigAddins
    {
        /// <summary>
        /// Read only by position: index 0 decides the conversion path, and ConvConfigSrcPinId
        /// records each source's position.
        /// </summary>
        FormulaOwnerCollection<Source> InputSources { get; set; }

        /// <summary>
        /// Null until ValidateConvertSources replaces it with a fresh instance, so VerifySources
        /// and the Check methods must not run before that call.
        /// </summary>
        ConvConfigSourceInfo ConfigSourceInfo { get; set; }
        ProtectionSuiteTestBase PSTestBase { get; set; }
        /// <summary>
        /// Created once in the constructor and only appended to, so a second ConvertSources on the
        /// same instance adds entries after those of the first call rather than replacing them.
        /// </summary>
        public List<SourcePadInfo> SourcePadInfos { get; set; }
        /// <summary>
        /// Compared only against P048; any other value, including the ABC fallback, keeps the 0-4-8
        /// sets out of matching.
        /// </summary>
        private EPhaseNaming PhaseNaming { get; set; }

        // List of phase id lists that will checked when ConvertSources is called.
        private List<char> sources3_ABC = new List<char>() { 'A', 'B', 'C' };
        private List<char> sources3_RST = new List<char>() { 'R', 'S', 'T' };
        private List<char> sources3_RYB = new List<char>() { 'R', 'Y', 'B' };
        private List<char> sources3_123 = new List<char>() { '1', '2', '3' };
        private List<char> sources3_RWB = new List<char>() { 'R', 'W', 'B' };
        private List<char> sources3_048 = new List<char>() { '0', '4', '8' };

        /// <summary>
        /// Four-entry sets put the neutral 'N' after the three phases; since matching follows set
        /// order, an 'N' source must come after every phase source.
        /// </summary>
        private List<char> sources4_ABCN = new List<char>() { 'A', 'B', 'C', 'N' };
        private List<char> sources4_RSTN = new List<char>() { 'R', 'S', 'T', 'N' };
        private List<char> sources4_RYBN = new List<char>() { 'R', 'Y', 'B', 'N' };
        private List<char> sources4_123N = new List<char>() { '1', '2', '3', 'N' };
        private List<char> sources4_RWBN = new List<char>() { 'R', 'W', 'B', 'N' };
        private List<char> sources4_048N = new List<char>() { '0', '4', '8', 'N' };

        /// <summary>
        /// Same as the N sets but with '0' as the fourth entry, so a '0' source must come last.
        /// </summary>
        private List<char> sources4_ABC0 = new List<char>() { 'A', 'B', 'C', '0' };
        private List<char> sources4_RST0 = new List<char>() { 'R', 'S', 'T', '0' };
        private List<char> sources4_RYB0 = new List<char>() { 'R', 'Y', 'B', '0' };
        private List<char> sources4_1230 = new List<char>() { '1', '2', '3', '0' };
        private List<char> sources4_RWB0 = new List<char>() { 'R', 'W', 'B', '0' };

        /// <summary>
        /// Six-entry sets list the three phase IDs first and then '1', '2', '3', except
        /// sources6_123, which runs from '1' to '6'.
        /// </summary>
        private List<char> sources6_ABC = new List<char>() { 'A', 'B', 'C', '1', '2', '3' };
        private List<char> sources6_RST = new List<char>() { 'R', 'S', 'T', '1', '2', '3' };
        private List<char> sources6_RYB = new List<char>() { 'R', 'Y', 'B', '1', '2', '3' };
        private List<char> sources6_123 = new List<char>() { '1', '2', '3', '4', '5', '6' };
        private List<char> sources6_RWB = new List<char>() { 'R', 'W', 'B', '1', '2', '3' };
        private List<char> sources6_048 = new List<char>() { '0', '4', '8', '1', '2', '3' };

        /// <summary>
        /// Handed out in this order to voltage entries: the first voltage entry gets pin 1, the
        /// fourth gets pin 9 and the sixth gets pin 7; all six are in IsLeftBank's list.
        /// </summary>
        private List<int> vSourcePins = new List<int>() { 1, 2, 3, 9, 8, 7 };
        /// <summary>
        /// Handed out in the same way to current entries: 4, 5, 6, then 12, 11, 10; none of these
        /// is in IsLeftBank's list.
        /// </summary>
        private List<int> iSourcePins = new List<int>() { 4, 5, 6, 12, 11, 10 };

        public SrcConfigAddins(ProtectionSuiteTestBase oTestBase)
        {
            PSTestBase = oTestBase;
            InputSources = oTestBase.Sources;
            SourcePadInfos = new List<SourcePadInfo>();
            ConfigSourceInfo = null;
            if (TestPlanBase.SessionF6Preferences != null)
                PhaseNaming = TestPlanBase.SessionF6Preferences.PhaseNaming;
            else
                PhaseNaming = EPhaseNaming.ABC;
        }

        /// <summary>
        /// bPadHighSide becomes the pad flag for WriteSource, where false stops output after the
        /// last real source of each list. AssignConfigPinNumbers runs whatever
        /// ValidateConvertSources returns; after a failed validation it numbers whatever
        /// SourcePadInfos already holds, which is nothing on a first call.
        /// </summary>
        public void ConvertSources(bool bPadHighSide)
        {
            if (InputSources == null || InputSources.Count == 0)
                return;

            // The three checks run in sequence, so if the first source reports more than one kind
            // the last matching check wins (transient over current over voltage); a first source
            // of none of these kinds ends the conversion with no output.
            ESource eFirstSrcType = ESource.Undefined;
            if (InputSources[0].IsVoltageSource)
                eFirstSrcType = ESource.Voltage;
            if (InputSources[0].IsNonTransientCurrentSource)
                eFirstSrcType = ESource.Current;
            if (InputSources[0].IsTransientCurrentSource)
                eFirstSrcType = ESource.Transient;

            if (eFirstSrcType == ESource.Undefined)
                return;

            ValidateConvertSources(eFirstSrcType, bPadHighSide);
            AssignConfigPinNumbers();
        }

        /// <summary>
        /// Fills the per-kind lists according to the given first kind, then lets VerifySources
        /// write the entries; returns false when the sources form no recognised layout or a list
        /// fits no phase-ID set.
        /// </summary>
        public bool ValidateConvertSources(ESource FirstSourceType, bool bPad)
        {
            int iInputSourcesCount = InputSources.Count;
            // A new instance on each call, so lists from an earlier run don't carry over into this
            // one.
            ConfigSourceInfo = new ConvConfigSourceInfo();

            int iEndIdx = iInputSourcesCount - 1;
            switch (FirstSourceType)
            {
                case ESource.Voltage:
                    ValidateSrcVoltageAndOrCurrent(0, iEndIdx);
                    if (ConfigSourceInfo.ConfigType == ESrcConvConfigType.Unknown)
                        return false;
                    break;
                // A list led by a current source must hold only non-transient current or DC
                // sources; otherwise ConfigType stays Unknown and VerifySources rejects it in its
                // default case.
                case ESource.Current:
                    if (CheckCurrentOnly(0, iEndIdx))
                    {
                        ReadSources(0, iEndIdx, ESource.Current);
                        ConfigSourceInfo.ConfigType = ESrcConvConfigType.Current;
                    }
                        break;
                // Same rule for a list led by a transient source: only transient or DC sources may
                // follow, so any voltage in the list makes it fail.
                case ESource.Transient:
                    if (CheckTransientOnly(0, iEndIdx))
                    {
                        ReadSources(0, iEndIdx, ESource.Transient);
                        ConfigSourceInfo.ConfigType = ESrcConvConfigType.Transient;
                    }
                        break;
            }

            if (!VerifySources(bPad))
                return false;

            return true;
        }

        /// <summary>
        /// Both bounds are inclusive; a range with startIdx greater than endIdx adds nothing.
        /// </summary>
        private void ReadSources(int startIdx, int endIdx, ESource eSourceType)
        {
            for (int iSrcIdx = startIdx; iSrcIdx <= endIdx; iSrcIdx++)
            {
                SetSources(iSrcIdx, eSourceType);
            }
        }

        /// <summary>
        /// The kind comes from the caller's split of the list, not from the source itself.
        /// </summary>
        private void SetSources(int srcIdx, ESource eSourceType)
        {
            switch (eSourceType)
            {
                case ESource.Voltage:
                    AddSourceToList(srcIdx, ConfigSourceInfo.VSources);
                    break;
                case ESource.Current:
                    AddSourceToList(srcIdx, ConfigSourceInfo.ISources);
                    break;
                case ESource.Transient:
                    AddSourceToList(srcIdx, ConfigSourceInfo.TSources);
                    break;
            }	  
        }


        /// <summary>
        /// The ChannelID needs at least two characters: its first becomes SourceType and its second
        /// SrcPinId, both upper-cased, so "va" gives 'V' and 'A'.
        /// </summary>
        private ConvConfigSrcPinId AddSourceToList(int srcIdx, List<ConvConfigSrcPinId> olConfigSrcPinId)
        {
            ConvConfigSrcPinId oConvConfigSrcPinId = null;
            oConvConfigSrcPinId = new ConvConfigSrcPinId(InputSources[srcIdx].ChannelID, srcIdx);
            olConfigSrcPinId.Add(oConvConfigSrcPinId);
            return oConvConfigSrcPinId;
        }

        /// <summary>
        /// DC sources pass at any position; an empty range returns true.
        /// </summary>
        private bool CheckCurrentOnly(int startIdx, int endIdx)
        {
            for (int iSrcIdx = startIdx; iSrcIdx <= endIdx; iSrcIdx++)
            {
                Source oSrc = InputSources[iSrcIdx];
                if (!oSrc.IsNonTransientCurrentSource && !oSrc.IsDCSource)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Same as CheckCurrentOnly, but the non-DC sources must be transient current sources.
        /// </summary>
        private bool CheckTransientOnly(int startIdx, int endIdx)
        {
            for (int iSrcIdx = startIdx; iSrcIdx <= endIdx; iSrcIdx++)
            {
                Source oSrc = InputSources[iSrcIdx];
                if (!oSrc.IsTransientCurrentSource && !oSrc.IsDCSource)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Only IsVoltageSource counts here; unlike the current checks, DC sources are not let
        /// through.
        /// </summary>
        private bool CheckVoltageOnly(int startIdx, int endIdx)
        {
            for (int iSrcIdx = startIdx; iSrcIdx <= endIdx; iSrcIdx++)
            {
                if (!InputSources[iSrcIdx].IsVoltageSource)
                    return false;
            }
            return true;
        }


        /// <summary>
        /// Accepts either all voltages, or a block of voltages followed by a tail that is all
        /// current (or DC) or all transient (or DC). Example with V,V,V,I,I,I: the scan stops at
        /// index 3, voltages 0..2 and currents 3..5 are read, and the type becomes
        /// VoltageAndCurrent.
        /// </summary>
        private void ValidateSrcVoltageAndOrCurrent(int startIdx, int endIdx)
        {
            if (CheckVoltageOnly(startIdx, endIdx))
            {
                ReadSources(startIdx, endIdx, ESource.Voltage);
                ConfigSourceInfo.ConfigType = ESrcConvConfigType.Voltage;
                return;
            }

            int iStartCurrSrcIdx = -1;
            int iStartTranSrcIdx = -1;
            iStartCurrSrcIdx = startIdx;
            // Finds the first non-voltage source; since the all-voltage case has already returned,
            // such a source exists and the index lands at or after startIdx.
            for ( ; iStartCurrSrcIdx <= endIdx; iStartCurrSrcIdx++ )
            {
                if (!InputSources[iStartCurrSrcIdx].IsVoltageSource)
                {
                    iStartTranSrcIdx = iStartCurrSrcIdx;
                    break;
                }
            }  

            // Current is tried before transient, so a tail made only of DC sources is read as
            // current.
            if (CheckCurrentOnly(iStartTranSrcIdx, endIdx) && iStartTranSrcIdx > -1)
            {
                ReadSources(startIdx, iStartTranSrcIdx - 1, ESource.Voltage);
                ReadSources(iStartTranSrcIdx, endIdx, ESource.Current);
                ConfigSourceInfo.ConfigType = ESrcConvConfigType.VoltageAndCurrent;
                return;
            }
            else if (CheckTransientOnly(iStartTranSrcIdx, endIdx) && iStartTranSrcIdx > -1)
            {
                ReadSources(startIdx, iStartTranSrcIdx - 1, ESource.Voltage);
                ReadSources(iStartTranSrcIdx, endIdx, ESource.Transient);
                ConfigSourceInfo.ConfigType = ESrcConvConfigType.VoltageAndTransient;
                return;
            }

            // A tail that mixes current and transient sources, or holds a source passing neither
            // check, ends here, and ValidateConvertSources then returns false.
            ConfigSourceInfo.ConfigType = ESrcConvConfigType.Unknown;
        }


        private bool VerifySources(bool bPad)
        {

            int iVConfigCount = ConfigSourceInfo.VSources.Count;
            int iIConfigCount = ConfigSourceInfo.ISources.Count;
            int iTConfigCount = ConfigSourceInfo.TSources.Count;
            // No set has more than six entries, so a longer list is refused before any matching.
            if (iVConfigCount > 6 || iIConfigCount > 6 || iTConfigCount > 6)
                return false;

            List<char> ochIConfigSetFound = null;
            List<char> ochVConfigSetFound = null;
            // Every list that is used must match a set before anything is written, so a failed
            // match leaves SourcePadInfos unchanged; voltage entries are always written before the
            // current or transient ones.
            switch (ConfigSourceInfo.ConfigType)
            {
                case ESrcConvConfigType.Current:
                    {
                        ochIConfigSetFound = CheckCurrentConfiguration();
                        if (ochIConfigSetFound == null)
                            return false;
                        WriteCurrentSourceConfiguration(ochIConfigSetFound, bPad);
                    }
                    break;
                case ESrcConvConfigType.Voltage:
                    {
                        ochVConfigSetFound = CheckVoltageConfiguration();
                        if (ochVConfigSetFound == null)
                            return false;
                        WriteVoltageSourceConfiguration(ochVConfigSetFound, bPad);
                    }
                    break;
                case ESrcConvConfigType.Transient:
                    {
                        ochIConfigSetFound = CheckTransientConfiguration();
                        if (ochIConfigSetFound == null)
                            return false;
                        WriteTransientSourceConfiguration(ochIConfigSetFound, bPad);
                    }
                    break;
                case ESrcConvConfigType.VoltageAndCurrent:
                    {
                        ochVConfigSetFound = CheckVoltageConfiguration();
                        ochIConfigSetFound = CheckCurrentConfiguration();
                        // Both matches are checked before either write, so no half-written result
                        // remains when only one list fits.
                        if (ochVConfigSetFound == null || ochIConfigSetFound == null)
                            return false;
                        WriteVoltageSourceConfiguration(ochVConfigSetFound, bPad);
                        WriteCurrentSourceConfiguration(ochIConfigSetFound, bPad);
                    }
                    break;
                case ESrcConvConfigType.VoltageAndTransient:
                    {
                        ochVConfigSetFound = CheckVoltageConfiguration();
                        ochIConfigSetFound = CheckTransientConfiguration();

                        if (ochVConfigSetFound == null || ochIConfigSetFound == null)
                            return false;
                        WriteVoltageSourceConfiguration(ochVConfigSetFound, bPad);
                        WriteTransientSourceConfiguration(ochIConfigSetFound, bPad);
                    }
                    break;
                default:
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Tries the sets in a fixed order and returns the first that all current sources fit, so
        /// smaller sets win over larger ones. Example: IDs 1,2,3,4 fail every three- and four-entry
        /// set, then sources6_ABC, RST and RYB, since none holds '4', so sources6_123 is returned.
        /// The result is the field itself, so callers must not change it.
        /// </summary>
        private List<char> CheckCurrentConfiguration()
        {
            if (CheckConfigurationMatch(sources3_123, ConfigSourceInfo.ISources))
                return sources3_123;

            if (CheckConfigurationMatch(sources3_ABC, ConfigSourceInfo.ISources))
                return sources3_ABC;

            if (CheckConfigurationMatch(sources3_RST, ConfigSourceInfo.ISources))
                return sources3_RST;

            if (CheckConfigurationMatch(sources3_RYB, ConfigSourceInfo.ISources))
                return sources3_RYB;

            if (CheckConfigurationMatch(sources3_RWB, ConfigSourceInfo.ISources))
                return sources3_RWB;

            // The sets containing '0','4','8' are only tried when the session phase naming is
            // P048 (0-4-8).
            if (PhaseNaming == EPhaseNaming.P048 && CheckConfigurationMatch(sources3_048, ConfigSourceInfo.ISources))
                return sources3_048;

            if (CheckConfigurationMatch(sources4_ABCN, ConfigSourceInfo.ISources))
                return sources4_ABCN;

            if (CheckConfigurationMatch(sources4_RSTN, ConfigSourceInfo.ISources))
                return sources4_RSTN;

            if (CheckConfigurationMatch(sources4_RYBN, ConfigSourceInfo.ISources))
                return sources4_RYBN;

            if (CheckConfigurationMatch(sources4_123N, ConfigSourceInfo.ISources))
                return sources4_123N;

            if (CheckConfigurationMatch(sources4_RWBN, ConfigSourceInfo.ISources))
                return sources4_RWBN;

            if (PhaseNaming == EPhaseNaming.P048 && CheckConfigurationMatch(sources4_048N, ConfigSourceInfo.ISources))
                return sources4_048N;

            if (CheckConfigurationMatch(sources4_ABC0, ConfigSourceInfo.ISources))
                return sources4_ABC0;

            if (CheckConfigurationMatch(sources4_RST0, ConfigSourceInfo.ISources))
                return sources4_RST0;

            if (CheckConfigurationMatch(sources4_RYB0, ConfigSourceInfo.ISources))
                return sources4_RYB0;

            if (CheckConfigurationMatch(sources4_1230, ConfigSourceInfo.ISources))
                return sources4_1230;

            if (CheckConfigurationMatch(sources4_RWB0, ConfigSourceInfo.ISources))
                return sources4_RWB0;

            if (CheckConfigurationMatch(sources6_ABC, ConfigSourceInfo.ISources))
                return sources6_ABC;

            if (CheckConfigurationMatch(sources6_RST, ConfigSourceInfo.ISources))
                return sources6_RST;

            if (CheckConfigurationMatch(sources6_RYB, ConfigSourceInfo.ISources))
                return sources6_RYB;

            if (CheckConfigurationMatch(sources6_123, ConfigSourceInfo.ISources))
                return sources6_123;

            if (CheckConfigurationMatch(sources6_RWB, ConfigSourceInfo.ISources))
                return sources6_RWB;

            if (PhaseNaming == EPhaseNaming.P048 && CheckConfigurationMatch(sources6_048, ConfigSourceInfo.ISources))
                return sources6_048;

            return null;
        }


        /// <summary>
        /// Same order and rules as CheckCurrentConfiguration, applied to the voltage list.
        /// </summary>
        private List<char> CheckVoltageConfiguration()
        {
            if (CheckConfigurationMatch(sources3_123, ConfigSourceInfo.VSources))
                return sources3_123;

            if (CheckConfigurationMatch(sources3_ABC, ConfigSourceInfo.VSources))
                return sources3_ABC;

            if (CheckConfigurationMatch(sources3_RST, ConfigSourceInfo.VSources))
                return sources3_RST;

            if (CheckConfigurationMatch(sources3_RYB, ConfigSourceInfo.VSources))
                return sources3_RYB;

            if (CheckConfigurationMatch(sources3_RWB, ConfigSourceInfo.VSources))
                return sources3_RWB;

            if (PhaseNaming == EPhaseNaming.P048 && CheckConfigurationMatch(sources3_048, ConfigSourceInfo.VSources))
                return sources3_048;


            if (CheckConfigurationMatch(sources4_ABCN, ConfigSourceInfo.VSources))
                return sources4_ABCN;

            if (CheckConfigurationMatch(sources4_RSTN, ConfigSourceInfo.VSources))
                return sources4_RSTN;

            if (CheckConfigurationMatch(sources4_RYBN, ConfigSourceInfo.VSources))
                return sources4_RYBN;

            if (CheckConfigurationMatch(sources4_123N, ConfigSourceInfo.VSources))
                return sources4_123N;

            if (CheckConfigurationMatch(sources4_RWBN, ConfigSourceInfo.VSources))
                return sources4_RWBN;

            if (PhaseNaming == EPhaseNaming.P048 && CheckConfigurationMatch(sources4_048N, ConfigSourceInfo.VSources))
                return sources4_048N;
            
            if (CheckConfigurationMatch(sources4_ABC0, ConfigSourceInfo.VSources))
                return sources4_ABC0;

            if (CheckConfigurationMatch(sources4_RST0, ConfigSourceInfo.VSources))
                return sources4_RST0;

            if (CheckConfigurationMatch(sources4_RYB0, ConfigSourceInfo.VSources))
                return sources4_RYB0;

            if (CheckConfigurationMatch(sources4_1230, ConfigSourceInfo.VSources))
                return sources4_1230;

            if (CheckConfigurationMatch(sources4_RWB0, ConfigSourceInfo.VSources))
                return sources4_RWB0;

            if (CheckConfigurationMatch(sources6_ABC, ConfigSourceInfo.VSources))
                return sources6_ABC;

            if (CheckConfigurationMatch(sources6_RST, ConfigSourceInfo.VSources))
                return sources6_RST;

            if (CheckConfigurationMatch(sources6_RYB, ConfigSourceInfo.VSources))
                return sources6_RYB;

            if (CheckConfigurationMatch(sources6_123, ConfigSourceInfo.VSources))
                return sources6_123;

            if (CheckConfigurationMatch(sources6_RWB, ConfigSourceInfo.VSources))
                return sources6_RWB;

            if (PhaseNaming == EPhaseNaming.P048 && CheckConfigurationMatch(sources6_048, ConfigSourceInfo.VSources))
                return sources6_048;

            return null;
        }

        /// <summary>
        /// Same order and rules as CheckCurrentConfiguration, applied to the transient list.
        /// </summary>
        private List<char> CheckTransientConfiguration()
        {
            if (CheckConfigurationMatch(sources3_123, ConfigSourceInfo.TSources))
                return sources3_123;

            if (CheckConfigurationMatch(sources3_ABC, ConfigSourceInfo.TSources))
                return sources3_ABC;

            if (CheckConfigurationMatch(sources3_RST, ConfigSourceInfo.TSources))
                return sources3_RST;

            if (CheckConfigurationMatch(sources3_RYB, ConfigSourceInfo.TSources))
                return sources3_RYB;

            if (CheckConfigurationMatch(sources3_RWB, ConfigSourceInfo.TSources))
                return sources3_RWB;

            if (PhaseNaming == EPhaseNaming.P048 && CheckConfigurationMatch(sources3_048, ConfigSourceInfo.TSources))
                return sources3_048;

            if (CheckConfigurationMatch(sources4_ABCN, ConfigSourceInfo.TSources))
                return sources4_ABCN;

            if (CheckConfigurationMatch(sources4_RSTN, ConfigSourceInfo.TSources))
                return sources4_RSTN;

            if (CheckConfigurationMatch(sources4_RYBN, ConfigSourceInfo.TSources))
                return sources4_RYBN;

            if (CheckConfigurationMatch(sources4_123N, ConfigSourceInfo.TSources))
                return sources4_123N;

            if (CheckConfigurationMatch(sources4_RWBN, ConfigSourceInfo.TSources))
                return sources4_RWBN;

            if (PhaseNaming == EPhaseNaming.P048 && CheckConfigurationMatch(sources4_048N, ConfigSourceInfo.TSources))
                return sources4_048N;

            if (CheckConfigurationMatch(sources4_ABC0, ConfigSourceInfo.TSources))
                return sources4_ABC0;

            if (CheckConfigurationMatch(sources4_RST0, ConfigSourceInfo.TSources))
                return sources4_RST0;

            if (CheckConfigurationMatch(sources4_RYB0, ConfigSourceInfo.TSources))
                return sources4_RYB0;

            if (CheckConfigurationMatch(sources4_1230, ConfigSourceInfo.TSources))
                return sources4_1230;

            if (CheckConfigurationMatch(sources4_RWB0, ConfigSourceInfo.TSources))
                return sources4_RWB0;

            if (CheckConfigurationMatch(sources6_ABC, ConfigSourceInfo.TSources))
                return sources6_ABC;

            if (CheckConfigurationMatch(sources6_RST, ConfigSourceInfo.TSources))
                return sources6_RST;

            if (CheckConfigurationMatch(sources6_RYB, ConfigSourceInfo.TSources))
                return sources6_RYB;

            if (CheckConfigurationMatch(sources6_123, ConfigSourceInfo.TSources))
                return sources6_123;

            if (CheckConfigurationMatch(sources6_RWB, ConfigSourceInfo.TSources))
                return sources6_RWB;

            if (PhaseNaming == EPhaseNaming.P048 && CheckConfigurationMatch(sources6_048, ConfigSourceInfo.TSources))
                return sources6_048;

            return null;
        }


        /// <summary>
        /// The three write wrappers differ only in which list they pass to WriteSource.
        /// </summary>
        private void WriteCurrentSourceConfiguration(List<char> config, bool bPad)
        {
            WriteSource(ConfigSourceInfo.ISources, config, bPad);
            return;
        }


        private void WriteVoltageSourceConfiguration(List<char> config, bool bPad)
        {
            WriteSource(ConfigSourceInfo.VSources, config, bPad);
            return;
        }

        private void WriteTransientSourceConfiguration(List<char> config, bool bPad)
        {
            WriteSource(ConfigSourceInfo.TSources, config, bPad);
            return;
        }


        /// <summary>
        /// Walks the chosen set in its own order, emitting one entry per set char: a missing ID
        /// becomes a padded placeholder named with the type letter plus the char, and a present one
        /// becomes a real entry with the same name. When the match is the list's last source and
        /// bPad is false, output stops. Example with set A,B,C, sources VA and VC, bPad false: VA,
        /// padded VB, VC, stop. Sources VA and VB give VA, VB, stop; with bPad true a padded VC
        /// follows.
        /// </summary>
        private void WriteSource(List<ConvConfigSrcPinId> olConvConfigSrcPinId, List<char> ochConfigSet, bool bPad)
        {
            // Needs a non-empty list; the first entry's type letter names every entry written,
            // padded ones included.
            string sSrcType = olConvConfigSrcPinId[0].SourceType.ToString();
            foreach (char c in ochConfigSet)
            {
                int iFoundIdx = -1;
                if (!CheckIfSourceExists(c, olConvConfigSrcPinId, ref iFoundIdx ))
                {  // pad
                    WriteSource(sSrcType + c, true);
                    continue;
                }
                else if (iFoundIdx > -1)
                {
                    WriteSource(sSrcType + olConvConfigSrcPinId[iFoundIdx].SrcPinId, false);
                    // Uses the index of the first match, so with a repeated ID the early stop
                    // happens only if that first occurrence is the last entry.
                    if (iFoundIdx + 1 >= olConvConfigSrcPinId.Count && bPad == false)
                        return;
                }
            }
        }

        /// <summary>
        /// Linear search for the first entry whose SrcPinId equals c; iFoundIdx is written only on
        /// success, so callers start it at -1.
        /// </summary>
        private bool CheckIfSourceExists(char c, List<ConvConfigSrcPinId> olConvConfigSrcPinId, ref int iFoundIdx)
        {
            bool bFoundSrc = false;
            int iSrcIdx = -1;
            for ( iSrcIdx = 0; iSrcIdx < olConvConfigSrcPinId.Count; iSrcIdx++)
            {
                if (olConvConfigSrcPinId[iSrcIdx].SrcPinId == c)
                {
                    bFoundSrc = true;
                    break;
                }
            }
            if (bFoundSrc)
                iFoundIdx = iSrcIdx;
            return bFoundSrc;
        }

        /// <summary>
        /// Each entry, padded or real, gets a new Source that carries only the name as ChannelID
        /// and Label, with empty HI and LO connection values; PinNo stays -1 until
        /// AssignConfigPinNumbers sets it.
        /// </summary>
        private void WriteSource(string sSourceName, bool bPaddedSource)
        {
            Source oSource  = new Source();
            oSource.ChannelID = oSource.Label = sSourceName;
            oSource.ConnectionsHI.CurrentValue = oSource.ConnectionsLO.CurrentValue = string.Empty;
            SourcePadInfo oPadInfo = new SourcePadInfo();
            oPadInfo.PsSource = oSource;
            oPadInfo.IsPadded = bPaddedSource;
            oPadInfo.PinNo = -1;
            SourcePadInfos.Add(oPadInfo);
        }

        /// <summary>
        /// Each source ID must appear in the set at or after the position of the previous source's
        /// match, so sources must follow set order. Repeats are allowed because the search restarts
        /// at the match itself, not one past it. Example with set A,B,C: sources A,C match; C,A
        /// fail, since 'A' is searched only from index 2; an empty source list matches.
        /// </summary>
        private bool CheckConfigurationMatch(List<char> configSet, List<ConvConfigSrcPinId> configSources)
        {
            int iConfigLen = configSet.Count - 1;
            int iStartIdx = 0;
            int iEndIdx = iConfigLen;
            foreach (ConvConfigSrcPinId oSrcPinInfo in configSources)
            {
                bool bFoundMatch = false;
                for (int i = iStartIdx; i <= iEndIdx; i++)
                {
                    char c = configSet[i];
                    if (oSrcPinInfo.SrcPinId == c)
                    {
                        bFoundMatch = true;
                        iStartIdx = i;
                        break;
                    }
                }
                if (bFoundMatch == false)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Walks SourcePadInfos in order with one counter for voltage entries and one for current
        /// entries, each entry taking the next pin of its kind; entries of neither kind keep PinNo
        /// -1. Example: three voltage then three current entries get pins 1,2,3 and 4,5,6. At most
        /// six entries of each kind may be present, since each pin list has six values.
        /// </summary>
        private void AssignConfigPinNumbers()
        {
            int iSrcCount = SourcePadInfos.Count;
            if (iSrcCount == 0)
                return;

            // indexes into list of Voltage and Current sources pin numbers. 
            int iPinVIdx = -1;
            // Both counters start at -1 because they are incremented before use, so the first
            // entry of each kind reads index 0.
            int iPinIIdx = -1;
            for (int n = 0; n < iSrcCount; n++)
            {
                SourcePadInfo oSrcPadInfo = SourcePadInfos[n];
                Source oSrc = oSrcPadInfo.PsSource;
                if (oSrc.IsVoltageSource)
                {
                    int pinNo = vSourcePins[++iPinVIdx];
                    AddSrcConfigPinNo(oSrcPadInfo, pinNo);
                }
                else if (oSrc.IsAnyCurrentSource)
                {
                    int pinNo = iSourcePins[++iPinIIdx];
                    AddSrcConfigPinNo(oSrcPadInfo, pinNo);
                }
            }
        }

        private void AddSrcConfigPinNo(SourcePadInfo oSrcPadInfo, int pinNo)
        {
            oSrcPadInfo.PinNo = pinNo;
            bool isLeftBank = IsLeftBank(pinNo);
            oSrcPadInfo.IsLeftBank = isLeftBank;
        }

        /// <summary>
        /// True for pins 1-3 and 7-9, which are exactly the voltage pins, so voltage entries end up
        /// in the left bank and current entries do not.
        /// </summary>
        private bool IsLeftBank(int pinNo)
        {
            var leftBankPns = new List<int>{1, 2, 3, 7, 8, 9};
            foreach (int leftBankPinNo in leftBankPns)
            {
                if (pinNo == leftBankPinNo)
                    return true;
            }
            return false;
        }
    }

    /// <summary>
    /// Result of splitting the input: per-kind lists in input order, plus the layout type, which
    /// stays Unknown until a validation step sets it.
    /// </summary>
    public class ConvConfigSourceInfo
    {
        public List<ConvConfigSrcPinId> VSources { get; set; }
        public List<ConvConfigSrcPinId> ISources { get; set; }
        public List<ConvConfigSrcPinId> TSources { get; set; }

        public ESrcConvConfigType ConfigType { get; set; }

        public ConvConfigSourceInfo()
        {
            VSources = new List<ConvConfigSrcPinId>();
            ISources = new List<ConvConfigSrcPinId>();
            TSources = new List<ConvConfigSrcPinId>();
            ConfigType = ESrcConvConfigType.Unknown;
        }
    }

    public class ConvConfigSrcPinId
    {
        /// <summary>
        ///  ESource type: "V" Voltage, "I" Current
        /// </summary>
        public char SourceType { get; set; }
        /// <summary>
        /// Compared against the set chars; upper-casing lets lower-case channel IDs match the
        /// upper-case sets.
        /// </summary>
        public char SrcPinId { get; set; }
        /// <summary>
        /// Position of the source in InputSources when the entry was built.
        /// </summary>
        public int Index { get; set; }
        public ConvConfigSrcPinId(string sSrc, int index)
        {
            SourceType = char.ToUpper(sSrc[0]);
            SrcPinId = char.ToUpper(sSrc[1]);
            Index = index;
        }
    }
    /// <summary>
    /// One output entry: the Source written, whether it is a padded placeholder, its pin number (-1
    /// until assigned) and whether that pin is in the left bank.
    /// </summary>
    public class SourcePadInfo
    {
        public Source PsSource { get; set; }
        public int PinNo { get; set; }
        public bool IsPadded { get; set; }

        public bool IsLeftBank { get; set; }
    }

}
