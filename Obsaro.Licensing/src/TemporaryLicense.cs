using System;
using System.Text;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;

namespace Obsaro.Licensing
{
	public class TemporaryLicense
	{
		public enum Product
		{
			Unknown				= 0
			, EVROVIA					= 1000000
			, ProtectionSuite		= 2000000
			, P61850Test			= 3000000
			, F6MultiAmpConfig		= 4000000
			, F6Test				= 5000000
		};
		public enum Edition_EVROVIA
		{
			Professional
			, Basic
		};
		public enum Edition_F6MultiAmpConfig
		{
			Professional
		};
		public enum Edition_F6Test
		{
			Professional
		};
		public enum Edition_P61850Test
		{
			Basic, Professional
		};
		public enum Edition_ProtectionSuite	// PLEASE DO NOT RENUMBER - Particularly the default
		{
			Administrator,		//		=0
			Electrician,		//		=1
			Professional,		//		=2
			Calibration,		//		=3
			Developer,			//		=4
			Inspector,			//		=5
			FieldTest,			//		=6
			Supervisor,			//		=7
			Basic,				//		=8
			ControlPanel,		//		=9
			OfficeEdition,		//		=10
			Everything,			//		=11
			Executive,			//		=12
			Enterprise,			//		=13
			AdministratorEnterprise	//	=14
			//
			// The following maintains compatibility with the "edition number field" in the license key.
			//
			, Enterprise_Administrator		= 50
			, Enterprise_Electrician		= 51
			, Enterprise_Professional		= 52
			, Enterprise_Calibration		= 53
			, Enterprise_Developer			= 54
			, Enterprise_Inspector			= 55
			, Enterprise_FieldTest			= 56
			, Enterprise_Supervisor			= 57
			, Enterprise_Basic				= 58
			, Enterprise_ControlPanel		= 59
			, Enterprise_Everything			= 61
			, Enterprise_Executive			= 62
		};
		public enum ProtectionSuite_Addons
		{
			PowerBase7				= (1 << 8),
			PowerBaseLite			= (1 << 9),
			ObsaroDeveloper			= (1 << 10),	// Do *not* change
			DynamicF6TesT			= (1 << 11)		// Do *not* change
		};
		// Feature flags of a temporary licence: one per licence feature number, 0 to 2040.
		public const int MAX_FEATURES				= NewLicensing.MAX_LICENSE_FEATURES + 1;
		public const int FeatureBit_Professional	= 1;
		public const int FeatureBit_Basic			= 2;

		#region Licensing Implementation Methods
		/// <summary>
		/// Generates temporary license key from the specified date
		/// </summary>
		/// <param name="oMonDayYear">Date from which to calculate the temporary license key</param>
		/// <param name="iProductDefinition">Product code</param>
		/// <returns>Temporary license key</returns>
		public static string GenerateTemporaryLicenseKey(DateTime oMonDayYear, int iProductDefinition)
		{
			oMonDayYear = oMonDayYear.AddDays(s_iTemporaryLicenseKeyLength);
            return CreateTemporaryLicenseKeyCode(oMonDayYear, iProductDefinition);
		}
		
		/// <summary>
		/// Generate a temporary key code from the date/time and product desired
		/// </summary>
		/// <param name="oDateTime"></param>
		/// <param name="iProductDefinition"></param>
		/// <returns></returns>
		private static string CreateTemporaryLicenseKeyCode(DateTime oDateTime, int iProductDefinition)
		{
			string sTemporaryLicenseKeyCode	= string.Empty;

			long lBaseFive					= 60466176;		// 36^5
			long lMultiplier				= 97;			// multiplying constant for increasing randomization
			// Create an integer from the Julian date and the product definition
			long lYmd						= ((long) ToJulianDate(oDateTime) + iProductDefinition) * lMultiplier;
			long lDividend					= long.Parse(new string(
				lYmd.ToString().ToCharArray().Reverse().ToArray()));	// Reverse character order
			long lModulus;
			// The result must be at least 1679616 (36^4) to avoid leading zeros once converted to Base36.
			lModulus						= lDividend;
			lDividend						= lDividend / lBaseFive;
			lModulus						= lModulus - (lDividend * lBaseFive);
			lModulus						+= 1679616;
			// Convert to string representation.
			sTemporaryLicenseKeyCode			= ConvertToBase36(lModulus);

			// 6-character strings should have the leading character removed
			if (sTemporaryLicenseKeyCode.Length == TemporaryLicense.s_iTemporaryLicenseKeyLength + 1)
				sTemporaryLicenseKeyCode		= sTemporaryLicenseKeyCode.Substring(1);

			return sTemporaryLicenseKeyCode;
		}

		/// <summary>
		/// Converts the lead/trail removed dividend into Base36 characters.
		/// </summary>
		/// <param name="lDividend">Dividend to convert to Base36</param>
		/// <returns></returns>
		private static string ConvertToBase36(long lDividend)
		{
			int iBase						= 36;
			StringBuilder sb				= new StringBuilder();
			var oCharStack					= new List<Char>();
			long lQuotient;
			
			while (lDividend > 0)
			{
				lQuotient					= (lDividend / iBase);
				long lModulus				= (lDividend - (lQuotient * iBase));
				char cValue					= lModulus < 10
													? (char)('0' + lModulus)
													: (char)('A' + (lModulus - 10));
				oCharStack.Add(cValue);
				lDividend					= lQuotient;
			} 
			
			oCharStack.Reverse();
			
			foreach (char chr in oCharStack)
			{
				sb.Append(chr);
			}

			sb	= sb.Replace('0', '8').Replace('O', 'N');

			return sb.ToString();
		}
		/// <summary>
		/// Converts the date to Required Julian format which is different from the Julian date
		/// </summary>
		/// <param name="date">Date to convert to the Required Julian format</param>
		/// <returns>Julian date</returns>
		public static double ToJulianDate(DateTime date)
		{
			return date.ToOADate() + 2415018.5;
		}
		#endregion

		/// <summary>
		/// Enumerate all possible temporary license key product codes for the specified edition/version
		/// </summary>
		/// <param name="eProduct"></param>
		/// <param name="iMajorVersion"></param>
		/// <param name="iMinorVersion"></param>
		/// <returns></returns>
		public static List<int> GetTemporaryKeyProductCodeDefinitions(Product eProduct, int iMajorVersion, int iMinorVersion)
		{
			var cProductCodes = new List<int>();
			Type eEditionEnumType;
			switch (eProduct)
			{
				case Product.EVROVIA:
					eEditionEnumType = typeof(Obsaro.Licensing.TemporaryLicense.Edition_EVROVIA);
					break;
				case Product.F6MultiAmpConfig:
					eEditionEnumType = typeof(Obsaro.Licensing.TemporaryLicense.Edition_F6MultiAmpConfig);
					break;
				case Product.F6Test:
					eEditionEnumType = typeof(Obsaro.Licensing.TemporaryLicense.Edition_F6Test);
					break;
				case Product.P61850Test:
					eEditionEnumType = typeof(Obsaro.Licensing.TemporaryLicense.Edition_P61850Test);
					break;
				case Product.ProtectionSuite:
					eEditionEnumType = typeof(Obsaro.Licensing.TemporaryLicense.Edition_ProtectionSuite);
					break;
				default:
					return cProductCodes;
			}

			foreach (int iType in Enum.GetValues(eEditionEnumType))
			{
				if (eProduct != Product.ProtectionSuite)
				{
					int iProductCode	= ProductDefinition(eProduct, iMajorVersion, iMinorVersion, iType);
					cProductCodes.Add(iProductCode);
				}
				else
				{
                    // Create a full enumeration of all combinations of add-ons for every protection suite edition
					int iAddOns			= Enum.GetValues(typeof(ProtectionSuite_Addons)).Length;
					int iCombinations	= iAddOns * iAddOns;

					int iPowerBase7		= ((int[]) Enum.GetValues(typeof(ProtectionSuite_Addons)))[0];

					for (int iAddOnCombinations = 0; iAddOnCombinations < iCombinations; iAddOnCombinations++)
					{
                        // Add the Edition number with add-ons.
						int iEdition	= iType | ((iAddOnCombinations * iPowerBase7));
						int iProductCode = ProductDefinition(eProduct, iMajorVersion, iMinorVersion, iEdition);
						cProductCodes.Add(iProductCode);
					}
				}
			}

			return cProductCodes;
		}

		/// <summary>
		/// Creates an integer used to evaluate the temporary license key
		/// </summary>
		/// <param name="eProduct"></param>
		/// <param name="iMajorVersion"></param>
		/// <param name="iMinorVersion"></param>
		/// <param name="iEdition"></param>
		/// <returns></returns>
		public static int ProductDefinition(
			Product	eProduct
			, int	iMajorVersion
			, int	iMinorVersion
			, int	iEdition
			)
		{
			return	(int)eProduct
					+ (iEdition * 10000)
					+ (iMinorVersion * 100)
					+ iMajorVersion;
		}

        /// <summary>
        /// Returns the edition based on product type and stored product code definitions.
        /// </summary>
        /// <param name="eProduct">Licensed product</param>
        /// <param name="iTemporaryLicenseProductDefinition">Integer representation of all product data</param>
        /// <returns></returns>
        public static int GetEdition(Product eProduct, int iTemporaryLicenseProductDefinition)
        {
            // Edition = ( (ProductDefinition - eProduct) / 10000)
            int iEdition = (iTemporaryLicenseProductDefinition - (int)eProduct) / 10000;

            if (eProduct == Product.ProtectionSuite)
            {
                // Remove add-ons from the edition
                int iAddOnMask = ~GetProductAddOnMask(typeof(TemporaryLicense.ProtectionSuite_Addons));
                iEdition &= iAddOnMask;
            }

            return iEdition;
        }

        /// <summary>
        /// Returns the add-ons based on product type and stored product code definitions.
        /// </summary>
        /// <param name="eProductAddOnType">Add-on type</param>
        /// <param name="iTemporaryLicenseProductDefinition">Integer representation of all product data</param>
        /// <returns></returns>
        public static int GetProductAddOns(Type eProductAddOnType, int iTemporaryLicenseProductDefinition)
        {
            int iAddOnMask = GetProductAddOnMask(eProductAddOnType);

            return iTemporaryLicenseProductDefinition & iAddOnMask;
        }

        public static int GetProductAddOnMask(Type eProductAddOnType)
        {
            int iAddOnMask = 0;
            foreach (int iAddOn in Enum.GetValues(eProductAddOnType))
            {
                iAddOnMask |= iAddOn;
            }

            return iAddOnMask;
        }
		#region Member Variables and Constructors (2)
        private string m_sTemporaryLicenseKey = string.Empty;
		private List<int>	m_cProductDefinitions = new List<int>();
				
		public TemporaryLicense(Product eProduct, int iMajorVersion, int iMinorVersion)
        {
            m_cProductDefinitions = GetTemporaryKeyProductCodeDefinitions(eProduct, iMajorVersion, iMinorVersion);
        }
        #endregion

		#region Member Properties (3)

		public string TemporaryLicenseKey	
		{
			get { return m_sTemporaryLicenseKey; }
			set 
			{
				m_sTemporaryLicenseKey	= value.Trim().ToUpper(System.Globalization.CultureInfo.InvariantCulture);
				NumDaysRemaining		= EvaluateTemporaryLicenseKey();
			}
		}

		[Browsable(false)]
		public int NumDaysRemaining	
		{
			get { return m_iNumDaysRemaining; }
			set { m_iNumDaysRemaining = value; }
		}
		
		[Browsable(false)]
		public int TemporaryLicenseProductDefinition { get { return m_iTemporaryLicenseProductDefinition; } set { m_iTemporaryLicenseProductDefinition = value; } }
		#endregion
		#region Member Methods (5)
		/// <summary>
		/// Determine if the user input license key has the correct format (letters/digits and length)
		/// </summary>
		/// <returns></returns>
		public bool IsValidTemporaryLicenseKeyFormat()
		{
			if (TemporaryLicenseKey.Length != TemporaryLicense.s_iTemporaryLicenseKeyLength)
				return false;

			foreach (char chr in TemporaryLicenseKey)
			{
				if ((chr >= '0') && (chr <= '9'))
					continue;
				else if ((chr >= 'A') && (chr <= 'Z'))
					continue;
				else
					return false;
			}
			
			return true;
		}
		
		/// <summary>
		/// Evaluate the TemporaryLicenseKey and return the NumDaysRemaining
		/// </summary>
		/// <returns></returns>
		private int EvaluateTemporaryLicenseKey() 
		{
			this.TemporaryLicenseProductDefinition = 0;

			foreach (int iProductDefinition in m_cProductDefinitions)
			{
                DateTime oTest = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);

                for (int i = 0; i <= s_iMaximumTemporaryLicenseDays; i++)
                {
                    // Does the key code match the expiry date?
                    string sTemporaryLicenseKeyCode = CreateTemporaryLicenseKeyCode(oTest, iProductDefinition);
                    if (sTemporaryLicenseKeyCode.Equals(this.TemporaryLicenseKey))
                    {
                        // Record the license product definition integer for later use
                        this.TemporaryLicenseProductDefinition = iProductDefinition;
                        return i;
                    }

                    oTest = oTest.AddDays(1);

                }
			}

            return 0;	// If we made it this far, key not found.
		}
		#endregion

		private int m_iNumDaysRemaining;
		private int m_iTemporaryLicenseProductDefinition;
		public const int s_iTemporaryLicenseKeyLength	= 5;
		public const int s_iMaximumTemporaryLicenseDays = 5;
	}
}
