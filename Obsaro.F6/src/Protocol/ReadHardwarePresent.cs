/*
 * Queries the controller for its hardware inventory and decodes the reply into board mask, model,
 * capability flags, firmware version and CPU identifier. The reply is read in wire order, and the
 * firmware word is interpreted only after the capability flags are known, because they decide
 * between a build number and a dotted version. ReadHardwarePresentExtended reuses this parsing and
 * then replaces FirmwareVersion with the version taken from the marketing identifier.
 */
using Obsaro.Util;

namespace Obsaro.F6.Protocol
{

    public class ReadHardwarePresent : F6ProtocolBase
    {
        public EDetectedHardwareBoards HardwareMask;
        public EModelId ModelID;
        public int Page;
        public EHardwareOptions Capability;
        public int FirmwareBuild;

        // The version property is no longer used. We keep it for transitional purposes, as client software is slowly updated,
        // which is why in the past we used a numeric value to represent the firmware version. We now use FirmwareVersionString.
        public System.Version FirmwareVersion;

        public short LogicInWetMask;
        public int CPUID;


        protected override EF6CommandNumber CommandNumber
        {
            get { return EF6CommandNumber.ReadHardwarePresent; }
        }

        protected override void SerializeRequest(ByteSerializer oSerializer)
        {
            oSerializer.ByteSerialize("Code", (short)0);
        }

        protected override void DeserializeResponse(ByteSerializer oSerializer)
        {
            // Fields are read in wire order, not declaration order; Capability must be assigned
            // before ParseFirmwareVersion runs, since that method calls HasCapability.
            HardwareMask = (EDetectedHardwareBoards)oSerializer.ByteDeserializeUint("HardwareMask");
            Page = oSerializer.ByteDeserializeInt("Page");
            ModelID = ParseModelID(oSerializer.ByteDeserializeInt("ModelID"));
            Capability = (EHardwareOptions)oSerializer.ByteDeserializeUint("Capability");

            ParseFirmwareVersion(oSerializer.ByteDeserializeInt("FirmwareVersion"));

            LogicInWetMask = oSerializer.ByteDeserializeShort("LogicInWetMask");
            // The reserved short is read and dropped so that CPUID comes from the correct offset.
            oSerializer.ByteDeserializeShort("Reserved");
            CPUID = oSerializer.ByteDeserializeInt("SerialNumber");
        }


        #region Private methods

        /// <summary>
        /// Maps the raw model word by exact match; any value not listed yields EModelId.Unknown.
        /// </summary>
        private static EModelId ParseModelID(int iModelId)
        {
            switch (iModelId)
            {
                case 0x46180600:
                    return EModelId.F6150;

                case 0x46180641:
                    return EModelId.F6150A;

                case 0x46180642:
                    return EModelId.F6150B;

                case 0x46180643:
                    return EModelId.F6150C;

                case 0x46180653:
                    return EModelId.F6150S;

                case 0x46189C00:
                    return EModelId.F6300;

                case 0x4618CE00:
                    return EModelId.F6350;

                default:
                    return EModelId.Unknown;
            }
        }

        /// <summary>
        /// Splits the word into bytes 2, 1 and 0. With the F6835 capability or a byte 2 of 3 or
        /// more, the result is a build number byte2*256 + byte1 and FirmwareVersion is null:
        /// 0x00040A05 gives 1034. Otherwise 0x00020103 gives Version 2.1.3 and FirmwareBuild 0.
        /// </summary>
        private void ParseFirmwareVersion(int iFirmwareVersion)
        {
            if (HasCapability(EHardwareOptions.F6835) || (iFirmwareVersion & 0xFF0000) >> 16 >= 3)
            {
                FirmwareBuild = ((iFirmwareVersion & 0xFF0000) >> 16)*256 + ((iFirmwareVersion & 0xFF00) >> 8);
                FirmwareVersion = null;
            }
            else
            {
                int iMajorVersion = (iFirmwareVersion & 0xff0000) >> 16;
                int iMinorVersion = (iFirmwareVersion & 0xff00) >> 8;
                int iBuild = (iFirmwareVersion & 0xff);

                FirmwareVersion = new System.Version(iMajorVersion, iMinorVersion, iBuild);
                FirmwareBuild = 0;
            }
        }

        #endregion


        /// <summary>
        /// Prefers a nonzero build number, then the three-part version, and returns an empty string
        /// when neither is set.
        /// </summary>
        public string FirmwareVersionString
        {
            get
            {
                if (FirmwareBuild != 0)
                    return FirmwareBuild.ToString();

                if (FirmwareVersion != null)
                    return FirmwareVersion.ToString(3);

                return string.Empty;
            }
        }

        /// <summary>
        /// True when any bit of the argument is set in Capability, so several flags test for at
        /// least one; zero always gives false.
        /// </summary>
        public bool HasCapability(EHardwareOptions eHardwareOptions)
        {
            return ((Capability & eHardwareOptions) != 0);
        }
    }

    public class ReadHardwarePresentExtended : ReadHardwarePresent
    {
        /// <summary>
        /// Indicates whether the voltage ranges will include
        /// voltage ranges that extend to 1000/2000V
        /// </summary>
        public int F6005Option;

        /// <summary>
        /// Marketing Identifier from the firmware, same as GetMarketingIdentifier
        /// </summary>
        public string FirmwareMktId;

        public string FirmwareVersionRev;

        public string FirmwareVersionDate;

        public string FullModelId;

        protected override void DeserializeResponse(ByteSerializer oSerializer)
        {
            base.DeserializeResponse(oSerializer);

            F6005Option = oSerializer.ByteDeserializeInt("F6005Option");
            FirmwareMktId = oSerializer.ByteDeserializeString("FirmwareMktId", 16);
            FirmwareVersionRev = oSerializer.ByteDeserializeString("FirmwareVersionRev", 8);
            FirmwareVersionDate = oSerializer.ByteDeserializeString("FirmwareVersionDate", 8);
            FullModelId = oSerializer.ByteDeserializeString("FullModelID", 16);
            oSerializer.ByteDeserializeByteArray("Reserved", 16);

            // Overwrites whatever the base parse set, including null, with the parsed marketing
            // version, or 0.0.0 when it has no trailing version; FirmwareBuild is untouched, so
            // FirmwareVersionString still prefers a nonzero build.
            FirmwareVersion = GetMarketingIdentifier.ParseMarketingIdentifier(FirmwareMktId);
        }

        /// <summary>
        /// Exposes the protected parse so ReadHardwarePresentWithSlave can decode two consecutive
        /// blocks from one serializer.
        /// </summary>
        internal void ParseInfo(ByteSerializer oSerializer)
        {
            DeserializeResponse(oSerializer);
        }
    }

}
