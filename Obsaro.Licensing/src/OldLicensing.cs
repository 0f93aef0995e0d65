/*
 * Loads one process-wide license through CryptoLicensing and derives static state from it: a
 * feature bit mask, an expiration text and a day count. Load must run first, because it creates
 * the license object and stores the validation key and path that the License setter and
 * LicenseValid reuse. The setter saves a checked code and then calls Load again, so the derived
 * values match the new code.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.ComponentModel;
using LogicNP.CryptoLicensing;
using Obsaro.Licensing.LocalizedStrings;
using Obsaro.Licensing.Util;

namespace Obsaro.Licensing
{
    public class OldLicensing
	{
		private OldLicensing() {}
		
		public static int		Features			{get;private set;}
		public static string	ExpirationText		{get;private set;}
		public static int		DaysLeft			{get;private set;}
		public static string   EditionShortText    {get;set;}
		public static string   EditionLongText     {get;set;}
        
		private static string m_sValidationKey = string.Empty;
        private static string m_sLicensePath = string.Empty;

        //---------------------------------------------------------------------------------------
		public static string License
		{
			get { return m_oLicense != null ? m_oLicense.LicenseCode : ""; }
			set 
			{
				// The new code is checked on a separate license object before it replaces the
				// stored one. m_oLicense must already exist here, so Load has to have run before
				// this setter is used.
				if (LicenseValid(value))
				{
					m_oLicense.LicenseCode = value;
					m_oLicense.Save();
					Load(m_sValidationKey, m_sLicensePath);
				}
				else
				{
					throw new ArgumentException("", value);
				}
			}
		}

		/// <summary>
		/// Load CryptoLicensing object
		/// </summary>
		/// <param name="sValidationKey"></param>
		/// <param name="sLicensePath"></param>
		/// <returns></returns>
		public static bool Load(string sValidationKey, string sLicensePath )
		{
		   	m_sValidationKey	= sValidationKey;
            m_sLicensePath      = sLicensePath;

			// Derived values are reset first, so an invalid or missing license never keeps
			// features or days from an earlier load.
			Features			= 0;
			ExpirationText		= string.Empty;
			DaysLeft			= 0;

			m_oLicense			= new CryptoLicense(LicenseStorageMode.ToFile, sLicensePath, sValidationKey);

			if (File.Exists(sLicensePath))
				m_oLicense.Load();
			
			bool bValid = m_oLicense.Status == LicenseStatus.Valid;

			// Valid if found in the common user directory
			if (!bValid)
			{
				// FileStoragePath is restored after this load, so a later Save from the License
				// setter writes back to sLicensePath.
				m_oLicense.FileStoragePath = null;
				m_oLicense.Load();
				m_oLicense.FileStoragePath = sLicensePath;
				bValid = m_oLicense.Status == LicenseStatus.Valid;
			}

			// Neither local nor common data license file was found
			if (!bValid && !File.Exists(sLicensePath))
				return false;

			// Locate max license features if still valid
            if (bValid)
			{
				// Feature i sets bit i-1. For example, features 1 and 3 give binary 101, which is
				// 5. With MAX_FEATURES at 10, only the low ten bits can be set.
				for (int i = 1; i <= MAX_FEATURES; i++)
				{
					if (m_oLicense.IsFeaturePresentEx(i))
						Features |= (1 << (i - 1));      
				}
			}

			DateTime	oDateExpires			= m_oLicense.DateExpires;
			short		oRemainingUsageDays		= m_oLicense.RemainingUsageDays;
            // DateTime.MinValue and MaxValue count as no expiration date, and short.MaxValue
            // counts as no usage-day limit.
            bool bHasExpirationDate			= 
					oDateExpires < DateTime.MaxValue &&
					oDateExpires > DateTime.MinValue;
			bool bHasRemainingUsageDays		= 
				oRemainingUsageDays < short.MaxValue;

			if (!bValid)
			{
				ExpirationText	= SR.InvalidLicense;
				DaysLeft		= 0;
			}
			else if (bHasExpirationDate)
			{
				ExpirationText	= SR.Expires(oDateExpires.ToString(
												DateHelper.GetDateFormat(ETimestampFormat.DateOnly)));

				// The int cast truncates. A date five days from today gives 5, and a past date
				// gives a negative count.
				TimeSpan oTimeSpan	= oDateExpires - System.DateTime.Now.Date;
				DaysLeft			= (int) oTimeSpan.TotalDays;
			}
			else if (bHasRemainingUsageDays)
			{
				ExpirationText	= SR.Evaluation(oRemainingUsageDays);
				DaysLeft		= oRemainingUsageDays;
			}
			else
			{
				ExpirationText	= string.Empty;
				// int.MaxValue marks a license with neither an expiry date nor a usage-day limit.
				DaysLeft		= int.MaxValue;
			}

			// If an invalid license file exists, ExpirationText is still set and the method
			// returns false.
			return m_oLicense.Status == LicenseStatus.Valid;
		}

		/// <summary>
		/// Check license string validity
		/// </summary>
		/// <param name="sLicense"></param>
		/// <returns></returns>
		public static bool LicenseValid(string sLicense)
		{
			try
			{
				// A malformed code that makes construction throw ends in the catch below and
				// yields false.
				CryptoLicense l = new CryptoLicense(sLicense, m_sValidationKey);
                return l != null && l.Status == LicenseStatus.Valid;
			}
			catch (Exception oEx)
			{
				Debug.WriteLine(oEx.ToString());
                return false;
			}
		}

        const int MAX_FEATURES = 10;
        static CryptoLicense m_oLicense;
	}
}
