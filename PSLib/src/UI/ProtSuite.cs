/*
 * Starts the Protection Suite desktop application and works out which product edition it runs as.
 * Each edition property combines a bit of F6LicenseHelper.Features with a flag on the command
 * line. Start checks pre-release expiry or the licence and fixes Features. It then either shows
 * the start dialog (the meatball) or opens a main form directly for a .psx file, a .pscx file, the
 * Control Panel flag or converter mode. Main forms are built by CreateNewPSMainForm and kept by
 * the ApplicationStarter, which runs the message loop. One instance, created by the static
 * initializer, holds the starter, the meatball and the user name, so Start must run before any
 * form is created or looked up.
 */
using System;
using System.Globalization;
using System.Threading;
using log4net;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using Microsoft.Win32;

using Obsaro.F6.IO;
using Obsaro.F6.Model;
using Obsaro.F6.Preferences;
using Obsaro.F6.UI;
using Obsaro.F6.Util;
using Obsaro.FormulaEngine;
using Obsaro.IO;
using Obsaro.Reporting.Services;
using Obsaro.Startup;
using Obsaro.UI;
using Obsaro.UI.Grid;
using Obsaro.UI.Shared;
using Obsaro.Util;

using Obsaro.PSLib.LocalizedStrings;
using Obsaro.PSLib.Util;



namespace Obsaro.PSLib.UI
{
	/// <summary>
	/// This class is the entry point for the PSLib applicaton.
	/// </summary>
	public class ProtSuite : ILocalizedStringProvider, IStartupFormManager
	{
		#region Private and Static Fields
		/// <summary>
		/// Mask value 1527 is 0x5F7, which is bits 1,2,4,16,32,64,128,256 and 1024; bit 8 (BELRAVEL) and
		/// bit 512 (Basic) are clear.
		/// </summary>
		private const int
			ALL_OPTIONS_MASK = 1527; // b101,1111,0111
		#region Command-line flags
		/// <summary>
		/// IsDeveloperProduct matches the developer argument against the command line as typed, so
		/// it is case-sensitive. EnableNewTestWizard matches the wizard flag against the
		/// upper-cased command line, and since the constant is already upper case, that flag works
		/// in any case.
		/// </summary>
		private static string
			DEVELOPER_CMDLINE_ARG		= "-DobL4.2.xDEVR",
			ENABLE_NEW_WIZARD			= "-ENABLENEWTESTWIZARD";
		#endregion
		#region Locale Keys
		/// <summary>
		/// Value names under Application.UserAppDataRegistry that SetupLocale reads and writes. One
		/// stores whether the language dialog is skipped at startup; the other stores the chosen
		/// culture name.
		/// </summary>
		public static string
			SUPPRESS_LANGUAGE_DIALOG_KEY= @"SuppressLanguageDialog",
			LANGUAGE_CULTURE_KEY		= @"LanguageCulture";
		#endregion

		/// <summary>
		/// Static field initializers run in textual order before the static constructor body. So
		/// this instance, and its constructor's numeric settings, exist before
		/// F6Dispatcher.InitializeApp runs on the next field.
		/// </summary>
		private static ProtSuite		s_oThisInstance				= new ProtSuite();

		/// <summary>
		/// Shared by every main form in the process. SavePreferences writes it to the registry, and
		/// the meatball and exit-confirmation code read and update its flags.
		/// </summary>
		private static SessionF6Preferences
										s_oSessionF6Preferences		= F6Dispatcher.InitializeApp();

		/// <summary>
		/// Created in Start and owns every open form. CreateNewPSMainForm and the Find methods use
		/// it without a null check, so they need Start to have run first.
		/// </summary>
		private ApplicationStarter		m_oStarter;
		/// <summary>
		/// Built lazily by the first ShowMeatball call and then reused for later showings, so its
		/// buttons reflect the edition at that first call.
		/// </summary>
		private ObsaroMeatball			m_oMeatball;
		/// <summary>
		/// Starts as the Windows login name and is replaced by the name typed into the meatball,
		/// except in BELRAVEL editions, which hide that field.
		/// </summary>
		private string					m_sUserName					= Environment.UserName;
		#endregion

		#region Private Constants
		/// <summary>
		/// Slots 0 to 2 hold the edition-specific start choices and slot 3 holds the Exit button;
		/// the three arrays below are indexed in parallel.
		/// </summary>
		private const int				nButtons					= 4;
		#endregion

		#region Private Static Fields
		/// <summary>
		/// Read only by SupportsPWeb here; when true it enables Protection Web regardless of
		/// edition.
		/// </summary>
		private static bool				s_bIsDebug					= false;

		/// <summary>
		/// Boxed EMeatballChoice values filled by SetMeatballParams. Slot 3 gets only a label and
		/// tooltip, so its choice stays null.
		/// </summary>
		private object[]				m_aoButtonChoices			= new object[nButtons];
		private string[]				m_asButtonLabels			= new string[nButtons];
		private string[]				m_asButtonTootips			= new string[nButtons];
		#endregion

		#region Properties
		/// <summary>
		/// Singleton instance for global access.
		/// </summary>
		public static ProtSuite SingletonInstance
		{
			// The instance is created during type initialization, so this never returns null.
			get { return s_oThisInstance; }
		}

		/// <summary>
		/// Singleton preferences for all app instances.
		/// </summary>
		public static SessionF6Preferences SessionF6Preferences
		{
			// Holds whatever F6Dispatcher.InitializeApp returned when the type was first used.
			get { return s_oSessionF6Preferences; }
		}

		/// <summary>
		/// Holds username from Meatball dialog if not BELRAVEL product.
		/// </summary>
		public static string UserName
		{
			// Static accessors for the singleton's field, so code outside this class can read or
			// override the session user name.
			get { return s_oThisInstance.m_sUserName; }
			set { s_oThisInstance.m_sUserName = value; }
		}

		/// <summary>
		/// Gets/sets a flag indicating whether PSLib is instantiated in Converter mode.
		/// </summary>
		public static bool
			IsBulkDbConverter			{ get; set; }

		/// <summary>
		/// Property to return whether the current application license includes Calibration Product product.
		/// </summary>
		public static bool IsCalibrationProduct
		{
			// True for licence bit 4 or for "-CALIBRATION" anywhere in the command line, in any
			// case. Like the other flags this is a substring test, so a longer argument starting
			// with the flag also matches.
			get { return ((F6LicenseHelper.Features & 4) > 0) || Environment.CommandLine.ToUpper().Contains("-CALIBRATION"); }
		}

		/// <summary>
		/// Property to return whether the current application license includes BELRAVEL product.
		/// </summary>
		public static bool IsBELRAVELProduct
		{
			// Substring match on the upper-cased command line, so any argument containing "-BELRAVEL"
			// enables this edition, as it does for the other "-X" flags.
			get { return ((F6LicenseHelper.Features & 8) > 0) || Environment.CommandLine.ToUpper().Contains("-BELRAVEL"); }
		}

		/// <summary>
		/// Property to return whether the current application license includes Field Test product.
		/// </summary>
		public static bool IsFieldTestProduct
		{
			// Bit 16 or any argument containing "-FIELD", for example "-FIELDTEST" as well as
			// "-FIELD".
			get { return ((F6LicenseHelper.Features & 16) > 0) || Environment.CommandLine.ToUpper().Contains("-FIELD"); }
		}

		/// <summary>
		/// Property to return whether the current application license includes Electrician product.
		/// </summary>
		public static bool IsElectricianProduct
		{
			// Bit 32 or "-ELECTRICIAN". This edition also changes the first document created from
			// the meatball to a station battery instead of a relay.
			get { return ((F6LicenseHelper.Features & 32) > 0) || Environment.CommandLine.ToUpper().Contains("-ELECTRICIAN"); }
		}

		/// <summary>
		/// Property to return whether the current application license includes Inspector product.
		/// </summary>
		public static bool IsInspectorProduct
		{
			// Bit 64 or "-INSPECTOR".
			get { return ((F6LicenseHelper.Features & 64) > 0) || Environment.CommandLine.ToUpper().Contains("-INSPECTOR"); }
		}

		/// <summary>
		/// Property to return whether the current application license includes Supervisor product.
		/// </summary>
		public static bool IsSupervisorProduct
		{
			// Bit 256 or "-SUPERVISOR".
			get { return ((F6LicenseHelper.Features & 256) > 0) || Environment.CommandLine.ToUpper().Contains("-SUPERVISOR"); }
		}

		/// <summary>
		/// Property to return whether the current application license includes the Basic product.
		/// </summary>
		public static bool IsBasicProduct
		{
			// Bit 512 or "-BASIC". Basic alone is what RestrictFiles uses to limit file behaviour.
			get { return ((F6LicenseHelper.Features & 512) > 0) || Environment.CommandLine.ToUpper().Contains("-BASIC"); }
		}

		/// <summary>
		/// Property to return whether the current application license includes the Professional product.
		/// </summary>
		public static bool IsProfessionalProduct
		{
			// The -PRO flag is ignored when BELRAVEL is active. The test is a substring match, so
			// "-PRO" also matches inside "-PROFESSIONAL" and any other argument that starts with
			// it.
			get { return ((F6LicenseHelper.Features & 1) > 0) || (Environment.CommandLine.ToUpper().Contains("-PRO") && !IsBELRAVELProduct); }
		}

		/// <summary>
		/// Property to return whether the current application license includes the Office product.
		/// </summary>
		public static bool IsOfficeProduct
		{
			// Bit 1024, or "-OFFICE" when BELRAVEL is not active. As with -PRO, the flag is
			// ignored for BELRAVEL, but a licence bit still counts.
			get { return ((F6LicenseHelper.Features & 1024) > 0) || (Environment.CommandLine.ToUpper().Contains("-OFFICE") && !IsBELRAVELProduct); }
		}

		/// <summary>
		/// Gets a Boolean indicating whether the current instantiation is the Developer Product.
		/// </summary>
		public static bool IsDeveloperProduct
		{
			// Bit 128, or the developer argument typed with exactly the same case, because this
			// test skips ToUpper.
			get { return ((F6LicenseHelper.Features & 128) > 0) || Environment.CommandLine.Contains(DEVELOPER_CMDLINE_ARG); }
		}

		/// <summary>
		/// Gets a Boolean indicating whether the New Test Wizard is enabled.
		/// </summary>
		public static bool EnableNewTestWizard
		{
			// There is no licence bit for this; only the command-line flag turns it on. It also
			// forces the Wizard button to stay on the meatball.
			get { return Environment.CommandLine.ToUpper().Contains(ENABLE_NEW_WIZARD); }
		}

		/// <summary>
		/// Gets a Boolean indicating whether the current instance is an Admin Product.
		/// </summary>
		public static bool IsAdminProduct
		{
			// Licence bit 2 always makes this Admin. The flag path below is the only one that
			// depends on other flags.
			get
			{
				// The -ADMIN flag counts unless both BELRAVEL and -PRO are present. For example "-ADMIN
				// -BELRAVEL -PRO" is not Admin through the flag, while "-ADMIN -BELRAVEL" is.
				return ((F6LicenseHelper.Features & 2) > 0)
					|| (Environment.CommandLine.ToUpper().Contains("-ADMIN")
					&& (!IsBELRAVELProduct || !Environment.CommandLine.ToUpper().Contains("-PRO")));
			}
		}

		/// <summary>
		/// Property to return whether the current application license includes the Control Panel product.
		/// The Control Panel product is dedicated to running a kiosk installation.
		/// </summary>
		public static bool IsControlPanelProduct
		{
			// Control Panel is the fallback edition: it is true whenever no other edition bit or
			// flag is set, so a licence whose Features hold only BELRAVEL or Field Test bits still
			// counts as Control Panel.
			get
			{ return (Environment.CommandLine.ToUpper().Contains("-CONTROLPANEL"))
					|| ((!IsDeveloperProduct
					&& !EnableNewTestWizard
					&& !IsBasicProduct
					&& !IsProfessionalProduct
					&& !IsAdminProduct
					&& !IsFieldTestProduct
					&& !IsElectricianProduct
					&& !IsInspectorProduct
					&& !IsSupervisorProduct
					&& !IsCalibrationProduct
					&& !IsOfficeProduct)); }
		}

		/// <summary>
		/// Gets a Boolean indicating whether the file behavior of the instance is restricted.
		/// </summary>
		public static bool RestrictFiles
		{
			// Restricted only when Basic holds and none of the listed higher editions do. For
			// example, Basic plus Electrician is still restricted because Electrician is not in
			// the list, while Basic plus Office is not.
			get
			{ return IsBasicProduct
					&& !IsProfessionalProduct
					&& !IsAdminProduct
					&& !IsSupervisorProduct
					&& !IsDeveloperProduct
					&& !EnableNewTestWizard
					&& !IsOfficeProduct; }
		}

		/// <summary>
		/// Returns whether this PSLib instance has access to Calibration product capability.
		/// </summary>
		public static bool HasCalibrationProductCapability
		{
			// Calibration features are also open to Professional, Admin, Supervisor and Developer.
			// Office, Electrician and Inspector get them only with their own Calibration bit or
			// flag.
			get { return IsCalibrationProduct || IsProfessionalProduct || IsAdminProduct || IsSupervisorProduct || IsDeveloperProduct; }
		}

		/// <summary>
		/// Returns whether the license includes both BELRAVEL and Electrician products.
		/// </summary>
		public static bool IsBelravelElectricianProduct
		{
			// The four combined properties below are each a plain AND of BELRAVEL with another
			// edition. They are true only when both hold, through a licence bit or a flag.
			get { return IsBELRAVELProduct && IsElectricianProduct; }
		}

		/// <summary>
		/// Returns whether the license includes both BELRAVEL and Field Test products.
		/// </summary>
		public static bool IsBelravelFieldTestProduct
		{
			get { return IsBELRAVELProduct && IsFieldTestProduct; }
		}

		/// <summary>
		/// Returns whether the license includes both BELRAVEL and Supervisor products.
		/// </summary>
		public static bool IsBelravelSupervisorProduct
		{
			get { return IsBELRAVELProduct && IsSupervisorProduct; }
		}

		/// <summary>
		/// Returns whether the license includes both BELRAVEL and Admin products.
		/// </summary>
		public static bool IsBelravelAdminProduct
		{
			get { return IsBELRAVELProduct && IsAdminProduct; }
		}

		/// <summary>
		/// Returns whether the license supports Protection Web.
		/// </summary>
		public static bool SupportsPWeb
		{
			// Tied to the debug field or the Developer edition only, not to any licence bit of its
			// own.
			get { return s_bIsDebug || IsDeveloperProduct; }
		}

		/// <summary>
		/// Gets a string representing the product edition.
		/// </summary>
		public static string ProductEditionString
		{
			get
			{
				// Basic is the default, and the first true test in the chain wins. An Electrician
				// plus Admin licence shows Electrician. A Basic-only licence gets past Control
				// Panel, since Basic makes that fallback false, and ends as Basic.
				string sProductEdition = PSLib.LocalizedStrings.SR.ProductEdition_Basic;
				if (ProtSuite.IsElectricianProduct)
				{
					sProductEdition = PSLib.LocalizedStrings.SR.ProductEdition_Electrician;
				}
				else if (ProtSuite.IsInspectorProduct)
				{
					sProductEdition = PSLib.LocalizedStrings.SR.ProductEdition_Inspector;
				}
				else if (ProtSuite.IsAdminProduct)
				{
					sProductEdition = PSLib.LocalizedStrings.SR.ProductEdition_Administrator;
				}
				else if (ProtSuite.IsProfessionalProduct)
				{
					sProductEdition = PSLib.LocalizedStrings.SR.ProductEdition_Professional;
				}
				else if (ProtSuite.IsSupervisorProduct)
				{
					sProductEdition = PSLib.LocalizedStrings.SR.ProductEdition_Supervisor;
				}
				else if (ProtSuite.IsDeveloperProduct)
				{
					sProductEdition = PSLib.LocalizedStrings.SR.ProductEdition_Developer;
				}
				else if (ProtSuite.IsControlPanelProduct)
				{
					sProductEdition = PSLib.LocalizedStrings.SR.ProductEdition_CP;
				}
				else if (ProtSuite.IsCalibrationProduct)
				{
					sProductEdition = PSLib.LocalizedStrings.SR.ProductEdition_Calibration;
				}
				else if (ProtSuite.IsOfficeProduct)
				{
					sProductEdition = PSLib.LocalizedStrings.SR.ProductEdition_Office;
				}
				// Joins the edition name and the localized word for edition with a single space.
				return String.Format("{0} {1}", sProductEdition, PSLib.LocalizedStrings.SR.ProductEdition_Edition);
			}
		}

		public static string ProductFeaturesString
		{
			get
			{
				// Collects the add-on features in a fixed order, each followed by ", ". Editions
				// such as Admin or Professional do not appear here.
				string sFeatures = string.Empty;
				if (ProtSuite.IsCalibrationProduct)
				{
					sFeatures += PSLib.LocalizedStrings.SR.ProductEdition_Calibration + ", ";
				}
				if (ProtSuite.IsBELRAVELProduct)
				{
					sFeatures += PSLib.LocalizedStrings.SR.ProductEdition_BELRAVEL + ", ";
				}
				if (ProtSuite.IsFieldTestProduct)
				{
					sFeatures += PSLib.LocalizedStrings.SR.ProductEdition_FieldTest + ", ";
				}
				if (ProtSuite.IsElectricianProduct)
				{
					sFeatures += PSLib.LocalizedStrings.SR.ProductEdition_Electrician + ", ";
				}
				if (ProtSuite.IsInspectorProduct)
				{
					sFeatures += PSLib.LocalizedStrings.SR.ProductEdition_Inspector + ", ";
				}

				// Drops the trailing ", " left by the last appended item. With Calibration and BELRAVEL
				// the result is "Calibration, BELRAVEL"; with no features it stays empty.
				if (sFeatures.Length > 0)
					return sFeatures.Substring(0, sFeatures.Length - 2);

				return sFeatures;
			}
		}

		#endregion

		#region Constructors
		/// <summary>
		/// Runs once on first use of the type, after the two static field initializers above.
		/// </summary>
		static ProtSuite()
		{
			ReportHelper.RunReportInSubprocess = true;
			// Reports run in a subprocess unless "-REPORTINPROCESS" appears on the command line.
			ReportHelper.RunReportInSubprocess = !Environment.CommandLine.ToUpper().Contains("-REPORTINPROCESS");
			StyledGrid.EnableValidateOnPasteCellText = true;
			// At this point Features may not yet hold the licence, so Start calls this again once
			// Features is set.
			SetLicenseStrings();
		}

		private ProtSuite()
		{
			// MinValue is used as the marker for an empty double or float in numeric conversion.
			// It is set once, when the singleton is built.
			NumericConversion.DoubleEmptyValue = double.MinValue;
			NumericConversion.FloatEmptyValue = float.MinValue;
		}

        /// <summary>
        /// Runs the whole startup. It checks expiry or the licence, sets Features, and publishes
        /// the edition to RelayDescriptor. It then opens the first window and runs the message loop
        /// until the last form closes. It returns early, with no window, if a pre-release build has
        /// expired or the licence check fails.
        /// </summary>
        public void Start()
        {
            // Get the license. If there is none, no need to go on.
            bool bBetaOrAlphaIsLicensed = false;
            bool bIgnorePs4Expiration = Environment.CommandLine.ToUpper().Contains("-IGNOREPS4EXPIRATION");
            // "-FORCELICENSE" skips the pre-release branches. An alpha or beta build then goes
            // through the normal licence check below, like a release build.
            if (!Environment.CommandLine.ToUpper().Contains("-FORCELICENSE"))
            {
                // Beta builds expire 120 days after their compilation time and alpha builds after
                // 60 days. "-IGNOREPS4EXPIRATION" skips only the date check; the build still
                // counts as licensed.
                if (ApplicationAttributesHelper.IsBeta)
                {
                    if (!bIgnorePs4Expiration)
                    {
                        const double transitionDays = 120.0;
                        // The age is measured from the build's compile time to the local clock. A
                        // build compiled 121 days ago exceeds the 120-day limit and stops here.
                        TimeSpan dateDifference = DateTime.Now.Subtract(CompileDateTimeHelper.CompilationDateTime);
                        if (dateDifference > TimeSpan.FromDays(transitionDays))
                        {
                            string s = string.Format("This copy of ProtectionSuite (Beta) has expired\nPlease contact your Obsaro Representative or Application Engineer for a new version\n\nBuild {0}\n", ApplicationAttributesHelper.VersionString);

                            MessageBox.Show(null, s, "Beta Software Expired", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                    }
                    bBetaOrAlphaIsLicensed = true;
                }
                else if (ApplicationAttributesHelper.IsAlpha)
                {
                    if (!bIgnorePs4Expiration)
                    {
                        const double transitionDays = 60.0;
                        TimeSpan dateDifference = DateTime.Now.Subtract(CompileDateTimeHelper.CompilationDateTime);
                        if (dateDifference > TimeSpan.FromDays(transitionDays))
                        {
                            string s = string.Format("This copy of ProtectionSuite (alpha) has expired\nPlease contact Obsaro Engineering for a new version\n\nBuild {0}\n", ApplicationAttributesHelper.VersionString);

                            MessageBox.Show(null, s, "Alpha Software Expired", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                    }
                    bBetaOrAlphaIsLicensed = true;
                }
            }


            // Here the flag is true only for an unexpired alpha or beta build without
            // "-FORCELICENSE".
            if (bBetaOrAlphaIsLicensed)
            {
                // Pre-release builds have no licence file, so one edition bit is made up from the
                // command-line flags. The first match wins in this order, and Professional (bit 1)
                // is the default. Any other flags such as -BELRAVEL still apply through the property
                // checks.
                F6LicenseHelper.Features = IsDeveloperProduct ? 128
                                             : IsBasicProduct ? 512
                                             : IsAdminProduct ? 2
                                             : IsOfficeProduct ? 1024
                                             : IsCalibrationProduct ? 4
                                             : 1;
            }
            else
            {
                // Release builds, and any build run with "-FORCELICENSE", depend on the licence.
                // Without one, Start returns before any splash or form is created.
                bBetaOrAlphaIsLicensed = new ProtectionSuiteLicense().IsApplicationLicensed();
                if (!bBetaOrAlphaIsLicensed)
                {
                    return;
                }
                // The licence's feature word replaces Features wholesale, so every Is...Product
                // property now reflects it.
                F6LicenseHelper.Features = ProtectionSuiteLicense.LicenseFeatures1to32();
            }

            // Recomputes the edition texts now that Features is final; the static constructor's
            // call ran before this.
            SetLicenseStrings();

            DialogResult meatballDialogResult = DialogResult.OK;
            // The splash image is an embedded resource of this assembly. The starter is given this
            // object as its form manager, so it calls back into ShowMeatball, CanClose and
            // PerformExitCleanup.
            Image splash = new Bitmap(typeof(ProtSuite).Assembly.GetManifestResourceStream(@"Obsaro.PSLib.image.AltSplash.jpg"));
            m_oStarter = new ApplicationStarter(splash, this);

            // These statics are set before any main form or relay exists, so every descriptor
            // created afterwards sees the edition settings.
            RelayDescriptor.IsRestrictedFileBehavior = RestrictFiles;
            RelayDescriptor.IsElectricianEdition = IsElectricianProduct;
            RelayDescriptor.IsInspectorEdition = IsInspectorProduct;
            RelayDescriptor.ProductEdition = ProductEditionString;

            // The meatball is skipped whenever any of these four hold: a valid .psx argument, the
            // Control Panel flag, converter mode, or an existing .pscx argument.
            RelayDescriptor oClParam = GetCommandLineFile();
            bool bControlPanel = IsStartCPFlag();
            string sClParamCharFile = GetCommandLineCharacteristicsFile();
            bool commandLineCharacteristicsFile = !string.IsNullOrWhiteSpace(sClParamCharFile);
            if ((oClParam == null) && !bControlPanel && !IsBulkDbConverter && !commandLineCharacteristicsFile)
            {
                // Start with the meatball
                meatballDialogResult = ShowMeatball(false);
            }
            else
            {
                // A null characteristics path is treated as empty by CreateNewPSMainForm, which
                // then applies the default library.
                PSMainForm oMainForm = CreateNewPSMainForm(sClParamCharFile);
                // Control Panel, converter and characteristics-file starts take priority over a
                // .psx file. If both are given, a new relay is created and the file is not opened.
                if (bControlPanel | IsBulkDbConverter | commandLineCharacteristicsFile)
                {
                    oMainForm.PSDispatcher.CreateNewRelay(false);
                }
                else if (oClParam != null)
                {
                    // Opens the .psx without asking, in the merge-for-view mode that EFileOpenType
                    // defines.
                    oMainForm.PSDispatcher.OpenFile(oClParam, EFileOpenType.InitMergeForView, false);
                }
                oMainForm.StartUI();

                if (IsBulkDbConverter)
                {
                    // Converter mode selects the About tab first and then the converter tool tab.
                    oMainForm.FindInnerTabPanelBySelectors(ECysaRoMainTabs.Help, EHelpTab.About, /*bIsTriggered*/true, /*bCheckTestInProgress*/true);
                    oMainForm.FindInnerTabPanelBySelectors(EPSMainTabs.Tools, EToolsTabs.ProtestConverter, /*bIsTriggered*/true);
                }
                else if (bControlPanel)
                {
                    oMainForm.FindInnerTabPanelBySelectors(EPSMainTabs.StandaloneControlPanel, ECommonInnerTabs.Overview, /*bIsTriggered*/true);
                }
                else
                {
                    if (oClParam != null)
                    {
                        // The dispatcher chooses the starting tab from the opened file's
                        // descriptor.
                        oMainForm.PSDispatcher.SelectDefaultTab(oClParam);
                    }
                    else if (commandLineCharacteristicsFile)
                    {
                        oMainForm.FindInnerTabPanelBySelectors(EPSMainTabs.Tools, EToolsTabs.CharacteristicsEditor, true, true);
                    }
                }
            }
            // Closes the splash before the message loop starts. In the meatball path the first
            // form already exists, because the meatball's Closed handler created it.
            m_oStarter.CloseSplash();

            try
            {
                // Only the meatball path can change the result. On Cancel the message loop never
                // starts and Start returns, ending startup.
                if (meatballDialogResult == DialogResult.OK)
                {
                    Application.Run(m_oStarter);
                }
            }
            catch (Exception err)
            {
                // Any exception that escapes the message loop is logged as its message only, at
                // Debug level, to the "Obituary" logger. Start then returns normally.
                ILog oLogger = LogManager.GetLogger("Obituary");
                oLogger.Debug(err.Message);
            }
            
        }
        #endregion

        /// <summary>
        /// Opens a new main form using the default characteristics library.
        /// </summary>
        public PSMainForm CreateNewPSMainForm()
        {
            return this.CreateNewPSMainForm(string.Empty);
        }
        /// <summary>
        /// Creates a main form and registers it with the starter, then opens its characteristics
        /// library and loads the characteristic map. A non-blank argument is used as the library
        /// path as given. Otherwise the method checks whether the bundled default library name has
        /// changed and, if so, offers to drop the saved custom path.
        /// </summary>
        public PSMainForm CreateNewPSMainForm(string sCharacteristicsFile)
        {
            PSMainForm oMainForm = new PSMainForm();
            m_oStarter.AddForm(oMainForm);

            string sCharFile = null;
            if (string.IsNullOrWhiteSpace(sCharacteristicsFile))
            {
                //Checks the session preferences if the default Characteristics file is different than the predefined list. 
                //If it is, confirms whether to use the predefined file or load a new one
                string sCurrCharName = s_oSessionF6Preferences.DefaultCharacteristicsName;
                // Converter mode always uses the fixed 2.09 conversion library name. Other modes
                // use the file name of F6Dispatcher's default path.
                string sNewCharName = IsBulkDbConverter ? @"characteristics_from_2_09.pscx" : Path.GetFileName(F6Dispatcher.DefaultCharacteristicsPath);
                // A stored name that differs from the current default means a newer library is
                // installed. The new name is saved below, so this prompt appears once per change.
                if (sCurrCharName != sNewCharName)
                {
                    string sMessage;
                    // With no custom library saved, the user is only told that a new library
                    // exists.
                    if (string.IsNullOrWhiteSpace(s_oSessionF6Preferences.CharacteristicsPath))
                    {
                        MessageBox.Show(PSLib.LocalizedStrings.SR.ProtSuite_HasNewLib, PSLib.LocalizedStrings.SR.ProtSuite_TitleLibMsg, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        string sCurrentFileName = Path.GetFileName(s_oSessionF6Preferences.CharacteristicsPath);
                        string sCurrentDirectoryName = Path.GetDirectoryName(s_oSessionF6Preferences.CharacteristicsPath);
                        string sNewFileName = Path.GetFileName(sNewCharName);
                        sMessage = PSLib.LocalizedStrings.SR.ProtSuite_LoadNewLib(sCurrentFileName, sCurrentDirectoryName, sNewFileName);
                        // Answering Yes clears the custom path, so the new default library loads.
                        // No keeps the user's library.
                        if (DialogResult.Yes == MessageBox.Show(sMessage, PSLib.LocalizedStrings.SR.ProtSuite_TitleLibMsg, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                        {
                            s_oSessionF6Preferences.CharacteristicsPath = string.Empty;
                        };
                    }
                    s_oSessionF6Preferences.DefaultCharacteristicsName = sNewCharName;
                }

                if (IsBulkDbConverter)
                {
                    // Builds "<exe folder>\defaults\characteristics_from_2_09.pscx" and stores it
                    // as the characteristics path for converter sessions.
                    sCharFile = Path.GetDirectoryName(Application.ExecutablePath);
                    sCharFile = Path.Combine(sCharFile, Path.Combine(@"defaults", Path.GetFileName(@"characteristics_from_2_09.pscx")));
                    F6DescriptorBase.SessionF6Preferences.CharacteristicsPath = sCharFile;
                }
            }
            else
            {
                // Override default file with command line file.
                sCharFile = sCharacteristicsFile;
        }

            // For a default start outside converter mode, sCharFile is still null here, which
            // leaves the choice of file to OpenCharacteristics. On failure an exit is requested
            // and pending messages are pumped. The method still loads the map and returns the
            // form.
            if (!oMainForm.PSDispatcher.OpenCharacteristics(oMainForm, sCharFile))
            {
                Application.Exit();
                Application.DoEvents();
            }
            // The map is read from "defaults\CharacteristicMap.txt" next to the executable, every
            // time a main form is created.
            CharacteristicLibrary.LoadMap(Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), @"defaults\CharacteristicMap.txt"));

            return oMainForm;
        }



        /// <summary>
        /// Finds the first open main form already showing the given package. Paths are compared
        /// ignoring case, and empty forms are skipped. Returns null when none matches.
        /// </summary>
        public PSMainForm FindExistingPSMainForm(IFileDescriptor oFile)
        {
            foreach (Form oForm in m_oStarter.Forms)
            {
                if (oForm is PSMainForm)
                {
                    PSMainForm oPSMain = (PSMainForm)oForm;
                    if (!oPSMain.IsEmpty)
                    {
                        if (String.Compare(oPSMain.PSDispatcher.PackagePath, oFile.FullPath, true) == 0)
                            return oPSMain;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the first main form with no document loaded, or null, so a caller can reuse it
        /// instead of opening another window.
        /// </summary>
        public PSMainForm FindEmptyPSMainForm()
        {
            foreach (Form oForm in m_oStarter.Forms)
            {
                if (oForm is PSMainForm)
                {
                    PSMainForm oPSMain = (PSMainForm)oForm;
                    if (oPSMain.IsEmpty)
                        return oPSMain;
                }
            }
            return null;
        }

        /// <summary>
        /// Pushes a newly used file into the recent-files list of every open main form. Before
        /// Start has created the starter, it does nothing.
        /// </summary>
        public void UpdateAllMRUs(IFileDescriptor oFileDescriptor)
        {
            if (m_oStarter != null)
            {
                foreach (Form oForm in m_oStarter.Forms)
                {
                    if (oForm is PSMainForm)
                        ((PSMainForm)oForm).UpdateMRU(oFileDescriptor);
                }
            }
        }

        /// <summary>
        /// Writes all session preferences to the registry, passing true to SaveAllRegistrySettings.
        /// </summary>
        public void SavePreferences()
        {
            ProtSuite.SessionF6Preferences.SaveAllRegistrySettings(true);
        }

        #region IStartupFormManager Members

        /// <summary>
        /// Looks up a localized string by key for the shared startup code.
        /// </summary>
        public string GetString(string sKey)
        {
            return SR.Keys_SR.GetString(sKey);
        }

        /// <summary>
        /// Shows the meatball and returns its result. With bIsLastFormClosed true, it is shown only
        /// if the ShowMeatballOnLastFormClose preference is on. Converter mode never shows it. Both
        /// cases return Cancel.
        /// </summary>
        public DialogResult ShowMeatball(bool bIsLastFormClosed)
        {
            if (!IsBulkDbConverter && (!bIsLastFormClosed || ProtSuite.SessionF6Preferences.ShowMeatballOnLastFormClose))
            {
                bool bConfirmExit = true;
                // First showing only: the button arrays are filled and the dialog is built with
                // them, so edition changes after this do not rebuild the buttons.
                if (m_oMeatball == null)
                {
                    SetMeatballParams();

                    m_oMeatball = new ObsaroMeatball(m_aoButtonChoices, m_asButtonLabels, m_asButtonTootips,
                                                    "Protection\n   Suite",
                                                    GetVersionText(),
                                                    Obsaro.PSLib.LocalizedStrings.SR.PrefGen_ShowMeatball,
                                                    /*bShowUserID*/ !IsBELRAVELProduct);
                    m_oMeatball.Closed += new EventHandler(meatball_Closed);
                }

                DialogResult eResult;
                // On Cancel with AlwaysConfirmExit on, the first time asks ConfirmExit. If the
                // user declines to exit, the meatball shows again; a second Cancel then returns
                // without asking. For example: Cancel, decline exit, then OK returns OK.
                do
                {
                    m_oMeatball.VersionText = GetVersionText();
                    // When the dialog closes, meatball_Closed runs and, on OK, creates and opens
                    // the first main form.
                    eResult = m_oMeatball.ShowDialog(null);
                    // BELRAVEL editions hide the user ID field, so the Windows user name taken at
                    // startup is kept.
                    if (!IsBELRAVELProduct)
                    {
                        m_sUserName = m_oMeatball.Username;
                    }
                    // The dispatcher gets the user name after every showing, including Cancel.
                    F6Dispatcher.UserName = m_sUserName;
                    if (eResult == DialogResult.Cancel && ProtSuite.SessionF6Preferences.AlwaysConfirmExit)
                    {
                        if (!bConfirmExit)
                        {
                            return eResult;
                        }
                        bConfirmExit = false;
                    }
                    else
                    {
                        return eResult;
                    }
                } while (DialogResult.OK != ConfirmExit());

                return DialogResult.Cancel;
            }

            return DialogResult.Cancel;
        }

        /// <summary>
        /// Asks the user to confirm exiting. The dialog's "always confirm" checkbox is written back
        /// to preferences, whatever the answer. OK means the user confirmed the exit.
        /// </summary>
        private DialogResult ConfirmExit()
        {
            ConfirmExitDialog oExitDialog = new ConfirmExitDialog();
            oExitDialog.AlwaysConfirmExit = ProtSuite.SessionF6Preferences.AlwaysConfirmExit;
            DialogResult eResult = oExitDialog.ShowDialog(m_oStarter.MainForm);
            ProtSuite.SessionF6Preferences.AlwaysConfirmExit = oExitDialog.AlwaysConfirmExit;
            oExitDialog.Dispose();

            return eResult;
        }

        /// <summary>
        /// Confirms only when AlwaysConfirmExit is on and the meatball will not reappear on
        /// last-form close, since the meatball handles confirmation in that case. Returns false
        /// only if the user declines.
        /// </summary>
        public bool CanClose()
        {
            if (ProtSuite.SessionF6Preferences.AlwaysConfirmExit
                && !ProtSuite.SessionF6Preferences.ShowMeatballOnLastFormClose
                && (DialogResult.OK != ConfirmExit()))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// When the last form closes, a verified instrument attached to its F6 dispatcher is
        /// re-initialized. If that succeeds, its battery voltage is set to zero and it is stopped.
        /// Other forms and dispatchers are left alone.
        /// </summary>
        public void PerformExitCleanup(Form oLastForm)
        {
            if (oLastForm is MainFormBase)
            {
                MainFormBase oFormBase = (MainFormBase)oLastForm;
                if (oFormBase.Dispatcher is F6Dispatcher && ((F6Dispatcher)oFormBase.Dispatcher).HasVerifiedInstrument)
                {
                    F6Dispatcher oDispatcher = (F6Dispatcher)oFormBase.Dispatcher;
                    if (oDispatcher.InitializeInstrument(false))
                    {
                        oDispatcher.SetBatteryVoltage(0.0);
                        oDispatcher.StopInstrument();
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Runs whenever the meatball closes. On OK it creates the first main form, gives it a new
        /// document and opens the tab for the chosen button. A selection that is not an
        /// EMeatballChoice turns the result into Cancel, and no form is created.
        /// </summary>
        private void meatball_Closed(object sender, EventArgs e)
        {
            m_oStarter.RefreshSplash();

            if (m_oMeatball.DialogResult == DialogResult.OK)
            {
                if (!(m_oMeatball.Selection is EMeatballChoice))
                {
                    m_oMeatball.DialogResult = DialogResult.Cancel;
                    return;
                }
                PSMainForm oForm = CreateNewPSMainForm();
                if (!IsBELRAVELProduct)
                {
                    m_sUserName = m_oMeatball.Username;
                }

                // Electrician editions start with a new station battery; all other editions start
                // with a new relay.
                if (IsElectricianProduct)
                {
                    oForm.PSDispatcher.CreateNewStationBattery(false);
                }
                else
                {
                    oForm.PSDispatcher.CreateNewRelay(false);
                }
                oForm.StartUI();

                switch ((EMeatballChoice)m_oMeatball.Selection)
                {
                    // ProtSuite, File and Converter leave the form on its default tab after
                    // StartUI.
                    case EMeatballChoice.ProtSuite:
                    case EMeatballChoice.File:
                        break;
                    case EMeatballChoice.New:
                        oForm.FindInnerTabPanelBySelectors(EPSMainTabs.TestPlan, ETestPlanTabs.TestSteps, /*bIsTriggered*/true);
                        break;
                    case EMeatballChoice.Wizard:
                        oForm.FindInnerTabPanelBySelectors(EPSMainTabs.Device, EDeviceTabs.TestPlans, true);
                        ((PSDispatcher)oForm.Dispatcher).HandleEditAction(null, EEditHint.Topper_NewTestSet);
                        break;
                    case EMeatballChoice.Instr:
                        oForm.FindInnerTabPanelBySelectors(EF6SharedMainTabs.Instrument, EF6InstrumentTab.Connect, /*bIsTriggered*/true);
                        break;
                    case EMeatballChoice.Tools:
                        oForm.FindInnerTabPanelBySelectors(EPSMainTabs.Tools, EToolsTabs.ProtestConverter, /*bIsTriggered*/true);
                        break;
                    case EMeatballChoice.Cal:
                        oForm.FindInnerTabPanelBySelectors(EF6SharedMainTabs.Instrument, EF6InstrumentTab.BatteryCheck, /*bIsTriggered*/true);
                        break;
                    case EMeatballChoice.Work:
                        // Work opens the BELRAVEL archive tab for BELRAVEL editions and the regular archive
                        // tab otherwise.
                        oForm.FindInnerTabPanelBySelectors(ECysaRoMainTabs.File, (EToolsTabs)(IsBELRAVELProduct ? EToolsTabs.BelravelOpenArchive : EToolsTabs.Archive), /*bIsTriggered*/true);
                        break;
                    case EMeatballChoice.MRU:
                        oForm.FindInnerTabPanelBySelectors(ECysaRoMainTabs.File, EFilePanelTab.Open, /*bIsTriggered*/true);
                        break;
                    case EMeatballChoice.CP:
                        oForm.FindInnerTabPanelBySelectors(EPSMainTabs.StandaloneControlPanel, ECommonInnerTabs.Overview, /*bIsTriggered*/true);
                        break;
                    case EMeatballChoice.Admin:
                        oForm.SelectOuterTabPageBySelector(EPSMainTabs.Admin);
                        break;
                    case EMeatballChoice.Converter:
                        break;
                }
            }
        }

        /// <summary>
        /// Returns the descriptor for the first argument that ends in ".psx" (any case), names an
        /// existing file, and yields a valid descriptor. Invalid packages are skipped, and the
        /// result is null when none qualify.
        /// </summary>
        private RelayDescriptor GetCommandLineFile()
        {
            foreach (string arg in Environment.GetCommandLineArgs())
            {
                if (arg.ToUpper().EndsWith(@".PSX") && File.Exists(arg))
                {
                    RelayDescriptor oRD = PackagingHelper.GetRelayDescriptor(arg);
                    if (oRD != null && oRD.IsValid)
                        return oRD;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the first argument ending in ".pscx" (any case) that exists on disk, or null.
        /// </summary>
        private string GetCommandLineCharacteristicsFile()
        {
            foreach (string arg in Environment.GetCommandLineArgs())
            {
                if (arg.ToUpper().EndsWith(@".PSCX") && File.Exists(arg))
                {
                    return arg;
                }
            }
            return null;
        }

        private bool IsStartCPFlag()
        {
            // The leading space means the flag matches only after another token, such as the
            // program path, unlike IsControlPanelProduct, which matches it anywhere.
            return (Environment.CommandLine.ToUpper().Contains(@" -CONTROLPANEL"));
        }


        /// <summary>
        /// Fills the three start choices with their labels and tooltips by edition. The first
        /// matching branch wins, in this order: converter or Control Panel, Basic, Electrician or
        /// Inspector, Calibration, Admin or Supervisor, Office, then everything else. Single-choice
        /// editions repeat one choice in all three slots but label only slot 0.
        /// </summary>
        private void SetMeatballParams()
        {

            if (IsBulkDbConverter || IsControlPanelProduct)
            {
                EMeatballChoice eChoice = IsBulkDbConverter ? EMeatballChoice.Converter : EMeatballChoice.CP;

                m_aoButtonChoices[0] = eChoice;
                m_aoButtonChoices[1] = eChoice;
                m_aoButtonChoices[2] = eChoice;

                m_asButtonLabels[0] = PS.Localizer.EnumString(typeof(EMeatballChoice), eChoice, "Meatball");
                m_asButtonLabels[1] = string.Empty;
                m_asButtonLabels[2] = string.Empty;

                m_asButtonTootips[0] = PS.Localizer.EnumString(typeof(EMeatballChoice), eChoice, "Tooltip");
                m_asButtonTootips[1] = string.Empty;
                m_asButtonTootips[2] = string.Empty;
            }
            else if (IsBasicProduct)
            {
                m_aoButtonChoices[0] = EMeatballChoice.File;
                m_aoButtonChoices[1] = EMeatballChoice.New;
                m_aoButtonChoices[2] = EMeatballChoice.Instr;

                m_asButtonLabels[0] = PS.Localizer.EnumString(typeof(EMeatballChoice), EMeatballChoice.File, "Meatball");
                m_asButtonLabels[1] = PS.Localizer.EnumString(typeof(EMeatballChoice), EMeatballChoice.New, "Meatball");
                m_asButtonLabels[2] = PS.Localizer.EnumString(typeof(EMeatballChoice), EMeatballChoice.Instr, "Meatball");

                m_asButtonTootips[0] = PS.Localizer.EnumString(typeof(EMeatballChoice), EMeatballChoice.File, "Tooltip");
                m_asButtonTootips[1] = PS.Localizer.EnumString(typeof(EMeatballChoice), EMeatballChoice.New, "Tooltip");
                m_asButtonTootips[2] = PS.Localizer.EnumString(typeof(EMeatballChoice), EMeatballChoice.Instr, "Tooltip");
            }
            else if (IsElectricianProduct || IsInspectorProduct)
            {
                m_aoButtonChoices[0] = EMeatballChoice.File;
                m_aoButtonChoices[1] = EMeatballChoice.MRU;
                m_aoButtonChoices[2] = EMeatballChoice.Work;

                m_asButtonLabels[0] = PS.Localizer.EnumString(typeof(EMeatballChoice), EMeatballChoice.File, "Meatball");
                m_asButtonLabels[1] = PS.Localizer.EnumString(typeof(EMeatballChoice), EMeatballChoice.MRU, "Meatball");
                m_asButtonLabels[2] = PS.Localizer.EnumString(typeof(EMeatballChoice), EMeatballChoice.Work, "Meatball");

                m_asButtonTootips[0] = PS.Localizer.EnumString(typeof(EMeatballChoice), EMeatballChoice.File, "Tooltip");
                m_asButtonTootips[1] = PS.Localizer.EnumString(typeof(EMeatballChoice), EMeatballChoice.MRU, "Tooltip");
                m_asButtonTootips[2] = PS.Localizer.EnumString(typeof(EMeatballChoice), EMeatballChoice.Work, "Tooltip");
            }
            else if (IsCalibrationProduct)
            {
                m_aoButtonChoices[0] = EMeatballChoice.Cal;
                m_aoButtonChoices[1] = EMeatballChoice.Cal;
                m_aoButtonChoices[2] = EMeatballChoice.Cal;

                m_asButtonLabels[0] = PS.Localizer.EnumString(typeof(EMeatballChoice), EMeatballChoice.Cal, "Meatball");
                m_asButtonLabels[1] = string.Empty;
                m_asButtonLabels[2] = string.Empty;

                m_asButtonTootips[0] = PS.Localizer.EnumString(typeof(EMeatballChoice), EMeatballChoice.Cal, "Tooltip");
                m_asButtonTootips[1] = string.Empty;
                m_asButtonTootips[2] = string.Empty;
            }
            else if (IsAdminProduct || IsSupervisorProduct)
            {
                m_aoButtonChoices[0] = EMeatballChoice.ProtSuite;
                m_aoButtonChoices[1] = EMeatballChoice.Wizard;
                m_aoButtonChoices[2] = EMeatballChoice.Admin;

                m_asButtonLabels[0] = PS.Localizer.EnumString(typeof(EMeatballChoice), EMeatballChoice.ProtSuite, "Meatball");
                m_asButtonLabels[1] = PS.Localizer.EnumString(typeof(EMeatballChoice), EMeatballChoice.Wizard, "Meatball");
                m_asButtonLabels[2] = PS.Localizer.EnumString(typeof(EMeatballChoice), EMeatballChoice.Admin, "Meatball");

                m_asButtonTootips[0] = PS.Localizer.EnumString(typeof(EMeatballChoice), EMeatballChoice.ProtSuite, "Tooltip");
                m_asButtonTootips[1] = PS.Localizer.EnumString(typeof(EMeatballChoice), EMeatballChoice.Wizard, "Tooltip");
                m_asButtonTootips[2] = PS.Localizer.EnumString(typeof(EMeatballChoice), EMeatballChoice.Admin, "Tooltip");
            }
            else if (IsOfficeProduct)
            {
                m_aoButtonChoices[0] = EMeatballChoice.ProtSuite;
                m_aoButtonChoices[1] = EMeatballChoice.New;
                m_aoButtonChoices[2] = EMeatballChoice.MRU;

                m_asButtonLabels[0] = PS.Localizer.EnumString(typeof(EMeatballChoice), EMeatballChoice.ProtSuite, "Meatball");
                m_asButtonLabels[1] = PS.Localizer.EnumString(typeof(EMeatballChoice), EMeatballChoice.New, "Meatball");
                m_asButtonLabels[2] = PS.Localizer.EnumString(typeof(EMeatballChoice), EMeatballChoice.MRU, "Meatball");

                m_asButtonTootips[0] = PS.Localizer.EnumString(typeof(EMeatballChoice), EMeatballChoice.ProtSuite, "Tooltip");
                m_asButtonTootips[1] = PS.Localizer.EnumString(typeof(EMeatballChoice), EMeatballChoice.New, "Tooltip");
                m_asButtonTootips[2] = PS.Localizer.EnumString(typeof(EMeatballChoice), EMeatballChoice.MRU, "Tooltip");
            }
            else
            {
                m_aoButtonChoices[0] = EMeatballChoice.ProtSuite;
                m_aoButtonChoices[1] = EMeatballChoice.Wizard;
                m_aoButtonChoices[2] = EMeatballChoice.CP;

                m_asButtonLabels[0] = PS.Localizer.EnumString(typeof(EMeatballChoice), EMeatballChoice.ProtSuite, "Meatball");
                m_asButtonLabels[1] = PS.Localizer.EnumString(typeof(EMeatballChoice), EMeatballChoice.Wizard, "Meatball");
                m_asButtonLabels[2] = PS.Localizer.EnumString(typeof(EMeatballChoice), EMeatballChoice.CP, "Meatball");

                m_asButtonTootips[0] = PS.Localizer.EnumString(typeof(EMeatballChoice), EMeatballChoice.ProtSuite, "Tooltip");
                m_asButtonTootips[1] = PS.Localizer.EnumString(typeof(EMeatballChoice), EMeatballChoice.Wizard, "Tooltip");
                m_asButtonTootips[2] = PS.Localizer.EnumString(typeof(EMeatballChoice), EMeatballChoice.CP, "Tooltip");
            }

            // The "Wizard" choice is replaced by "New" unless the developer product or the new test wizard is enabled
            if (!IsDeveloperProduct && !EnableNewTestWizard && ((EMeatballChoice)m_aoButtonChoices[1]) == EMeatballChoice.Wizard)
            {
                m_aoButtonChoices[1] = EMeatballChoice.New;
                m_asButtonLabels[1] = PS.Localizer.EnumString(typeof(EMeatballChoice), EMeatballChoice.New, "Meatball");
                m_asButtonTootips[1] = PS.Localizer.EnumString(typeof(EMeatballChoice), EMeatballChoice.New, "Tooltip");
            }

            // Slot 3 is always the Exit button, whatever the edition.
            m_asButtonLabels[3] = Obsaro.PSLib.LocalizedStrings.SR.BtnExit;
            m_asButtonTootips[3] = Obsaro.PSLib.LocalizedStrings.SR.BtnExit_TT;
        }

        /// <summary>
        /// Builds the meatball's version block: the localized version line, the edition on the next
        /// line, and the expiration text on a third line when there is one. It is rebuilt before
        /// each showing; with no application assembly it is empty.
        /// </summary>
        private string GetVersionText()
        {
            if (ApplicationAttributesHelper.HasAssembly)
            {
            string sVersionText = ApplicationAttributesHelper.VersionString;
            sVersionText = CysaRo.LocalizedStrings.SR.LblVersion(sVersionText) + "\n" + ProductEditionString;

            string sExpiration = ApplicationAttributesHelper.ExpirationText;
            if (!String.IsNullOrEmpty(sExpiration))
            {
                sVersionText += "\n" + sExpiration;
            }

            return sVersionText;
        }
            return string.Empty;
        }

        /// <summary>
        /// The short text is the edition alone. The long text adds the feature list through a
        /// localized format, or repeats the edition when there are no features. For example,
        /// Professional with Calibration gives both "Professional Edition" and "Calibration" to the
        /// format.
        /// </summary>
        public static void SetLicenseStrings()
        {
            ApplicationAttributesHelper.EditionShortText = ProductEditionString;
            ApplicationAttributesHelper.EditionLongText = string.IsNullOrWhiteSpace(ProductFeaturesString) ? ProductEditionString : string.Format(PSLib.LocalizedStrings.SR.ProductEdition_LongTextHelper, ProductEditionString, ProductFeaturesString);
        }

        /// <summary>
        /// Reads the saved culture and the dialog-suppression flag from the per-user registry. The
        /// language dialog appears unless suppressed, or when bForceDialog is set. Returns false
        /// only on Cancel, in which case nothing is saved and the thread culture is left unchanged.
        /// </summary>
        public static bool SetupLocale(bool bForceDialog)
        {
            RegistryKey oUserAppDataKey = Application.UserAppDataRegistry;
            // The suppression flag is stored as text. bool.Parse accepts "True" or "False" in any
            // case, so the value saved below reads back, but other text makes it throw.
            bool bSuppressLocaleDialog = bool.Parse((string)oUserAppDataKey.GetValue(SUPPRESS_LANGUAGE_DIALOG_KEY, "false"));

            string sLanguageCulture = (string)oUserAppDataKey.GetValue(LANGUAGE_CULTURE_KEY, @"en");

            if (!bSuppressLocaleDialog | bForceDialog)
            {
                // show a dialog to the user to let them select a culture
                PolyglotLanguageSelectionDialog dialog = new PolyglotLanguageSelectionDialog(bSuppressLocaleDialog, new PolyglotLanguageSelectionDialog.ELanguage[] { PolyglotLanguageSelectionDialog.ELanguage.English_US, PolyglotLanguageSelectionDialog.ELanguage.French, PolyglotLanguageSelectionDialog.ELanguage.Italian, PolyglotLanguageSelectionDialog.ELanguage.Portuguese, PolyglotLanguageSelectionDialog.ELanguage.Spanish, PolyglotLanguageSelectionDialog.ELanguage.Portuguese_Brazil });
                if (dialog.ShowDialog() == DialogResult.Cancel)
                {
                    return false;
                }

                sLanguageCulture = dialog.SelectedCulture;
                oUserAppDataKey.SetValue(ProtSuite.LANGUAGE_CULTURE_KEY, sLanguageCulture);
                // RegistryKey.SetValue stores the bool as its string form, which matches the parse
                // above on the next start.
                oUserAppDataKey.SetValue(ProtSuite.SUPPRESS_LANGUAGE_DIALOG_KEY, dialog.SuppressLocaleStartupDialog);
                dialog.Dispose();
            }

            // some cultures require slightly larger hint panel buttons
            if (sLanguageCulture != "en-US") // NOTE that this must have the full text
            {
                // Any culture other than the exact text "en-US" gets 44-pixel-high hint buttons.
                // This includes the default "en" used when nothing has been saved.
                HintPanelButton.DefaultButtonSize = new Size(HintPanelButton.DefaultButtonSize.Width, 44);
            }

            // Only the UI culture of the calling thread changes, so this must run on the UI thread
            // before localized forms are built. The true argument allows the user's own overrides
            // for that culture.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(sLanguageCulture, true);
            return true;
        }
    }
}
