/*
 * Hosts the power system model as an MDI child and chooses how to open it from the command line.
 * Main passes the arguments to the constructor: with none, the Login dialog picks a language and a
 * parallel-line model is created; with arguments, ValidateArguments parses switch/value pairs into
 * fields, and ten or more tokens open a model from the database path, test id and relay function
 * id. The constructor only creates the child window; the Load handler shows it. Afterwards the
 * File menu offers Open PSM only when no MDI child is open, and OpenPSM replaces the current child
 * with one of the chosen configuration.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using Obsaro.FControl.PowerSystemModelControls;
using Obsaro.Forms;

namespace PowerSystemModelExample
{
	/// <summary>
	/// Power System Model MDI. 
	/// </summary>
	public class PowerSystemModelMDI : System.Windows.Forms.Form
	{
		/// <summary>
		/// Switch names, compared exactly and case-sensitively with the even-position tokens in
		/// ValidateArguments; each switch is followed by its value token.
		/// </summary>
		private const string DbPath = "-dbPath";
        private const string XMLDbPath = "-xmlDbPath";
		private const string TestId = "-testId";
		private const string RelayFuncId = "-relayId";
        private const string languageInfo = "-selectedLangauge";
        private const string originator = "-user";
        /// <summary>
        /// The single model child window: created in the constructor, shown by the Load handler and
        /// replaced by OpenPSM.
        /// </summary>
        private PowerSystem modelWindow;
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.MenuItem mnuOpenPSM;
        private System.Windows.Forms.MenuItem mnuExit;
        private System.Windows.Forms.MenuItem mnuFile;
        private System.Windows.Forms.MenuItem mnuSingleLine;
        private System.Windows.Forms.MenuItem mnuParallelLine;
        private System.Windows.Forms.MenuItem mnuSingleLineWithTap;
        private System.Windows.Forms.MenuItem mnuParallelLineWithTap;
        private System.Windows.Forms.MenuItem mnuRadialLine;

        private System.ComponentModel.IContainer components;

		/// <summary>
		/// To set/get flag whether PSM is
		/// called through PSC or as a
		/// standalone appilcation
		/// </summary>
		public bool PsmExport
		{
			get
			{
				return isExport;
			}
			set
			{
				isExport = value;
			}
		}
		/// <summary>
		/// True only when arguments were given and ValidateArguments returned true; handed to the
		/// model window in the Load handler.
		/// </summary>
		private bool isExport;
		/// <summary>
		/// Filled by ValidateArguments; a switch that is missing or has an empty value leaves its
		/// field at the default (null or 0).
		/// </summary>
		private string dbPath;
        private string xmlDbPath;
		private int testId;
		private int relayFuncId;
        private string createdBy;
        private string selectedLanguage;
        private ResourceClass resClass;

		public PowerSystemModelMDI(string[] args)
		{
			// No arguments means a standalone start, which goes through the Login dialog further
			// down.
			if(args.Length == 0)
			{
				PsmExport = false;
			}
			else
			{
				if(ValidateArguments(args))
					PsmExport = true;
				else
					PsmExport = false;
			}
			if(PsmExport)
			{
				// Fewer than ten tokens (under five switch/value pairs) ignore the parsed database
				// path and ids and open a default parallel-line model in the parsed language.
				if(args.Length < 10)
				{
                    InitializeComponent();
                    UpdateUI();
					modelWindow = new PowerSystem(Obsaro.FControl.
                        PowerSystemModelControls.Configuration.ParallelLine, 
                        selectedLanguage);
					modelWindow.MdiParent = this;
					modelWindow.StartPosition = FormStartPosition.CenterScreen;
				}
				else
				{
					InitializeComponent();
                    UpdateUI();
					// Ten or more tokens open the model from the parsed database path, test and
					// relay function ids, language and XML database path.
					modelWindow = new PowerSystem(dbPath, testId, relayFuncId, selectedLanguage, xmlDbPath);
					modelWindow.MdiParent = this;
					modelWindow.StartPosition = FormStartPosition.CenterScreen;
				}
			}
			else
			{
                // On Cancel, InitializeComponent does not run, so the window has no menu and no
                // Load handler, and modelWindow stays null.
                Login login = new Login();
                login.ShowDialog();
                if (login.buttonResult == Login.BtnResult.OK)
                {
				InitializeComponent();
                // The language is kept for OpenPSM, which builds later windows with it; resClass
                // is created before UpdateUI because its constructor sets the thread culture that
                // UpdateUI's lookups read.
                selectedLanguage = login.selectedLanguage;
                resClass = new ResourceClass(login.selectedLanguage);
                UpdateUI();
                    modelWindow = new PowerSystem(Obsaro.FControl.
                        PowerSystemModelControls.Configuration.ParallelLine, login.selectedLanguage);
				modelWindow.MdiParent = this;
				modelWindow.StartPosition = FormStartPosition.CenterScreen;
            }
            }
		}

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PowerSystemModelMDI));
            this.mainMenu1 = new System.Windows.Forms.MainMenu(this.components);
            this.mnuFile = new System.Windows.Forms.MenuItem();
            this.mnuOpenPSM = new System.Windows.Forms.MenuItem();
            this.mnuSingleLine = new System.Windows.Forms.MenuItem();
            this.mnuParallelLine = new System.Windows.Forms.MenuItem();
            this.mnuSingleLineWithTap = new System.Windows.Forms.MenuItem();
            this.mnuParallelLineWithTap = new System.Windows.Forms.MenuItem();
            this.mnuRadialLine = new System.Windows.Forms.MenuItem();
            this.mnuExit = new System.Windows.Forms.MenuItem();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuFile});
            // 
            // mnuFile
            // 
            this.mnuFile.Index = 0;
            this.mnuFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuOpenPSM,
            this.mnuExit});
            this.mnuFile.MergeType = System.Windows.Forms.MenuMerge.MergeItems;
            this.mnuFile.Text = "&File";
            this.mnuFile.Popup += new System.EventHandler(this.mnuFile_Popup);
            // 
            // mnuOpenPSM
            // 
            this.mnuOpenPSM.Index = 0;
            this.mnuOpenPSM.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuSingleLine,
            this.mnuParallelLine,
            this.mnuSingleLineWithTap,
            this.mnuParallelLineWithTap,
            this.mnuRadialLine});
            this.mnuOpenPSM.Text = "&Open PSM";
            // 
            // mnuSingleLine
            // 
            this.mnuSingleLine.Index = 0;
            this.mnuSingleLine.Text = "Single Line";
            this.mnuSingleLine.Click += new System.EventHandler(this.mnuSingleLine_Click);
            // 
            // mnuParallelLine
            // 
            this.mnuParallelLine.Index = 1;
            this.mnuParallelLine.Text = "Parallel Line";
            this.mnuParallelLine.Click += new System.EventHandler(this.mnuParallelLine_Click);
            // 
            // mnuSingleLineWithTap
            // 
            this.mnuSingleLineWithTap.Index = 2;
            this.mnuSingleLineWithTap.Text = "Single Line With Tap";
            this.mnuSingleLineWithTap.Click += new System.EventHandler(this.mnuSingleLineWithTap_Click);
            // 
            // mnuParallelLineWithTap
            // 
            this.mnuParallelLineWithTap.Index = 3;
            this.mnuParallelLineWithTap.Text = "Parallel Line With Tap";
            this.mnuParallelLineWithTap.Click += new System.EventHandler(this.mnuParallelLineWithTap_Click);
            // 
            // mnuRadialLine
            // 
            this.mnuRadialLine.Index = 4;
            this.mnuRadialLine.Text = "Radial Line";
            this.mnuRadialLine.Visible = false;
            this.mnuRadialLine.Click += new System.EventHandler(this.mnuRadialLine_Click);
            // 
            // mnuExit
            // 
            this.mnuExit.Index = 1;
            this.mnuExit.MergeOrder = 6;
            this.mnuExit.Text = "E&xit";
            this.mnuExit.Click += new System.EventHandler(this.mnuExit_Click);
            // 
            // PowerSystemModelMDI
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(292, 273);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.Menu = this.mainMenu1;
            this.Name = "PowerSystemModelMDI";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Power System Model";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.PowerSystemModelMDI_Load);
            this.Closed += new System.EventHandler(this.PowerSystemModelMDI_Closed);
            this.ResumeLayout(false);

        }
        #endregion

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main(string[] args) 
		{
            // Application.Run gets the form only after the constructor returns, so argument checks
            // and the Login dialog both finish before the main window appears.
            Application.Run(new PowerSystemModelMDI(args));
		}

		/// <summary>
		/// To check whether appropriate arguments are supplied while calling 
		/// PSM standalone appilcation.
		/// </summary>
		private bool ValidateArguments(string[] args)
		{
			// Returns false only through the early returns below, each of which also clears
			// PsmExport; otherwise every pair is parsed and true is returned.
			bool validate = true;
			int testIdIndex = 0;
            // With more than nine tokens, finds the position of -testId so that a database path
            // split over several tokens can be rejoined; otherwise testIdIndex stays 0.
            if (args.Length > 9)
            {
                for (int i = 0; i < args.Length; i++)
                {
                    string switchName = args[i];
				
                    if (switchName == TestId)
                    {
                        testIdIndex = i; 
                        break;
                    }
                }
            }

			// Walks the tokens as pairs: the even index holds the switch and the next index its
			// value.
			for(int i = 0; i < args.Length; i+=2)
			{
				string switchName = args[i];
				string value = args[i+1];

				if(switchName == DbPath)
				{
					if(value.Length != 0)
					{
						dbPath = "";
						// testIdIndex 2 means the path is the single token args[1]; testIdIndex 0
						// (nine or fewer tokens, or no -testId) leaves dbPath empty.
						if(testIdIndex == 2)
						{
							dbPath = value;
						}
						else if(testIdIndex > 2)
						{
							// Example: tokens -dbPath, C:\My, Data\a.mdb, -testId give testIdIndex
							// 3, so j runs 1 to 2 and dbPath becomes " C:\My Data\a.mdb", each
							// piece prefixed by one space; reading from index 1 assumes -dbPath is
							// the first token.
							for(int j = 1; j < testIdIndex; j++)
							{
								dbPath += " " + args[j];
								// Leaves i at testIdIndex - 2, so the following i += 2 step lands
								// back on -testId and the pairing stays aligned.
								i = testIdIndex - 2;
							}
						}
					}					
                    // The existence check applies only with more than nine tokens, the same case
                    // in which the constructor opens the model from dbPath.
                    if (!File.Exists(dbPath) && args.Length > 9)
                    {
						MessageBox.Show("Database doesn't exists !!", "Information", 
							MessageBoxButtons.OK, MessageBoxIcon.Information);
						PsmExport = false;
						validate = false;
						return validate;
						
					}
				}

				if(switchName == TestId)
				{
					try
					{
						if(value.Length != 0)
						{
							// ToUInt16 accepts 0 to 65535 and throws on anything else; with nine
							// or fewer tokens the error is swallowed and testId keeps its previous
							// value.
							testId = Convert.ToUInt16(value);
						}
					}
					catch(System.Exception)
					{
						if(args.Length > 9)
						{
							System.Windows.Forms.
							MessageBox.Show("Invalid Test ID !!");
							PsmExport = false;
							validate = false;
							return validate;
						}
					}
				}
				if(switchName == RelayFuncId)
				{
					try
					{
						if(value.Length != 0)
						{
							// ToInt16 accepts -32768 to 32767; errors are handled as for the test
							// id.
							relayFuncId = Convert.ToInt16(value);
						}
					}
					catch(System.Exception)
					{
                        if (args.Length > 9)
                        {
						System.Windows.Forms.MessageBox.Show
							("Invalid Relay Function ID !!");
						PsmExport = false;
						validate = false;
						return validate;
                        }
					}
				}

                if (switchName == languageInfo)
                {
                    try
                    {
                        if (value.Length != 0)
                        {
                            // Stored as given, with no check that it names a culture.
                            selectedLanguage = value;
                        }
                    }
                    catch (InvalidCastException)
                    {
                        selectedLanguage = "en-Us";
                    }
                }

                if (switchName == originator)
                {
                    try
                    {
                        if (value.Length != 0)
                        {
                            createdBy = value;
                        }
                    }
                    catch (InvalidCastException)
                    {
                        createdBy = "PSM";
                    }
                }

                if (switchName == XMLDbPath)
                {
                    try
                    {
                        if (value.Length != 0)
                        {
                            // Used only on the ten-or-more-token path, where it is passed to
                            // PowerSystem.
                            xmlDbPath = value;
                        }
                    }
                    catch (InvalidCastException)
                    {
                        xmlDbPath = System.Windows.Forms.Application.CommonAppDataPath;
                    }                                   
                }
			}
			return validate;
		}

		/// <summary>
		/// Whether PSM exported through PSC or not.
		/// </summary>
		private void PowerSystemModelMDI_Load(object sender, System.EventArgs e)
		{
			// Runs when the form loads: Open PSM is hidden because a model window already exists,
			// and the export flag is handed to the child before it is shown.
			mnuOpenPSM.Visible = false;
			modelWindow.PsmExport = this.PsmExport;
			modelWindow.Show();
		}

		/// <summary>
		/// To create Power System Model object on clicking
		/// submenuitem.
		/// </summary>
		private void OpenPSM(Obsaro.FControl.
            PowerSystemModelControls.Configuration systemConfiguration)
		{
            // The old child is disposed before its replacement is created, so modelWindow always
            // refers to one window; the new one reuses the language chosen at start-up.
            modelWindow.Dispose();
			modelWindow = new PowerSystem(systemConfiguration, selectedLanguage);
			modelWindow.MdiParent = this;
			modelWindow.StartPosition = FormStartPosition.CenterScreen;
            mnuOpenPSM.Visible = false;
            modelWindow.Show();			
		}

        /// <summary>
        /// Changes the language of control according 
        /// to resource file.
        /// </summary>
        private void UpdateUI()
        {
            // Texts come from the resource manager in the thread's current UI culture; if a lookup
            // throws, the remaining items keep their designer texts.
            try
            {
                mnuOpenPSM.Text = resClass.m_ResourceManager.GetString("OpenPSM");
                mnuFile.Text = resClass.m_ResourceManager.GetString("File");
                mnuSingleLine.Text = resClass.m_ResourceManager.GetString("SingleLine");
                mnuParallelLine.Text = resClass.m_ResourceManager.GetString("ParallelLine");
                mnuSingleLineWithTap.Text = resClass.m_ResourceManager.GetString("SingleLineWithTap");
                mnuParallelLineWithTap.Text = resClass.m_ResourceManager.GetString("ParallelLineWithTap");
                mnuRadialLine.Text = resClass.m_ResourceManager.GetString("RadialLine");
                mnuExit.Text = resClass.m_ResourceManager.GetString("Exit");
                this.Text = resClass.m_ResourceManager.GetString("PSM");                                
            }
            catch { }
        }

        /// <summary>
        /// To exit application.
        /// </summary>
        private void mnuExit_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// To decide which element to show in submenu on clicking the
        /// menu item.
        /// </summary>
        private void mnuFile_Popup(object sender, System.EventArgs e)
        {
            // Runs each time File opens: Open PSM reappears only after every MDI child has been
            // closed, and OpenPSM hides it again.
            Form[] Formlist = this.MdiChildren;
            if (Formlist.Length == 0)
                mnuOpenPSM.Visible = true;
        }

        private void mnuSingleLine_Click(object sender, System.EventArgs e)
        {
            this.OpenPSM(Obsaro.FControl.PowerSystemModelControls.Configuration.SingleLine);            
        }

        private void mnuParallelLine_Click(object sender, System.EventArgs e)
        {
            this.OpenPSM(Obsaro.FControl.PowerSystemModelControls.Configuration.ParallelLine);
        }

        private void mnuSingleLineWithTap_Click(object sender, System.EventArgs e)
        {
            this.OpenPSM(Obsaro.FControl.PowerSystemModelControls.Configuration.SingleLineWithTap);
        }

        private void mnuParallelLineWithTap_Click(object sender, System.EventArgs e)
        {
            this.OpenPSM(Obsaro.FControl.PowerSystemModelControls.Configuration.ParallelLineWithTap);
        }

        private void mnuRadialLine_Click(object sender, System.EventArgs e)
        {
            this.OpenPSM(Obsaro.FControl.PowerSystemModelControls.Configuration.RadialLine);
        }

        private void PowerSystemModelMDI_Closed(object sender, System.EventArgs e)
        {
            this.Dispose();
        }
    }  
}
