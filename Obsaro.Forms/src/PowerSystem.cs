/*
 * Hosts one PsmParameters editor control in a menu-driven Windows Form and routes the File, Model,
 * Setup and Help menu choices to it. Either constructor builds the menus, then creates and
 * configures the control. The second constructor also binds it to a database path, test plan and
 * relay function and shows export. Both then localize the menu captions. Open, Open Default, every
 * model switch and closing first call CheckForSaving, which prompts only when the control reports
 * ValueChanged. After an action the form copies the control's Text into its own title, re-syncs
 * the model check marks and clears ValueChanged. The saveIt flag lets Delete close the form
 * without the save prompt.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Obsaro.FControl.PowerSystemModelControls;
using log4net;
using Configuration = Obsaro.FControl.PowerSystemModelControls.Configuration;

namespace Obsaro.Forms
{

    public class PowerSystem : System.Windows.Forms.Form
    {
        private MenuItem mnuOpenDefault;
        private MenuItem mnuOpen;
        private MenuItem mnuSaveDefault;
        private MenuItem mnuSave;
        private MenuItem mnuSaveAs;
        private MainMenu mnuMain;
        private OpenFileDialog ofdOpen;
        private System.ComponentModel.IContainer components;
        private bool isExport;
        private ResourceClass resClass;
        private string SelectedLanguage;
        /// <summary>
        /// Starts true and is cleared only by Delete, so the CheckForSaving run by the Closing
        /// handler skips its prompt once the configuration has been deleted.
        /// </summary>
        private bool saveIt = true;
        /// <summary>
        /// Database context given to the second constructor and copied onto the control; the first
        /// constructor leaves these at their defaults.
        /// </summary>
        private string dbPath;
        private int testplanId;
        private int relayFuncId;

        private readonly string LOG_ENTERED_MENUOPENDEFAULT = "Entered Menu OpenDefault Click Event";
        private readonly string LOG_ENTERED_MENUOPEN = "Entered Menu Open Click Event";
        private readonly string LOG_ENTERED_MENUSAVEDEFAULT = "Entered Menu SaveDefault Click Event";
        private readonly string LOG_ENTERED_MENUSAVE = "Entered Menu Save Click Event";
        private readonly string LOG_ENTERED_MENUSAVEAS = "Entered Menu SaveAs Click Event";

        private MenuItem mnuFile;
        private MenuItem mnuModel;
        private MenuItem mnuSingleLine;
        private MenuItem mnuSingleLineWithTap;
        private MenuItem mnuParallelLine;
        private MenuItem mnuParallelLineWithTap;
        private MenuItem mnuRadialLine;
        /// <summary>
        /// Top-level Help menu; its caption is replaced from the "Help" resource key in UpdateUI.
        /// </summary>
        private MenuItem menuItem1;
        private MenuItem mnuAbout;
        /// <summary>
        /// Created in the constructors after InitializeComponent, since it takes the selected
        /// language as a constructor argument; every file and model action delegates to it.
        /// </summary>
        private PsmParameters psmParameters1;
        private MenuItem mnuSetup;
        private MenuItem mnuDelete;

        /// <summary>
        /// Starts the editor on the given model as a default configuration with no database or file
        /// and with export hidden.
        /// </summary>
        public PowerSystem(Configuration systemConfiguration, string selectedLanguage)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            this.psmParameters1 = new PsmParameters(selectedLanguage);
            this.psmParameters1.DBpath = null;
            this.psmParameters1.FileName = "";
            this.psmParameters1.Location = new System.Drawing.Point(0, 0);
            this.psmParameters1.Name = "psmParameters1";
            this.psmParameters1.RelayFuncId = 0;
            this.psmParameters1.Size = new System.Drawing.Size(693, 536);
            this.psmParameters1.TabIndex = 0;
            this.psmParameters1.TestPlanId = 0;
            // Starting with ValueChanged false keeps the first CheckForSaving from prompting
            // before the user has edited anything.
            this.psmParameters1.ValueChanged = false;
            this.psmParameters1.ShowExport = false;
            // IsDefault true makes mnuFile_Popup hide the Delete item.
            this.psmParameters1.IsDefault = true;
            this.psmParameters1.SystemConfiguration = systemConfiguration;
            this.Controls.Add(this.psmParameters1);
            this.SelectedLanguage = selectedLanguage;
            // resClass must exist before UpdateUI, which reads its resource manager and overwrites
            // the captions set by InitializeComponent.
            resClass = new ResourceClass(selectedLanguage);
            UpdateUI();
        }
        /// <summary>
        /// Starts the editor bound to a database record: the parallel model is preselected, export
        /// is shown, and IsDefault is not assigned here.
        /// </summary>
        public PowerSystem(string dbPath, int testId, int relayFuncId, string selectedLanguage, string xmlDbPath)
        {
            this.dbPath = dbPath;
            this.testplanId = testId;
            this.relayFuncId = relayFuncId;
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            this.psmParameters1 = new PsmParameters(selectedLanguage);
            this.psmParameters1.SystemConfiguration = Configuration.ParallelModel;
            this.psmParameters1.DBpath = null;
            this.psmParameters1.FileName = "";
            this.psmParameters1.Location = new System.Drawing.Point(0, 0);
            this.psmParameters1.Name = "psmParameters1";
            this.psmParameters1.RelayFuncId = 0;
            this.psmParameters1.Size = new System.Drawing.Size(693, 536);
            this.psmParameters1.TabIndex = 0;
            this.psmParameters1.TestPlanId = 0;
            this.psmParameters1.ValueChanged = false;
            this.psmParameters1.ShowExport = true;
            // These assignments override the null and zero values set a few lines above; the later
            // values are the ones the control keeps.
            this.psmParameters1.DBpath = this.dbPath;
            this.psmParameters1.TestPlanId = this.testplanId;
            this.psmParameters1.RelayFuncId = this.relayFuncId;
            this.Controls.Add(this.psmParameters1);
            this.SelectedLanguage = selectedLanguage;
            resClass = new ResourceClass(selectedLanguage);
            this.psmParameters1.XMLDbPath = xmlDbPath;
            UpdateUI();
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only components, the container that owns the main menu, is disposed here;
            // base.Dispose releases the child controls, including psmParameters1.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PowerSystem));
            this.mnuMain = new System.Windows.Forms.MainMenu(this.components);
            this.mnuFile = new System.Windows.Forms.MenuItem();
            this.mnuOpenDefault = new System.Windows.Forms.MenuItem();
            this.mnuOpen = new System.Windows.Forms.MenuItem();
            this.mnuSaveDefault = new System.Windows.Forms.MenuItem();
            this.mnuSave = new System.Windows.Forms.MenuItem();
            this.mnuSaveAs = new System.Windows.Forms.MenuItem();
            this.mnuDelete = new System.Windows.Forms.MenuItem();
            this.mnuModel = new System.Windows.Forms.MenuItem();
            this.mnuSingleLine = new System.Windows.Forms.MenuItem();
            this.mnuParallelLine = new System.Windows.Forms.MenuItem();
            this.mnuSingleLineWithTap = new System.Windows.Forms.MenuItem();
            this.mnuParallelLineWithTap = new System.Windows.Forms.MenuItem();
            this.mnuRadialLine = new System.Windows.Forms.MenuItem();
            this.mnuSetup = new System.Windows.Forms.MenuItem();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.mnuAbout = new System.Windows.Forms.MenuItem();
            this.ofdOpen = new System.Windows.Forms.OpenFileDialog();

            this.SuspendLayout();
            //
            // mnuMain
            //
            this.mnuMain.MenuItems.AddRange(new MenuItem[] {
            this.mnuFile,
            this.mnuModel,
            this.mnuSetup,
            this.menuItem1});
            //
            // mnuFile
            //
            this.mnuFile.Index = 0;
            this.mnuFile.MenuItems.AddRange(new MenuItem[] {
            this.mnuOpenDefault,
            this.mnuOpen,
            this.mnuSaveDefault,
            this.mnuSave,
            this.mnuSaveAs,
            this.mnuDelete});
            this.mnuFile.MergeType = MenuMerge.MergeItems;
            this.mnuFile.Text = "&File";
            this.mnuFile.Popup += new System.EventHandler(this.mnuFile_Popup);
            //
            // mnuOpenDefault
            //
            this.mnuOpenDefault.Index = 0;
            this.mnuOpenDefault.Text = "Open &Default";
            this.mnuOpenDefault.Click += new System.EventHandler(this.mnuOpenDefault_Click);
            //
            // mnuOpen
            //
            this.mnuOpen.Index = 1;
            this.mnuOpen.Text = "&Open";
            this.mnuOpen.Click += new System.EventHandler(this.mnuOpen_Click);
            //
            // mnuSaveDefault
            //
            this.mnuSaveDefault.Index = 2;
            this.mnuSaveDefault.Text = "S&ave Default";
            this.mnuSaveDefault.Click += new System.EventHandler(this.mnuSaveDefault_Click);
            //
            // mnuSave
            //
            this.mnuSave.Index = 3;
            this.mnuSave.Text = "&Save";
            this.mnuSave.Click += new System.EventHandler(this.mnuSave_Click);
            //
            // mnuSaveAs
            //
            this.mnuSaveAs.Index = 4;
            this.mnuSaveAs.Text = "Sa&ve As";
            this.mnuSaveAs.Click += new System.EventHandler(this.mnuSaveAs_Click);
            //
            // mnuDelete
            //
            this.mnuDelete.Index = 5;
            this.mnuDelete.Text = "De&lete";
            this.mnuDelete.Click += new System.EventHandler(this.mnuDelete_Click);
            //
            // mnuModel
            //
            this.mnuModel.Index = 1;
            this.mnuModel.MenuItems.AddRange(new MenuItem[] {
            this.mnuSingleLine,
            this.mnuParallelLine,
            this.mnuSingleLineWithTap,
            this.mnuParallelLineWithTap,
            this.mnuRadialLine});
            this.mnuModel.Text = "&Model";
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
            this.mnuSingleLineWithTap.Text = "Single Line with Tap";
            this.mnuSingleLineWithTap.Click += new System.EventHandler(this.mnuSingleLineWithTap_Click);
            //
            // mnuParallelLineWithTap
            //
            this.mnuParallelLineWithTap.Index = 3;
            this.mnuParallelLineWithTap.Text = "Parallel Line with Tap";
            this.mnuParallelLineWithTap.Click += new System.EventHandler(this.mnuParallelLineWithTap_Click);
            //
            // mnuRadialLine
            //
            this.mnuRadialLine.Index = 4;
            this.mnuRadialLine.Text = "Radial Line";
            this.mnuRadialLine.Visible = false;
            this.mnuRadialLine.Click += new System.EventHandler(this.mnuRadialLine_Click);
            //
            // mnuSetup
            //
            this.mnuSetup.Index = 2;
            this.mnuSetup.Text = "&Setup";
            this.mnuSetup.Click += new System.EventHandler(this.mnuSetup_Click);
            //
            // menuItem1
            //
            this.menuItem1.Index = 3;
            this.menuItem1.MenuItems.AddRange(new MenuItem[] { this.mnuAbout });
            this.menuItem1.Text = "&Help";
            //
            // mnuAbout
            //
            this.mnuAbout.Index = 0;
            this.mnuAbout.Text = "&About";
            this.mnuAbout.Click += new System.EventHandler(this.mnuAbout_Click);
            //
            // PowerSystem
            //
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(696, 537);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Menu = this.mnuMain;
            this.Name = "PowerSystem";
            this.Load += new System.EventHandler(this.PowerSystem_Load);
            this.Closed += new System.EventHandler(this.PowerSystem_Closed);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.PowerSystem_Closing);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Replaces each designer caption with the localized string of the same key name;
        /// ResourceManager.GetString returns null when a key is missing from the resources.
        /// </summary>
        private void UpdateUI()
        {
            this.mnuFile.Text = resClass.m_ResourceManager.GetString("File");
            this.mnuOpenDefault.Text = resClass.m_ResourceManager.GetString("OpenDefault");
            this.mnuOpen.Text = resClass.m_ResourceManager.GetString("Open");
            this.mnuSaveDefault.Text = resClass.m_ResourceManager.GetString("SaveDefault");
            this.mnuSave.Text = resClass.m_ResourceManager.GetString("Save");
            this.mnuSaveAs.Text = resClass.m_ResourceManager.GetString("SaveAs");
            this.mnuDelete.Text = resClass.m_ResourceManager.GetString("Delete");
            this.mnuModel.Text = resClass.m_ResourceManager.GetString("Model");
            this.mnuSingleLine.Text = resClass.m_ResourceManager.GetString("SingleLine");
            this.mnuParallelLine.Text = resClass.m_ResourceManager.GetString("ParallelLine");
            this.mnuSingleLineWithTap.Text = resClass.m_ResourceManager.GetString("SingleLineWithTap");
            this.mnuParallelLineWithTap.Text = resClass.m_ResourceManager.GetString("ParallelLineWithTap");
            this.mnuRadialLine.Text = resClass.m_ResourceManager.GetString("RadialLine");
            this.mnuSetup.Text = resClass.m_ResourceManager.GetString("Setup");
            this.menuItem1.Text = resClass.m_ResourceManager.GetString("Help");
            this.mnuAbout.Text = resClass.m_ResourceManager.GetString("About");
        }

        public bool PsmExport
        {
            get { return this.isExport; }
            set { this.isExport = value; }
        }

        /// <summary>
        /// Clears all five model check marks, then checks the one matching the control's
        /// SystemConfiguration, so at most one is checked. A configuration outside the five cases
        /// leaves none checked.
        /// </summary>
        private void SetSelectedMenuItem()
        {
            mnuSingleLine.Checked = false;
            mnuSingleLineWithTap.Checked = false;
            mnuParallelLine.Checked = false;
            mnuParallelLineWithTap.Checked = false;
            mnuRadialLine.Checked = false;
            switch (psmParameters1.SystemConfiguration)
            {
                case Configuration.SingleLineModel:
                    mnuSingleLine.Checked = true;
                    break;
                case Configuration.ParallelModel:
                    mnuParallelLine.Checked = true;
                    break;
                case Configuration.SingleLineWithTap:
                    mnuSingleLineWithTap.Checked = true;
                    break;
                case Configuration.ParallelModelWithTap:
                    mnuParallelLineWithTap.Checked = true;
                    break;
                case Configuration.Radial:
                    mnuRadialLine.Checked = true;
                    break;
            }
        }

        /// <summary>
        /// Returns true when the caller may go on and false when it must abort. With no pending
        /// changes, or with saveIt false, it returns true at once without any dialog.
        /// </summary>
        private bool CheckForSaving()
        {
            // Focus moves into the control and its first child before ValueChanged is read;
            // Controls[0] requires the control to hold at least one child, otherwise the indexer
            // throws ArgumentOutOfRangeException.
            psmParameters1.Focus();
            psmParameters1.Controls[0].Focus();
            if (psmParameters1.ValueChanged && this.saveIt)
            {
                DialogResult dResult;
                dResult = MessageBox.Show("Do you want to save the current settings", "Information", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Information);
                if (dResult == DialogResult.Yes)
                {
                    // Yes runs the same Save(true) call as Save As; AllowSave false after it means
                    // the save did not complete, so the caller aborts and the changes stay
                    // flagged.
                    psmParameters1.Save(true);
                    if (!psmParameters1.AllowSave)
                        return false;
                    this.Text = psmParameters1.Text;
                    psmParameters1.ValueChanged = false;
                    return true;
                }
                else if (dResult == DialogResult.No)
                {
                    // No discards the pending-change flag without saving, and the caller proceeds.
                    psmParameters1.ValueChanged = false;
                    return true;
                }
                else if (dResult == DialogResult.Cancel)
                {
                    return false;
                }
            }
            // Also reached for any dialog result other than Yes, No or Cancel.
            return true;
        }

        /// <summary>
        /// The load and logging run only if CheckForSaving allows it. Title, check marks and
        /// ValueChanged are refreshed afterwards because the loaded defaults may use a different
        /// model.
        /// </summary>
        private void mnuOpenDefault_Click(object sender, System.EventArgs e)
        {
            if (!CheckForSaving())
                return;
            Logger.Info(LOG_ENTERED_MENUOPENDEFAULT);
            psmParameters1.OpenDefault();
            this.Text = psmParameters1.Text;
            SetSelectedMenuItem();
            psmParameters1.ValueChanged = false;
        }

        /// <summary>
        /// Same sequence as Open Default, but the control's Open chooses what to load.
        /// </summary>
        private void mnuOpen_Click(object sender, System.EventArgs e)
        {
            if (!CheckForSaving())
                return;
            Logger.Info(LOG_ENTERED_MENUOPEN);
            psmParameters1.Open();
            this.Text = psmParameters1.Text;
            SetSelectedMenuItem();
            psmParameters1.ValueChanged = false;
        }

        /// <summary>
        /// Unlike Save and Save As, the outcome is not checked: the title, check marks and
        /// ValueChanged are updated after SaveDefault returns.
        /// </summary>
        private void mnuSaveDefault_Click(object sender, System.EventArgs e)
        {
            psmParameters1.Focus();
            Logger.Info(LOG_ENTERED_MENUSAVEDEFAULT);
            psmParameters1.SaveDefault();
            this.Text = psmParameters1.Text;
            SetSelectedMenuItem();
            psmParameters1.ValueChanged = false;
        }

        private void mnuSave_Click(object sender, System.EventArgs e)
        {
            psmParameters1.Focus();
            Logger.Info(LOG_ENTERED_MENUSAVE);
            // AllowSave is reset to true before Save(false), so a false left by an earlier failed
            // save cannot abort this one; only the value Save leaves decides whether the title and
            // flag are updated.
            psmParameters1.AllowSave = true;
            psmParameters1.Save(false);
            if (!psmParameters1.AllowSave)
                return;
            this.Text = psmParameters1.Text;
            psmParameters1.ValueChanged = false;
        }

        /// <summary>
        /// Save(true) is called without first resetting AllowSave, so the check below reads
        /// whatever value Save leaves.
        /// </summary>
        private void mnuSaveAs_Click(object sender, System.EventArgs e)
        {
            psmParameters1.Focus();
            Logger.Info(LOG_ENTERED_MENUSAVEAS);
            psmParameters1.Save(true);
            if (!psmParameters1.AllowSave)
                return;
            this.Text = psmParameters1.Text;
            psmParameters1.ValueChanged = false;
        }

        /// <summary>
        /// Syncs the check marks and title once the configuration set in the constructor is in
        /// place.
        /// </summary>
        private void PowerSystem_Load(object sender, System.EventArgs e)
        {
            SetSelectedMenuItem();
            this.Text = psmParameters1.Text;
        }

        /// <summary>
        /// Each model handler keeps the same order: prompt, set SystemConfiguration, re-check the
        /// menu, mark the configuration as default so Delete is hidden, copy the title, and clear
        /// ValueChanged last so any change flagged by the switch itself is discarded.
        /// </summary>
        private void mnuSingleLine_Click(object sender, EventArgs e)
        {
            if (!CheckForSaving())
                return;
            Logger.Info("Selected 'Single Line' configuration");
            psmParameters1.SystemConfiguration = Configuration.SingleLineModel;
            SetSelectedMenuItem();
            psmParameters1.IsDefault = true;
            this.Text = psmParameters1.Text;
            psmParameters1.ValueChanged = false;
        }

        /// <summary>
        /// Same sequence as mnuSingleLine_Click, selecting SingleLineWithTap.
        /// </summary>
        private void mnuSingleLineWithTap_Click(object sender, EventArgs e)
        {
            if (!CheckForSaving())
                return;
            Logger.Info("Selected 'Single Line With Tap' configuration");
            psmParameters1.SystemConfiguration = Configuration.SingleLineWithTap;
            SetSelectedMenuItem();
            psmParameters1.IsDefault = true;
            this.Text = psmParameters1.Text;
            psmParameters1.ValueChanged = false;
        }

        /// <summary>
        /// Same sequence as mnuSingleLine_Click, selecting ParallelModel.
        /// </summary>
        private void mnuParallelLine_Click(object sender, EventArgs e)
        {
            if (!CheckForSaving())
                return;
            Logger.Info("Selected 'Parallel Line' configuration");
            psmParameters1.SystemConfiguration = Configuration.ParallelModel;
            SetSelectedMenuItem();
            psmParameters1.IsDefault = true;
            this.Text = psmParameters1.Text;
            psmParameters1.ValueChanged = false;
        }

        /// <summary>
        /// Same sequence as mnuSingleLine_Click, selecting ParallelModelWithTap.
        /// </summary>
        private void mnuParallelLineWithTap_Click(object sender, EventArgs e)
        {
            if (!CheckForSaving())
                return;
            Logger.Info("Selected 'Parallel Line With Tap' configuration");
            psmParameters1.SystemConfiguration = Configuration.ParallelModelWithTap;
            SetSelectedMenuItem();
            psmParameters1.IsDefault = true;
            this.Text = psmParameters1.Text;
            psmParameters1.ValueChanged = false;
        }

        /// <summary>
        /// InitializeComponent hides the Radial item, so this handler runs only if that item is
        /// made visible or clicked in code.
        /// </summary>
        private void mnuRadialLine_Click(object sender, EventArgs e)
        {
            if (!CheckForSaving())
                return;
            Logger.Info("Selected 'Radial Line' configuration");
            psmParameters1.SystemConfiguration = Configuration.Radial;
            SetSelectedMenuItem();
            psmParameters1.IsDefault = true;
            this.Text = psmParameters1.Text;
            psmParameters1.ValueChanged = false;
        }

        /// <summary>
        /// Does not call CheckForSaving. On OK, saveIt is cleared before Close so the Closing
        /// handler lets the form close without offering to save the deleted configuration; Cancel
        /// changes nothing.
        /// </summary>
        private void mnuDelete_Click(object sender, EventArgs e)
        {
            DialogResult dResult = MessageBox.Show("Do you want to delete this Configuration?", "Power System Model", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
            if (dResult == DialogResult.OK)
            {
                this.saveIt = false;
                psmParameters1.Delete();
                this.Close();
            }
        }

        /// <summary>
        /// A new About form is created on every click and shown modeless, so this form stays usable
        /// while it is open.
        /// </summary>
        private void mnuAbout_Click(object sender, EventArgs e)
        {
            About about = new About(this.SelectedLanguage);
            about.StartPosition = FormStartPosition.CenterScreen;
            about.Show();
        }

        /// <summary>
        /// Disposing after Closed releases the menu container and the child controls.
        /// </summary>
        private void PowerSystem_Closed(object sender, EventArgs e)
        {
            this.Dispose();
        }

        /// <summary>
        /// Delete visibility is recomputed each time the File menu opens: hidden while IsDefault is
        /// true and shown otherwise.
        /// </summary>
        private void mnuFile_Popup(object sender, EventArgs e)
        {
            if (psmParameters1.IsDefault == true)
                mnuDelete.Visible = false;
            else
                mnuDelete.Visible = true;
        }

        /// <summary>
        /// Delegates to the control's SetPath; no save prompt, title refresh or ValueChanged reset
        /// follows.
        /// </summary>
        private void mnuSetup_Click(object sender, EventArgs e)
        {
            this.psmParameters1.SetPath();
        }

        /// <summary>
        /// The close is cancelled when the user picks Cancel in the save prompt or when a Yes save
        /// leaves AllowSave false; after Delete, saveIt false lets this pass straight through.
        /// </summary>
        private void PowerSystem_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!CheckForSaving())
                e.Cancel = true;
        }
    }
}
