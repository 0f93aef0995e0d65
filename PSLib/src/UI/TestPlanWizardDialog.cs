/*
 * Collects the settings for a protection relay test plan through a wizard whose pages cover
 * defaults, elements, current, time, voltage, frequency, distance, synchronizing, differential and
 * a finish page. The constructor wires the page-load and navigation events. OnLoad then fills the
 * controls from the dispatcher's relay, so the dispatcher must be usable before the form is shown.
 * Most pages fill their controls only on their first load, and a per-page flag array records this.
 * Next and Back both go through PickNextPage, which can cancel the wizard's own step. Finish calls
 * BuildTestPlan and hides the form, while Cancel only hides it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Syncfusion.Windows.Forms.Tools;
using Syncfusion.Windows.Forms.Tools.XPMenus;
using Syncfusion.Windows.Forms;

using Obsaro.Infrastructure;
using Obsaro.PSLib.Util;

using Obsaro.F6.UI;
using Obsaro.F6.Model;

using Obsaro.UI.Grid;
using Syncfusion.Windows.Forms.Grid;
using EFaultPhases = Obsaro.F6.Model.EFaultPhases;
using EVoltOrientation = Obsaro.F6.Model.EVoltOrientation;

namespace Obsaro.PSLib.UI
{
    /// <summary>
    /// Wizard that builds a protection suite test plan.
    /// </summary>
    public partial class TestPlanWizardDialog: System.Windows.Forms.Form
    {

        /// <summary>
        /// The three fault-type check boxes, filled in the constructor in the order phase-ground,
        /// phase-phase, three-phase, which is the same order as DISTANCE_FAULTS, so one index
        /// selects both a box and its label.
        /// </summary>
        private Syncfusion.Windows.Forms.Tools.CheckBoxAdv[] DISTANCE_CHECKB;

        /// <summary>
        /// One flag per wizard page, indexed by the page's position: 0 is the intro page and 10 is
        /// the finish page. A page-load handler checks its slot to decide whether its page still
        /// needs initializing.
        /// </summary>
        private bool[]                      m_abIsTouched;

        /// <summary>
        /// Source of the relay whose nominal voltage, current and voltage orientation seed the
        /// defaults in InitializeDefaults.
        /// </summary>
        private PSDispatcher                         m_oDispatcher;
        /// <summary>
        /// The edit hint passed to the constructor; only Append keeps the caller's target position.
        /// </summary>
        private EEditHint                   m_eEditHint;
        /// <summary>
        /// Position passed in for an Append edit, and 0 for any other hint.
        /// </summary>
        private int                         m_ixTargetPosition;
        /// <summary>
        /// Enable check boxes in the same order as the test pages, from current through
        /// differential.
        /// </summary>
        private CheckBoxAdv[]               m_aChkEnblElement;
        /// <summary>
        /// Popup of overcurrent time characteristics, built in InitializeDefaults and shown in
        /// place of the characteristic combo's own dropdown.
        /// </summary>
        private PopupMenu                   m_oTimeCharacteristicMenu;
        /// <summary>
        /// Characteristic picked from the popup menu. It is cleared each time the menu opens and
        /// set when an item is clicked.
        /// </summary>
        private TimeCharacteristic          m_oSelectedCharacteristic;

        // This is the plan constructed by the wizard.

        private ProtectionSuiteTestPlan     m_oPlan;

        
        private int                         m_icPhases;
        private Boolean[]					m_abIsPhaseSelected;
        private string[]                    m_asPhaseNames;
        private string[]                    m_asPairNames;
        
        private double                      m_dfReferenceFrequency;
        
        /// <summary>
        /// Labels for the distance fault types, parallel to DISTANCE_CHECKB.
        /// </summary>
        private string[]                    DISTANCE_FAULTS = { "Ph-G", "Ph-Ph", "3Ph" };
        /// <summary>
        /// Ground fault loops, one per phase, in A, B, C order.
        /// </summary>
        private EFaultPhases[]              DISTANCE_GROUND_PHASES = { EFaultPhases.AN, EFaultPhases.BN, EFaultPhases.CN};
        /// <summary>
        /// Phase-to-phase fault loops in the rotation AB, BC, CA.
        /// </summary>
        private EFaultPhases[]              DISTANCE_PHASE_PHASES = { EFaultPhases.AB, EFaultPhases.BC, EFaultPhases.CA };

        private const int DFRW = 3;
        private const int DLBL = 1;
        private const int DRCH = 2;
        private const int DANG = 3;
        private const int DTIM = 4;
        private const int DKFC = 5;

        private System.ComponentModel.IContainer components;
        private WizardControl ctrlWizard;
        private GradientPanel pnlNorth;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label lblDescription;
        private WizardContainer wizardContainer1;
        private WizardControlPage wpIntro;
        private WizardControlPage wpDefaults;
        private WizardControlPage wpElements;
        private WizardControlPage wpCurrent;
        private WizardControlPage wpTime;
        private WizardControlPage wpDistance;
        private WizardControlPage wpDifferential;
        private WizardControlPage wpSynch;
        private WizardControlPage wpVoltage;
        private WizardControlPage wpFrequency;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label lblSystemDefaults;
        private System.Windows.Forms.Label lblNomVoltage;
        private ComboBoxAdv cmbNomVoltage;
        private System.Windows.Forms.Label lblDefaultPhases;
        private DoubleTextBox txtNomCurrent;
        private System.Windows.Forms.Label lblNomCurrent;
        private System.Windows.Forms.Label lblTestPhases;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblTestElements;
        private CheckBoxAdv chkEnblSync;
        private CheckBoxAdv chkEnblVoltage;
        private CheckBoxAdv chkEnblTime;
        private CheckBoxAdv chkEnblDifferential;
        private CheckBoxAdv chkEnblDistance;
        private CheckBoxAdv chkEnblCurrent;
        private CheckBoxAdv chkEnblFreq;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label lblCurrDefTime;
        private DoubleTextBox txtCurrTolerance;
        private System.Windows.Forms.Label lblCurrTolerance;
        private DoubleTextBox txtCurrPickup;
        private System.Windows.Forms.Label lblCurrPickup;
        private System.Windows.Forms.Label lblCurrentDetails;
        private DoubleTextBox txtCurrDefTime;
        private System.Windows.Forms.Panel panel4;
        private DoubleTextBox txtTimeTolerance;
        private System.Windows.Forms.Label lblTimePoints;
        private System.Windows.Forms.Label lblTimeTolerance;
        private DoubleTextBox txtTimeTimeDial;
        private System.Windows.Forms.Label lblTimeDial;
        private System.Windows.Forms.Label lblTimeDetails;
        private DoubleTextBox txtTimeTapValue;
        private System.Windows.Forms.Label lblTapValue;
        private System.Windows.Forms.Label lblCharacteristic;
        private IntegerTextBox txtTimePoints;
        private System.Windows.Forms.Label lblTimeStep;
        private ComboDropDown cmbCharacteristic;
        private GradientPanel pnlNorthLogo;
        private System.Windows.Forms.Panel panel5;
        private CheckBoxAdv chkVoltageUnder;
        private CheckBoxAdv chkVoltageOver;
        private DoubleTextBox txtVoltageUnder;
        private System.Windows.Forms.Label lblVoltageUnder;
        private DoubleTextBox txtVoltageOver;
        private System.Windows.Forms.Label lblVoltageOver;
        private System.Windows.Forms.Label lblVoltageDetails;
        private DoubleTextBox txtVoltageTolerance;
        private System.Windows.Forms.Label lblVoltageTolerance;
        private System.Windows.Forms.Panel panel6;
        private DoubleTextBox txtFreqTolerance;
        private System.Windows.Forms.Label lblFreqTolerance;
        private CheckBoxAdv chkFreqUnder;
        private CheckBoxAdv chkFreqOver;
        private DoubleTextBox txtFreqUnder;
        private System.Windows.Forms.Label lblFreqUnder;
        private DoubleTextBox txtFreqOver;
        private System.Windows.Forms.Label lblFreqOver;
        private System.Windows.Forms.Label lblFrequencyDetails;
        private System.Windows.Forms.Panel pnlDistance;
        private ComboBoxAdv cmbDistanceZone;
        private IntegerTextBox txtDistanceZones;
        private System.Windows.Forms.Label lblDistanceCharac;
        private DoubleTextBox txtDistanceTolerance;
        private System.Windows.Forms.Label lblDistanceZones;
        private System.Windows.Forms.Label lblDistanceTolerance;
        private System.Windows.Forms.Label lblDistanceDetails;
        private System.Windows.Forms.Label lblDistanceVary;
        private System.Windows.Forms.Label lblDistanceFaults;
        private System.Windows.Forms.Panel panel8;
        private RadioButtonAdv rbDistanceCurrent;
        private RadioButtonAdv rbDistanceVoltage;
        private System.Windows.Forms.Panel panel9;
        private CheckBoxAdv chkDistance3P;
        private CheckBoxAdv chkDistancePP;
        private CheckBoxAdv chkDistancePG;
        private BoundGrid gridDistance;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.Panel pnlSyncCheck;
        private System.Windows.Forms.Panel panel11;
        private RadioButtonAdv rbSyncAuto;
        private RadioButtonAdv rbSyncCheck;
        private System.Windows.Forms.Label lblSyncPhase;
        private System.Windows.Forms.Label lblSyncFunction;
        private System.Windows.Forms.Label lblSyncDetails;
        private System.Windows.Forms.Label lblSyncSingle;
        private System.Windows.Forms.Panel pnlSyncAuto;
        private DoubleTextBox txtSyncOperate;
        private System.Windows.Forms.Label lblSyncOperate;
        private System.Windows.Forms.Label lblSyncSlipF;
        private DoubleTextBox txtSyncSlipF;
        private DoubleTextBox txtSyncBkrClose;
        private System.Windows.Forms.Label lblSyncBkrClose;
        private System.Windows.Forms.Label lblSyncCloseAngle;
        private DoubleTextBox txtSyncCloseAngle;
        private DoubleTextBox txtSyncTolerance;
        private System.Windows.Forms.Label lblSyncTolerance;
        private System.Windows.Forms.Panel panel14;
        private RadioButtonAdv rbSyncC;
        private RadioButtonAdv rbSyncB;
        private RadioButtonAdv rbSyncA;
        private System.Windows.Forms.Panel panel13;
        private RadioButtonAdv rbSync3Ph;
        private RadioButtonAdv rbSyncSinge;
        private System.Windows.Forms.Label lblSyncParms;
        private System.Windows.Forms.Panel pnlDefaultABCAB;
        private CheckBoxAdv chkDefaultABC;
        private CheckBoxAdv chkDefaultC;
        private CheckBoxAdv chkDefaultB;
        private CheckBoxAdv chkDefaultA;
        private System.Windows.Forms.Panel panel15;
        private RadioButtonAdv rbDefault3Ph;
        private RadioButtonAdv rbDefault1Ph;
        private System.Windows.Forms.Panel panel10;
        private System.Windows.Forms.Panel panel12;
        private RadioButtonAdv rbDiff2;
        private RadioButtonAdv rbDiff3;
        private System.Windows.Forms.Label lblDiffWindings;
        private DoubleTextBox txtDiffInst;
        private System.Windows.Forms.Label lblDiffInst;
        private CheckBoxAdv chkDiff5th;
        private CheckBoxAdv chkDiff2nd;
        private DoubleTextBox txtDiff5th;
        private System.Windows.Forms.Label lblDiff5th;
        private DoubleTextBox txtDiff2nd;
        private System.Windows.Forms.Label lblDiff2nd;
        private System.Windows.Forms.Label lblDiffDetail;
        private WizardControlPage wpFinish;
        private CheckBoxAdv chkDiffF6300;
        private DoubleTextBox txtDefaultTolerance;
        private System.Windows.Forms.Label lblRelayTolerance;
        private System.Windows.Forms.Label lblTimeFirstPt;
        private System.Windows.Forms.Panel panel16;
        private DoubleTextBox txtDiffWinding3;
        private DoubleTextBox txtDiffWinding2;
        private DoubleTextBox txtDiffWinding1;
        private System.Windows.Forms.Label lblDiffWinding3;
        private System.Windows.Forms.Label lblDiffWinding2;
        private System.Windows.Forms.Label lblDiffWinding1;
        private System.Windows.Forms.Label lblDiffTapValue;
        private DoubleTextBox txtTimeStep;
        private DoubleTextBox txtTimeFirstPt;
        private CheckBoxAdv chkDefaultAB;
        private System.Windows.Forms.ComboBox cmbCurrTimeUnits;
        private System.Windows.Forms.ComboBox cmbCurrSense;
        private System.Windows.Forms.Label lblCurrSense;
        private System.Windows.Forms.ComboBox cmbTimeSense;
        private System.Windows.Forms.Label lblTimeSense;
        private System.Windows.Forms.ComboBox cmbUnderVoltageSense;
        private System.Windows.Forms.Label lblUnderVoltageSense;
        private System.Windows.Forms.ComboBox cmbOverFreqSense;
        private System.Windows.Forms.Label lblOverFreqSense;
        private System.Windows.Forms.ComboBox cmbDistanceSense;
        private System.Windows.Forms.Label lblDistanceSense;
        private System.Windows.Forms.ComboBox cmbSyncSense;
        private System.Windows.Forms.Label lblSyncSense;
        private System.Windows.Forms.ComboBox cmbDiffSense;
        private System.Windows.Forms.Label lblDiffSense;
        private System.Windows.Forms.CheckBox chkTimeEmulateReset;
        private System.Windows.Forms.ComboBox cmbCurrSense2;
        private System.Windows.Forms.Label lblCurrSense2;
        private System.Windows.Forms.ComboBox cmbTimeSense2;
        private System.Windows.Forms.Label lblTimeSense2;
        private System.Windows.Forms.ComboBox cmbOverVoltageSense;
        private System.Windows.Forms.Label lblOverVoltageSense;
        private System.Windows.Forms.ComboBox cmbUnderFreqSense;
        private System.Windows.Forms.Label lblUnderFreqSense;
        private DoubleTextBox txtNomVoltage;
        private System.Windows.Forms.Panel panel17;
        private System.Windows.Forms.Label lblMarketBlurb;
        private CheckBoxAdv chkDefaultCA;
        private CheckBoxAdv chkDefaultBC;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.PictureBox pictureBox1;
        

        /// <summary>
        /// Takes the dispatcher that supplies the relay, the edit hint, and the position used only
        /// when the hint is Append.
        /// </summary>
        public TestPlanWizardDialog(PSDispatcher oDispatcher, EEditHint eHint, int ixTargetPosition)
        {
            // The dispatcher is stored before any other setup, so later code that reads the relay
            // finds it in place.
            m_oDispatcher = oDispatcher;
            // The designer-generated setup must run first, because every control referenced below,
            // and the wizard's page list, is created here.
            InitializeComponent();
            // Runs after InitializeComponent, so the controls it refers to already exist.
            InitializeLiterals();
            m_eEditHint = eHint;
            // For an Append edit the caller's position is kept; for any other hint it falls back
            // to 0.
            if (eHint == EEditHint.Append)
            {
                this.m_ixTargetPosition = ixTargetPosition;
            }
            else
            {
                this.m_ixTargetPosition = 0;
            }

            // Create array of check boxes for distances

            DISTANCE_CHECKB = new CheckBoxAdv[] {chkDistancePG, chkDistancePP, chkDistance3P};

            // Create array of checkboxes.  The order of these MUST match order of the tests in the
            // wizard.

            this.m_aChkEnblElement = new CheckBoxAdv[]
                                {
                                chkEnblCurrent,
                                chkEnblTime,
                                chkEnblVoltage,
                                chkEnblFreq,
                                chkEnblDistance,
                                chkEnblSync,
                                chkEnblDifferential
                                };

            // Create array of page touch flags

            this.m_abIsTouched = new bool[this.ctrlWizard.WizardPages.Length];

            // Assign events handlers

            this.wpIntro.PageLoad += new EventHandler(this.wpIntro_PageLoad);
            // Each page gets its own load handler, which initializes that page when its slot in
            // m_abIsTouched is still false.
            this.wpDefaults.PageLoad += new EventHandler(this.wpDefaults_PageLoad);
            this.wpElements.PageLoad += new EventHandler(this.wpElements_PageLoad);
            this.wpCurrent.PageLoad += new EventHandler(this.wpCurrent_PageLoad);
            this.wpTime.PageLoad += new EventHandler(this.wpTime_PageLoad);
            this.wpVoltage.PageLoad += new EventHandler(this.wpVoltage_PageLoad);
            this.wpFrequency.PageLoad += new EventHandler(this.wpFrequency_PageLoad);
            this.wpDistance.PageLoad += new EventHandler(this.wpDistance_PageLoad);
            this.wpSynch.PageLoad += new EventHandler(this.wpSynch_PageLoad);
            this.wpDifferential.PageLoad += new EventHandler(this.wpDifferential_PageLoad);
            this.wpFinish.PageLoad += new EventHandler(this.wpFinish_PageLoad);

            // Toggles the visibility of the third-winding controls.
            this.rbDiff3.CheckChanged += new EventHandler(this.rbDiff3_CheckChanged);
            // Switches between the sync-check and auto-sync parameter panels.
            this.rbSyncCheck.CheckChanged += new EventHandler(this.rbSyncCheck_CheckChanged);

            // Intercepting BeforePopup lets the dialog show its own menu of characteristics
            // instead of the combo's popup container.
            this.cmbCharacteristic.PopupContainer.BeforePopup += new System.ComponentModel.CancelEventHandler(cmbFolder_BeforePopup);
            this.ctrlWizard.Finish += new System.EventHandler(this.ctrlWizard_Finish);
            this.ctrlWizard.Cancel += new System.EventHandler(this.ctrlWizard_Cancel);
            // Next and Back both pass through PickNextPage, with true for forward and false for
            // backward.
            this.ctrlWizard.BeforeNext += new System.ComponentModel.CancelEventHandler(this.ctrlWizard_BeforeNext);
            this.ctrlWizard.BeforeBack += new System.ComponentModel.CancelEventHandler(this.ctrlWizard_BeforeBack);

        }

        /// <summary>
        /// Raises the Load event.
        /// </summary>
        /// <param name="e">A <see cref="EventArgs"/> that contains the event data.</param>
        protected override void OnLoad(EventArgs e)
        {
            // The base Load event is raised first, and the defaults are applied after it.
            base.OnLoad (e);

                // Resizes the header description label to 520 by 35 pixels before the defaults are
                // filled in.
                this.lblDescription.Size = new Size(520,35);
                InitializeDefaults();
        }


        /// <summary>
        /// Cancel display, build and show the menu.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.ComponentModel.CancelEventArgs"/> instance containing the event data.</param>
        private void cmbFolder_BeforePopup(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Clears the previous choice, so a value is set only if an item is clicked while the
            // menu is open.
            m_oSelectedCharacteristic = null;
            // Opens the menu at the combo's top-left corner. m_oTimeCharacteristicMenu is built in
            // InitializeDefaults, so this depends on OnLoad having run.
            m_oTimeCharacteristicMenu.Show(this.cmbCharacteristic, new Point(0,0));
            // Cancelling stops the combo's own popup container from opening on top of the menu.
            e.Cancel = true;
        }

        /// <summary>
        /// View selection.
        /// </summary>
        /// <param name="oSender">The o sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void MenuTimeCharacteristics_Clicked(object oSender, EventArgs e)
        {
            // Expects the sender to be a BarItem whose Tag holds a TimeCharacteristic. Any other
            // sender or Tag type throws InvalidCastException, and a null Tag fails on the Name
            // read below.
            this.m_oSelectedCharacteristic = (TimeCharacteristic)((BarItem)oSender).Tag;
            // Only the combo's text box shows the choice; the object itself is kept in
            // m_oSelectedCharacteristic.
            this.cmbCharacteristic.TextBox.Text = this.m_oSelectedCharacteristic.Name;
        
        }

        /// <summary>
        /// Rebuilds the whole distance grid whenever the fault types or the zone count change, so
        /// rows always match the current selection.
        /// </summary>
        private void fault_or_zonesChanged(object sender,EventArgs e)
        {
            InitializeDistanceGrid();
        }

        /// <summary>
        /// When default relay is 1phs default edit boxes and lables
        /// </summary>
        private void rbRelay1Ph_CheckChanged(object sender,EventArgs e)
        {
            // The phase-pair boxes and the ABC box are shown only for a three-phase relay.
            bool bThreePhase = rbDefault3Ph.Checked;
            chkDefaultCA.Visible = chkDefaultABC.Visible = bThreePhase;
            chkDefaultBC.Visible = bThreePhase;
            chkDefaultAB.Visible = bThreePhase;
            

            // For a single-phase relay the hidden boxes are also unchecked, so no phase pair or
            // three-phase choice stays selected while it is hidden.
            if (!rbDefault3Ph.Checked)
            {
                chkDefaultBC.Checked = 
                chkDefaultCA.Checked = false;
                chkDefaultAB.Checked = 
                chkDefaultABC.Checked =false;
            }
        }

        
        /// <summary>
        /// Each panel's visibility follows its own radio button. The two panels share one location
        /// (see InitializeDefaults), so only the selected function's parameters appear.
        /// </summary>
        private void rbSyncCheck_CheckChanged(object sender,EventArgs e)
        {
            this.pnlSyncCheck.Visible = this.rbSyncCheck.Checked;
            this.pnlSyncAuto.Visible = this.rbSyncAuto.Checked;
        }
        
        /// <summary>
        /// Moves to the next page
        /// </summary>
        private void ctrlWizard_BeforeNext(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // When PickNextPage returns true, the wizard's own step forward is cancelled.
            if (PickNextPage(true))
            {
                e.Cancel = true;
            }
        
        }

        /// <summary>
        /// Moves to the previous page
        /// </summary>
        private void ctrlWizard_BeforeBack(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Same as Next, but with false for a backward move; a true result cancels the wizard's
            // own step back.
            if (PickNextPage(false))
            {
                e.Cancel = true;
            }
        
        }

        /// <summary>
        /// Call cancel which hide the dialog
        /// </summary>
        private void ctrlWizard_Cancel(object sender, System.EventArgs e)
        {
            // Close the dialog
            this.Hide();
       
        }

        /// <summary>
        /// Close the wizard and give the results.
        /// </summary>
        private void ctrlWizard_Finish(object sender, System.EventArgs e)
        {
            // The plan is built while the form is still shown, so any failure in BuildTestPlan
            // leaves the dialog open.
            BuildTestPlan();
            // The form is hidden rather than closed, so it and the built plan remain available to
            // the caller.
            this.Hide();            
        }

        /// <summary>
        /// Display temp information
        /// </summary>
        private void wpFinish_PageLoad(object sender, System.EventArgs e)
        {
            // Slot 10 is the finish page, so m_abIsTouched must have at least 11 entries, which
            // means the wizard needs that many pages. Later visits keep whatever the page already
            // shows.
            if (!this.m_abIsTouched[10])
            {
                InitializeFinishPage();
            }
            this.m_abIsTouched[10] = true;        
        
        }

        /// <summary>
        /// Initialize page 9 (Differential)
        /// </summary>
        private void wpDifferential_PageLoad(object sender, System.EventArgs e)
        {
            // Slot 9 is the differential page. Its fields are filled once, so values the user
            // typed survive a Back and Next round trip.
            if (!this.m_abIsTouched[9])
            {
                InitializeDiffPage();
            }
            this.m_abIsTouched[9] = true;        
       }

        /// <summary>
        /// Initialize page 8 (Synchronizing)
        /// </summary>
        private void wpSynch_PageLoad(object sender, System.EventArgs e)
        {
            // Slot 8 is the synchronizing page, initialized only on its first load.
            if (!this.m_abIsTouched[8])
            {
                InitializeSyncPage();
            }
            this.m_abIsTouched[8] = true;        

        }

        /// <summary>
        /// Initialize page 7 (Distance)
        /// </summary>
        private void wpDistance_PageLoad(object sender, System.EventArgs e)
        {
            // Slot 7 is the distance page. After its first load, the grid is rebuilt only through
            // fault_or_zonesChanged.
            if (!this.m_abIsTouched[7])
            {
                InitializeDistancePage();
            }
            this.m_abIsTouched[7] = true;        
        }

        /// <summary>
        /// Initialize page 6 (Frequency)
        /// </summary>
        private void wpFrequency_PageLoad(object sender, System.EventArgs e)
        {
            // Slot 6 is the frequency page, initialized only on its first load.
            if (!this.m_abIsTouched[6])
            {
                InitializeFreqPage();
            }
            this.m_abIsTouched[6] = true;        
        }

        /// <summary>
        /// Initialize page 5 (Voltage)
        /// </summary>
        private void wpVoltage_PageLoad(object sender, System.EventArgs e)
        {
            // Slot 5 is the voltage page. The over and under voltage text boxes start empty,
            // because InitializeDefaults clears them before this runs.
            if (!this.m_abIsTouched[5])
            {
                InitializeVoltagePage();
            }
            this.m_abIsTouched[5] = true;
        }

        /// <summary>
        /// Initialize page 4 (Time)
        /// </summary>
        private void wpTime_PageLoad(object sender, System.EventArgs e)
        {
            // Slot 4 is the time page, initialized only on its first load.
            if (!this.m_abIsTouched[4])
            {
                InitializeTimePage();
            }
            this.m_abIsTouched[4] = true;        
        }

        /// <summary>
        /// Initialize page 3 (Current)
        /// </summary>
        private void wpCurrent_PageLoad(object sender, System.EventArgs e)
        {
            // Slot 3 is the current page, initialized only on its first load.
            if (!this.m_abIsTouched[3])
            {
                InitializeCurrentPage();
            }
            this.m_abIsTouched[3] = true;        
        }

        /// <summary>
        /// Initialize page 2 (Elements)
        /// </summary>
        private void wpElements_PageLoad(object sender, System.EventArgs e)
        {
            if (!this.m_abIsTouched[2])
            {
                InitializeElementsPage();
            }
            this.m_abIsTouched[2] = false;        
        
        
        }

        /// <summary>
        /// Initialize page 1 (Default settings)
        /// </summary>
        private void wpDefaults_PageLoad(object sender, System.EventArgs e)
        {
            // Slot 1 is the defaults page, initialized only on its first load.
            if (!this.m_abIsTouched[1])
            {
                InitializeDefaultsPage();
            }
            this.m_abIsTouched[1] = true;        
        }

        /// <summary>
        /// Initilize page 0 (Intro)
        /// </summary>
        private void wpIntro_PageLoad(object sender, System.EventArgs e)
        {
            // Slot 0 is the intro page, initialized only on its first load.
            if (!this.m_abIsTouched[0])
            {
                InitializeIntroPage();
            }
            this.m_abIsTouched[0] = true;        
        }

        /// <summary>
        /// Show label when diff3 radio selected
        /// </summary>
        private void rbDiff3_CheckChanged(object sender,EventArgs e)
        {
            // The chained assignment gives the label and the box the same visibility, true only
            // when three windings are selected.
            this.lblDiffWinding3.Visible = this.txtDiffWinding3.Visible = this.rbDiff3.Checked;
        }

        /// <summary>
        /// Set the default values on all wizard pages.
        /// </summary>
        private void InitializeDefaults()
        {
            // All defaults below come from this one relay object, read at load time rather than at
            // construction.
            Relay oRelay = m_oDispatcher.Relay;

            // Default values

            this.txtNomVoltage.DoubleValue = oRelay.NominalVoltage.CurrentValue;
            // Index 0 means line-neutral, and any other orientation selects index 1. This assumes
            // the combo holds at least two items in that order.
            this.cmbNomVoltage.SelectedIndex = oRelay.VoltOrientation == EVoltOrientation.LineNeutral ? 0 : 1;
            this.txtNomCurrent.DoubleValue = oRelay.NominalCurrent.CurrentValue;

            // Called directly with null arguments to match the phase check boxes to the radio
            // state set by the designer.
            rbRelay1Ph_CheckChanged(null,null);


            // Initialize our overall tolerance to some reasonable value.
            this.txtDefaultTolerance.DoubleValue = 5;
            // Only overcurrent characteristics are offered. Clicks go to
            // MenuTimeCharacteristics_Clicked, which reads the choice from the item's Tag.
            this.m_oTimeCharacteristicMenu = PSMenuHelper.BuildMenuTimeCharacteristics(
                    DeviceFunctionBase.CharacteristicsLibrary.FindTimeCharacteristicsOfType(ETimeFunction.Overcurrent),
                    new EventHandler(MenuTimeCharacteristics_Clicked),
                    null,false);

            // Both voltage thresholds start blank instead of showing a number.
            this.txtVoltageOver.Text = this.txtVoltageUnder.Text = string.Empty;
            // Two zones is the starting count, and it shapes the grid built a few lines below.
            txtDistanceZones.IntegerValue = 2;
            // The layout changes are batched between BeginUpdate and EndUpdate, so the grid
            // redraws once.
            gridDistance.BeginUpdate();
            // Hides the first column and the first row, so only the data cells show.
            gridDistance.HideCols[0] = gridDistance.HideRows[0] = true;
            gridDistance.UseNewLayoutApproach = true;
            gridDistance.EndUpdate();
            // The grid is built after the layout settings above, so the new rows use them.
            InitializeDistanceGrid();
            // Stacks the sync-check panel on top of the auto-sync panel. rbSyncCheck_CheckChanged
            // then shows exactly the panel whose radio button is checked.
            this.pnlSyncCheck.Location = this.pnlSyncAuto.Location;
            // Called with null arguments to set panel and third-winding visibility from the
            // initial radio states.
            rbSyncCheck_CheckChanged(null,null);
            rbDiff3_CheckChanged(null,null);


            // Gives every sense combo the same item list, replacing whatever the designer put
            // there.
            foreach( System.Windows.Forms.ComboBox cmb in new ComboBox[]{this.cmbCurrSense,this.cmbCurrSense2,this.cmbTimeSense,
                                                                         this.cmbTimeSense2,this.cmbOverVoltageSense,
                                                                         this.cmbUnderVoltageSense,this.cmbDistanceSense,
                                                                         this.cmbSyncSense,this.cmbDiffSense,this.cmbOverFreqSense,
                                                                         this.cmbUnderFreqSense})
            {
                // Clearing first means a second call doesn't duplicate items.
                cmb.Items.Clear();
                // The loop runs for i = 1 through 16, giving 16 items, "LN1" up to "LN16".
                for(int i=1;i<17;i++)
                {
                    cmb.Items.Add("LN"+i);
                }
                // Every sense combo starts on its first item, "LN1".
                cmb.SelectedIndex=0;
            }

            // Assumes the designer gave the time-units combo at least one item; with none, setting
            // the index throws ArgumentOutOfRangeException.
            this.cmbCurrTimeUnits.SelectedIndex = 0;

        }

    }
}
