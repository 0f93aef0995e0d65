/*
 * Presents a test's wired inputs as an editable grid, with five frozen header rows followed by one
 * row per input from grid row 6, and records each edit as an undoable action. ResyncToModel picks
 * up the current test and builds the move and add menus once. ResyncGridToModel then binds every
 * data row to its WiredInput, leaving the digital or analog columns read-only when the channel
 * cannot record that kind. Bound edits and row buttons arrive in CellChanged, while popup menus
 * call the type, move, add and rename handlers. Each handler passes an action to DoAction and then
 * calls NotifyModelChanged, asking for a full rebuild when rows, formats or columns change.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Obsaro.F6.Model;
using Obsaro.F6.Model.Comtrade;
using Obsaro.UI;
using Obsaro.UI.Grid;
using Obsaro.UI.Shared;
using Obsaro.Util;
using Obsaro.F6.LocalizedStrings;
using Obsaro.Preferences;
using Obsaro.F6.Util;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Tools.XPMenus;

namespace Obsaro.F6.UI
{
    /// <summary>
    /// Every binding set up in InitializeGrid and ResyncGridToModel passes this panel, and bound
    /// edits and button presses come back through CellChanged. The type, move, add and rename menus
    /// call their own handlers instead.
    /// </summary>
    public class WiredInputsPanel : F6LeafPanelBase, ICellChangeListener
    {
        /// <summary>
        /// First grid row that holds a wired input. Rows 1 to 5 are the frozen headers, so model
        /// index = grid row - 6; grid row 6 is WiredInputs[0].
        /// </summary>
        private const int s_ixStartRow = 6;

        /// <summary>
        /// Command tags for the button cells. InitializeGrid binds ADD_INPUT to the add button at
        /// row 5, column 1, and ResyncGridToModel binds SHOW_USAGE and DEL_INPUT on each row.
        /// CellChanged receives the tag as sDataMember and switches on it.
        /// </summary>
        private const string ADD_INPUT  = "AddLogicInput";
        private const string DEL_INPUT  = "DeleteLogicInput";
        private const string SHOW_USAGE = "ShowUsage";

        /// <summary>
        /// Input type menu for column 7, built in the constructor. Each of its items carries an
        /// EWiredInput in Tag and calls inputType_Click.
        /// </summary>
        private PopupMenu m_oSenseTypeMenu;
        /// <summary>
        /// Built by ResyncToModel on first use. BeforePopup stores the clicked row's model index in
        /// ParentBarItem.Tag, and moveItemMenu_Click reads it from there.
        /// </summary>
        private PopupMenu m_oMenuMoveItem;
        /// <summary>
        /// Opened from the header add button through CellChanged, and built on the first
        /// ResyncToModel.
        /// </summary>
        private PopupMenu m_oMenuAddInput;

        /// <summary>
        /// Localized unit names, filled once by the constructor and offered as the choice list in
        /// column 22. SetInputReference compares the chosen string against the same localized
        /// names, so both must come from F6Shared.Localizer.
        /// </summary>
        private readonly StringCollection m_cUnits = new StringCollection();

        /// <summary>
        /// Order sets the order of the Units choice list. MV and MA are skipped when that list is
        /// built, so only V, kV, A, kA, mV and mA are offered.
        /// </summary>
        private static EUnits[] s_aeUnits = { EUnits.V, EUnits.kV, EUnits.MV, EUnits.A, EUnits.kA, EUnits.MA, EUnits.milliV, EUnits.milliA };

        /// <summary>
        /// Selectors handed to Dispatcher.MainForm.ClearOtherPanelStacks by ResetOtherPanelStacks.
        /// Each one is null when the caller omits it.
        /// </summary>
        private readonly object m_oOuterSelector;
        private readonly object m_oOverviewSelector;
        private readonly object m_oStatesSelector;
        private readonly object m_oTimerSelector;
        private readonly object m_oRecordingSelector;

        /// <summary>
        /// Grid column numbers. ResyncGridToModel, ConfigureGrid and InitializeGridLiterals write
        /// these columns as literals, so a layout change must keep both in step. Columns 10 and 13
        /// are the narrow spacers the designer styles as Invisible.
        /// </summary>
        private const int ADD       = 1;
        private const int ROW       = 2;
        private const int CHANNEL   = 3;
        private const int LABEL     = 4;
        private const int TYPE      = 5;
        private const int USAGE     = 8;
        private const int CONNS     = 9;
        private const int DIGREC    = 11;
        private const int DIGSTATE  = 12;
        private const int ANREC     = 14;
        private const int RANGE     = 15;
        private const int LOIN      = 16;
        private const int LOOUT     = 17;
        private const int HIIN      = 18;
        private const int HIOUT     = 19;
        private const int SCIN      = 20;
        private const int SCOUT     = 21;
        private const int UNITS     = 22;
        private const int PS        = 23;
        private const int PRIM      = 24;
        private const int SEC       = 25;
        private const int DELETE    = 26;
        private const int STDADV    = 24;

        private Obsaro.UI.Grid.BoundGrid grid1;
        private System.ComponentModel.IContainer components;

        public override string HelpContext
        {
            get { return "345"; }
        }

        public WiredInputsPanel(bool bSupportGSEInputs, object oOuterSelector = null, object oOverviewSelector = null, object oStatesSelector = null, object oTimerSelector = null, object oRecordingSelector = null)
        {
            // Designer setup must run first, since every later step touches grid1.
            // InitializeGridLiterals then overwrites the designer's placeholder header texts with
            // localized ones.
            InitializeComponent();
            InitializeGrid();
            InitializeGridLiterals();
            // Only the input type menu is built here; the move and add menus wait for the first
            // ResyncToModel.
            BuildInputTypePopupMenu();

            m_oOuterSelector        = oOuterSelector;
            m_oOverviewSelector     = oOverviewSelector;
            m_oStatesSelector       = oStatesSelector;
            m_oTimerSelector        = oTimerSelector;
            m_oRecordingSelector    = oRecordingSelector;

            // MV and MA are left out of the choice list, but SetInputReference still handles MV if
            // a channel already holds it.
            foreach (EUnits eUnits in s_aeUnits)
            {
                switch (eUnits)
                {
                    case EUnits.MV:
                    case EUnits.MA:
                        continue;
                    default:
                        m_cUnits.Add(F6Shared.Localizer.EnumString(typeof(EUnits), eUnits));
                        break;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle29 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle30 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle31 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle32 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle33 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle34 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle35 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle36 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle37 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle38 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle39 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle40 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle41 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle42 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle43 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle44 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle45 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle46 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle47 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle48 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle49 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle50 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle51 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle52 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle53 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle54 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle55 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle56 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle57 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle58 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle59 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle60 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle61 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle62 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle63 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle64 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle65 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle66 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle67 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle68 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle69 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle70 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle71 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle72 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle73 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle74 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle75 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle76 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle77 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle78 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle79 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle80 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle81 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle82 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle83 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle84 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle85 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle86 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle87 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle88 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle89 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle90 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle91 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle92 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle93 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            this.grid1 = new Obsaro.UI.Grid.BoundGrid();
            ((System.ComponentModel.ISupportInitialize)(this.grid1)).BeginInit();
            this.SuspendLayout();
            // 
            // grid1
            // 
            this.grid1.ActivateCurrentCellBehavior = ((Syncfusion.Windows.Forms.Grid.GridCellActivateAction)((Syncfusion.Windows.Forms.Grid.GridCellActivateAction.DblClickOnCell | Syncfusion.Windows.Forms.Grid.GridCellActivateAction.SelectAll)));
            this.grid1.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.PreventCurrentCellMove;
            this.grid1.ColCount = 26;
            this.grid1.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 21),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 20),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 29),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 65),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(4, 62),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(5, 22),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(6, 43),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(7, 26),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(8, 48),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(9, 83),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(10, 5),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(11, 41),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(12, 53),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(13, 5),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(14, 40),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(15, 103),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(16, 58),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(17, 58),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(18, 58),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(19, 58),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(20, 58),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(21, 58),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(22, 66),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(23, 65),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(24, 49),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(25, 48),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(26, 21)});
            this.grid1.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 26, 5, 26),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 1, 4, 1),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(4, 15, 5, 15),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(4, 16, 4, 17),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(4, 18, 4, 19),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(4, 12, 5, 12),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 11, 3, 12),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 14, 3, 15),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 16, 3, 19),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 2, 1, 25),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 24, 2, 25),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(4, 24, 4, 25),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 22, 3, 25),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(4, 22, 4, 23),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 20, 4, 21),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(4, 11, 5, 11),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(4, 14, 5, 14),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 11, 2, 23),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 4, 5, 4),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 5, 5, 7),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 8, 5, 8),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 2, 2, 9),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 9, 5, 9),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 3, 5, 3),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 2, 5, 2)});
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
            this.grid1.Location = new System.Drawing.Point(16, 8);
            this.grid1.MaxRows = -1;
            this.grid1.Name = "grid1";
            this.grid1.Properties.BackgroundColor = System.Drawing.Color.AliceBlue;
            this.grid1.Properties.MarkColHeader = false;
            this.grid1.Properties.MarkRowHeader = false;
            gridRangeStyle29.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(1);
            gridRangeStyle29.StyleInfo.BaseStyle = "InvisibleEnabled";
            gridRangeStyle30.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(10);
            gridRangeStyle30.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle31.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(13);
            gridRangeStyle31.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle32.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(26);
            gridRangeStyle32.StyleInfo.BaseStyle = "InvisibleEnabled";
            gridRangeStyle33.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 1);
            gridRangeStyle33.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle34.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 2);
            gridRangeStyle34.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle34.StyleInfo.Text = "$Wired Inputs";
            gridRangeStyle35.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 26, 2, 26);
            gridRangeStyle35.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle36.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 2);
            gridRangeStyle36.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle36.StyleInfo.Text = "$Channel Configuration";
            gridRangeStyle37.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 4, 2, 8);
            gridRangeStyle37.StyleInfo.BaseStyle = "  ";
            gridRangeStyle37.StyleInfo.Text = "";
            gridRangeStyle38.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 11);
            gridRangeStyle38.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle38.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FloralWhite);
            gridRangeStyle38.StyleInfo.Text = "$Recording and Scaling";
            gridRangeStyle39.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 12);
            gridRangeStyle39.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo();
            gridRangeStyle40.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 14);
            gridRangeStyle40.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle40.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo();
            gridRangeStyle40.StyleInfo.Text = "";
            gridRangeStyle41.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 15, 2, 19);
            gridRangeStyle41.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo();
            gridRangeStyle42.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 23);
            gridRangeStyle42.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo();
            gridRangeStyle43.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 24);
            gridRangeStyle43.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FloralWhite);
            gridRangeStyle44.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 25);
            gridRangeStyle44.StyleInfo.BaseStyle = "";
            gridRangeStyle44.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo();
            gridRangeStyle44.StyleInfo.Text = "";
            gridRangeStyle45.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 2);
            gridRangeStyle45.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle45.StyleInfo.Text = "#";
            gridRangeStyle46.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 3);
            gridRangeStyle46.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle46.StyleInfo.Text = "$Channel ID";
            gridRangeStyle47.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 4);
            gridRangeStyle47.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle47.StyleInfo.Text = "$Label";
            gridRangeStyle48.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 5);
            gridRangeStyle48.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle48.StyleInfo.Text = "$Input Type";
            gridRangeStyle49.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 6, 3, 7);
            gridRangeStyle49.StyleInfo.BaseStyle = "";
            gridRangeStyle50.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 8);
            gridRangeStyle50.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle50.StyleInfo.Text = "$Usage";
            gridRangeStyle51.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 9);
            gridRangeStyle51.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle51.StyleInfo.Text = "$Connections";
            gridRangeStyle52.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 11);
            gridRangeStyle52.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle52.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FloralWhite);
            gridRangeStyle52.StyleInfo.Text = "$Digital";
            gridRangeStyle53.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 12);
            gridRangeStyle53.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FloralWhite);
            gridRangeStyle54.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 14);
            gridRangeStyle54.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle54.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FloralWhite);
            gridRangeStyle54.StyleInfo.Text = "$Analog";
            gridRangeStyle55.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 15);
            gridRangeStyle55.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FloralWhite);
            gridRangeStyle56.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 16);
            gridRangeStyle56.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle56.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FloralWhite);
            gridRangeStyle56.StyleInfo.Text = "$Sensor Scaling";
            gridRangeStyle57.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 17, 3, 19);
            gridRangeStyle57.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FloralWhite);
            gridRangeStyle58.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 20);
            gridRangeStyle58.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle58.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FloralWhite);
            gridRangeStyle58.StyleInfo.Text = "$Sensor Scaling (Current Probe)";
            gridRangeStyle59.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 22);
            gridRangeStyle59.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle59.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FloralWhite);
            gridRangeStyle59.StyleInfo.Text = "$COMTRADE";
            gridRangeStyle60.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 23);
            gridRangeStyle60.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle60.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FloralWhite);
            gridRangeStyle60.StyleInfo.Text = "";
            gridRangeStyle61.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 25);
            gridRangeStyle61.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle61.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FloralWhite);
            gridRangeStyle61.StyleInfo.Text = "";
            gridRangeStyle62.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 2);
            gridRangeStyle62.StyleInfo.BaseStyle = "";
            gridRangeStyle63.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 4);
            gridRangeStyle63.StyleInfo.BaseStyle = "";
            gridRangeStyle64.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 5);
            gridRangeStyle64.StyleInfo.BaseStyle = " ";
            gridRangeStyle64.StyleInfo.Text = "";
            gridRangeStyle65.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(4, 6, 5, 7);
            gridRangeStyle65.StyleInfo.BaseStyle = " ";
            gridRangeStyle66.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 8);
            gridRangeStyle66.StyleInfo.BaseStyle = " ";
            gridRangeStyle66.StyleInfo.Text = "";
            gridRangeStyle67.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 11);
            gridRangeStyle67.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle67.StyleInfo.Font.Facename = "Tahoma";
            gridRangeStyle67.StyleInfo.Font.Size = 8F;
            gridRangeStyle67.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FloralWhite);
            gridRangeStyle67.StyleInfo.Text = "$Rec";
            gridRangeStyle68.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 12);
            gridRangeStyle68.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle68.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FloralWhite);
            gridRangeStyle68.StyleInfo.Text = "$Normal State";
            gridRangeStyle69.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 14);
            gridRangeStyle69.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle69.StyleInfo.Font.Facename = "Tahoma";
            gridRangeStyle69.StyleInfo.Font.Size = 8F;
            gridRangeStyle69.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FloralWhite);
            gridRangeStyle69.StyleInfo.Text = "$Rec";
            gridRangeStyle70.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 15);
            gridRangeStyle70.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle70.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FloralWhite);
            gridRangeStyle70.StyleInfo.Text = "$Input Range";
            gridRangeStyle71.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 16);
            gridRangeStyle71.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle71.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FloralWhite);
            gridRangeStyle71.StyleInfo.Text = "$Low Reference";
            gridRangeStyle72.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 17);
            gridRangeStyle72.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FloralWhite);
            gridRangeStyle72.StyleInfo.Text = "$Low Reference";
            gridRangeStyle73.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 18);
            gridRangeStyle73.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle73.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FloralWhite);
            gridRangeStyle73.StyleInfo.Text = "$High Reference";
            gridRangeStyle74.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 19);
            gridRangeStyle74.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FloralWhite);
            gridRangeStyle74.StyleInfo.Text = "$Hi Reference";
            gridRangeStyle75.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 22);
            gridRangeStyle75.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle75.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FloralWhite);
            gridRangeStyle75.StyleInfo.Text = "$Channel Info";
            gridRangeStyle76.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 23);
            gridRangeStyle76.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle76.StyleInfo.CellType = "TextBox";
            gridRangeStyle76.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FloralWhite);
            gridRangeStyle76.StyleInfo.Text = "";
            gridRangeStyle77.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 24);
            gridRangeStyle77.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle77.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FloralWhite);
            gridRangeStyle77.StyleInfo.Text = "$Channel Ratio";
            gridRangeStyle77.StyleInfo.VerticalAlignment = Syncfusion.Windows.Forms.Grid.GridVerticalAlignment.Middle;
            gridRangeStyle78.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 25);
            gridRangeStyle78.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle78.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FloralWhite);
            gridRangeStyle78.StyleInfo.Text = "";
            gridRangeStyle78.StyleInfo.VerticalAlignment = Syncfusion.Windows.Forms.Grid.GridVerticalAlignment.Bottom;
            gridRangeStyle79.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 26);
            gridRangeStyle79.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle80.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(5, 5, 5, 8);
            gridRangeStyle80.StyleInfo.BaseStyle = " ";
            gridRangeStyle81.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(5, 12);
            gridRangeStyle81.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FloralWhite);
            gridRangeStyle82.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(5, 15);
            gridRangeStyle82.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FloralWhite);
            gridRangeStyle83.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(5, 16);
            gridRangeStyle83.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle83.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FloralWhite);
            gridRangeStyle83.StyleInfo.Text = "$Input";
            gridRangeStyle84.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(5, 17);
            gridRangeStyle84.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle84.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FloralWhite);
            gridRangeStyle84.StyleInfo.Text = "$Output";
            gridRangeStyle85.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(5, 18);
            gridRangeStyle85.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle85.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FloralWhite);
            gridRangeStyle85.StyleInfo.Text = "$Input";
            gridRangeStyle86.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(5, 19);
            gridRangeStyle86.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle86.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FloralWhite);
            gridRangeStyle86.StyleInfo.Text = "$Output";
            gridRangeStyle87.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(5, 20);
            gridRangeStyle87.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle87.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FloralWhite);
            gridRangeStyle87.StyleInfo.Text = "$Input";
            gridRangeStyle88.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(5, 21);
            gridRangeStyle88.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle88.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FloralWhite);
            gridRangeStyle88.StyleInfo.Text = "$Output";
            gridRangeStyle89.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(5, 22);
            gridRangeStyle89.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle89.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FloralWhite);
            gridRangeStyle89.StyleInfo.Text = "$Units";
            gridRangeStyle90.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(5, 23);
            gridRangeStyle90.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle90.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FloralWhite);
            gridRangeStyle90.StyleInfo.Text = "$P/S";
            gridRangeStyle91.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(5, 24);
            gridRangeStyle91.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle91.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FloralWhite);
            gridRangeStyle91.StyleInfo.Text = "$Pri";
            gridRangeStyle91.StyleInfo.VerticalAlignment = Syncfusion.Windows.Forms.Grid.GridVerticalAlignment.Middle;
            gridRangeStyle92.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(5, 25);
            gridRangeStyle92.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle92.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FloralWhite);
            gridRangeStyle92.StyleInfo.Text = "$Sec";
            gridRangeStyle92.StyleInfo.VerticalAlignment = Syncfusion.Windows.Forms.Grid.GridVerticalAlignment.Middle;
            gridRangeStyle93.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(6, 2);
            gridRangeStyle93.StyleInfo.Text = "";
            this.grid1.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
            gridRangeStyle29,
            gridRangeStyle30,
            gridRangeStyle31,
            gridRangeStyle32,
            gridRangeStyle33,
            gridRangeStyle34,
            gridRangeStyle35,
            gridRangeStyle36,
            gridRangeStyle37,
            gridRangeStyle38,
            gridRangeStyle39,
            gridRangeStyle40,
            gridRangeStyle41,
            gridRangeStyle42,
            gridRangeStyle43,
            gridRangeStyle44,
            gridRangeStyle45,
            gridRangeStyle46,
            gridRangeStyle47,
            gridRangeStyle48,
            gridRangeStyle49,
            gridRangeStyle50,
            gridRangeStyle51,
            gridRangeStyle52,
            gridRangeStyle53,
            gridRangeStyle54,
            gridRangeStyle55,
            gridRangeStyle56,
            gridRangeStyle57,
            gridRangeStyle58,
            gridRangeStyle59,
            gridRangeStyle60,
            gridRangeStyle61,
            gridRangeStyle62,
            gridRangeStyle63,
            gridRangeStyle64,
            gridRangeStyle65,
            gridRangeStyle66,
            gridRangeStyle67,
            gridRangeStyle68,
            gridRangeStyle69,
            gridRangeStyle70,
            gridRangeStyle71,
            gridRangeStyle72,
            gridRangeStyle73,
            gridRangeStyle74,
            gridRangeStyle75,
            gridRangeStyle76,
            gridRangeStyle77,
            gridRangeStyle78,
            gridRangeStyle79,
            gridRangeStyle80,
            gridRangeStyle81,
            gridRangeStyle82,
            gridRangeStyle83,
            gridRangeStyle84,
            gridRangeStyle85,
            gridRangeStyle86,
            gridRangeStyle87,
            gridRangeStyle88,
            gridRangeStyle89,
            gridRangeStyle90,
            gridRangeStyle91,
            gridRangeStyle92,
            gridRangeStyle93});
            this.grid1.ResizeColsBehavior = ((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior)(((((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeAll | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.OutlineHeaders) 
            | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.InsideGrid) 
            | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.AllowDragOutside) 
            | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.IgnoreHeaders)));
            this.grid1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.grid1.RowCount = 13;
            this.grid1.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 21)});
            this.grid1.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.SerializeAsRangeStylesIntoCode;
            this.grid1.Size = new System.Drawing.Size(1319, 352);
            this.grid1.SizingParent = this;
            this.grid1.SmartSizeBox = false;
            this.grid1.TabIndex = 2;
            this.grid1.ThemesEnabled = true;
            this.grid1.UseNewLayoutApproach = false;
            this.grid1.VerticalThumbTrack = true;
            this.grid1.VMargin = 10;
            this.grid1.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.grid1.VScrollPixel = true;
            this.grid1.WatermarkString = null;
            this.grid1.WrapByColumns = false;
            // 
            // WiredInputsPanel
            // 
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.Controls.Add(this.grid1);
            this.Name = "WiredInputsPanel";
            this.Size = new System.Drawing.Size(1359, 398);
            ((System.ComponentModel.ISupportInitialize)(this.grid1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #region Control Overrides

        protected override void OnLoad(System.EventArgs e)
        {
            // The designer points SizingParent at the panel itself; at load it is moved to the
            // real parent. From then on each grid resize also resizes the panel.
            grid1.SizingParent = Parent;
            grid1.Resize += new System.EventHandler(grid1_Resize);
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Applies the picked input type to the current row. If the change would drop the recording
        /// trigger, the user must confirm, and the trigger is swapped for an immediate one. The
        /// model and cell are updated here, before the action is recorded, because the action's Do
        /// pass only runs the base step.
        /// </summary>
        private void inputType_Click(object oSender, System.EventArgs e)
        {
            // The menu was opened from the type cell of the current row, so the current cell
            // identifies both the input and the cell to redraw.
            GridCurrentCell oCell       = grid1.CurrentCell;
            // Grid row minus s_ixStartRow gives the model index; for example, row 8 is
            // WiredInputs[2].
            WiredInput      oInput      = m_oTest.WiredInputs[oCell.RowIndex - s_ixStartRow];
            // Captured before the change so the action can show it again on undo.
            EWiredInput     eBefore     = oInput.InputType;
            RecordingTrigger oTrigger   = null;
            // The channel ID is passed unchanged as the "new" value because only the type changes,
            // not the channel.
            if (WillLoseAnalogTrigger(oInput, oInput.ChannelID))
            {
                string sMsg = SR.WiredInputs_WarningType(oInput.ChannelID);
                // Anything but OK returns before the model, the cell or the trigger changes, so
                // there is nothing to undo.
                if (System.Windows.Forms.DialogResult.OK != System.Windows.Forms.MessageBox.Show(TopLevelControl, sMsg, CysaRo.LocalizedStrings.SR.Warning, System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Hand))
                    return;
                // Keep the old trigger so the action can swap it back on undo.
                oTrigger = m_oTest.RecordingModel.Trigger;
                m_oTest.RecordingModel.Trigger = new RecordingTriggerImmediate();
            }
            // The Tag of the clicked menu item holds the chosen EWiredInput.
            oInput.InputType = (EWiredInput)((BarItem)oSender).Tag;
            DisplayWiredInputType(grid1, oCell.RowIndex, oCell.ColIndex, oInput.InputType);
            // False asks only for a repaint. No binding in ResyncGridToModel depends on the input
            // type.
            NotifyModelChanged(false);
            // Runs after the type is set, and clears other panels' undo stacks only when this
            // input is used there.
            ResetOtherPanelStacks(oInput);
            // The cell value is read after DisplayWiredInputType, so the action stores the new
            // display.
            UndoRedoAction oAction      = new InputTypeGridAction(grid1, oCell.RowIndex, oCell.ColIndex, null, null, grid1[oCell.RowIndex, oCell.ColIndex].CellValue, eBefore, oInput.InputType, oTrigger, m_oTest);
            // On Do the action only runs its base step (see InputTypeGridAction.Act), so the model
            // is not changed a second time.
            DoAction(oAction);
        }

        /// <summary>
        /// Cancelled with fewer than two inputs, since there is nothing to reorder. The Tag carries
        /// the model index of the clicked row. Up is off on the first data row and Down on the last
        /// (RowCount equals the last row index). MoveTo needs more than two inputs.
        /// </summary>
        private void moveItemMenu_BeforePopup(object oSender, System.ComponentModel.CancelEventArgs e)
        {
            if (m_oTest.WiredInputs.Count < 2)
            {
                e.Cancel = true;
                return;
            }

            // moveItemMenu_Click reads this index back; for example, grid row 6 stores 0.
            m_oMenuMoveItem.ParentBarItem.Tag = grid1.CurrentCell.RowIndex - s_ixStartRow;
            m_oMenuMoveItem.ParentBarItem.Items[0].Enabled = grid1.CurrentCell.RowIndex > s_ixStartRow;
            // Example: with 3 inputs RowCount is 8, so Down is off on row 8.
            m_oMenuMoveItem.ParentBarItem.Items[1].Enabled = grid1.CurrentCell.RowIndex < grid1.RowCount;
            m_oMenuMoveItem.ParentBarItem.Items[2].Enabled = m_oTest.WiredInputs.Count > 2;
        }

        private void moveItemMenu_Click(object oSender, System.EventArgs e)
        {
            // Each submenu item's Tag holds its EItemMove.
            EItemMove   eMove       = (EItemMove)((BarItem)oSender).Tag;
            // The model index saved by moveItemMenu_BeforePopup.
            int         ixPos       = (int)m_oMenuMoveItem.ParentBarItem.Tag;
            // Up gives index - 1 and Down gives index + 1. MoveTo replaces this with the dialog's
            // answer, and a negative answer means cancelled.
            int         ixDest      = ixPos + ((eMove == EItemMove.Up) ? -1 : 1);

            if (eMove == EItemMove.To)
            {
                // The dialog receives the current index and the input count, and returns the
                // target index.
                ixDest      = MoveToPositionDialog.Show(Dispatcher.MainForm, ixPos, m_oTest.WiredInputs.Count);
                if (ixDest < 0)
                    return;
            }

            // The move is done through the action, and NotifyModelChanged(true) then rebuilds
            // every row.
            UndoRedoAction oAction = new WiredInputMoveItemAtToAction(ixPos, ixDest, m_oTest);
            // Both arguments are model indexes. WiredInputMoveItemAtToAction passes them to
            // MoveInputAtTo and reverses them on undo.
            DoAction(oAction); 
            NotifyModelChanged(true);
        }

        /// <summary>
        /// Hooked up in OnLoad, once SizingParent points at the real parent.
        /// </summary>
        private void grid1_Resize(object oSender, System.EventArgs e)
        {
            // Keeps a 10-pixel margin right and below the grid.
            Size = new System.Drawing.Size(grid1.Right + 10, grid1.Bottom + 10);
        }

        /// <summary>
        /// Renames the current row's channel. If another input already uses sNewId, it takes
        /// sOldId, so trigger and recording losses are checked for both inputs in opposite
        /// directions.
        /// </summary>
        protected override void logicInputRenameMenu_Click(object oSender, EventArgs e)
        {
            bool                bNeedsFullResync        = false;
            GridCurrentCell     oCell                   = grid1.CurrentCell;
            // Read from the hidden column 0 Tag, which ResyncGridToModel sets on every data row.
            WiredInput          oInput                  = (WiredInput)grid1[oCell.RowIndex, 0].Tag;
            string              sOldId                  = oInput.ChannelID;
            // The Tag of the clicked channel menu item holds the new channel ID.
            string              sNewId                  = (string)((BarItem)oSender).Tag;
            // The other input that already holds sNewId, if there is one. When null comes back,
            // every check below gives false for it.
            WiredInput          oOriginalSwap           = (WiredInput)FindSwappedChannel(m_oTest.WiredInputs, oInput, sNewId);
            RecordingTrigger    oTrigger                = null;
            // Example: an analog trigger on this input, combined with an sNewId that cannot record
            // analog, makes this true. The second call checks the partner, which moves to sOldId.
            bool                bLoseTrigger            = WillLoseTrigger(oInput, sNewId) || WillLoseTrigger(oOriginalSwap, sOldId);
            // The arguments are reversed for the partner, since it moves from sNewId to sOldId.
            bool                bLoseRecording          = WillLoseRecording(oInput, sOldId, sNewId) || WillLoseRecording(oOriginalSwap, sNewId, sOldId);
            if (bLoseTrigger || bLoseRecording)
            {
                // Both warnings are named after sNewId, even when the loss comes from the swapped
                // input.
                string sLosses  = bLoseTrigger ? SR.WiredInputs_WarningNoTrigger(sNewId) : string.Empty;
                // With only a recording loss, sLosses starts empty, so the text opens with a line
                // break.
                if (bLoseRecording)
                    sLosses    += "\n" + SR.WiredInputs_WarningNoRecording(sNewId);
                string sMsg     = SR.WiredInputs_RenameWarning(sLosses, sOldId, sNewId);

                if (System.Windows.Forms.DialogResult.OK != System.Windows.Forms.MessageBox.Show(TopLevelControl, sMsg, CysaRo.LocalizedStrings.SR.Confirm, System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Hand))
                {
                    // On cancel, the cell is rebound to the old ID so it does not keep the chosen
                    // one.
                    grid1.RefreshBinding(oCell.RowIndex, oCell.ColIndex, sOldId);
                    return; 
                }

                // The trigger is only replaced when it would be lost; a recording loss alone just
                // needs the confirmation.
                if (bLoseTrigger)
                {
                    oTrigger = m_oTest.RecordingModel.Trigger;
                    m_oTest.RecordingModel.Trigger = new RecordingTriggerImmediate();
                }
            }
            // Must run before the action is built; its result decides whether the whole grid must
            // be rebuilt.
            bNeedsFullResync = HandleChannelRenamed(m_oTest.WiredInputs, oInput, sOldId, sNewId, true, true);
            // oTrigger stays null unless the trigger was replaced above; when it was, the action
            // exchanges it on each undo and redo.
            UndoRedoAction oAction  = new WiredInputsChannelIdGridAction(grid1, oCell.RowIndex, oCell.ColIndex, oInput, "ChannelID", sOldId, sNewId, false, oTrigger, m_oTest, this);
            DoAction(oAction);
            // Uses the flag from HandleChannelRenamed, because the action suppresses its own
            // notify (see SuppressNotify).
            NotifyModelChanged(bNeedsFullResync);
        }  

        /// <summary>
        /// Tag 0 adds one plain input. Any other tag asks for GOOSE channel numbers, appends one
        /// input per number and renames it "GN" plus the number, e.g. 3 becomes "GN3". A null list
        /// means the dialog was cancelled and nothing changes.
        /// </summary>
        private void addLogicInputMenu_click(object oSender, EventArgs e)
        {
            WiredInputInsertDeleteAction oAction;
            // Each add menu item carries an int in Tag.
            if ((int)((BarItem)oSender).Tag == 0)
            {
                oAction = new WiredInputInsertDeleteAction(grid1, grid1.CurrentCell.RowIndex, null, -1, m_oTest);
                DoAction(oAction);
                // True rebuilds every row, which the new row needs for its bindings.
                NotifyModelChanged(true);
                return;
            }

            List<int> aixChannels = QueryGooseChannelsToAdd(grid1);
            if (aixChannels != null)
            {
                foreach (int ixChannel in aixChannels)
                {
                    oAction = new WiredInputInsertDeleteAction(grid1, grid1.CurrentCell.RowIndex, null, -1, m_oTest);
                    // Each channel gets its own action.
                    DoAction(oAction);
                    // NewEntry appends, so the input just added is always the last one.
                    WiredInput oInput = m_oTest.WiredInputs[m_oTest.WiredInputs.Count - 1];
                    // Example: channel number 3 renames the appended input to GN3. Because that ID
                    // starts with 'G', ResyncGridToModel later greys its column 7.
                    HandleChannelRenamed(m_oTest.WiredInputs, oInput, oInput.ChannelID, "GN" + ixChannel, true, true);
                }
                // One full rebuild after the loop covers every added row.
                NotifyModelChanged(true);
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Points the panel at F6Dispatcher.Test and rebuilds the grid through
        /// ResyncSingleGridToModel.
        /// </summary>
        protected override void ResyncToModel()
        {
            // The compare must happen before m_oTest is reassigned below. Undo history from one
            // test must not be replayed on another.
            if (!ReferenceEquals(m_oTest, F6Dispatcher.Test))
            {
                ResetActionStacks(); // clear action history
            }

            // The menus are built once, on the first resync, and reused after that.
            if (m_oMenuMoveItem == null)
            {
                BuildMoveItemPopupMenu();
            }

            if (m_oMenuAddInput == null)
            {
                BuildAddInputMenu();
            }

            // Later code, including the grid rebuild, reads m_oTest, so it is set before the
            // resync.
            m_oTest = F6Dispatcher.Test;

            ResyncSingleGridToModel(grid1, true);
            // The same 10-pixel margin as grid1_Resize, applied once after the rebuild.
            Size = new System.Drawing.Size(10 + grid1.Width, 10 + grid1.Height);
        }

        /// <summary>
        /// Rebuilds the data rows from the test. Every input gets one row, bindings and styles, and
        /// the header rows are kept.
        /// </summary>
        protected override void ResyncGridToModel(BoundGrid oGrid, bool bPreserveColumnWidths)
        {
            // Same value as DIGREC.
            const int DIGREC_COL    = 11;
            int ixStartRow          = s_ixStartRow;
            // A null test or a null list counts as zero inputs.
            int ixInputCount        = (m_oTest != null && m_oTest.WiredInputs != null) ? m_oTest.WiredInputs.Count : 0;

            // Cut back to the five header rows, then grow by the input count. Example: 4 inputs
            // gives RowCount 9 and data rows 6 to 9.
            grid1.RowCount          = ixStartRow - 1;
            // Cell (2,24) lies in the header rows and holds the scaling mode selector.
            grid1.SetBaseStyle(EGridBaseStyle.SelectOnly, GridRangeInfo.Cell(2, 24));

            // The test itself is the data source, so CellChanged receives this edit with
            // sDataMember "WiredInputScaling" and a null oChannel.
            grid1.SetEnumBinding(2, 24, this, null, m_oTest, "WiredInputScaling", F6Shared.Localizer, typeof(EScaling));

            bool bIsAdvancedScaling = m_oTest.WiredInputScaling == EScaling.Advanced;
            // Column visibility follows the test's scaling mode on every rebuild.
            ConfigureGrid(bIsAdvancedScaling);

            // With no inputs, only the headers and the scaling selector are shown.
            if (ixInputCount > 0)
            {	
                grid1.RowCount += ixInputCount;

                // configure from ixStartRow to last
                int ixLastRow = grid1.RowCount;
                // Base styles are applied to whole column ranges first. The per-row calls below
                // then bind cells, or override the style for rows whose channel cannot record.
                grid1.SetBaseStyle(EGridBaseStyle.ReadOnly,    GridRangeInfo.Cells(6, 1, ixLastRow,  1));  // Row button
                grid1.SetBaseStyle(EGridBaseStyle.ImageClipBoardBtn, GridRangeInfo.Cells(6,  3, ixLastRow,  3));
                grid1.SetBaseStyle(EGridBaseStyle.ImagePopupMenuButton, GridRangeInfo.Cells(6,  6, ixLastRow,  6));
                grid1.SetBaseStyle(EGridBaseStyle.SelectOnly,  GridRangeInfo.Cells(6,  7, ixLastRow,  7));
                grid1.SetBaseStyle(EGridBaseStyle.CheckBox,    GridRangeInfo.Cells(6, DIGREC_COL, ixLastRow, DIGREC_COL));
                grid1.SetBaseStyle(EGridBaseStyle.SelectOnly,  GridRangeInfo.Cells(6, 12, ixLastRow, 12));
                grid1.SetBaseStyle(EGridBaseStyle.CheckBox,    GridRangeInfo.Cells(6, 14, ixLastRow, 14));
                grid1.SetBaseStyle(EGridBaseStyle.SelectOnly,  GridRangeInfo.Cells(6, 15, ixLastRow, 15));
                grid1.SetBaseStyle(EGridBaseStyle.ComboBox,    GridRangeInfo.Cells(6, 22, ixLastRow, 22));
                grid1.SetBaseStyle(EGridBaseStyle.SelectOnly,  GridRangeInfo.Cells(6, 23, ixLastRow, 23));

                grid1.SetTextWrapping(false, GridRangeInfo.Cells(6, 4, ixLastRow, 22));
                grid1.SetTextTrimming(StringTrimming.EllipsisCharacter, GridRangeInfo.Cells(6, 4, ixLastRow, 22));
                grid1.MakeImageCells(GridRangeInfo.Cells(6, 5, ixLastRow, 5), F6ImagesHelper.ContactPotentialImageList, -1);
                // The usage column is read-only; its button, when present, only opens the usage
                // dialog.
                grid1.SetCellReadOnly(GridRangeInfo.Cells(6, 8, ixLastRow, 8), true);

                // ixRow is the model index; ixModelRow is the matching grid row.
                for (int ixRow = 0; ixRow < ixInputCount; ixRow++)
                {
                    int ixModelRow = ixRow + ixStartRow;
                    WiredInput oInput = m_oTest.WiredInputs[ixRow];
                    // Column 0 is hidden; its Tag holds the row's WiredInput for handlers that
                    // start from a cell.
                    grid1[ixModelRow, 0].Tag = oInput;
                    // An undefined range is written back to the model as V250 while the grid is
                    // built.
                    if (oInput.AnalogRecordingRange == EAnalogRange.Undefined)
                        oInput.AnalogRecordingRange = EAnalogRange.V250;
                    // The number button in column 2 opens the move menu for this row.
                    grid1.SetItemNumberBtnPopup(ixModelRow, 2, this, ixRow, m_oMenuMoveItem, ixRow);
                    // The channel ID menu in column 3 uses the base panel's InputsMenu.
                    grid1.SetPopupMenuBinding(ixModelRow, 3, this, null, oInput, "ChannelID", InputsMenu);
                    grid1.SetTextBinding(ixModelRow, 4, this, ixRow, oInput, "Label", false);
                    // The full label goes in the tooltip, since column 4 trims long text with an
                    // ellipsis.
                    grid1.SetCellTipText(ixModelRow, 4, oInput.Label);
                    // Removing the inner right borders and drawing a common bottom border joins
                    // columns 5 to 7 into one input type cell: image, menu button and text.
                    grid1[ixModelRow, 5].Borders.Right = grid1[ixModelRow, 6].Borders.Right = StyledGrid.s_oBorderNone;
                    grid1[ixModelRow, 5].Borders.Bottom = grid1[ixModelRow, 6].Borders.Bottom =
                        grid1[ixModelRow, 7].Borders.Bottom = StyledGrid.s_oBorderSolid;
                    // Column 7 shows the type text. Its menu is m_oSenseTypeMenu, whose clicks
                    // reach inputType_Click.
                    DisplayWiredInputType(grid1, ixModelRow, 7, oInput.InputType);
                    grid1.SetPopupMenuBinding(ixModelRow, 7, this, ixRow, null, null, m_oSenseTypeMenu);
                    
                    // Usage stuff
                    grid1.SetCellTipText(ixModelRow, 8, m_oTest.Usage(oInput, false));
                    // A button showing the count appears only when the input is used; unused
                    // inputs show an empty cell.
                    int ixUsageCount    = m_oTest.UsageCount(oInput);
                    if (ixUsageCount > 0)
                    {
                        grid1.SetButtonBinding(ixModelRow, 8, this, oInput, ECustomCellModel.TextBoxButtonModel, SHOW_USAGE);
                        grid1.SetCellValue(ixModelRow, 8, ixUsageCount);
                    }
                    else
                    {
                        grid1.SetCellValue(ixModelRow, 8, "");
                    }

                    grid1.SetTextBinding(ixModelRow, 9, this, null, oInput, "Connections", false);

                    // gray out the input type cell if input is GOOSE
                    if (oInput.ChannelID[0] == 'G')
                    {
                        grid1.SetBaseStyle(ixModelRow, 7, EGridBaseStyle.Gray);
                    }

                    // Recording and Scaling

                    // Digital Inputs
                    if (!WiredInput.CanRecordDigital(oInput.ChannelID))
                    {
                        // Digital columns 11 and 12 stay unbound and read-only for channels that
                        // cannot record digitally.
                        grid1.SetBaseStyle(EGridBaseStyle.ReadOnly, GridRangeInfo.Cells(ixModelRow, DIGREC_COL, ixModelRow, 12));
                    }
                    else
                    {
                        grid1.SetCheckBoxBinding(ixModelRow, DIGREC_COL, this, ixRow, oInput, "DigitalRecordingEnabled");
                        grid1.SetEnumBinding(ixModelRow, 12, this, ixRow, oInput, "NormalDigitalState", F6Shared.Localizer, typeof(ENormalState));
                    }

                    // Analog Inputs
                    if (!WiredInput.CanRecordAnalog(oInput.ChannelID))
                    {
                        // Covers every analog column from 14 to 25, so none of the bindings below
                        // exist for such channels.
                        grid1.SetBaseStyle(EGridBaseStyle.ReadOnly, GridRangeInfo.Cells(ixModelRow, 14, ixModelRow, 25));
                    }
                    else
                    {
                        grid1.SetCheckBoxBinding(ixModelRow, 14, this, ixRow, oInput, "AnalogRecordingEnabled");
                        grid1.SetEnumBinding(ixModelRow, 15, this, ixRow, oInput, "AnalogRecordingRange", F6Shared.Localizer, typeof(EAnalogRange), "RMS", EAnalogRange.Undefined);
                        // Output columns (17, 19, 21) show volts, or millivolts on the MV250
                        // range. Input columns (16, 18, 20) use the channel's own units. Example:
                        // 1.5 with units V shows as "1.5 V".
                        string sReferenceFormatPrimary      = string.Format("0.### {0}", oInput.AnalogRecordingRange == EAnalogRange.MV250 ? "\\m\\V" : "\\V");
                        string sReferenceFormatSecondary    = string.Format("0.### {0}", Units.UnitsConverterBase.EscapedFormatString(oInput.Units));

                        grid1.SetDecimalBinding(ixModelRow, 16, this, ixRow, oInput.LowReference, "Input", sReferenceFormatSecondary);
                        grid1.SetDecimalBinding(ixModelRow, 17, this, ixRow, oInput.LowReference, "Output", sReferenceFormatPrimary);
                        grid1.SetDecimalBinding(ixModelRow, 18, this, ixRow, oInput.HighReference, "Input", sReferenceFormatSecondary);
                        grid1.SetDecimalBinding(ixModelRow, 19, this, ixRow, oInput.HighReference, "Output", sReferenceFormatPrimary);

                        // Adv Recording & Scaling on a V channel
                        bool bIsVoltage = oInput.Units.Contains("V", StringComparison.OrdinalIgnoreCase);
                        // For voltage channels the probe columns are both disabled and read-only.
                        grid1.SetCellDisabled(ixModelRow, 20, bIsVoltage);
                        grid1.SetCellDisabled(ixModelRow, 21, bIsVoltage);
                        grid1.SetCellReadOnly(ixModelRow, 20, bIsVoltage);
                        grid1.SetCellReadOnly(ixModelRow, 21, bIsVoltage);
                        if (bIsVoltage)
                        {
                            // For voltage channels the probe input is fixed at 1 and shown as "1
                            // V"; it is not bound to the model.
                            grid1.SetCellValue(ixModelRow, 20, 1, "# \\V");
                        }
                        else
                        {
                            // Columns 18 and 20 bind the same HighReference.Input; ConfigureGrid
                            // shows only one of them at a time.
                            grid1.SetDecimalBinding(ixModelRow, 20, this, ixRow, oInput.HighReference, "Input", sReferenceFormatSecondary);    
                        }
                        
                        // Column 21 stays bound on voltage channels too; there it is shown, but
                        // the disable and read-only calls above stop edits.
                        grid1.SetDecimalBinding(ixModelRow, 21, this, ixRow, oInput.HighReference, "Output", sReferenceFormatPrimary);

                        // Edits reach CellChanged's Units case. That case forces a full rebuild,
                        // so the reference formats above pick up the new units.
                        grid1.SetChoiceListBinding(ixModelRow, 22, this, ixRow, oInput, "Units", m_cUnits);
                        grid1.SetEnumBinding(ixModelRow, 23, this, ixRow, oInput, "ChannelPS", F6Shared.Localizer, typeof(EChannelPS), "SYMB");
                        // Ratio edits fall to CellChanged's default case.
                        grid1.SetDecimalBinding(ixModelRow, 24, this, ixRow, oInput.ChannelRatio, "Primary", "0.###");
                        grid1.SetDecimalBinding(ixModelRow, 25, this, ixRow, oInput.ChannelRatio, "Secondary", "0.###");
                    }

                    // Column 26 is the per-row delete button.
                    grid1.SetButtonBinding(ixModelRow, 26, this, oInput, ECustomCellModel.SelectOnlyRatio, DEL_INPUT);
                }
            }
        }

        /// <summary>
        /// Called for every bound cell edit and button press. Each case builds the undo action, or
        /// returns early for pure UI commands that change nothing.
        /// </summary>
        public void CellChanged(BoundGrid oSrcGrid, int ixRow, int ixColumn, object oDataSource, string sDataMember, object oTag, object oNewValue, object oOldValue)
        {
            // Stays false unless the edit changes formats, rows or column visibility.
            bool        bNeedsFullResync    = false;
            UndoRedoAction oAction          = null;
            // Null when the source is not an input, such as the test behind the scaling selector.
            // Button commands read their input from oTag instead.
            WiredInput  oChannel            = oDataSource as WiredInput;

            // Handle unique cases first
            switch (sDataMember)
            {
                case "Units":
                    // A full rebuild is needed so columns 16 to 21 reformat with the new units.
                    bNeedsFullResync        = true;
                    // In BasedOnUnits mode the high reference follows the new units at once; other
                    // modes keep the user's references.
                    if (m_oTest.WiredInputScaling == EScaling.BasedOnUnits)
                        SetInputReference((string)oNewValue, oChannel);
                    // Do does not call SetInputReference again, since it has just run above.
                    oAction                 = new UnitsGridAction(oSrcGrid, ixRow, ixColumn, oDataSource, sDataMember, oOldValue, oChannel, m_oTest);
                    break;

                case "AnalogRecordingRange":
                    // A full rebuild is needed because the format of the output columns depends on
                    // the range; MV250 shows millivolts.
                    bNeedsFullResync    = true;
                    oAction             = new NotifyModelChangedTrueGridAction(oSrcGrid, ixRow, ixColumn, oDataSource, sDataMember, oOldValue);
                    break;

                case ADD_INPUT:
                    // Only opens the add menu; the user's choice arrives in
                    // addLogicInputMenu_click.
                    oSrcGrid.ShowPopupMenu(ixRow, ixColumn, m_oMenuAddInput);
                    return;

                case DEL_INPUT:
                    // A true result aborts the delete.
                    if (VerifyGridRowDelete(oSrcGrid))
                        return;

                    // oTag is the row's WiredInput, bound together with the delete button.
                    oChannel            = (WiredInput)oTag;
                    // The index must be read before removal so undo can reinsert at the same
                    // place.
                    int ixInput         = m_oTest.WiredInputs.IndexOf(oChannel);
                    // Both the count and the usage text describe where the input is used before
                    // the user is asked.
                    if (ConfirmRemove(m_oTest.UsageCount(oChannel), m_oTest.Usage(oChannel, true)))
                    {
                        // The usage counts it reads come from the test, so after removal they
                        // would read zero and no stacks would be cleared.
                        ResetOtherPanelStacks(oChannel);    // Must clear stacks before removing input
                        m_oTest.RemoveWiredInput(oChannel);
                        // Built after the removal; DeleteEntry skips Do so the input is not
                        // removed twice.
                        oAction         = new WiredInputInsertDeleteAction(oSrcGrid, ixRow, oChannel, ixInput, m_oTest);
                        bNeedsFullResync = true;
                    }
                    break;

                case SHOW_USAGE:
                    oChannel            = (WiredInput)oTag;
                    // The dialog is modal and only shows usage, so no action is recorded.
                    new Obsaro.F6.Shared.ViewUsageDialog(oChannel, m_oTest.Usage(oChannel, true)).ShowDialog();
                    return;

                case "WiredInputScaling":   // advanced or primary/secondary scaling
                    // Entering BasedOnUnits zeroes the low reference of every input, not just one
                    // row.
                    if ((EScaling)oNewValue == EScaling.BasedOnUnits)
                    {
                        // Zeroed before the action is built. ScalingGridAction repeats this on an
                        // undo or redo back to BasedOnUnits.
                        SetLowReference();
                    }
                    // The panel is passed so the action can call SetLowReference.
                    oAction             = new ScalingGridAction(oSrcGrid, ixRow, ixColumn, oDataSource, sDataMember, oOldValue, this);
                    bNeedsFullResync    = true;
                    break;

                case "ChannelID":
                    // handled by F6LeafPanelBase.
                    break;

                default:
                    // Plain property edits such as label, connections, recording checkboxes,
                    // normal state, references, P/S and ratios.
                    oAction     = new GridCellChangeAction(oSrcGrid, ixRow, ixColumn, oDataSource, sDataMember, oOldValue);
                    break;
            }

            // Every path that reaches here records its action, then repaints, fully when the grid
            // shape or bindings may change.
            DoAction(oAction);
            NotifyModelChanged(bNeedsFullResync);
        }

        /// <summary>
        /// Undo stacks of panels that refer to this input could point at a removed or changed
        /// input, so they are cleared.
        /// </summary>
        private void ResetOtherPanelStacks(WiredInput oInput)
        {
            // If we remove an input that is being used by the overview or states screens
            // clear their stacks
            if (m_oTest.UsageCountGeneral(oInput) > 0)
            {
                // General usage clears both the overview and the states panel stacks, each under
                // the outer selector.
                Dispatcher.MainForm.ClearOtherPanelStacks(m_oOuterSelector, m_oOverviewSelector);
                Dispatcher.MainForm.ClearOtherPanelStacks(m_oOuterSelector, m_oStatesSelector);
            }

            if (m_oTest.UsageCountTimer(oInput) > 0)
            {
                // Timer usage clears only the timer panel's stack, and recording usage only the
                // recording panel's stack.
                Dispatcher.MainForm.ClearOtherPanelStacks(m_oOuterSelector, m_oTimerSelector);
            }

            if (m_oTest.UsageCountRecording(oInput) > 0)
            {
                Dispatcher.MainForm.ClearOtherPanelStacks(m_oOuterSelector, m_oRecordingSelector);
            }
        }

        /// <summary>
        /// True only when the current trigger is digital, belongs to this input, and sNewValue
        /// names a channel that cannot record analog. Null input gives false.
        /// </summary>
        private bool WillLoseAnalogTrigger(WiredInput oInput, string sNewValue)
        {
            if (oInput == null)
                return false;

            RecordingTrigger oTrigger = m_oTest.RecordingModel.Trigger;
            // Example: a digital trigger on this input, with a sNewValue for which CanRecordAnalog
            // is false, gives true. An analog trigger gives false here.
            return (oTrigger != null && 
                    oTrigger.RecordingTriggerType == ERecordingTrigger.Digital && 
                    ((RecordingTriggerDigital)oTrigger).WiredInput == oInput &&
                    ! WiredInput.CanRecordAnalog(sNewValue));
        }

        /// <summary>
        /// True when the trigger belongs to this input and the channel named by sNewValue cannot
        /// record its kind (analog or digital). Null input gives false, so a missing swap partner
        /// never warns.
        /// </summary>
        private bool WillLoseTrigger(WiredInput oInput, String sNewValue)
        {
            if (oInput == null)
                return false;

            RecordingTrigger oTrigger = m_oTest.RecordingModel.Trigger;
            // Example: an analog trigger on this input and a new channel that cannot record analog
            // give true. A trigger on any other input falls through to false.
            if (oTrigger.RecordingTriggerType == ERecordingTrigger.Analog &&
                ((RecordingTriggerAnalog)oTrigger).WiredInput == oInput &&
                ! WiredInput.CanRecordAnalog(sNewValue))
            {
                return true;
            }
            else if (oTrigger.RecordingTriggerType == ERecordingTrigger.Digital &&
                     ((RecordingTriggerDigital)oTrigger).WiredInput == oInput &&
                     ! WiredInput.CanRecordDigital(sNewValue))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// True only when recording of a kind is switched on and the rename takes the channel from
        /// one that can record that kind to one that cannot.
        /// </summary>
        private bool WillLoseRecording(WiredInput oInput, String sOldValue, String sNewValue)
        {
            if (oInput == null)
                return false;

            // Example: analog recording on, an old channel that can record analog and a new one
            // that cannot give true. If the old channel already could not record analog, nothing
            // is lost.
            if (oInput.AnalogRecordingEnabled && WiredInput.CanRecordAnalog(sOldValue) && !WiredInput.CanRecordAnalog(sNewValue))
                return true;

            if (oInput.DigitalRecordingEnabled && WiredInput.CanRecordDigital(sOldValue) && !WiredInput.CanRecordDigital(sNewValue))
                return true;

            return false;
        }

        /// <summary>
        /// Sets the high reference so 1 V maps to output 1.0 in the channel's units. Examples: V
        /// gives 1, kV gives 0.001, mV gives 1000. Units that match none of these, such as A, leave
        /// both Input and Output unchanged.
        /// </summary>
        private static void SetInputReference(string sUnits, WiredInput oInput)
        {
            // high reference must be 1V
            if (sUnits == F6Shared.Localizer.EnumString(typeof(EUnits), EUnits.V))
            {
                // With V units, an input of 1 V pairs with an output of 1.0 V.
                oInput.HighReference.Input = 1.0;
            }
            else if (sUnits == F6Shared.Localizer.EnumString(typeof(EUnits), EUnits.kV))
            {
                // 0.001 kV is 1 V, paired with an output of 1.0.
                oInput.HighReference.Input = .001;
            }
            else if (sUnits == F6Shared.Localizer.EnumString(typeof(EUnits), EUnits.MV))
            {
                // 0.000001 MV is 1 V.
                oInput.HighReference.Input = .000001;
            }
            else if (sUnits == F6Shared.Localizer.EnumString(typeof(EUnits), EUnits.milliV))
            {
                // 1000 mV is 1 V.
                oInput.HighReference.Input = 1000;
            }
            else
                return;

            // Reached only for the four voltage units above.
            oInput.HighReference.Output = 1.0;
        }

        /// <summary>
        /// Zeroes the low reference of every input, so scaling runs from 0 to the high reference.
        /// </summary>
        private void SetLowReference()
        {
            // based on units
            foreach (WiredInput oInput in m_oTest.WiredInputs)
            {
                // Called from CellChanged and from ScalingGridAction on undo or redo. It changes
                // every input, not just one row.
                oInput.LowReference.Output  = 0.0;
                oInput.LowReference.Input   = 0.0;
            }
        }

        /// <summary>
        /// Advanced scaling shows the low/high reference columns 16 to 19 and hides the probe
        /// columns 20 and 21; otherwise the reverse. The ratio header text changes to match.
        /// </summary>
        private void ConfigureGrid(bool bIsAdvancedScaling)
        {
            // Called from InitializeGrid with false and from every rebuild with the test's mode.
            grid1.SetCellValue(4, 24, (bIsAdvancedScaling ? SR.WiredInputs_ChannelRatio : SR.WiredInputs_CTVTRatio));
            grid1.HideCols[16] = !bIsAdvancedScaling;
            grid1.HideCols[17] = !bIsAdvancedScaling;
            grid1.HideCols[18] = !bIsAdvancedScaling;
            grid1.HideCols[19] = !bIsAdvancedScaling;
            grid1.HideCols[20] = bIsAdvancedScaling;
            grid1.HideCols[21] = bIsAdvancedScaling;
        }

        /// <summary>
        /// Hides header row 0 and tag column 0, and freezes the five header rows. The add button
        /// sits in the last header row so it is there even with no inputs.
        /// </summary>
        protected void InitializeGrid()
        {
            // BeginUpdate and EndUpdate bracket all the layout changes, so the grid redraws once.
            grid1.BeginUpdate();
            grid1.Location          = new Point(5, 5);

            // Row 0 and column 0 are hidden, but column 0 still carries each row's WiredInput in
            // its Tag.
            grid1.HideRows[0]       = true;
            grid1.HideCols[0]       = true;

            grid1.ForceVerticalFitToParent  = true;
            // Keeps rows 1 to 5 in view.
            grid1.Rows.FrozenCount  = 5;
            grid1.ColWidths[1]      = grid1.ColWidths[26] = StylePreferences.GridButtonCellWidth;
            grid1.ColWidths[7]      = StylePreferences.GridButtonCellWidth;
            grid1.DropDownRowCount  = 18;
            // Its tag is -1 rather than an input, since no row owns the add button.
            grid1.SetButtonBinding(5, 1, this, -1, ECustomCellModel.TritonRowButtonModel, ADD_INPUT);
            // Starts in the non-advanced layout until the first rebuild applies the test's mode.
            ConfigureGrid(false);
            grid1.EndUpdate(true);
        }

        /// <summary>
        /// Overwrites the designer texts with localized strings; it must run after
        /// InitializeComponent.
        /// </summary>
        protected void InitializeGridLiterals()
        {
            // Row 1 holds the banner and rows 2 to 5 the column headers. ConfigureGrid sets the
            // cell at (4,24) again on each rebuild.
            grid1.SetCellValue(1, 2,   SR.WiredInputs_Setup);
            grid1.SetCellValue(2, 2,   SR.WiredInputs_ChanDetails);
            grid1.SetCellValue(2, 11,  SR.WiredInputs_RecdScale);
            grid1.SetCellValue(3, 3,   SR.WiredInputs_Channel);
            grid1.SetCellValue(3, 4,   SR.WiredInputs_Label);
            grid1.SetCellValue(3, 5,   SR.WiredInputs_InputType);
            grid1.SetCellValue(3, 8,   SR.WiredInputs_Usage);
            grid1.SetCellValue(3, 9,   SR.WiredInputs_Connections);
            grid1.SetCellValue(3, 11,  SR.WiredInputs_Digital);
            grid1.SetCellValue(3, 14,  SR.WiredInputs_Analog);
            grid1.SetCellValue(3, 16,  SR.WiredInputs_Scaling);
            grid1.SetCellValue(3, 20,  SR.WiredInputs_ScalingProbe);
            grid1.SetCellValue(3, 22,  SR.WiredInputs_Comtrade);

            grid1.SetCellValue(4, 11,  SR.WiredInputs_Rec);
            grid1.SetCellValue(4, 12,  SR.WiredInputs_NormalState);
            grid1.SetCellValue(4, 14,  SR.WiredInputs_Rec);
            grid1.SetCellValue(4, 15,  SR.WiredInputs_InputRange);
            grid1.SetCellValue(4, 16,  SR.WiredInputs_LoRef);
            grid1.SetCellValue(4, 18,  SR.WiredInputs_HiRef);
            grid1.SetCellValue(4, 22,  SR.WiredInputs_ChannelInfo);
            grid1.SetCellValue(4, 24,  SR.WiredInputs_CTVTRatio);
            grid1.SetCellValue(5, 16,  SR.WiredInputs_Input);
            grid1.SetCellValue(5, 18,  SR.WiredInputs_Input);
            grid1.SetCellValue(5, 20,  SR.WiredInputs_Input);
            grid1.SetCellValue(5, 17,  SR.WiredInputs_Output);
            grid1.SetCellValue(5, 19,  SR.WiredInputs_Output);
            grid1.SetCellValue(5, 21,  SR.WiredInputs_Output);
            grid1.SetCellValue(5, 22,  SR.WiredInputs_Units);
            grid1.SetCellValue(5, 23,  SR.WiredInputs_PS);
            grid1.SetCellValue(5, 24,  SR.WiredInputs_Pri);
            grid1.SetCellValue(5, 25,  SR.WiredInputs_Sec);
        }

        private void BuildInputTypePopupMenu()
        {
            // The helper builds the items, and each click goes to inputType_Click.
            m_oSenseTypeMenu = F6MenuHelper.BuildSenseInputTypePopupMenu(new EventHandler(inputType_Click));
        }

        private void BuildAddInputMenu()
        {
            m_oMenuAddInput  = F6MenuHelper.BuildAddLogicInputPopupMenu(new EventHandler(addLogicInputMenu_click));
        }

        private void BuildMoveItemPopupMenu()
        {
            m_oMenuMoveItem = new PopupMenu();
            // The submenu items call moveItemMenu_Click with their EItemMove tag.
            m_oMenuMoveItem.ParentBarItem = CommonMenuElements.BuildMoveItemSubmenu(new EventHandler(moveItemMenu_Click));
            // BeforePopup sets the enabled states and the row index before each showing.
            m_oMenuMoveItem.BeforePopup += new Syncfusion.Windows.Forms.CancelMouseEventHandler(moveItemMenu_BeforePopup);
        }

        /// <summary>
        /// Redraws the cell with eInput, then hands back the row's stored InputType through the
        /// same ref argument, so the cell and the caller end up with different values.
        /// </summary>
        private void InputCleanup(BoundGrid oGrid, int ixRow, int ixCol, ref EWiredInput eInput)
        {
            EWiredInput eModelInput = m_oTest.WiredInputs[ixRow - s_ixStartRow].InputType;
            DisplayWiredInputType(oGrid, ixRow, ixCol, eInput);
            eInput = eModelInput;
        }
        #endregion

        protected override bool SupportsUndoRedo { get { return true; } }

        /// <summary>
        /// The undo action for adding or removing one wired input. The channel index is -1 for a
        /// new input until NewEntry appends it and records where it went, so redo reinserts at that
        /// spot.
        /// </summary>
        protected class WiredInputInsertDeleteAction : GridRowInsertDeleteAction<WiredInput>
        {
            /// <summary>
            /// Model index used for reinsertion: the caller's index on delete, or the append
            /// position set by NewEntry on add.
            /// </summary>
            private int             m_ixChannel;
            private readonly TestBase m_oTest;

            internal WiredInputInsertDeleteAction(BoundGrid oGrid, int ixRow, WiredInput oInput, int ixChannel, TestBase oTest) : base(oGrid, ixRow, 0, oInput)
            {
                m_oTest      = oTest;
                m_ixChannel     = ixChannel;
            }

            protected override void InsertEntry(int ixPosition, WiredInput oInput, EUndoRedoAction eAction)
            {
                // Skips inputs already in the list, so Do after NewEntry does not add a second
                // copy.
                if (!m_oTest.WiredInputs.Contains(oInput))
                    m_oTest.WiredInputs.Insert(m_ixChannel, oInput);
            }

            protected override void DeleteEntry(WiredInput oInput, EUndoRedoAction eAction)
            {
                // On Do the panel has already removed the input before the action is built.
                if (eAction != EUndoRedoAction.Do)
                    m_oTest.RemoveWiredInput(oInput);
            }

            protected override WiredInput NewEntry()
            {
                WiredInput oInput   = m_oTest.AddNewWiredInput();
                // Records the appended position, so a later reinsert returns the input to the end;
                // for example, a Count of 5 gives 4.
                m_ixChannel         = m_oTest.WiredInputs.Count - 1;
                return oInput;
            }
        }

        protected class WiredInputMoveItemAtToAction : GridMoveItemAtToAction
        {
            private readonly TestBase m_oTest;

            internal WiredInputMoveItemAtToAction(int ixPos, int ixDest, TestBase oTest) : base(ixPos, ixDest)
            {
                m_oTest = oTest;
            }

            /// <summary>
            /// Undo moves from the destination back to the source.
            /// </summary>
            protected override void MoveEntryAtTo(int ixPos, int ixDest, EUndoRedoAction eAction)
            {
                int ixMoveFrom = ixPos;
                int ixMoveTo = ixDest;
                if (eAction == EUndoRedoAction.Undo)
                {
                    ixMoveFrom = ixDest;
                    ixMoveTo = ixPos;
                }
                // Example: a move from 0 to 2 is undone by moving from 2 to 0.
                m_oTest.MoveInputAtTo(ixMoveFrom, ixMoveTo);
            }
        }

        private class UnitsGridAction : GridCellChangeAction
        {
            private readonly TestBase m_oTest;
            /// <summary>
            /// The input whose high reference is recomputed.
            /// </summary>
            private WiredInput m_oInput;

            public override bool RequiresFullResync
            {
                // A units change reformats the row, so every undo and redo rebuilds the grid.
                get { return true; }
            }

            public UnitsGridAction(BoundGrid oGrid, int ixRow, int ixCol, object oDataSource, string sDataMember, object oOldValue,
                WiredInput oInput, TestBase oTest) : base(oGrid, ixRow, ixCol, oDataSource, sDataMember, oOldValue)
            {
                m_oTest = oTest;
                m_oInput = oInput;
            }

            public override string Description
            {
                get { return SR.WiredInput_UnitsChg; }
            }

            /// <summary>
            /// After the base step, undo and redo recompute the high reference from m_oOldValue,
            /// and only in BasedOnUnits mode. Do skips this because CellChanged already did it.
            /// </summary>
            public override void Act(EUndoRedoAction eAction)
            {
                base.Act(eAction);
                if (eAction != EUndoRedoAction.Do && m_oTest.WiredInputScaling == EScaling.BasedOnUnits)
                {
                    SetInputReference((string)m_oOldValue, m_oInput);
                }
            }
        }

        private class ScalingGridAction : GridCellChangeAction
        {
            private readonly WiredInputsPanel m_oPanel;

            public override bool RequiresFullResync
            {
                // Scaling changes hide and show columns, so the grid is rebuilt.
                get { return true; }
            }

            public ScalingGridAction(BoundGrid oGrid, int ixRow, int ixCol, object oDataSource, string sDataMember, object oOldValue, WiredInputsPanel oPanel) : base(oGrid, ixRow, ixCol, oDataSource, sDataMember, oOldValue)
            {
                m_oPanel = oPanel;
            }

            public override string Description
            {
                get { return "scaling change";
                }
            }

            /// <summary>
            /// Undo or redo back to BasedOnUnits zeroes the low references again, as CellChanged
            /// does on the first change.
            /// </summary>
            public override void Act(EUndoRedoAction eAction)
            {
                base.Act(eAction);
                if (eAction != EUndoRedoAction.Do && (EScaling)m_oOldValue == EScaling.BasedOnUnits)
                {
                    m_oPanel.SetLowReference();
                }
            }
        }

        protected class WiredInputsChannelIdGridAction : ChannelIdGridAction
        {
            private readonly F6LeafPanelBase m_oPanel;
            /// <summary>
            /// The trigger to put back on the next undo or redo; null when the rename left the
            /// trigger alone.
            /// </summary>
            private RecordingTrigger m_oTrigger;
            private TestBase m_oTest;

            /// <summary>
            /// The panel notifies after a rename itself, with the resync flag from
            /// HandleChannelRenamed.
            /// </summary>
            public override bool SuppressNotify
            {
                get { return true;}
            }

            public WiredInputsChannelIdGridAction(BoundGrid oGrid, int ixRow, int ixCol, object oDataSource,
                string sDataMember, object oOldValue, string sNewValue, bool bIsOutput, RecordingTrigger oTrigger, TestBase oTest, F6LeafPanelBase oPanel)
                : base(oGrid, ixRow, ixCol, oDataSource, sDataMember, oOldValue, sNewValue, bIsOutput, oPanel)
            {
                m_oPanel = oPanel;
                m_oTrigger = oTrigger;
                m_oTest = oTest;
            }

            public override string Description
            {
                get { return SR.WiredInput_ChIDChg;
                }
            }

            /// <summary>
            /// Each undo or redo exchanges the stored trigger with the current one. Undo brings
            /// back the original trigger and redo the immediate one. A null stored trigger means
            /// the rename never touched it.
            /// </summary>
            public override void Act(EUndoRedoAction eAction)
            {
                base.Act(eAction);
                if (eAction != EUndoRedoAction.Do && m_oTrigger != null)
                {
                    RecordingTrigger oOldTrigger = m_oTest.RecordingModel.Trigger;
                    m_oTest.RecordingModel.Trigger = m_oTrigger;
                    m_oTrigger = oOldTrigger;
                }
            }
        }

        private class InputTypeGridAction : GridCellChangeAction
        {
            /// <summary>
            /// The types before and after the change, used only when redrawing on undo and redo.
            /// </summary>
            private EWiredInput m_eBeforeInput;
            private EWiredInput m_eAfterInput;
            /// <summary>
            /// Exchanged with the test's current trigger on each undo and redo; null when the type
            /// change left the trigger alone.
            /// </summary>
            private RecordingTrigger m_oTrigger;
            private TestBase m_oTest;

            public InputTypeGridAction(BoundGrid oGrid, int ixRow, int ixCol, object oDataSource, string sDataMember, object oOldValue,
                EWiredInput eBeforeInput, EWiredInput eAfterInput, RecordingTrigger oTrigger, TestBase oTest) : base(oGrid, ixRow, ixCol, oDataSource, sDataMember, oOldValue)
            {
                m_eBeforeInput = eBeforeInput;
                m_eAfterInput = eAfterInput;
                m_oTrigger = oTrigger;
                m_oTest = oTest;
            }

            public override string Description
            {
                get
                {
                    return "Input type change";
                }
            }

            /// <summary>
            /// Do returns after the base step because inputType_Click has already applied the type
            /// and trigger. Undo shows the earlier type and redo the later one, and the trigger is
            /// exchanged as in WiredInputsChannelIdGridAction.
            /// </summary>
            public override void Act(EUndoRedoAction eAction)
            {
                base.Act(eAction);
                EWiredInput eToUse;
                switch (eAction)
                {
                    case EUndoRedoAction.Do:
                        return;
                    case EUndoRedoAction.Undo:
                        eToUse = m_eBeforeInput;
                        break;
                    default:
                        eToUse = m_eAfterInput;
                        break;
                }
                // Redraws the type cell at the grid position stored by the base action.
                DisplayWiredInputType(m_oGrid, m_ixRow, m_ixCol, eToUse);

                if (m_oTrigger != null)
                {
                    RecordingTrigger oOldTrigger = m_oTest.RecordingModel.Trigger;
                    m_oTest.RecordingModel.Trigger = m_oTrigger;
                    m_oTrigger = oOldTrigger;
                }
            }
        }
    }
}
