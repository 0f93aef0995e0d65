using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Obsaro.F6.LocalizedStrings;
using Obsaro.F6.Model;
using Obsaro.F6.Model.Wizard;
using Obsaro.UI.Grid;
using Obsaro.Util;
using Obsaro.UI.Shared;
using System.Windows;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.Windows.Forms.Tools.XPMenus;
using static Obsaro.F6.F6Shared;

namespace Obsaro.PSLib.UI.Wizard {
    //=================================================================================================
    //
    // Note: This wizard file is used for all definite time over-voltage area (59 Elements) tests. 
    //       Make sure to test any changes made to this file against the existing test areas.
    //
    // MacroArea: Voltage
    // TestArea: Definite Time Overvoltage (59 Element)
    // OutputName: DTOV
    // OutputSubscript_N: 1,2,3,4,5,6,7
    // OutputPhase: 1,2,3,A,B,C
    // OutputLabel: V>   Pickup per phase (Tap)
    // CreatedFrom: ElementDetailsPanelTemplate version 1.9
    //              Changes made in order with template file.
    //              No need to do DTOV over, just converted from template. 
    //=================================================================================================
    public class OvElementDetailsPanelDefinteTov : WizardInnerPanelBase, ICellChangeListener {
        #region Member Variables

        /// <summary>
        /// Column indices in the grid. Column 0 is hidden by InitializeGrid, so RHD (1) is the
        /// first visible column and holds row captions; column 5 has no constant and is covered by
        /// the Comments span on most rows.
        /// </summary>
        private const int RHD = 1;
        private const int VAL = 2;
        private const int UNI = 3;
        private const int COM = 4;
        private const int REF = 6;

        /// <summary>
        /// Row indices in the grid. Row 0 is hidden and row 8 is a 5-pixel spacer with no constant;
        /// these must stay in step with the RowCount, CoveredRanges and RangeStyles set in
        /// InitializeComponent.
        /// </summary>
        private const int BNR = 1;
        private const int CHDR = 2;
        private const int CSET = 3;
        private const int SMUL = 4;
        private const int BSRM = 5;
        private const int DTDL = 6;
        private const int CHAR = 7;
        private const int DMUL = 9;
        private const int ADDT = 10;
        private const int SDUR = 11;
        private const int REST = 12;
        private const int DROP = 13;
        private const int IOI2 = 14;

        /// <summary>
        /// Both fields are static, so every instance of this panel shares one definite-time
        /// characteristic and one dropdown list, and the list is built by the first constructor
        /// that finds the characteristics library loaded.
        /// </summary>
        private static TimeCharacteristic s_oDefTime;
        /// <summary>
        /// Holds two entries: a "None" entry whose value is null, then the definite-time
        /// characteristic. Stays null until the characteristics library exists.
        /// </summary>
        private static List<DataSourceElement> m_cDTimeCharsData;
        #endregion

        #region Construction Destruction
        //----------------------------------------------------------
        /// <summary>
        /// Constructor
        /// </summary>
        //----------------------------------------------------------
        public OvElementDetailsPanelDefinteTov() : this(new WizOvElement()) {
        }//endmethod 

        //----------------------------------------------------------
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="oElement">Wizard Element</param>
        //----------------------------------------------------------
        public OvElementDetailsPanelDefinteTov(WizElementBase oElement) {
            // The element must be assigned before the grid and literals are set up, since later
            // binding reads TestInfo, PickupInfo and ParentGroup from it.
            m_oElement = oElement; // bind to model

            InitializeComponent();
            InitializeGrid();
            InitializeLiterals();

            btnTolerances.Click += new EventHandler(btnTolerances_Click);
            // Row and column are checked in this handler, so it has to be attached before the user
            // can open any dropdown.
            grid1.CurrentCellShowingDropDown += new GridCurrentCellShowingDropDownEventHandler(grid1_CurrentCellShowingDropDown); 
            
            // This component may get created before the Characteristics library in F6. If so, it will be
            // null when the below call is made. Check that here.
            if (m_cDTimeCharsData == null && DeviceFunctionBase.CharacteristicsLibrary != null) {
                // The lookup runs only once per process, while the list is still null. OnLoad
                // repeats it on every load, so the cached reference can be replaced later while
                // the list keeps the object found here.
                s_oDefTime = DeviceFunctionBase.CharacteristicsLibrary.FindTimeCharacteristicByLookup(
                    ETimeFunction.OverVoltage, 
                    "DT", 
                    "COMMON");

                // Building the list inside the same guard keeps it in step with s_oDefTime on the
                // first successful lookup. If s_oDefTime came back null here, the second Add would
                // throw on s_oDefTime.Name.
                m_cDTimeCharsData = new List<DataSourceElement>();
                m_cDTimeCharsData.Add(new DataSourceElement(null, SR.TimeCharacteristic_None));
                m_cDTimeCharsData.Add(new DataSourceElement(s_oDefTime, s_oDefTime.Name));
            }
        }//endmethod
        #endregion

        #region Overrides

        //-------------------------------------------------------------------
        /// <summary>
        /// Grab the default characteristic when the page loads. Createing
        /// a new instance of F6 would continue to gray out the grid
        /// dropdown if the default characteristic wasn't previously loaded. 
        /// Overriding OnLoad seems to be the only method that would grab the 
        /// correct, persisted characteristic object from the DeviceFunctionBase 
        /// without fail.
        /// </summary>
        /// <param name="e"></param>
        //-------------------------------------------------------------------
        protected override void OnLoad(EventArgs e) {
            base.OnLoad(e);
            grid1.Top = 5;
            btnTolerances.BringToFront();

            // This repeats the constructor lookup while CharacteristicsLibrary is set.
            if (DeviceFunctionBase.CharacteristicsLibrary != null)
                s_oDefTime = DeviceFunctionBase.CharacteristicsLibrary.FindTimeCharacteristicByLookup(
                    ETimeFunction.OverVoltage,
                    "DT",
                    "COMMON");
        }//endmethod

        //-------------------------------------------------------------------
        /// <summary>
        /// When the page is laid out (like when it becomes visible),
        /// do our layout on the grid and the control
        /// </summary>
        /// <param name="e"></param>
        //-------------------------------------------------------------------
        protected override void OnLayout(LayoutEventArgs e) {
            // base.OnLayout is not called, so this panel's layout is handled only by DoLayout.
            DoLayout();
        }//endmethod

        //-----------------------------------------------------------------------------
        /// <summary>
        /// Handles the CurrentCellShowingDropDown, the main purpose is to resize the 
        /// dropdown to show all entries, we stick a little into here because we also
        /// want to initialize the gridrow and cancel the event
        /// </summary>
        /// <param name="oSender"></param>
        /// <param name="e"></param>
        //-----------------------------------------------------------------------------
        private void grid1_CurrentCellShowingDropDown(object oSender, GridCurrentCellShowingDropDownEventArgs e) {
            // Only the CHAR and BSRM dropdowns are widened. Cells in the REF column open the
            // settings menu and do not show the grid's own dropdown.
            GridCurrentCell oCell = grid1.CurrentCell;

            //This is the dropdown boxes, need to make them usable (that is view all their entries
            if ((oCell.RowIndex == CHAR)) {
                // A fixed 200-pixel width keeps every entry readable; the height is left as the
                // grid computed it.
                e.Size = new System.Drawing.Size(200, e.Size.Height);
            } else if ((oCell.RowIndex == BSRM)) {
                e.Size = new System.Drawing.Size(200, e.Size.Height);
            } else if (oCell.ColIndex == REF && SettingsMenu != null) {
                // The grid dropdown is cancelled so that only the settings context menu appears in
                // its place.
                e.Cancel = true;
                int iRow = oCell.RowIndex;
                // The tag has been attached in the BindReferenceProperty
                Rectangle cRect = grid1.RangeInfoToRectangle(GridRangeInfo.Cell(iRow, REF));
                // Row tags sit in hidden column 0. BindReferenceProperty places them there, and
                // the menu reads them back from ParentBarItem.Tag to know which property to set.
                SettingsMenu.ParentBarItem.Tag = grid1[iRow, 0].Tag;
                // ADDT (value 10) is used here as a pixel offset, so the menu opens 10 pixels
                // right of and below the REF cell's top-left corner. Changing ADDT would move the
                // menu too.
                SettingsMenu.Show(grid1, new System.Drawing.Point(cRect.X + ADDT, cRect.Y + ADDT));
            }

            return;
        }//endmethod


        //----------------------------------------------------------
        /// <summary>
        /// Handler the tolerances dialog
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        //----------------------------------------------------------
        private void btnTolerances_Click(Object sender, EventArgs e) {
            // The local tolerance is created only when first needed, by copying the overvoltage
            // definite-time defaults. After that the dialog edits that copy directly.
            if (m_oElement.LocalToleranceInfo == null) {
                m_oElement.LocalToleranceInfo = Model.DefaultTolerances.CopyFromDefaultTolerance(EWizTolerance.VOvDefTime);
            }//endif
            using (TolerancesDialog oDlg = new TolerancesDialog(m_oElement.LocalToleranceInfo)) {
                oDlg.ShowDialog(TopLevelControl);
            }//end using
        }//endmethod

        //=================================================================================================
        //
        // OutputSubscript_N: 1,2,3,4,5,6,7
        // OutputPhase: 1
        // TestArea: Definite Time Overvoltage (59 Element)
        // OutputName: DTOV
        // OutputLabel: V>   Pickup per phase (Tap)
        //=================================================================================================
        /// <summary>
        /// Initializes the grid.
        /// </summary>
        //----------------------------------------------------------
        private void InitializeGrid() {
            // BeginUpdate and EndUpdate bracket the style changes so the grid redraws once. Width
            // is read after EndUpdate so ExactWidth reflects the new styles.
            grid1.BeginUpdate();
            //--------
            // Extra options
            //--------
            grid1.HideRows[0] = grid1.HideCols[0] = true;
            //--------
            // Gen Style Widgets
            //--------
            grid1.UseNewLayoutApproach = true;

            //Prepares cells for editing on initialization
            grid1.SetBaseStyle(CSET, 3, EGridBaseStyle.PREParedIT);
            // In column 3, the Units column, these rows have no units to enter, so the cells are
            // read-only.
            grid1.SetBaseStyle(REF, 3, EGridBaseStyle.ReadOnly);
            grid1.SetBaseStyle(ADDT, 3, EGridBaseStyle.ReadOnly);
            grid1.SetBaseStyle(SDUR, 3, EGridBaseStyle.ReadOnly);
            grid1.SetBaseStyle(REST, 3, EGridBaseStyle.ReadOnly);

            // BSRM and CHAR are dropdowns in column 2, so the cells are read-only and only the
            // dropdown can change them.
            grid1.SetBaseStyle(BSRM, 2, EGridBaseStyle.ReadOnly);
            grid1.SetBaseStyle(CHAR, 2, EGridBaseStyle.ReadOnly);

            // The ColumnHeader2 style makes these REF cells act as header cells, so these rows
            // have no setting reference to pick.
            grid1.SetBaseStyle(EGridBaseStyle.ColumnHeader2, GridRangeInfo.Cells(3, REF, 4, REF));
            grid1.SetBaseStyle(EGridBaseStyle.ColumnHeader2, GridRangeInfo.Cell(4, REF));
            grid1.SetBaseStyle(EGridBaseStyle.ColumnHeader2, GridRangeInfo.Cell(6, REF));
            grid1.SetBaseStyle(EGridBaseStyle.ColumnHeader2, GridRangeInfo.Cells(9, REF, REST, REF));

            grid1.EndUpdate();
            grid1.Location = new System.Drawing.Point(20, 20);
            // The 30 extra pixels are only set here at start-up. DoLayout later sets the width
            // back to ExactWidth.
            grid1.Width = grid1.ExactWidth + 30;
        }// endmethod

        //----------------------------------------------------------
        /// <summary>
        /// Initializes the literal fields on this screen
        /// </summary>
        //----------------------------------------------------------
        private void InitializeLiterals() {
        }//endmethod

        //-----------------------------------------------------------------------
        /// <summary>
        /// Moves data from elements into the ui controls
        /// </summary>
        /// <remarks>
        /// This is called from our base class.  We need to override this method
        /// needs to pull data out of our underlying model object and place it
        /// in our UI controls.
        /// 
        /// All the "BindXXX" functions return a tag object.  You can use this 
        /// tag object as an <i>extra parameter</i> to the CellChanged()
        /// method that KICKS IN WHENEVER YOU CHANGE THE UI CONTROL you just bound.
        /// 
        /// If you don't need it, throw it away.
        /// 
        /// If you need more information, look at GridTapFormulaSample.cs and
        /// GridBindingSample.cs.  These should really help you.
        /// </remarks>
        //-----------------------------------------------------------------------
        protected override void ResyncToModel() {
            // this calls ResyncGridToModel(grid1);
            ResyncSingleGridToModel(grid1);
        }//endmethod

        //=================================================================================================
        //
        // OutputSubscript_N: 1,2,3,4,5,6,7
        // OutputPhase: 1
        // TestArea: Definite Time Overvoltage (59 Element)
        // OutputName: DTOV
        // OutputLabel: V>   Pickup per phase (Tap)
        //=================================================================================================
        /// <summary>
        /// Fills the UI on the single grid.
        /// </summary>
        /// <param name="oGrid">Grid to work with</param>
        protected override void ResyncGridToModel(BoundGrid oGrid) {
            // The cast expects the element's TestInfo to be a
            // WizAmplitudeElementTestInfoDefiniteTime; any other type throws here.
            WizAmplitudeElementTestInfoDefiniteTime oTestInfo = (WizAmplitudeElementTestInfoDefiniteTime)m_oElement.TestInfo;

            //****Title for the grid goes here****
            oGrid.SetCellValue(BNR, RHD, Title);

            //----------------
            // Reference Property
            //
            BindReferenceProperty(oGrid, SMUL, 2, this, oTestInfo.TargetSettingMultiplier, false); // Reference Min Operating Mul

            // The ramp-type combo is bound only for binary-search tests. For other tests the row
            // is hidden on the next line and stays unbound.
            if (m_oElement.PickupInfo.RawTest == EWizardTest.BSRHOV) {
                // We have some combo boxes to deal with, so lets first do binary search before we get into taps etc
                oGrid.SetEnumBinding(BSRM, VAL, this, null, oTestInfo, "BinarySrchRampType", Obsaro.F6.F6Shared.Localizer, typeof(EWizBinarySrchRampType));
            }

            //Sadly hide it if it aint binary search
            oGrid.HideRows[BSRM] = (m_oElement.PickupInfo.RawTest != EWizardTest.BSRHOV);

            //Do dropdown boxes for time chars, Universal resetting curves
            oGrid.SetChoiceDatasourceBinding(CHAR, VAL, this, null, oTestInfo.CharacteristicProp, "Characteristic",
                m_cDTimeCharsData, "Display", "Value", s_oDefTime);

            // The target setting reference is bound after the characteristic dropdown, and its
            // unit cell is filled just below.
            BindReferenceProperty(oGrid, CSET, 2, this, oTestInfo.TargetSetting, false); // Reference Tap (since no mult then we dont need this

            //Sets the unit type in the grid as a ReadOnly cell and sets it to what is selected
            //in the System Tab / Core Settings for voltage under the "Test Region" header
            oGrid.SetCellValue(CSET, UNI, Obsaro.F6.F6Shared.Localizer.EnumString(typeof(EWizTestUnitsV), m_oElement.ParentGroup.VSettings));

            //The Definite Time delay, binds to the model we are working on
            BindReferenceProperty(oGrid, DTDL, VAL, this, oTestInfo.DefiniteTimeDelay, true);
            
            //The Definite Time delay multiplier
            BindReferenceProperty(oGrid, DMUL, 2, this, oTestInfo.DTDelayMultiplier, false);

            //The additional Time Value
            BindReferenceProperty(oGrid, ADDT, 2, this, oTestInfo.AdditionalTime, true);

            //The starter Duration Value
            BindReferenceProperty(oGrid, SDUR, 2, this, oTestInfo.StarterDuration, true);

            //The reset time
            BindReferenceProperty(oGrid, REST, 2, this, oTestInfo.ResetTime, true);

            //The Drop off Test
            oGrid.SetCheckBoxBinding(DROP, 2, this, null, oTestInfo, "IsRampDropOffTest");

            //Show the negative Cover row
            oGrid.HideRows[IOI2] = false;
            // Negative sequence is checked before zero sequence, so a group with both flags set
            // shows only the 3V2 checkbox. When neither flag is set, the row is hidden.
            if (m_oElement.ParentGroup.IsNegSeq) {
                //show this
                oGrid.SetCheckBoxBinding(IOI2, 2, this, null, oTestInfo, "Is3x2");
                // The caption in column 1 is replaced so that it matches the checkbox that was
                // bound.
                oGrid.SetCellValue(IOI2, 1, "3V2");
            } else if (m_oElement.ParentGroup.IsZeroSeq) {
                //show this too
                oGrid.SetCheckBoxBinding(IOI2, 2, this, null, oTestInfo, "Is3x0");
                oGrid.SetCellValue(IOI2, 1, "3V0");
            } else {
                //hide this
                oGrid.HideRows[IOI2] = true;
            }

        }//endmethod


        //=================================================================================================
        //
        // OutputSubscript_N: 1,2,3,4,5,6,7
        // OutputPhase: 1
        // TestArea: Definite Time Overvoltage (59 Element)
        // OutputName: DTOV
        // OutputLabel: V>   Pickup per phase (Tap)
        //=================================================================================================
        //-----------------------------------------------------------------------
        /// <summary>
        /// Stores the values back when a cell has been edited. Throws those properties at the backend.
        /// </summary>
        /// <remarks>
        /// This is called by our bound grid whenever a given point has been
        /// edited on one of our controls.  You handle the change here.  Note
        /// that the MouseDown for the setting dropdown has been aliased so it 
        /// calls the CheckedChanged of the appropriate radio button.
        /// </remarks>
        /// <param name="oSrcGrid">Source grid</param>
        /// <param name="ixRow">Row of the cell</param>
        /// <param name="ixCol">Column of the cell</param>
        /// <param name="oDataSource">Source of the data</param>
        /// <param name="sDataMember">Name of the field being updated</param>
        /// <param name="oTag">Tag from the binding</param>
        /// <param name="oNewValue">New value from the grid</param>
        /// <param name="oOldValue">Old value for the grid</param>
        //-----------------------------------------------------------------------
        public void CellChanged(BoundGrid oSrcGrid, int ixRow, int ixCol, object oDataSource, string sDataMember, object oTag, object oNewValue, object oOldValue) {
            // A change of setting name reconnects the reference property to the chosen setting.
            // Every other edit only marks the model as changed.
            if (sDataMember == "SettingName") {
                // The data source is cast to ReferenceTestInfoProperty, so it is taken that only
                // reference bindings report a "SettingName" member.
                HookupSetting((ReferenceTestInfoProperty)oDataSource, oNewValue as string);
            } else {
                // Passing false is kept the same for every non-setting edit in this panel.
                NotifyModelChanged(false);
            }
        }//endmethod

        //=================================================================================================
        // Tidy: 13/07/17
        //
        // OutputSubscript_N: 1,2,3,4,5,6,7
        // OutputPhase: 1
        // TestArea: Definite Time Overvoltage (59 Element)
        // OutputName: DTOV
        // OutputLabel: V>   Pickup per phase (Tap)
        //=================================================================================================
        //----------------------------------------------------------
        /// <summary>
        /// Does custom layout.
        /// </summary>
        //----------------------------------------------------------
        private void DoLayout() {
            // The grid is centred across the panel's width. For example, a 900-pixel panel and a
            // 742-pixel grid give Left = 79.
            grid1.Width = grid1.ExactWidth;
            grid1.Left = (this.Width - grid1.Width) / 2;
            // ADDT (10) serves as the bottom margin, so the button sits 10 pixels above the bottom
            // of the client area.
            btnTolerances.Top = ClientSize.Height - (ADDT + btnTolerances.Height);
        }//endmethod
        #endregion

        #region Windows Form Designer generated code
        //----------------------------------------------------------
        /// <summary>
        /// Required designer variable.
        /// </summary>
        //----------------------------------------------------------
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// These fields are created in InitializeComponent. The button sits above the grid because
        /// OnLoad calls BringToFront on it.
        /// </summary>
        private HintPanelButton btnTolerances;
        private BoundGrid grid1;
        //----------------------------------------------------------
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">True if disposing.</param>
        //----------------------------------------------------------
        protected override void Dispose(bool disposing) {
            // Only the designer container is disposed here; the controls added to Controls are
            // disposed by the base class.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        //=================================================================================================
        //
        // OutputSubscript_N: 1,2,3,4,5,6,7
        // OutputPhase: 1
        // TestArea: Definite Time Overvoltage (59 Element)
        // OutputName: DTOV
        // OutputLabel: V>   Pickup per phase (Tap)
        //=================================================================================================
        #region Component Designer generated code
        //-------------------------------------------------------------------
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// this code may have been modified in SharpDevelop.
        /// </summary>
        //-------------------------------------------------------------------
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle1 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle2 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle3 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle4 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle5 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle6 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle7 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle9 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle13 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle14 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle15 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle16 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle17 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle19 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle22 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle23 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle24 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle25 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle26 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle27 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle28 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle29 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle30 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle31 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            this.btnTolerances = new HintPanelButton(this.components);
            this.grid1 = new BoundGrid();
            ((System.ComponentModel.ISupportInitialize)(this.grid1)).BeginInit();
            this.SuspendLayout();
            // 
            // btnTolerances
            // 
            this.btnTolerances.BackColor = System.Drawing.Color.FromArgb(212, 228, 250);
            this.btnTolerances.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold,
             System.Drawing.GraphicsUnit.Point, ((byte)(0)));

            this.btnTolerances.ForeColor = System.Drawing.Color.DarkBlue;
            this.btnTolerances.Location = new System.Drawing.Point(650, 360);
            this.btnTolerances.Name = "btnTolerances";
            this.btnTolerances.Size = new System.Drawing.Size(214, 28);
            this.btnTolerances.TabIndex = 39;
            this.btnTolerances.Text = "$Custom Tolerances...";
            this.btnTolerances.UseVisualStyleBackColor = false;

            // 
            // grid1
            // 
            this.grid1.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.SelectAll | Syncfusion.Windows.Forms.Grid.GridCellActivateAction.ClickOnCell;
            this.grid1.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.SelectCellAndTriggerClickEvent;
            this.grid1.ColCount = 6;
            this.grid1.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 10),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 200),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 80),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 125),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(4, 100),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(5, 100),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(6, 115)});
            this.grid1.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(7, 2, 7, 4),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 4, 2, 5),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 4, 3, 5),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(6, 4, 6, 5),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(5, 2, 5, 3),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(4, 4, 4, 5),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(9, 4, 9, 5),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(10, 4, 10, 5),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(11, 4, 11, 5),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(12, 4, 12, 5),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 1, 1, 6),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(5, 4, 5, 6),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(13, 3, 14, 6)});
            this.grid1.DefaultColWidth = 100;
            this.grid1.DefaultRowHeight = 23;
            this.grid1.ForceGridToExactSize = false;
            this.grid1.ForceVerticalFitToParent = false;
            this.grid1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.grid1.HighlightFrozenLine = false;
            this.grid1.HMargin = 10;
            this.grid1.HorizontalThumbTrack = true;
            this.grid1.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.grid1.HScrollPixel = true;
            this.grid1.Location = new System.Drawing.Point(79, 5);
            this.grid1.MaxRows = -1;
            this.grid1.Name = "grid1";
            this.grid1.Properties.BackgroundColor = System.Drawing.Color.FromArgb(255, 240, 225);
            this.grid1.Properties.MarkColHeader = false;
            this.grid1.Properties.MarkRowHeader = false;

            gridRangeStyle1.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 1);
            gridRangeStyle1.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle1.StyleInfo.Text = "$Definite Time Overvoltage Test Details (59 Element)   DTOVnPh  V>";
            gridRangeStyle2.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 1);
            gridRangeStyle2.StyleInfo.BaseStyle = "DeadCell";

            gridRangeStyle3.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 2);
            gridRangeStyle3.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle3.StyleInfo.Text = "$Value";
            gridRangeStyle4.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 3);
            gridRangeStyle4.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle4.StyleInfo.Text = "$Units";
            gridRangeStyle5.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 4);
            gridRangeStyle5.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle5.StyleInfo.Text = "$Comments";

            gridRangeStyle6.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 6);
            gridRangeStyle6.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle6.StyleInfo.Text = "$Setting Reference";
            gridRangeStyle7.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 1);
            gridRangeStyle7.StyleInfo.BaseStyle = "RowHeader2";

            gridRangeStyle7.StyleInfo.Text = "$Voltage Setting";
            gridRangeStyle9.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 4, 4, 4);

            gridRangeStyle9.StyleInfo.BaseStyle = "";
            gridRangeStyle9.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.Empty);

            gridRangeStyle13.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 1);
            gridRangeStyle13.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle13.StyleInfo.Text = "$Minimum Operation Multiplier";
            gridRangeStyle14.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 3);
            gridRangeStyle14.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle14.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(255, 240, 225));

            gridRangeStyle15.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(5, 1);
            gridRangeStyle15.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle15.StyleInfo.Text = "$Binary Search Ramp Type";
            gridRangeStyle16.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(5, 4);
            gridRangeStyle16.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle16.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(255, 240, 225));

            gridRangeStyle17.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(6, 1);
            gridRangeStyle17.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle17.StyleInfo.Text = "$Definite Time Delay";
            gridRangeStyle19.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(6, 3, 6, 4);
            gridRangeStyle19.StyleInfo.BaseStyle = "";
            gridRangeStyle19.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.Empty);

            gridRangeStyle22.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(7, 1);
            gridRangeStyle22.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle22.StyleInfo.Text = "$Characteristic";
            gridRangeStyle23.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(7, 4);
            gridRangeStyle23.StyleInfo.BaseStyle = "";
            gridRangeStyle23.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.Empty);
            gridRangeStyle24.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(7, 5, 7, 6);
            gridRangeStyle24.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle24.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(255, 240, 225));
            gridRangeStyle25.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Row(8);
            gridRangeStyle25.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle25.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(255, 240, 225));

            gridRangeStyle26.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(9, 1);
            gridRangeStyle26.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle26.StyleInfo.Text = "$Definite Time Delay Multiplier";
            gridRangeStyle27.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(9, 3);
            gridRangeStyle27.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle27.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(255, 240, 225));
            gridRangeStyle28.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(9, 4);
            gridRangeStyle28.StyleInfo.BaseStyle = "";
            gridRangeStyle28.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.Empty);
            gridRangeStyle29.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(9, 6, 10, 6);
            gridRangeStyle29.StyleInfo.BaseStyle = "";
            gridRangeStyle29.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.Empty);

            gridRangeStyle30.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(10, 1);
            gridRangeStyle30.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle30.StyleInfo.Text = "$Additional Time";
            gridRangeStyle31.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(11, 1);
            gridRangeStyle31.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle31.StyleInfo.Text = "$Starter Duration";
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle32 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            gridRangeStyle32.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(12, 1);
            gridRangeStyle32.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle32.StyleInfo.Text = "$Reset Time";
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle33 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            gridRangeStyle33.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(13, 1);
            gridRangeStyle33.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle33.StyleInfo.Text = "$Ramp drop off test";
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle34 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            gridRangeStyle34.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(13, 3);
            gridRangeStyle34.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle34.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(255, 240, 225));
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle35 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            gridRangeStyle35.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(14, 1);
            gridRangeStyle35.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle35.StyleInfo.Text = "$3V0/3V2";
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle36 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            gridRangeStyle36.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(14, 2);
            gridRangeStyle36.StyleInfo.Text = "";
            this.grid1.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
            gridRangeStyle1,
            gridRangeStyle2,
            gridRangeStyle3,
            gridRangeStyle4,
            gridRangeStyle5,
            gridRangeStyle6,
            gridRangeStyle7,
            gridRangeStyle9,
            gridRangeStyle13,
            gridRangeStyle14,
            gridRangeStyle15,
            gridRangeStyle16,
            gridRangeStyle17,
            gridRangeStyle19,
            gridRangeStyle22,
            gridRangeStyle23,
            gridRangeStyle24,
            gridRangeStyle25,
            gridRangeStyle26,
            gridRangeStyle27,
            gridRangeStyle28,
            gridRangeStyle29,
            gridRangeStyle30,
            gridRangeStyle31,
            gridRangeStyle32,
            gridRangeStyle33,
            gridRangeStyle34,
            gridRangeStyle35,
            gridRangeStyle36});
            this.grid1.ResizeColsBehavior = ((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior)((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeStandardCell | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeCoveredCell)
                        | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeCellsAll));
            this.grid1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.grid1.RowCount = 14;
            this.grid1.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 10),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(2, 33),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(8, 5)});
            this.grid1.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.SerializeAsRangeStylesIntoCode;
            this.grid1.Size = new System.Drawing.Size(742, 340);
            this.grid1.SizingParent = this;
            this.grid1.SmartSizeBox = false;
            this.grid1.TabIndex = 38;
            this.grid1.ThemesEnabled = true;
            this.grid1.UseNewLayoutApproach = false;
            this.grid1.UseRightToLeftCompatibleTextBox = true;
            this.grid1.VerticalThumbTrack = true;
            this.grid1.VMargin = 10;
            this.grid1.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.grid1.VScrollPixel = true;
            this.grid1.WatermarkString = null;
            this.grid1.WrapByColumns = false;
            // 
            // OvElementDetailsPanelDefinteTov
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.btnTolerances);
            this.Controls.Add(this.grid1);
            this.Name = "OvElementDetailsPanelDefinteTov";
            this.Size = new System.Drawing.Size(900, 425);
            ((System.ComponentModel.ISupportInitialize)(this.grid1)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
        #endregion
    }//endclass
}//endnamespace
