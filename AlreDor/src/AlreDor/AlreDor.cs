/*
 * Runs one licensing request for a hidden, disabled, borderless form and reports the answer on
 * standard output. When the form is first activated, OnActivated hides it and calls
 * ProcessRequest. ProcessRequest reads label/value lines from standard input, builds a ProxyTask
 * from them and matches it to an entry in the product table. It then hands the task to that
 * product's handler class, which returns a BaseStatus. SendResultsToStdOut writes the status as
 * "label=value" lines, and the process exits with code 1 when Status is "1" and 0 otherwise.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace AlreDor
{
    #region usings

	using System;
	using System.Collections.Generic;
	using System.Windows.Forms;
    using System.Globalization;
    using System.Threading;
    using global::AlreDor.Common;

    using Obsaro.Licensing;

	#endregion usings

	/// <summary>
	/// Hidden form that reads a licensing request from standard input and writes the result to standard output.
	/// </summary>
	public partial class AlreDor : System.Windows.Forms.Form
	{
        #region Private Variables

        /// <summary>
        /// Product table that InitializeProducts fills. DetermineProductType searches it by
        /// command-line name, and FindProductDef searches it by type and version.
        /// </summary>
        List<ProductDef> m_cProducts = new List<ProductDef>();
        /// <summary>
        /// Parsed input lines for the current request only, one LabelValue per line.
        /// </summary>
        List<LabelValue> m_cRequestParams = new List<LabelValue>();
        /// <summary>
        /// Kept parallel with m_eTaskDefs: a match at index i in this list returns m_eTaskDefs[i],
        /// so both lists need the same length and order.
        /// </summary>
        List<String> m_sValidRequests = new List<string>();
        List<ProxyTask.Task> m_eTaskDefs = new List<ProxyTask.Task>();
        /// <summary>
        /// Accepted locale names. DetermineLocale returns the stored spelling, so the result always
        /// has this exact casing.
        /// </summary>
        List<String> m_sValidLocales = new List<string>();
        #endregion Private Variables

        #region Constructor

		public AlreDor()
		{
			InitializeComponent();

            m_sValidRequests.Add("islicensed");
            m_sValidRequests.Add("deactivate");
            m_sValidRequests.Add("updatelicense");
            
            m_eTaskDefs.Add(ProxyTask.Task.IsLicensed);
            m_eTaskDefs.Add(ProxyTask.Task.Deactivate);
            m_eTaskDefs.Add(ProxyTask.Task.UpdateLicense);

            m_sValidLocales.Add("en-US");
            m_sValidLocales.Add("es-ES");
            m_sValidLocales.Add("fr-FR");
            m_sValidLocales.Add("pt-BR");
        }

        protected override void OnActivated(EventArgs e)
        {
            // Hides the form before any work starts, so nothing shows on screen while the request
            // runs synchronously inside this event.
            this.Hide();
            
            base.OnActivated(e);

            // process the entire task and get the status to return
            BaseStatus oStatus = ProcessRequest();

            SendResultsToStdOut(oStatus);
            // Exit code 1 means Status was "1". Every other status, including every failure path
            // of ProcessRequest, gives 0.
            Program.ExitApplication((oStatus.Status == "1")? 1 : 0);
            
        }

        #endregion Constructor

        #region Private Methods

        
        /// <summary>
        /// Each early failure returns a bare BaseStatus with Status "0" and one FailureDetail:
        /// "InvalidParameters" for unparsable input, "InvalidRequest" for a missing, duplicated or
        /// unknown parameter, and "UnknownProduct" when no product entry matches.
        /// </summary>
        private BaseStatus ProcessRequest()
        {
            if (!ReadRequestParams())
            {
                BaseStatus oStatus = new BaseStatus();
                oStatus.Status = "0";
                oStatus.FailureDetail = "InvalidParameters";
                return oStatus;
            }
            // Must run before DetermineTask, because DetermineProductType searches m_cProducts.
            // The table is cleared and refilled, so repeated runs never hold duplicate entries.
            InitializeProducts();

            ProxyTask oTask = DetermineTask();
            if (oTask == null)
            {
                BaseStatus oStatus = new BaseStatus();
                oStatus.Status = "0";
                oStatus.FailureDetail = "InvalidRequest";
                return oStatus;
            }
            
            // A match needs the product type and both version numbers to be equal. For example,
            // ProtectionSuite with major 4 and minor 0 finds nothing and ends as "UnknownProduct".
            ProductDef oProductDef = FindProductDef(oTask);
            if (oProductDef != null)
            {
                // we are going to process this task
                // the first thing we need to do is set the locale to what the user could have passed in
                //      they might not have passed it in, so it will have the US english default set by now
                SetLocale(oTask.Locale);

                // A product type that has no case here falls out of the switch and is also
                // reported as "UnknownProduct".
                switch (oProductDef.ProductType)
                {
                    case ProxyTask.ProductType.EVROVIA:
                        Evrovia oEvrovia = new Evrovia(oProductDef, oTask);

                        // process the entire task and get the status to return
                        return oEvrovia.ProcessRequest();

                    case ProxyTask.ProductType.ProtectionSuite:
                        ProtectionSuite oPS = new ProtectionSuite(oProductDef, oTask);

                        // process the entire task and get the status to return
                        return oPS.ProcessRequest();

                    case ProxyTask.ProductType.F6MultiAmpConfig:
                        F6MultiAmpConfig oF6MA = new F6MultiAmpConfig(oProductDef, oTask);

                        // process the entire task and get the status to return
                        return oF6MA.ProcessRequest();

                    case ProxyTask.ProductType.F6Test:
                        F6Test oF6 = new F6Test(oProductDef, oTask);

                        // process the entire task and get the status to return
                        return oF6.ProcessRequest();

                    case ProxyTask.ProductType.P61850Test:
                        P61850Test o61850 = new P61850Test(oProductDef, oTask);

                        // process the entire task and get the status to return
                        return o61850.ProcessRequest();
                }
            }

            BaseStatus oXStatus = new BaseStatus();
            oXStatus.Status = "0";
            oXStatus.FailureDetail = "UnknownProduct";
            return oXStatus;
        }

        private bool ReadRequestParams()
        {
            // for loop requests (like Prot Suite version checks), we have to clear out between runs
            m_cRequestParams.Clear();

            string sCurrLine = String.Empty;

            try
            {
                do
                {
                    // need to support an EOF identifier from newer calling 
                    // utilities, which did an expermental C# rewrite
                    sCurrLine = Console.ReadLine();

                    // A null line means standard input is closed. The marker or an empty line lets a
                    // caller end the request without closing the stream.
                    if (sCurrLine == null || sCurrLine.Length == 0 || sCurrLine.Trim().ToUpper() == "!!!EOF!!!")
                    {
                        // got eof, return
                        break;
                    }

                    LabelValue oLV = new LabelValue();
                    // The first line that LabelValue.Initialize rejects stops reading and fails
                    // the whole request. Any lines after it stay unread.
                    if (!oLV.Initialize(sCurrLine))
                    {
                        return false;
                    }
                    m_cRequestParams.Add(oLV);
                } while (sCurrLine != null && sCurrLine.Length != 0);
            }
            catch (Exception e)
            {
                MessageBox.Show("Exception in ReadRequestParams: " + e.Message);
            }
            return true;
        }

        /// <summary>
        /// Labels are matched without regard to case, and labels not listed here are ignored. Each
        /// field's "not set" sentinel detects a repeat: Undefined, -1 or an empty string. A second
        /// line for a field that already holds a real value returns null.
        /// </summary>
        private ProxyTask DetermineTask()
        {
            ProxyTask oTask = new ProxyTask();
            foreach (LabelValue oLV in m_cRequestParams)
            {
                switch (oLV.Label.ToLower())
                {
                    case "request":
                        if (oTask.Request == ProxyTask.Task.Undefined)
                        {
                            // An unrecognised value gives Undefined. The field then still looks
                            // unset, so a later "request" line is accepted rather than treated as
                            // a duplicate. The same applies to the product, version and locale
                            // fields.
                            oTask.Request = DetermineRequest(oLV.Value);                            
                        }
                        else
                        {
                            return null;
                        }
                        break;

                    case "product":
                        if (oTask.Product == ProxyTask.ProductType.Undefined)
                        {
                            oTask.Product = DetermineProductType(oLV.Value);
                        }
                        else
                        {
                            return null;
                        }
                        break;

                    case "majorversion":
                        if (oTask.MajorVersion == -1)
                        {
                            int iVal = 0;
                            // A non-numeric value leaves the sentinel -1 in place. Whether that is
                            // then rejected depends on AreAllTaskParametersProvided.
                            if (Int32.TryParse(oLV.Value, out iVal))
                            {
                                oTask.MajorVersion = iVal;
                            }
                            else
                            {
                                oTask.MajorVersion = -1;
                            }
                        }
                        else
                        {
                            return null;
                        }
                        break;

                    case "minorversion":
                        if (oTask.MinorVersion == -1)
                        {
                            int iVal = 0;
                            if (Int32.TryParse(oLV.Value, out iVal))
                            {
                                oTask.MinorVersion = iVal;
                            }
                            else
                            {
                                oTask.MinorVersion = -1;
                            }
                        }
                        else
                        {
                            return null;
                        }
                        break;

                    case "license":
                        if (oTask.License.Length == 0)
                        {
                            // The license text is stored trimmed. An all-blank value stays empty,
                            // so a later license line can still set it.
                            oTask.License = oLV.Value.Trim();
                        }
                        else
                        {
                            return null;
                        }
                        break;

                    case "locale":
                        if (oTask.Locale.Length == 0)
                        {
                            // An unsupported locale gives an empty string, which the default below
                            // turns into "en-US".
                            oTask.Locale = DetermineLocale(oLV.Value);
                        }
                        else
                        {
                            return null;
                        }
                        break;
                }

            }

            // if there was no locale we are defaulting to US English
            if (oTask.Locale.Length == 0)
            {
                oTask.Locale = "en-US";
            }

            // just because there were parameters doesn't mean 
            // we may not have missed a valid one
            if (oTask.AreAllTaskParametersProvided() == false)
            {
                return null;
            }
            return oTask;
        }

        /// <summary>
        /// Input is trimmed and lowercased before the lookup. For example, " IsLicensed " becomes
        /// "islicensed", found at index 0, which gives ProxyTask.Task.IsLicensed.
        /// </summary>
        private ProxyTask.Task DetermineRequest(String sParam)
        {
            String sRequestCheck = sParam.Trim().ToLower();
            for (int i = 0; i < m_sValidRequests.Count; ++i)
            {
                if (m_sValidRequests[i] == sRequestCheck)
                {
                    return m_eTaskDefs[i];
                }
            }
            return ProxyTask.Task.Undefined;
        }
        
        /// <summary>
        /// Input is trimmed and uppercased, so the command-line names in the table must be stored
        /// in uppercase. For example, " protectionsuite " becomes "PROTECTIONSUITE", which gives
        /// ProductType.ProtectionSuite.
        /// </summary>
        private ProxyTask.ProductType DetermineProductType(String sParam)
        {
            string sProductCheck = sParam.Trim().ToUpper();
            foreach (ProductDef oProdDef in m_cProducts)
            {
                if (oProdDef.CommandLineName == sProductCheck)
                {
                    return oProdDef.ProductType;
                }
            }
            return ProxyTask.ProductType.Undefined;
        }

        /// <summary>
        /// The comparison ignores case and uses the invariant culture, so "fr-fr" returns "fr-FR".
        /// Anything not in the list returns an empty string.
        /// </summary>
        private String DetermineLocale(String sParam)
        {
            foreach (String sValidName in m_sValidLocales)
            {
                if (sParam.Equals(sValidName, StringComparison.InvariantCultureIgnoreCase))
                {
                    return sValidName;
                }
            }
            return String.Empty;
        }

        /// <summary>
        /// Returns the first entry whose type, major version and minor version all equal the
        /// task's, or null when none does.
        /// </summary>
        private ProductDef FindProductDef(ProxyTask oTask)
        {
            foreach (ProductDef oProduct in m_cProducts)
            {                
                if (oProduct.ProductType == oTask.Product &&
                    oProduct.MajorVersion == oTask.MajorVersion &&
                    oProduct.MinorVersion == oTask.MinorVersion)
                {
                    return oProduct;
                }                
            }
            return null;
        }

        /// <summary>
        /// Each product type appears once, with its uppercase command-line name, its display name
        /// and the version pair that requests must give.
        /// </summary>
        private void InitializeProducts()
        {
            m_cProducts.Clear();
            m_cProducts.Add(new ProductDef("DOBLETESTASSISTANT", 
                ProxyTask.ProductType.EVROVIA,
                "Obsaro Test Assistant",
                7,
                4));
            m_cProducts.Add(new ProductDef("PROTECTIONSUITE",
                ProxyTask.ProductType.ProtectionSuite,
                "ProtectionSuite",
                4,
                1));
            m_cProducts.Add(new ProductDef("61850TEST",
                ProxyTask.ProductType.P61850Test,
                "61850Test",
                1,
                1));
            m_cProducts.Add(new ProductDef("F6MULTIAMPCONFIG",
                ProxyTask.ProductType.F6MultiAmpConfig,
                "F6 Multiple Amplifier Configurator",
                5,
                0));
            m_cProducts.Add(new ProductDef("F6TEST",
                ProxyTask.ProductType.F6Test,
                "F6TesT",
                4,
                0));
        }

        private void SetLocale(String sLocale)
        {            
            // Only the UI culture changes; CurrentCulture stays as it was. The name always comes
            // from m_sValidLocales or the "en-US" default, so it is a known culture name.
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(sLocale);            
        }

        #endregion Private Methods

      
        #region Private Methods

        /// <summary>
        /// Always writes the Status and FailureDetail lines first. A LicenseStatus adds nine more
        /// lines in a fixed order that ends with CanDeactivateLicense.
        /// </summary>
        private void SendResultsToStdOut(BaseStatus oStatus)
        {
            string sKeyFormat = "{0}={1}";
            Console.WriteLine(String.Format(sKeyFormat, oStatus.Status_Label, oStatus.Status));
            Console.WriteLine(String.Format(sKeyFormat, oStatus.FailureDetail_Label, oStatus.FailureDetail));            

            if (oStatus is LicenseStatus)
            {
                LicenseStatus oLStatus = (LicenseStatus)oStatus;
                Console.WriteLine(String.Format(sKeyFormat, oLStatus.Edition_Label, oLStatus.Edition));
                Console.WriteLine(String.Format(sKeyFormat, oLStatus.IsEvalLicense_Label, oLStatus.IsEvalLicense));
                Console.WriteLine(String.Format(sKeyFormat, oLStatus.IsTemporaryLicense_Label, oLStatus.IsTemporaryLicense));
                Console.WriteLine(String.Format(sKeyFormat, oLStatus.HasExpirationDate_Label, oLStatus.HasExpirationDate));
                Console.WriteLine(String.Format(sKeyFormat, oLStatus.DaysLeft_Label, oLStatus.DaysLeft));
                Console.WriteLine(String.Format(sKeyFormat, oLStatus.ExpirationDate_Label, oLStatus.ExpirationDate));
                Console.WriteLine(String.Format(sKeyFormat, oLStatus.ActivationKey_Label, oLStatus.ActivationKey));
                Console.WriteLine(String.Format(sKeyFormat, oLStatus.LicenseCode_Label, oLStatus.LicenseCode));
                Console.WriteLine(String.Format(sKeyFormat, oLStatus.CanDeactivateLicense_Label, oLStatus.CanDeactivateLicense));
            }
        }

        #endregion Private Methods

		#region Private Events

        private void ObsaroLicenseTesting_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Closing the form ends the process with exit code 1.
            Program.ExitApplication(1);
        }
		#endregion Private Events
	}
}
