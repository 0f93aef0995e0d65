using System;
using Obsaro.Util;

namespace Obsaro.F6.Protocol
{
	///<summary>
	/// Gets the marketing identifier that was programmed into the firmware.
	///</summary>
	public class GetMarketingIdentifier : F6ProtocolBase
	{
		public string MarketingIdentifier;

        protected override EF6CommandNumber CommandNumber
        {
            get { return EF6CommandNumber.GetMarketingIdentifier; }
        }

        /// <summary>
        /// Returns true for this command only, since its response is the 128-byte identifier
        /// string.
        /// </summary>
        protected override bool HasExtraResponseBytes
        {
            get
            {
                return true;
            }
        }

		protected override void DeserializeResponse(ByteSerializer oSerializer)
		{
			MarketingIdentifier = oSerializer.ByteDeserializeString("MarketingIdentifier", 128);
		}

		public Version FWVersion
		{
			get
			{
				return ParseMarketingIdentifier(MarketingIdentifier);
			}
		}

		/// <summary>
		/// Keeps the trailing run of digits and dots after the last other character. "FW 4.25"
		/// gives "4.25", which becomes Version 4.25. An empty, unparsable or all-text string yields
		/// 0.0.0; a null string throws at Trim.
		/// </summary>
		internal static Version ParseMarketingIdentifier(string sMktId)
		{
			sMktId = sMktId.Trim();

			// Work backwards from the end of the string, removing any
			// characters that are not numeric or part of a version number
			for (int iIndex = sMktId.Length - 1; iIndex >= 0; iIndex--)
			{
				if (!Char.IsDigit(sMktId[iIndex]) && 
                    sMktId[iIndex] != '.')
				{
					sMktId = sMktId.Substring(iIndex + 1);
					break;
				}
			}
			Version oVersion;

			// Version.TryParse rejects a lone number such as "4", which then also falls back to
			// 0.0.0.
			if (string.IsNullOrEmpty(sMktId) ||
				!Version.TryParse(sMktId, out oVersion))
			{
				return new Version(0, 0, 0);
			}
			return oVersion;
		}
	}
}
