/*
 * Describes one relay's set of eight sources, stored through XmlSerializer, where each source is
 * an SVSourceInfo with its own SVQuality flags. CreateSVSourceSet builds a new set and picks the
 * lowest unused logical device number. It calls Hookup to link the parent relay, the sources and
 * the ratio converters, then copies the relay's default ratios. It ends with Initialize, which
 * names the eight sources and inserts the set into the relay's SVSourceSets. The static checks
 * compare suffixes and logical device names across that list, and SVQuality packs its flags into a
 * 16-bit word and a bit string.
 */
using System;
using System.Globalization;
using System.Linq;
using Obsaro.Util;

using System.Xml.Serialization;
using Obsaro.Units;
using Obsaro.FormulaEngine;

namespace Obsaro.F6.Model
{
    public class SVSourceSet : BusinessBase, IFormulaOwner
    {
        /// <summary>
        /// Field initializers have already created the eight-slot SourceInfos array, so the loop
        /// only fills it. The defaults set here match the DefaultValue attributes, so XmlSerializer
        /// leaves those attributes out of the XML until they change.
        /// </summary>
        public SVSourceSet()
        {
            VLANPriority = 4;
            SyncOption = E61850Sync.Automatic;
            SimulatedByTestSet = true;
            for (int ix = 0; ix < SourceInfos.Length; ix++)
                SourceInfos[ix] = new SVSourceInfo();
            AppId = 0x4000;
        }

        #region Fields
        public static string MACAddrRoot = "01:0C:CD:04:";

        [XmlAttribute("set-index")]
        public int SetIndex
        {
            // Computed from the set's position in the parent relay's SVSourceSets. It needs Hookup
            // to have set the parent and the set to be in that list.
            get { return ((Relay)_Parent).SVSourceSets.IndexOf(this); }
            set { m_ixSet = value; }
        } private int m_ixSet;

        [XmlAttribute("suffix")]
        public string Suffix { get; set; }

        [XmlAttribute("label")]
        public string Label { get; set; }

        [XmlAttribute("logical-device-name")]
        public string LDNameId { get; set; }

        [XmlAttribute("logical-device-number")]
        public int LDNameNum { get; set; }

        [XmlAttribute("destination-mac-addr-octet5")]
        public int MacOct5 { get; set; }

        [XmlAttribute("destination-mac-addr-octet6")]
        public int MacOct6 { get; set; }

        [XmlAttribute("app-id")]
        [System.ComponentModel.DefaultValue(0x4000)]
        public int AppId { get; set; }

        [XmlAttribute("vlan-id")]
        [System.ComponentModel.DefaultValue(0)]
        public int VLANID { get; set; }

        [XmlAttribute("vlan-priority")]
        [System.ComponentModel.DefaultValue(4)]
        public int VLANPriority { get; set; }

        [XmlAttribute("vlan-cfi")]
        [System.ComponentModel.DefaultValue(false)]
        public bool VLANCFI { get; set; }

        [XmlAttribute("sync-option")]
        [System.ComponentModel.DefaultValue(E61850Sync.Automatic)]
        public E61850Sync SyncOption
        {
            get { return m_eSyncOption; }
            set
            {
                m_eSyncOption = value;
                // Choosing SpecifiedLocal while no clock number is stored picks 5 as a starting
                // number; a stored nonzero number is kept.
                if (value == E61850Sync.SpecifiedLocal && m_iSyncClockNumber == 0)
                    m_iSyncClockNumber = 5;
            }
        }
        private E61850Sync m_eSyncOption;

        [XmlAttribute("sync-clock-number")]
        [System.ComponentModel.DefaultValue(0)]
        public int SyncClockNumber
        {
            // Reads 0 unless SyncOption is SpecifiedLocal, which also makes XmlSerializer omit the
            // attribute for other options. The stored number survives switching between options.
            get { return (SyncOption == E61850Sync.SpecifiedLocal) ? m_iSyncClockNumber :  0;  }
            set { m_iSyncClockNumber = value;  }
        } private int m_iSyncClockNumber;

        [XmlAttribute("simulated-by-test-set")]
        [System.ComponentModel.DefaultValue(true)]
        public bool SimulatedByTestSet { get; set; }

        [XmlAttribute("security-value")]
        [System.ComponentModel.DefaultValue(0)]
        public int SecurityValue { get; set; }


        /// <summary>
        /// Primary/Secondary Voltage Transformer ratio
        /// </summary>
        [XmlElement("VTRatio")]
        public PriSecRatio VTRatio 
        {
            get { return m_oVTRatio; }
            set { m_oVTRatio = value; }
        }
        private PriSecRatio m_oVTRatio = new PriSecRatio();

        /// <summary>
        /// Primary/Secondary Current Transformer ratio
        /// </summary>
        [XmlElement("CTRatio")]
        public PriSecRatio CTRatio
        {
            get { return m_oCTRatio; }
            set { m_oCTRatio = value; }
        }
        private PriSecRatio m_oCTRatio = new PriSecRatio();

        [XmlIgnore]
        public PriSecConverter VTConverter 
        {
            get { return m_oVTConverter; }
        }
        private PriSecConverter m_oVTConverter;

        [XmlIgnore]
        public PriSecConverter CTConverter
        {
            get { return m_oCTConverter; }
        }
        private PriSecConverter m_oCTConverter;

        /// <summary>
        /// Always holds eight entries: positions 0 to 3 are voltages and 4 to 7 are currents, per
        /// IsVoltage.
        /// </summary>
        [XmlArray("source-info")]
        public SVSourceInfo[] SourceInfos = new SVSourceInfo[8];

        #endregion

        [XmlIgnore]
        public string LDName { get { return MakeLDName(LDNameId, LDNameNum); } }

        [XmlIgnore]
        public string BroadcastMAC 
        {
            // For example, MacOct5 0 and MacOct6 3 give 01:0C:CD:04:00:03; only the last two
            // octets vary per set.
            get { return string.Format("{0}{1:X2}:{2:X2}", MACAddrRoot, MacOct5, MacOct6); }
        }

        [XmlAttribute("destination-mac-addr")]
        public string OBS_BroadcastMAC 
        { 
            // The null getter keeps this attribute out of written files. A value found on load is
            // split into MacOct5 and MacOct6 by ParseObsMac.
            get { return null; }
            set { ParseObsMac(value); }  
        }

        public static SVSourceSet CreateSVSourceSet(Relay oRelay, int ixCfg)
        {
            // Computed before the new set joins the relay's list, so it is the smallest positive
            // number that no existing set uses. It also drives the suffix, the label and the last
            // MAC octet.
            int iNum = UniqueLDNameNum(oRelay);
            SVSourceSet oCfg = new SVSourceSet();
            oCfg.Hookup(oRelay);

            oCfg.VTRatio.Primary.CopyFrom(oRelay.DefaultVTRatio.Primary);
            oCfg.VTRatio.Secondary.CopyFrom(oRelay.DefaultVTRatio.Secondary);
            oCfg.CTRatio.Primary.CopyFrom(oRelay.DefaultCTRatio.Primary);
            oCfg.CTRatio.Secondary.CopyFrom(oRelay.DefaultCTRatio.Secondary);

            oCfg.Suffix = "s" + iNum;
            oCfg.Label = LocalizedStrings.SR.NewSVSet(iNum);
            oCfg.LDNameId = "XMPL";
            oCfg.LDNameNum = iNum;
            oCfg.MacOct5 = 0;
            // The byte cast keeps only the low eight bits, so a number of 256 would give 0.
            oCfg.MacOct6 = (byte)iNum;

            // Every source of a new set starts with the test quality flag raised.
            foreach (SVSourceInfo si in oCfg.SourceInfos)
                si.Quality.Test = true;

            // Runs last and inserts the set into the relay's SVSourceSets at ixCfg; from then on
            // SetIndex reports that position.
            oCfg.Initialize(oRelay, ixCfg);

            return oCfg;
        }


        public void SetContext(FormulaContext oContext)
        {
            // Hands both ratio objects to the formula context.
            FormulaContextSupport.SetContexts(oContext, m_oCTRatio, m_oVTRatio);
        }

        #region ctor and initialization
        internal void Hookup(Relay oRelay)
        {
            // Links each source back to this set, which SVSourceInfo.ToString needs for the
            // suffix. Also builds two-decimal converters over the ratio objects held at this
            // moment.
            _Parent = oRelay;
            foreach (SVSourceInfo si in SourceInfos)
                si.ParentSVSourceConfig = this;
            m_oVTConverter = new PriSecConverter(m_oVTRatio) { Decimals = 2 };
            m_oCTConverter = new PriSecConverter(m_oCTRatio) { Decimals = 2 };
        }

        public void Initialize(Relay oRelay, int ixConfig)
        {
            // find a channel identifier that is not being used
            int iNum = 1;
            string sID;
            do
                sID = "s" + iNum++;
            while (oRelay.SVChannelIdInUse(sID));

            // initialize the source descriptors
            string sVSources = oRelay.PhaseNamesString + "N";
            string sISources = oRelay.UseNumbersForISources ? "123N" : sVSources;
            int ixV = 0, ixI = 0;
            for (iNum = 0; iNum < 8; iNum++)
                if (IsVoltage(iNum))
                    SourceInfos[iNum].SourceId = "V" + sVSources[ixV++];
                else
                    SourceInfos[iNum].SourceId = "I" + sISources[ixI++];

            oRelay.SVSourceSets.Insert(ixConfig, this);
        }

        public static bool IsUniqueLDName(Relay oRelay, SVSourceSet oRefSet)
        {
            // Skips the reference set by identity, so a set never clashes with itself. It compares
            // built names, so two sets whose LDNameId differs only by surrounding spaces still
            // clash.
            foreach (SVSourceSet oSet in oRelay.SVSourceSets)
                if (!(object.ReferenceEquals(oSet, oRefSet)) && 
                    (MakeLDName(oSet) == MakeLDName(oRefSet)))
                    return false;
            return true;
        }
        public static bool IsUniqueSuffix(Relay oRelay, SVSourceSet oRefSet)
        {
            // Suffixes are compared after trimming, so "s1" and " s1 " count as equal.
            foreach (SVSourceSet oSet in oRelay.SVSourceSets)
                if (!(object.ReferenceEquals(oSet, oRefSet)) &&
                    (oSet.Suffix.Trim() == oRefSet.Suffix.Trim()))
                    return false;
            return true;
        }

        public static string MakeLDName(SVSourceSet oSet)
        {
            return MakeLDName(oSet.LDNameId, oSet.LDNameNum);
        }

        public static string MakeLDName(string sID, int iNum)
        {
            // For example, XMPL and 3 give XMPLMU0301. Numbers are padded to at least two digits,
            // so 100 gives XMPLMU10001.
            return sID.Trim() + "MU" + iNum.ToString("00") + "01";
        }
        #endregion

        #region Private Statics
        internal static bool IsVoltage(int ixPos)
        {
            return ixPos < 4;
        }

        // sequence source indexes in pairs: from {0,1, 2,3 4,5, 6,7} to {0,4, 1,5, 2,6, 3,7}
        // that is, {Ia, In, Ib, Ic, Va, Vn, Vb, Vc} where V and I are (1, 2, 3)
        internal static int MUSourceIndex(int ixSource)
        {
            // Swaps the two halves of the array: 0 maps to 4, 3 to 7, 4 to 0 and 7 to 3.
            return (ixSource + 4) % 8;
        }

        private static int UniqueLDNameNum(Relay oRelay)
        {
            // Searches upward from 1, so with numbers 1, 2 and 4 in use it returns 3.
            int iTestNum = 1;
            while (LDNameNumInUse(oRelay, iTestNum))
                iTestNum++;
            return iTestNum; 
        }

        private static bool LDNameNumInUse(Relay oRelay, int iTestNum)
        {
            foreach (SVSourceSet oCfg in oRelay.SVSourceSets)
                if (oCfg.LDNameNum == iTestNum)
                    return true;
            return false;
        }
        #endregion

        #region Private Methods
        private void ParseObsMac(string sValue)
        {
            // Both octets are reset first, so a part that is missing or not hex stays 0. The last
            // two characters give octet six, and the two characters ending three before the end
            // give octet five. For example, 01:0C:CD:04:00:03 gives 0 and 3.
            MacOct5 = MacOct6 = 0;
            byte B;
            if (sValue.Length > 1 && byte.TryParse(sValue.Substring(sValue.Length - 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out B))
                MacOct6 = B;
            if (sValue.Length > 4 && byte.TryParse(sValue.Substring(sValue.Length - 5, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out B))
                MacOct5 = B;
        }
        #endregion
    }

    public class SVSourceInfo
    {
        public SVSourceInfo()
        {
            Quality = new SVQuality();
        }

        [XmlAttribute("source-id")]
        public string SourceId { get; set; }

        [XmlElement("quality")]
        public SVQuality Quality { get;  set; }

        [XmlIgnore]
        public SVSourceSet ParentSVSourceConfig 
        { get; set; }

        public override string ToString()
        {
            // Joins the source id and the parent set's suffix, as in VA_s1. It needs
            // ParentSVSourceConfig to have been set by Hookup.
            return SourceId + "_" + ParentSVSourceConfig.Suffix;
        }

    }

    public class SVQuality : ICloneable
    {
        public object Clone()
        {
            // A shallow copy is a full copy here, since every property is an enum or a bool.
            return MemberwiseClone();
        }

        public SVQuality()
        {
            Validity = E61850Validity.Good;
            Source = E61850Source.Process;
        }

        [XmlAttribute("validity")]
        [System.ComponentModel.DefaultValue(E61850Validity.Good)]
        public E61850Validity Validity { get; set; }

        [XmlAttribute("overflow")]
        [System.ComponentModel.DefaultValue(false)]
        public bool Overflow { get; set; }

        [XmlAttribute("out-of-range")]
        [System.ComponentModel.DefaultValue(false)]
        public bool OutOfRange { get; set; }

        [XmlAttribute("bad-reference")]
        [System.ComponentModel.DefaultValue(false)]
        public bool BadReference { get; set; }

        [XmlAttribute("oscillatory")]
        [System.ComponentModel.DefaultValue(false)]
        public bool Oscillatory { get; set; }

        [XmlAttribute("failure")]
        [System.ComponentModel.DefaultValue(false)]
        public bool Failure { get; set; }

        [XmlAttribute("old-data")]
        [System.ComponentModel.DefaultValue(false)]
        public bool OldData { get; set; }

        [XmlAttribute("inconsistent")]
        [System.ComponentModel.DefaultValue(false)]
        public bool Inconsistent { get; set; }

        [XmlAttribute("inaccurate")]
        [System.ComponentModel.DefaultValue(false)]
        public bool Inaccurate { get; set; }

        [XmlAttribute("source")]
        [System.ComponentModel.DefaultValue(E61850Source.Process)]
        public E61850Source Source { get; set; }

        [XmlAttribute("test")]
        [System.ComponentModel.DefaultValue(false)]
        public bool Test { get; set; }

        [XmlAttribute("operator-blocked")]
        [System.ComponentModel.DefaultValue(false)]
        public bool OperatorBlocked { get; set; }

        [XmlAttribute("derived")]
        [System.ComponentModel.DefaultValue(false)]
        public bool Derived { get; set; }

        [XmlIgnore]
        public ushort Bits
        {
            get
            {
                // Validity supplies the low bits, and each flag adds its own bit between 2 and 13.
                // Source is shifted to start at bit 10. With Validity and Source both cast to 0,
                // Overflow and Test alone give 0x0804.
                ushort u = (ushort)Validity;

                if (Overflow)
                    u |= 0x0004;
                if (OutOfRange)
                    u |= 0x0008;
                if (BadReference)
                    u |= 0x0010;
                if (Oscillatory)
                    u |= 0x0020;
                if (Failure)
                    u |= 0x0040;
                if (OldData)
                    u |= 0x0080;
                if (Inconsistent)
                    u |= 0x0100;
                if (Inaccurate)
                    u |= 0x0200;

                u |= (ushort)((ushort)Source << 10);

                if (Test)
                    u |= 0x0800;
                if (OperatorBlocked)
                    u |= 0x1000;
                if (Derived)
                    u |= 0x2000;

                return u;
            }
        }

        /// <summary>
        /// Reversed cage in effect; bits are numbered from right to left, msb to lsb;
        /// the bit string is represented msb to lsb, left to right.
        /// </summary>
        public string AsBitString
        {
            get
            {
                // Writes bits 13 down to 0 of the Bits layout, most significant first, in groups
                // of 2, 4, 4 and 4 separated by spaces. Only the lowest bit of Source and the two
                // low bits of Validity appear. Overflow and Test alone, with zero Validity and
                // Source, give 00 1000 0000 0100.
                System.Text.StringBuilder sb = new System.Text.StringBuilder();

                sb.Append(Derived ? 1 : 0);
                sb.Append(OperatorBlocked ? 1 : 0);
                sb.Append(' ');
                sb.Append(Test ? 1 : 0);
                sb.Append(((ushort)Source & 0x0001) > 0 ? 1 : 0);
                sb.Append(Inaccurate ? 1 : 0);
                sb.Append(Inconsistent ? 1 : 0);
                sb.Append(' ');
                sb.Append(OldData ? 1 : 0);
                sb.Append(Failure ? 1 : 0);
                sb.Append(Oscillatory ? 1 : 0);
                sb.Append(BadReference ? 1 : 0);
                sb.Append(' ');
                sb.Append(OutOfRange ? 1 : 0);
                sb.Append(Overflow ? 1 : 0);
                sb.Append(((ushort)Validity & 0x0002) > 0 ? 1 : 0);
                sb.Append(((ushort)Validity & 0x0001) > 0 ? 1 : 0);

                return sb.ToString();
            }
        }
    }//class

} // ns
