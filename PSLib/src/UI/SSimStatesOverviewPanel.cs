/*
 * Shows a state-simulation test as a grid. Each source is a row, starting at row 5. Each state
 * takes four columns, starting at column 8: amplitude, phase, frequency and a narrow spacer. Below
 * the sources sit rows for duration, transitions, jumpers, a Phasor control and the
 * power-system-model (PSM) controls. ResyncToModel takes the current test from F6Dispatcher and
 * builds the fixed layout on its first call. It then rebuilds columns and rows through SetStates
 * and SetSources and binds each cell to a model object and data member, with this panel as the
 * listener. Edits return through CellChanged, which switches on the data member name, wraps the
 * change in an undo/redo action, runs it with DoAction and calls NotifyModelChanged. The nested
 * action classes call back into the panel, and m_bIgnoreChanges is set while code changes a
 * checkbox so that its handler does not record a second action.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using log4net;
using Obsaro.F6.Interfaces;
using Obsaro.F6.Model;
using Obsaro.F6.Model.PSM;
using Obsaro.F6.UI;
using Obsaro.Infrastructure;
using Obsaro.PSLib.LocalizedStrings;
using Obsaro.PSLib.Util;
using Obsaro.UI.Grid;
using Obsaro.UI.Shared;
using Obsaro.FormulaEngine;
using Obsaro.Util;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Tools.XPMenus;
using F6LocalizedStrings = Obsaro.F6.LocalizedStrings;
using SharedLocalizedStrings = CysaRo.LocalizedStrings;

namespace Obsaro.PSLib.UI
{
    public class SSimStatesOverviewPanel : SourceEditorLeafPanelBase ,
		Obsaro.UI.Grid.ICellChangeListener
    {
        #region Constructor

	    /// <summary>
	    /// Package getter for access from unit tests
	    /// </summary>
	    protected override BoundGrid SourcesGrid { get { return grid1; }		}

	   
	    /// <summary>
	    /// overridden by derived classes of other types that have a grid
	    /// </summary>
	    /// <returns></returns>
	    protected override int GridRow1stSource
	    {
		    // Source index 0 maps to grid row 5; row 4 holds the source column titles.
		    get { return s_ixRow1stSource; }
	    }

	    // instance fields

	    private int m_ixRowPhasor = -1;

        public override string HelpContext
        {
            get { return "424"; }
        }

        /// <summary>
        /// ctor
        /// </summary>
	    public SSimStatesOverviewPanel()
            : base()
        {
            // must be called so that controls can be initialized
            InitializeComponent();

            // Creates the three checkboxes that InitializeGrid later embeds in grid cells. This
            // must run before the CheckedChanged and CheckStateChanged subscriptions below, which
            // need the fields to be non-null.
            InitializeExtraControls();

            // color popup events
            this.colorUIControl1.ColorSelected += new EventHandler(colorUIControl1_ColorSelected);
            // Before the color popup opens, its handler switches the picker back to the
            // custom-color group.
            this.popupControlContainer1.BeforePopup += new CancelEventHandler(popupControlContainer1_BeforePopup);

            // extra controls' events
            this.m_chkUseCommonFreq.CheckedChanged += new EventHandler(this.chkUseCommonFrequency_CheckedChanged);

            //grid events
            this.grid1.MouseDown += new MouseEventHandler(this.grid1_MouseDown);
            // Size changes, and top-row changes below, re-run LayoutThisPanel so the basic-edition
            // cover panel stays over the PSM rows.
            this.grid1.SizeChanged += new EventHandler(this.grid1_SizeChanged);

            m_chkEnablePSM.CheckStateChanged += new EventHandler(chkEnablePSM_CheckStateChanged);
            m_chkLiveSync.CheckStateChanged += new EventHandler(chkLiveSync_CheckStateChanged);

			// these are attached directly to grid because they don't depend on model structure
			grid1.CurrentCellValidating += grid1_CurrentCellValidating;
			grid1.PushButtonClick += grid1_PushButtonClick;

            this.grid1.TopRowChanged += new GridRowColIndexChangedEventHandler(this.grid1_TopRowChanged);
            // Selection and mouse handling keep grid selection off the Phasor row; a paste that
            // runs past the last column appends states.
            this.grid1.SelectionChanging += new GridSelectionChangingEventHandler(this.grid1_SelectionChanging);
            this.grid1.Model.ClipboardPaste += new GridCutPasteEventHandler(Model_ClipboardPaste);
            grid1.PopupContextMenuCreated += new PopupContextMenuCreatedEventHandler(grid1_PopupContextMenuCreated);
            // Subscribed on the grid itself, so the width rule in RelayCombo_ShowingDropDown
            // applies to every drop-down cell in grid1.
            grid1.CurrentCellShowingDropDown += new GridCurrentCellShowingDropDownEventHandler(this.RelayCombo_ShowingDropDown);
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
        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo1 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo2 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo3 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo4 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo5 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo6 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo7 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo8 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo9 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo10 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo14 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo15 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo16 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo17 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo18 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo20 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo21 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo22 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo23 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo24 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo25 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo29 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo30 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo31 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo32 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo33 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo34 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo35 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo36 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo37 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo38 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo39 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo40 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo41 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo42 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo43 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo44 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo45 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo46 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo47 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo48 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo49 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo50 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo51 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo52 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo53 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo54 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo55 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo56 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo57 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo58 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo59 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo60 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo61 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo62 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo63 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo64 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo65 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo66 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo67 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo68 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo69 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo70 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo71 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SSimStatesOverviewPanel));
            Syncfusion.Windows.Forms.MetroColorTable metroColorTable1 = new Syncfusion.Windows.Forms.MetroColorTable();
            this.grid1 = new Obsaro.UI.Grid.BoundGrid();
            this.wiredInputTypesImageList = new System.Windows.Forms.ImageList(this.components);
            this.popupControlContainer1 = new Syncfusion.Windows.Forms.PopupControlContainer();
            this.colorUIControl1 = new Syncfusion.Windows.Forms.ColorUIControl();
            this.pnlHidePsm = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.grid1)).BeginInit();
            this.popupControlContainer1.SuspendLayout();
            this.pnlHidePsm.SuspendLayout();
            this.SuspendLayout();
            // 
            // grid1
            // 
            this.grid1.ActivateCurrentCellBehavior = ((Syncfusion.Windows.Forms.Grid.GridCellActivateAction)((Syncfusion.Windows.Forms.Grid.GridCellActivateAction.ClickOnCellEnterKeyTab | Syncfusion.Windows.Forms.Grid.GridCellActivateAction.SingleClickOnText)));
            this.grid1.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.ClearCell;
            this.grid1.ColCount = 7;
            this.grid1.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 57),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 70),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 26),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(4, 21),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(5, 49),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(6, 93),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(7, 5)});
            this.grid1.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(4, 3, 4, 4),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(8, 3, 8, 6),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(9, 3, 9, 6),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(7, 1, 7, 6),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(6, 1, 6, 6),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 1, 2, 6),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 1, 1, 7),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 1, 3, 6),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(8, 1, 11, 2),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(13, 1, 13, 2),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(13, 3, 13, 6),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(14, 3, 14, 6),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(14, 1, 14, 2),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(10, 3, 10, 6),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(11, 3, 11, 6),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(17, 1, 17, 6),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(21, 1, 21, 6),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(22, 1, 22, 6),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(18, 2, 18, 3),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(18, 4, 18, 5),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(16, 1, 16, 6),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(19, 1, 19, 6)});
            this.grid1.DefaultColWidth = 75;
            this.grid1.DefaultRowHeight = 23;
            this.grid1.ForceGridToExactSize = false;
            this.grid1.ForceVerticalFitToParent = false;
            this.grid1.ForeColor = System.Drawing.SystemColors.ControlText;
            gridCellInfo1.Col = -1;
            gridCellInfo1.Row = -1;
            gridCellInfo2.Col = 7;
            gridCellInfo2.Row = -1;
            gridCellInfo2.StyleInfo.BaseStyle = "Invisible";
            gridCellInfo3.Col = 1;
            gridCellInfo3.Row = 1;
            gridCellInfo3.StyleInfo.BaseStyle = "TableBanner";
            gridCellInfo3.StyleInfo.Text = "$Power States Summary";
            gridCellInfo4.Col = 1;
            gridCellInfo4.Row = 3;
            gridCellInfo4.StyleInfo.BaseStyle = "ColumnHeader2BlueGradient";
            gridCellInfo4.StyleInfo.Text = "$Sources";
            gridCellInfo5.Col = 1;
            gridCellInfo5.Row = 4;
            gridCellInfo5.StyleInfo.BaseStyle = "ColumnHeader2";
            gridCellInfo5.StyleInfo.Text = "$Name";
            gridCellInfo6.Col = 2;
            gridCellInfo6.Row = 4;
            gridCellInfo6.StyleInfo.BaseStyle = "ColumnHeader2";
            gridCellInfo6.StyleInfo.Text = "$Label";
            gridCellInfo7.Col = 3;
            gridCellInfo7.Row = 4;
            gridCellInfo7.StyleInfo.BaseStyle = "ColumnHeader2";
            gridCellInfo7.StyleInfo.Text = "$Color";
            gridCellInfo8.Col = 5;
            gridCellInfo8.Row = 4;
            gridCellInfo8.StyleInfo.BaseStyle = "ColumnHeader2";
            gridCellInfo8.StyleInfo.Text = "$DC";
            gridCellInfo9.Col = 6;
            gridCellInfo9.Row = 4;
            gridCellInfo9.StyleInfo.BaseStyle = "ColumnHeader2";
            gridCellInfo9.StyleInfo.Text = "$Frequency";
            gridCellInfo10.Col = -1;
            gridCellInfo10.Row = 5;
            gridCellInfo10.StyleInfo.BaseStyle = "Invisible";
            gridCellInfo14.Col = 1;
            gridCellInfo14.Row = 6;
            gridCellInfo14.StyleInfo.BaseStyle = "RowHeader2";
            gridCellInfo14.StyleInfo.Text = "$Maximum Duration";
            gridCellInfo15.Col = 1;
            gridCellInfo15.Row = 7;
            gridCellInfo15.StyleInfo.BaseStyle = "RowHeader2";
            gridCellInfo15.StyleInfo.Text = "$L/R Time";
            gridCellInfo16.Col = 1;
            gridCellInfo16.Row = 8;
            gridCellInfo16.StyleInfo.BaseStyle = "RowHeader2";
            gridCellInfo16.StyleInfo.Text = "$Transitions";
            gridCellInfo17.Col = 3;
            gridCellInfo17.Row = 8;
            gridCellInfo17.StyleInfo.BaseStyle = "RowHeader3";
            gridCellInfo17.StyleInfo.Text = "$Trigger";
            gridCellInfo18.Col = 3;
            gridCellInfo18.Row = 9;
            gridCellInfo18.StyleInfo.BaseStyle = "RowHeader3";
            gridCellInfo18.StyleInfo.Text = "$Event";
            gridCellInfo20.Col = 3;
            gridCellInfo20.Row = 10;
            gridCellInfo20.StyleInfo.BaseStyle = "RowHeader3";
            gridCellInfo20.StyleInfo.Text = "$Transition To";
            gridCellInfo21.Col = 3;
            gridCellInfo21.Row = 11;
            gridCellInfo21.StyleInfo.BaseStyle = "RowHeader3";
            gridCellInfo21.StyleInfo.Text = "$Transition Delay";
            gridCellInfo22.Col = 4;
            gridCellInfo22.Row = 11;
            gridCellInfo22.StyleInfo.BaseStyle = "";
            gridCellInfo22.StyleInfo.Text = "";
            gridCellInfo23.Col = 5;
            gridCellInfo23.Row = 11;
            gridCellInfo23.StyleInfo.BaseStyle = "";
            gridCellInfo23.StyleInfo.Text = "";
            gridCellInfo24.Col = 6;
            gridCellInfo24.Row = 11;
            gridCellInfo24.StyleInfo.BaseStyle = "";
            gridCellInfo24.StyleInfo.Text = "";
            gridCellInfo25.Col = -1;
            gridCellInfo25.Row = 12;
            gridCellInfo25.StyleInfo.BaseStyle = "Invisible";
            gridCellInfo29.Col = 1;
            gridCellInfo29.Row = 12;
            gridCellInfo29.StyleInfo.BaseStyle = "Invisible";
            gridCellInfo30.Col = 2;
            gridCellInfo30.Row = 12;
            gridCellInfo30.StyleInfo.BaseStyle = "Invisible";
            gridCellInfo31.Col = 3;
            gridCellInfo31.Row = 12;
            gridCellInfo31.StyleInfo.BaseStyle = "Invisible";
            gridCellInfo32.Col = 4;
            gridCellInfo32.Row = 12;
            gridCellInfo32.StyleInfo.BaseStyle = "Invisible";
            gridCellInfo33.Col = 5;
            gridCellInfo33.Row = 12;
            gridCellInfo33.StyleInfo.BaseStyle = "Invisible";
            gridCellInfo34.Col = 6;
            gridCellInfo34.Row = 12;
            gridCellInfo34.StyleInfo.BaseStyle = "Invisible";
            gridCellInfo35.Col = 1;
            gridCellInfo35.Row = 13;
            gridCellInfo35.StyleInfo.BaseStyle = "RowHeader2";
            gridCellInfo35.StyleInfo.Text = "$Jumpers";
            gridCellInfo36.Col = 1;
            gridCellInfo36.Row = 14;
            gridCellInfo36.StyleInfo.BaseStyle = "RowHeader2";
            gridCellInfo36.StyleInfo.Text = "$Sense Connections";
            gridCellInfo37.Col = 2;
            gridCellInfo37.Row = 14;
            gridCellInfo38.Col = 3;
            gridCellInfo38.Row = 14;
            gridCellInfo39.Col = 4;
            gridCellInfo39.Row = 14;
            gridCellInfo40.Col = 5;
            gridCellInfo40.Row = 14;
            gridCellInfo41.Col = 6;
            gridCellInfo41.Row = 14;
            gridCellInfo42.Col = -1;
            gridCellInfo42.Row = 15;
            gridCellInfo42.StyleInfo.BaseStyle = "Invisible";
            gridCellInfo43.Col = 1;
            gridCellInfo43.Row = 16;
            gridCellInfo43.StyleInfo.Text = "<enable psm checkbox>";
            gridCellInfo44.Col = 1;
            gridCellInfo44.Row = 17;
            gridCellInfo44.StyleInfo.BaseStyle = "InvisibleEnabled";
            gridCellInfo44.StyleInfo.BorderMargins.Bottom = 2;
            gridCellInfo44.StyleInfo.BorderMargins.Left = 50;
            gridCellInfo44.StyleInfo.BorderMargins.Right = 50;
            gridCellInfo44.StyleInfo.BorderMargins.Top = 2;
            gridCellInfo44.StyleInfo.CellType = "PushButton";
            gridCellInfo44.StyleInfo.Description = "$Place States";
            gridCellInfo45.Col = 2;
            gridCellInfo45.Row = 17;
            gridCellInfo45.StyleInfo.BaseStyle = "InvisibleEnabled";
            gridCellInfo45.StyleInfo.CellType = "PushButton";
            gridCellInfo46.Col = 3;
            gridCellInfo46.Row = 17;
            gridCellInfo46.StyleInfo.BaseStyle = "InvisibleEnabled";
            gridCellInfo46.StyleInfo.CellType = "PushButton";
            gridCellInfo47.Col = 4;
            gridCellInfo47.Row = 17;
            gridCellInfo47.StyleInfo.BaseStyle = "InvisibleEnabled";
            gridCellInfo47.StyleInfo.CellType = "PushButton";
            gridCellInfo48.Col = 5;
            gridCellInfo48.Row = 17;
            gridCellInfo48.StyleInfo.BaseStyle = "InvisibleEnabled";
            gridCellInfo48.StyleInfo.CellType = "PushButton";
            gridCellInfo49.Col = 6;
            gridCellInfo49.Row = 17;
            gridCellInfo49.StyleInfo.BaseStyle = "InvisibleEnabled";
            gridCellInfo49.StyleInfo.CellType = "PushButton";
            gridCellInfo50.Col = 1;
            gridCellInfo50.Row = 18;
            gridCellInfo50.StyleInfo.BaseStyle = "Invisible";
            gridCellInfo50.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Left;
            gridCellInfo51.Col = 2;
            gridCellInfo51.Row = 18;
            gridCellInfo51.StyleInfo.BaseStyle = "RowHeader2";
            gridCellInfo51.StyleInfo.Borders.Bottom = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Solid);
            gridCellInfo51.StyleInfo.Borders.Left = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Solid);
            gridCellInfo51.StyleInfo.Borders.Right = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Solid);
            gridCellInfo51.StyleInfo.Borders.Top = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Solid);
            gridCellInfo51.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.AliceBlue);
            gridCellInfo51.StyleInfo.Text = "Relay";
            gridCellInfo52.Col = 3;
            gridCellInfo52.Row = 18;
            gridCellInfo53.Col = 4;
            gridCellInfo53.Row = 18;
            gridCellInfo53.StyleInfo.BorderMargins.Right = 0;
            gridCellInfo53.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.AliceBlue);
            gridCellInfo54.Col = 5;
            gridCellInfo54.Row = 18;
            gridCellInfo54.StyleInfo.BorderMargins.Right = 0;
            gridCellInfo54.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.AliceBlue);
            gridCellInfo55.Col = 6;
            gridCellInfo55.Row = 18;
            gridCellInfo55.StyleInfo.BorderMargins.Right = 0;
            gridCellInfo55.StyleInfo.Borders.Bottom = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Solid);
            gridCellInfo55.StyleInfo.Borders.Left = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Solid);
            gridCellInfo55.StyleInfo.Borders.Right = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Solid);
            gridCellInfo55.StyleInfo.Borders.Top = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Solid);
            gridCellInfo55.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.AliceBlue);
            gridCellInfo56.Col = 1;
            gridCellInfo56.Row = 19;
            gridCellInfo56.StyleInfo.Text = "<Live sync checkbox>";
            gridCellInfo57.Col = 2;
            gridCellInfo57.Row = 19;
            gridCellInfo57.StyleInfo.Text = "";
            gridCellInfo58.Col = 3;
            gridCellInfo58.Row = 19;
            gridCellInfo58.StyleInfo.Text = "";
            gridCellInfo59.Col = 4;
            gridCellInfo59.Row = 19;
            gridCellInfo59.StyleInfo.Text = "";
            gridCellInfo60.Col = 5;
            gridCellInfo60.Row = 19;
            gridCellInfo60.StyleInfo.Text = "";
            gridCellInfo61.Col = 6;
            gridCellInfo61.Row = 19;
            gridCellInfo61.StyleInfo.Text = "";
            gridCellInfo62.Col = -1;
            gridCellInfo62.Row = 20;
            gridCellInfo62.StyleInfo.BaseStyle = "Invisible";
            gridCellInfo63.Col = 1;
            gridCellInfo63.Row = 21;
            gridCellInfo63.StyleInfo.BaseStyle = "InvisibleEnabled";
            gridCellInfo63.StyleInfo.BorderMargins.Bottom = 2;
            gridCellInfo63.StyleInfo.BorderMargins.Left = 50;
            gridCellInfo63.StyleInfo.BorderMargins.Right = 50;
            gridCellInfo63.StyleInfo.BorderMargins.Top = 2;
            gridCellInfo63.StyleInfo.CellType = "PushButton";
            gridCellInfo63.StyleInfo.Description = "$Phase Rotate";
            gridCellInfo64.Col = 2;
            gridCellInfo64.Row = 21;
            gridCellInfo64.StyleInfo.BaseStyle = "InvisibleEnabled";
            gridCellInfo65.Col = 3;
            gridCellInfo65.Row = 21;
            gridCellInfo65.StyleInfo.BaseStyle = "InvisibleEnabled";
            gridCellInfo66.Col = 4;
            gridCellInfo66.Row = 21;
            gridCellInfo66.StyleInfo.BaseStyle = "InvisibleEnabled";
            gridCellInfo67.Col = 5;
            gridCellInfo67.Row = 21;
            gridCellInfo67.StyleInfo.BaseStyle = "InvisibleEnabled";
            gridCellInfo68.Col = 6;
            gridCellInfo68.Row = 21;
            gridCellInfo68.StyleInfo.BaseStyle = "InvisibleEnabled";
            gridCellInfo69.Col = 1;
            gridCellInfo69.Row = 22;
            gridCellInfo69.StyleInfo.BaseStyle = "Invisible";
            gridCellInfo70.Col = -1;
            gridCellInfo70.Row = 23;
            gridCellInfo70.StyleInfo.BaseStyle = "Invisible";
            gridCellInfo71.Col = 1;
            gridCellInfo71.Row = 23;
            gridCellInfo71.StyleInfo.CellType = "Static";
            this.grid1.GridCells.AddRange(new Syncfusion.Windows.Forms.Grid.GridCellInfo[] {
            gridCellInfo1,
            gridCellInfo2,
            gridCellInfo3,
            gridCellInfo4,
            gridCellInfo5,
            gridCellInfo6,
            gridCellInfo7,
            gridCellInfo8,
            gridCellInfo9,
            gridCellInfo10,
            gridCellInfo14,
            gridCellInfo15,
            gridCellInfo16,
            gridCellInfo17,
            gridCellInfo18,
            gridCellInfo20,
            gridCellInfo21,
            gridCellInfo22,
            gridCellInfo23,
            gridCellInfo24,
            gridCellInfo25,
            gridCellInfo29,
            gridCellInfo30,
            gridCellInfo31,
            gridCellInfo32,
            gridCellInfo33,
            gridCellInfo34,
            gridCellInfo35,
            gridCellInfo36,
            gridCellInfo37,
            gridCellInfo38,
            gridCellInfo39,
            gridCellInfo40,
            gridCellInfo41,
            gridCellInfo42,
            gridCellInfo43,
            gridCellInfo44,
            gridCellInfo45,
            gridCellInfo46,
            gridCellInfo47,
            gridCellInfo48,
            gridCellInfo49,
            gridCellInfo50,
            gridCellInfo51,
            gridCellInfo52,
            gridCellInfo53,
            gridCellInfo54,
            gridCellInfo55,
            gridCellInfo56,
            gridCellInfo57,
            gridCellInfo58,
            gridCellInfo59,
            gridCellInfo60,
            gridCellInfo61,
            gridCellInfo62,
            gridCellInfo63,
            gridCellInfo64,
            gridCellInfo65,
            gridCellInfo66,
            gridCellInfo67,
            gridCellInfo68,
            gridCellInfo69,
            gridCellInfo70,
            gridCellInfo71});
            this.grid1.HighlightFrozenLine = false;
            this.grid1.HMargin = 10;
            this.grid1.HorizontalThumbTrack = true;
            this.grid1.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.grid1.HScrollPixel = true;
            this.grid1.Location = new System.Drawing.Point(5, 5);
            this.grid1.MaxRows = -1;
            this.grid1.Name = "grid1";
            this.grid1.Properties.BackgroundColor = System.Drawing.Color.AliceBlue;
            this.grid1.Properties.MarkColHeader = false;
            this.grid1.Properties.MarkRowHeader = false;
            this.grid1.ResizeColsBehavior = ((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior)(((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeCol | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.OnExactBorders)
                        | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeMemberCellsInCoveredRangeCol)));
            this.grid1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.grid1.RowCount = 23;
            this.grid1.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(1, 22),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(2, 26),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(3, 26),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(5, 5),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(10, 26),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(11, 26),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(12, 5),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(15, 5),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(16, 26),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(17, 32),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(18, 26),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(19, 26),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(20, 22),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(21, 32),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(23, 5)});
            this.grid1.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.SerializeAsFormattedCells;
            this.grid1.Size = new System.Drawing.Size(648, 551);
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
            // wiredInputTypesImageList
            // 
            this.wiredInputTypesImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("wiredInputTypesImageList.ImageStream")));
            this.wiredInputTypesImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.wiredInputTypesImageList.Images.SetKeyName(0, "");
            this.wiredInputTypesImageList.Images.SetKeyName(1, "");
            // 
            // popupControlContainer1
            // 
            this.popupControlContainer1.Controls.Add(this.colorUIControl1);
            this.popupControlContainer1.Location = new System.Drawing.Point(664, 32);
            this.popupControlContainer1.Name = "popupControlContainer1";
            this.popupControlContainer1.Size = new System.Drawing.Size(205, 224);
            this.popupControlContainer1.TabIndex = 12;
            this.popupControlContainer1.Visible = false;
            // 
            // colorUIControl1
            // 
            this.colorUIControl1.ColorGroups = ((Syncfusion.Windows.Forms.ColorUIGroups)((Syncfusion.Windows.Forms.ColorUIGroups.CustomColors | Syncfusion.Windows.Forms.ColorUIGroups.StandardColors)));
            this.colorUIControl1.CustomTabName = "Standard";
            this.colorUIControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.colorUIControl1.Flag = false;
            this.colorUIControl1.Location = new System.Drawing.Point(0, 0);
            this.colorUIControl1.MetroColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(158)))), ((int)(((byte)(218)))));
            this.colorUIControl1.MetroForeColor = System.Drawing.Color.White;
            this.colorUIControl1.Name = "colorUIControl1";
            metroColorTable1.ArrowChecked = System.Drawing.Color.Black;
            metroColorTable1.ArrowInActive = System.Drawing.Color.White;
            metroColorTable1.ArrowNormal = System.Drawing.Color.Gray;
            metroColorTable1.ArrowPushed = System.Drawing.Color.Black;
            metroColorTable1.ScrollerBackground = System.Drawing.Color.White;
            metroColorTable1.ThumbChecked = System.Drawing.Color.Black;
            metroColorTable1.ThumbInActive = System.Drawing.Color.White;
            metroColorTable1.ThumbNormal = System.Drawing.Color.Gray;
            metroColorTable1.ThumbPushed = System.Drawing.Color.Black;
            this.colorUIControl1.ScrollMetroColorTable = metroColorTable1;
            this.colorUIControl1.SelectedColorGroup = Syncfusion.Windows.Forms.ColorUISelectedGroup.CustomColors;
            this.colorUIControl1.Size = new System.Drawing.Size(205, 224);
            this.colorUIControl1.StandardTabName = "$More";
            this.colorUIControl1.TabIndex = 0;
            this.colorUIControl1.Text = "colorUIControl1";
            this.colorUIControl1.UserTabName = "$User Colors";
            // 
            // pnlHidePsm
            // 
            this.pnlHidePsm.Controls.Add(this.label1);
            this.pnlHidePsm.Location = new System.Drawing.Point(700, 537);
            this.pnlHidePsm.Name = "pnlHidePsm";
            this.pnlHidePsm.Size = new System.Drawing.Size(232, 152);
            this.pnlHidePsm.TabIndex = 13;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Tahoma", 15.68317F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.label1.Location = new System.Drawing.Point(13, 26);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(199, 98);
            this.label1.TabIndex = 0;
            this.label1.Text = "hides psm stuff in basic edition (bottom left)";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.label1.Visible = false;
            // 
            // SSimStatesOverviewPanel
            // 
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.Controls.Add(this.pnlHidePsm);
            this.Controls.Add(this.popupControlContainer1);
            this.Controls.Add(this.grid1);
            this.Font = new System.Drawing.Font("Tahoma", 7.255814F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "SSimStatesOverviewPanel";
            this.Size = new System.Drawing.Size(1008, 712);
            ((System.ComponentModel.ISupportInitialize)(this.grid1)).EndInit();
            this.popupControlContainer1.ResumeLayout(false);
            this.pnlHidePsm.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        #endregion
        #region Overridable methods

	    /// <summary>
	    /// When overridden in a derived class, performs custom <see cref="P:System.Windows.Forms.Control.Dock"/> initialization.
	    /// </summary>
	    protected override void OnLoad(System.EventArgs e)
	    {
		    base.OnLoad(e);
            PreferredLocation = new Point(5,0);
            Dock = DockStyle.Fill;
		    ExpandTableBanners(new BoundGrid[]{grid1});

            // Gives the cover panel the panel's background and raises it above grid1, so that it
            // hides the PSM rows when LayoutThisPanel makes it visible.
            pnlHidePsm.BackColor = this.BackColor;
            pnlHidePsm.BringToFront();
	    }

        public override void OnActivated()
        {
            base.OnActivated();
            // The edition is re-read on each activation, and UpdatePsmCues then refreshes the
            // enabled state of the PSM cells.
            LicenseUpdated();
        }

        private void LicenseUpdated()
        {
            m_bPSMEnabled = !ProtSuite.IsBasicProduct;
            UpdatePsmCues();
        }

        /// <summary>
        /// Raised by a Phasor control while vectors are being changed. It notifies with false and
        /// then rebinds only the amplitude and phase cells of the given source in the given state.
        /// </summary>
        public void phasor_PhasorChanging(SourceStateInfo oStateFormulas, int ixState, int ixSource)
        {
            //save unapplied changes
            NotifyModelChanged(false);
            RefreshSourceStateValues(oStateFormulas, ixState, ixSource);
        }
        /// <summary>
        /// Raised when the Phasor edit ends; unlike the calls made while changing, this one
        /// notifies with true.
        /// </summary>
        public void phasor_PhasorChanged()
        {
            NotifyModelChanged(true);
        }
        #endregion

        #region Interface implementation & cell events

        #region BoundGrid
	
		private void chkUseCommonFrequency_CheckedChanged(object oSender, EventArgs e)
		{
			// Skips changes made by code (the swap action or a resync), so that no second action
			// is recorded.
			if (m_bIgnoreChanges) { return; }

			// need to do this, of all the controls on the grid, cause the grid does not take care of it automatically
			UndoRedoAction oAct = new CommonFrequencySwapAction(!m_chkUseCommonFreq.Checked, this);
            // The action was built with the negated checked state, which is the value before the
            // click, because the checkbox has already toggled. When the action's Act runs, it
            // calls CommonFrequencyCleanup to copy the checkbox state into the model.
            DoAction(oAct);
		}

		private void popupControlContainer1_BeforePopup(object sender, CancelEventArgs e)
		{
			colorUIControl1.SelectedColorGroup = Syncfusion.Windows.Forms.ColorUISelectedGroup.CustomColors;
		}

		private void colorUIControl1_ColorSelected(object sender, EventArgs e)
		{
			// Captures the color before ProcessColorSelection writes the pick into the source, so
			// the two can be compared.
			Color oOldColor = SSimTest.Sources[m_ixColoringSource].CustomColor;
			// The row is the source's grid row (source 2 → row 7), and column 4 is the color
			// button cell bound in ResyncGridToModel.
			ProcessColorSelection(SSimTest.Sources[m_ixColoringSource], grid1, colorUIControl1, popupControlContainer1,
				m_ixColoringSource + s_ixRow1stSource, 4, true);
			Color oNewColor = SSimTest.Sources[m_ixColoringSource].CustomColor;

			// Colors are compared by Name. A ColorSwapAction is recorded only when the color
			// actually changed, so picking the same color leaves the undo stack untouched.
			if (oOldColor.Name != oNewColor.Name)
			{
				UndoRedoAction oAct = new ColorSwapAction(oOldColor, oNewColor, grid1, m_ixColoringSource + s_ixRow1stSource, 4,
					SSimTest, m_ixColoringSource);
				DoAction(oAct);
			}
		}

		/// <summary>
		/// Action for swapping the value of the common frequency check. Needed cause the changes are done directly  to the
		/// control on the grid.
		/// </summary>
        protected class CommonFrequencySwapAction : ValueAction<bool, String>
		{
			private SSimStatesOverviewPanel m_oPanel;

			/// <summary>
			/// bchecked is the checkbox value this action swaps in; the empty string is the
			/// property name that SwapValue receives and ignores.
			/// </summary>
			internal CommonFrequencySwapAction(bool bchecked, SSimStatesOverviewPanel oPanel)
                : base(bchecked, "")
			{
				m_oPanel = oPanel;
			}

			/// <summary>
			/// Description of the action stored
			/// </summary>
			public override String Description
			{
				get { return "$Common Frequency change"; }
			}

		
			/// <summary>
			/// Swaps the state of the checkbox for the common frequency config
			/// </summary>
			/// <param name="sProperty"></param>
			/// <param name="bValue"></param>
			/// <returns></returns>
			protected override bool SwapValue(String sProperty, bool bValue)
			{
				// m_bIgnoreChanges wraps the assignment so that
				// chkUseCommonFrequency_CheckedChanged returns early. The previous value is
				// returned for the opposite swap.
				m_oPanel.m_bIgnoreChanges = true;
				bool bOldval = m_oPanel.m_chkUseCommonFreq.Checked;
				m_oPanel.m_chkUseCommonFreq.Checked = bValue;
				m_oPanel.m_bIgnoreChanges = false;
				return bOldval;
			}
		
			public override void Act(EUndoRedoAction eAction)
			{
				base.Act(eAction);
                // After the swap, CommonFrequencyCleanup copies the checkbox into the model and
                // shows or hides the per-state frequency columns.
                m_oPanel.CommonFrequencyCleanup();
			}
		}

        /// <summary>
        /// Cell action for the DC checkbox that also reruns ForceDCChangeCleanup, so that amplitude
        /// signs and the source configuration follow the restored flag.
        /// </summary>
        private class ForceDCSourceGridAction : GridCellChangeAction
        {
            private readonly SSimStatesOverviewPanel m_oPanel;
            private Source m_oSource;
            private int m_ixSource;
            public override bool RequiresFullResync
            {
                // Returns true; the cleanup can change amplitude values in every state column, not
                // only the edited cell.
                get { return true; }
            }

            public ForceDCSourceGridAction(BoundGrid oGrid, int ixRow, int ixCol,
                   object oDataSource, String sDataMember, object oOldValue, Source oSource, int ixSource, SSimStatesOverviewPanel oPanel)
				: base (oGrid, ixRow, ixCol, oDataSource, sDataMember, oOldValue)
            {
                m_oPanel = oPanel;
                m_oSource = oSource;
                m_ixSource = ixSource;
            }

            public override string Description
            {
                get { return "$DC source change"; }
            }

			public override void Act(EUndoRedoAction eAction)
			{
				base.Act(eAction);
				// For any action other than RecallUnapplied, the cleanup runs after base.Act has
				// put the value back, so it reads the restored ForceDCSource.
				if(eAction != EUndoRedoAction.RecallUnapplied)
				{
					m_oPanel.ForceDCChangeCleanup(m_oSource, m_ixSource);
				}
                
			}
        }

		/// <summary>
		/// Panel that knows how to handle ICellChangeListener events for all the cells on the 
		/// grid
		/// </summary>
		public void CellChanged(BoundGrid oSrcGrid, int ixRow, int ixColumn, Object oDataSource, String sDataMember,
			Object oTag, Object oNewValue, Object oOldValue)
		{
			// Most edits end with NotifyModelChanged(true). Some cases clear this flag, and cases
			// that return early skip both the DoAction and the notification at the end.
			bool bNotifyModelChanged = true;
			UndoRedoAction oAction = null;
			switch(sDataMember)
			{
                // Common-frequency value edits record a plain cell action but notify with false.
                case "CommonFrequency":
					oAction = new GridCellChangeAction(oSrcGrid, ixRow, ixColumn, oDataSource, sDataMember, oOldValue);
				    bNotifyModelChanged = false;
				    break;
                case "Label":
				    bNotifyModelChanged = false;
				    // Row 2 holds state labels, so the tooltip set in ResyncGridToModel follows
				    // the new text; source labels in the source rows get no tooltip update.
				    if (ixRow == 2)
				    {
                        grid1.SetCellTipText(2, ixColumn, oNewValue as String);
				    }
				    oAction = new LabelGridAction(oSrcGrid, ixRow, ixColumn, oDataSource, sDataMember, oOldValue);
				    break;
				case "AddState":
					// No insert action is created once the state count exceeds
					// StateSimulationState.MAX_STATES.
					if (m_oTest.States.Count > StateSimulationState.MAX_STATES) { break;}
					// The tag is the index of the clicked state, so the new state goes right after
					// it. The Add button at row 3, column 1 is bound with tag -1, which gives
					// position 0.
					oAction = new StateSimulationInsertDeleteAction(oSrcGrid, ixRow, (int) oTag+1, null, this);
					break;
				case "RemoveState":
					// When VerifyGridRowDelete returns true, the removal is abandoned with no
					// action and no notification.
					if (VerifyGridRowDelete((StyledGrid)oSrcGrid)) { return; }
					StateSimulationState oRemState = (StateSimulationState)m_oTest.States[(int) oTag];
					oAction = new StateSimulationInsertDeleteAction(oSrcGrid, ixRow, (int) oTag, oRemState, this);
					break;
				case "SelectTrigger":
					// The trigger label and wired-input count are sampled before and after
					// ShowTriggersMenu to tell whether the menu changed the trigger or added a
					// wired input.
					m_oCurrentState = m_oTest.States[(int) oTag];
					String sOldLabel = m_oCurrentState.Trigger != null ? m_oCurrentState.Trigger.Label : null;
					int icOldWiredInputs = m_oTest.WiredInputs.Count;

					ShowTriggersMenu(grid1, ixRow, ixColumn, (ITriggerHolder)m_oCurrentState);
					String sNewLabel = m_oCurrentState.Trigger != null ? m_oCurrentState.Trigger.Label : null;
				
					if (sOldLabel != sNewLabel)
					{
						// The new trigger is taken as the last wired input. The second argument
						// tells TriggerSwapAction whether the menu appended one.
						WiredInput oNewTrigger = m_oTest.WiredInputs[m_oTest.WiredInputs.Count-1];
						oAction = new TriggerSwapAction(sOldLabel, m_oTest.WiredInputs.Count > icOldWiredInputs,
							oNewTrigger, m_oTest, (ITriggerHolder)m_oCurrentState);

						DoAction(oAction);
						
						// When a wired input was added, ClearOtherPanelStacks is called for the
						// Details tabs.
						if (m_oTest.WiredInputs.Count > icOldWiredInputs)
						{
                            Dispatcher.MainForm.ClearOtherPanelStacks(EPSMainTabs.Details, ESSimTabs.Details);
						}
					}

					// Returns without the shared DoAction and NotifyModelChanged at the end; any
					// action has already been run above.
					return;
				case "NavigateWiredInputs":
					F6Dispatcher.ActivateWiredInputsTab();
					return;
				case "SelectTransitionTo":
					m_oCurrentState = m_oTest.States[(int)oTag];
					// Only the first transition is edited. Its next state is read before and after
					// ShowNextStateMenu and both go into the action, which is recorded even when
					// the choice did not change.
					State oTransitionTo = m_oCurrentState.Transitions[0].NextState;
					String sOldVal = (String)oSrcGrid[ixRow, ixColumn].CellValue;
					ShowNextStateMenu(grid1, ixRow, ixColumn, (int)oTag);
					State oTransitionTo2 = m_oCurrentState.Transitions[0].NextState;
					oAction = new SelectNextStateGridAction(oSrcGrid, ixRow, ixColumn, oDataSource, sDataMember,
						sOldVal, oTransitionTo, oTransitionTo2, m_oCurrentState);
					DoAction(oAction);
					return;
				case "NavigateState":
				    ((SSimStateDetailsPanel)Dispatcher.MainForm.FindInnerTabPanelBySelectors(EPSMainTabs.Details, ESSimTabs.Details, true))
                        .SelectState((int)oTag);
					// Navigation only selects the state in the details panel and makes no model
					// change.
					return;
				case "SelectColor":
					// The source index is kept in m_ixColoringSource because the chosen color
					// arrives later, in colorUIControl1_ColorSelected.
					m_ixColoringSource = (int) oTag;
					ShowColorSelector(grid1, colorUIControl1, popupControlContainer1, ixRow, ixColumn);
					return;
                case "ForceDCSource":
                    int ixSource = (int)oTag;
                    Source oSource = ((Source)oDataSource);
                    oAction = new ForceDCSourceGridAction(oSrcGrid, ixRow, ixColumn, oDataSource, sDataMember, oOldValue, oSource, ixSource, this);
                    // The cleanup runs at once so that amplitudes and the source configuration
                    // match the new DC flag; the action repeats it when it acts again.
                    ForceDCChangeCleanup(oSource, ixSource);
                    break;
                case "BoundRelay":
                    bNotifyModelChanged = SSimTest.IsConnectedPSM; // make sure we do not save before it's connected
					oAction = new GridCellChangeAction(oSrcGrid, ixRow, ixColumn, oDataSource, sDataMember, oOldValue);
                    break;
				default:
					oAction = new GridCellChangeAction(oSrcGrid, ixRow, ixColumn, oDataSource, sDataMember, oOldValue);
					break;
			}
			// Runs the action chosen above, then notifies with the flag each case left.
			DoAction(oAction);
			NotifyModelChanged(bNotifyModelChanged);
		}
		

		/// <summary>
		/// Rebinds one source's amplitude and phase cells in one state. For example, state 1 and
		/// source 2 give row 7 and columns 12 and 13. A negative state index means the source is
		/// not in a state, and nothing is done.
		/// </summary>
		private void RefreshSourceStateValues(SourceStateInfo OSS, int ixState, int ixSource)
		{
			if (ixState < 0) {return;} // not in states?
			int ixRow = s_ixRow1stSource + ixSource;
			int ixCol = s_ixCol1stState + s_icColsInState * ixState;
			grid1.RefreshBinding(ixRow, ixCol);

			grid1.RefreshBinding(ixRow, ixCol+1);
		
			grid1.Invalidate();
		}
		#endregion
		#region Sizing

		/// <summary>
		/// Rebuilds the state columns: the count becomes the 7 fixed columns plus four per state.
		/// Two states give 15 columns, with states in 8–10 and 12–14 and spacers at 11 and 15. Row
		/// offsets use m_icSources as it stands, and callers invoke this before SetSources updates
		/// that count.
		/// </summary>
		private int SetStates(int icStates)
		{
			grid1.ColCount = s_ixCol1stState-1;
			if (icStates > 0)
			{
				grid1.ColCount += (icStates * s_icColsInState);

				// a row span for heading
				grid1.CoveredRanges.Add(GridRangeInfo.Cells(1, s_ixCol1stState, 1, grid1.ColCount-1));
				grid1.SetBaseStyle(1, s_ixCol1stState, EGridBaseStyle.ColTitle1stStateNum);

				// the separator columns between states
				for(int i = 0; i < icStates; i++)
				{
                    // The spacer of state i is its fourth column: 11, 15, 19, …
                    int sepCol = s_ixCol1stState + s_icColsInState - 1 + (s_icColsInState*i);
					grid1.SetBaseStyle(EGridBaseStyle.SpacerCol, GridRangeInfo.Col(sepCol));
                    grid1.ColWidths[sepCol] = 5; // special width for spacer column
					
					// a col span for all the headings & individual base styles
					int ixStartCol = s_ixCol1stState + s_icColsInState * i;
                    int icCols = s_icColsInState - 2;
					// The state label (row 2) and the "State N of M" header (row 3) each span the
					// state's three data columns.
					grid1.CoveredRanges.Add(GridRangeInfo.Cells(2, ixStartCol, 2, icCols+ixStartCol));
					grid1.CoveredRanges.Add(GridRangeInfo.Cells(3, ixStartCol, 3, icCols+ixStartCol));
					grid1[2, ixStartCol].BaseStyle = "ColumnHeader2";
					grid1[3, ixStartCol].BaseStyle = "ColumnHeader2BlueGradient";
                    grid1[3, ixStartCol].Text = F6LocalizedStrings.SR.StateNofM(i + 1, icStates);

					// The header cell also carries navigate, remove and add buttons. Their data
					// members NavigateState, RemoveState and AddState reach CellChanged with state
					// index i as the tag.
					grid1.SetButtonBinding(3, ixStartCol, this, i, null, null, ECustomCellModel.ButtonNavigableAddRemove, "NavigateState",
						"RemoveState", "AddState");
                    
					grid1.SetBaseStyle(EGridBaseStyle.ColTitleInverted, GridRangeInfo.Cells(4, ixStartCol, 4, 2 + ixStartCol));
					grid1[4, ixStartCol].Text = SR.SSGrid_Amplitude;
					grid1[4, ixStartCol + 1].Text = SR.SSGrid_Phase;
					grid1[4, ixStartCol + 2].Text = SR.SSGrid_Frequency;
					
					// The max-duration and L/R-time rows span amplitude and phase, and the
					// frequency column beside them is styled as a spacer.
					grid1.CoveredRanges.Add(GridRangeInfo.Cells(6+m_icSources, ixStartCol, 6+m_icSources, 1+ixStartCol));
					grid1.CoveredRanges.Add(GridRangeInfo.Cells(7+m_icSources, ixStartCol, 7+m_icSources, 1+ixStartCol));
					grid1.SetBaseStyle(EGridBaseStyle.SpacerCol, GridRangeInfo.Cells(6 + m_icSources, 2 + ixStartCol, 7 + m_icSources, 2 + ixStartCol));

					// The four transition rows (trigger, event, transition-to, delay) each span
					// all three data columns.
					grid1.CoveredRanges.Add(GridRangeInfo.Cells(8 + m_icSources, ixStartCol, 8 + m_icSources, 2 + ixStartCol));
					grid1.CoveredRanges.Add(GridRangeInfo.Cells(9 + m_icSources, ixStartCol, 9 + m_icSources, 2 + ixStartCol));
					grid1.CoveredRanges.Add(GridRangeInfo.Cells(10 + m_icSources, ixStartCol, 10 + m_icSources, 2 + ixStartCol));
					grid1.CoveredRanges.Add(GridRangeInfo.Cells(11 + m_icSources, ixStartCol, 11 + m_icSources, 2 + ixStartCol));
			
					// The push button in row 13 + m_icSources copies the state to the control
					// panel; its Tag routes the click in grid1_PushButtonClick.
					grid1.CoveredRanges.Add(GridRangeInfo.Cells(13 + m_icSources, ixStartCol, 13 + m_icSources, 2 + ixStartCol));
					grid1[13+m_icSources, ixStartCol].CellType = "PushButton";
					grid1[13+m_icSources, ixStartCol].Description = SR.SSGrid_CpyToCP;
                    grid1[13 + m_icSources, ixStartCol].Tag = EPushButton.ControlPanel;
            
					// A new Phasor control fills the state's three columns from row 14 +
					// m_icSources to the last row. ResyncGridToModel finds this row again as
					// m_ixRowPhasor.
					grid1.CoveredRanges.Add(GridRangeInfo.Cells(14 + m_icSources, ixStartCol, grid1.RowCount-1, 2 + ixStartCol));
					grid1[14+m_icSources, ixStartCol].CellType = "Control";
					grid1[14+m_icSources, ixStartCol].Control = new Phasor();

				}
			}

			m_icStates = icStates;
			return icStates;
		}

		/// <summary>
		/// Grows or shrinks the block of source rows at row 5 to hold icSources rows. For example,
		/// going from 3 to 1 removes rows 6–7 and keeps row 5. Rows below the block move with it,
		/// which is why every lower offset is derived from the source count.
		/// </summary>
		private int SetSources(int icSources)
		{
			int icDelta = icSources - m_icSources;
			if ( icDelta > 0)
			{
				// New rows go after the last existing source row, then the name column of every
				// source row is restyled, not only the new rows.
				grid1.Rows.InsertRange(s_ixRow1stSource + m_icSources, icDelta);
				for (int i=0; i < icSources; i++)
				{
					grid1[s_ixRow1stSource+i, 1].BaseStyle = "TypeCells";
				}
			}
			else if (icDelta < 0)
			{
				// when source cells are also covered ranges just remove all rows
				grid1.Rows.RemoveRange(s_ixRow1stSource + m_icSources +icDelta, s_ixRow1stSource + m_icSources -1);
			}
			m_icSources = icSources;
		
			return icSources;
		}
	
		///	<summary>
		///	Removes a state from model and corresponding cols from grid
		///	</summary>
		private void RemoveState(int ixState)
		{
			// A test keeps at least one state; trying to remove the last one shows a message and
			// changes nothing.
			if (m_oTest.States.Count == 1)
			{
				MessageBox.Show(F6LocalizedStrings.SR.OneStateRequired);
				return;
			}

			State oState = m_oTest.States[ixState];
			// The usage count and usage text go to ConfirmRemove; declining leaves the model
			// untouched.
			if (!ConfirmRemove(m_oTest.UsageCount(oState), m_oTest.Usage(oState, true)))
			{
				return;
			}

            // The state is taken out of the list first, then RemoveWhereUsed clears references to
            // it.
            m_oTest.RemoveStateAt(ixState);
			m_oTest.RemoveWhereUsed(oState);
			NotifyModelChanged(true);
		}
	
		/// <summary>
		/// Inserts a new states in the collection and in the grid
		/// </summary>
		/// <param name="ixState">location  where to add the state</param>
		/// <returns>the state that was inserted</returns>
	    private StateSimulationState InsertNewStateAt(int ixState)
		{
			// so we don't get all kinds of repaints
			grid1.BeginUpdate();

            // The new state clones the state before the insert position, or state 0 when inserting
            // at the front. For example, ixState 2 clones state 1 and gets grid columns 16–19,
            // with 19 as its spacer.
            int ixCopy = ixState == 0 ? 0 : ixState - 1;
            var oNew = (StateSimulationState)m_oTest.States[ixCopy].Clone();
            
			m_oTest.InsertStateAt(ixState, oNew);
			int ixCol = s_ixCol1stState + (ixState * s_icColsInState);
            grid1.Cols.InsertRange(ixCol, s_icColsInState);
            grid1.ColWidths[ixCol + s_icColsInState - 1] = 5;  // width for spacer column

			// Notification and scrolling happen between BeginUpdate and EndUpdate, so the grid
			// repaints once.
			NotifyModelChanged(true);
			MakeStateVisible(ixState);

			grid1.EndUpdate(false);
			return oNew;
		}
		
		/// <summary>
		/// Scrolls first to the state's amplitude column, then to its spacer, to bring the whole
		/// four-column block into view; state 1 gives columns 12 and 15.
		/// </summary>
		public void MakeStateVisible(int ixState)
		{
			// make sure new state is  made visible
			int ixOffset = s_ixCol1stState + ixState * s_icColsInState;

			// this won't scroll unless the grid is showing more columns than can be seen
			grid1.ScrollCellInView(0, ixOffset);
            grid1.ScrollCellInView(0, ixOffset + s_icColsInState - 1);
		}

		/// <summary>
		/// Places the panel that hides the power system model cells in the basic edition.
		/// </summary>
		private void LayoutThisPanel()
		{
			SuspendLayout();
			// The cover spans rows RowCount−7 to RowCount−4 over columns 1–6. With one source (24
			// rows) those are rows 17–20: the Enable PSM checkbox, the Place States button, the
			// relay row and the live-sync checkbox.
			Rectangle oBounds = grid1.RangeInfoToRectangle(GridRangeInfo.Cells(grid1.RowCount - 7, 1, grid1.RowCount - 4, 6));
			// Only X is shifted by the grid's left offset before the rectangle is applied to the
			// cover panel.
			oBounds.X += grid1.Left;
			// Shown only in the basic product.
			pnlHidePsm.Visible = ProtSuite.IsBasicProduct;
			pnlHidePsm.Bounds = oBounds;
			ResumeLayout(false);
		}

		#endregion
		#endregion
	    #region Overriden ResyncGridToModel

	    /// <summary>
        ///  Sets up the panel on first sync
        /// </summary>
        protected override void ResyncToModel()
        {
	        // A different test object means the model was replaced, so the undo/redo history of
	        // the previous test is dropped.
	        if (m_oTest != F6Dispatcher.Test)
	        {
				// everything was reset, can do what we want with undo/redo stacks
				ResetActionStacks();
	        }

			// Keeps the previous test so the resync below can tell whether it is the same object
			// and keep the column widths.
			var oOriginalPSMTest = (StateSimulationTest)m_oTest;
			m_oTest = F6Dispatcher.Test;

            BuildGridSourceMenu();

            // Setting the checkboxes below fires their handlers; with the flag set, those handlers
            // return early and record no actions.
            m_bIgnoreChanges = true;

            m_chkUseCommonFreq.Checked = SSimTest.UseCommonFrequencyInAllStates;
            m_chkEnablePSM.Checked = SSimTest.IsConnectedPSM;
            m_chkLiveSync.Checked = SSimTest.IsLiveSyncPSM;
            // The first sync builds the fixed layout and texts once.
            // HandleEnablePSMCheckboxChanged(false) applies the checkbox without notifying, and
            // LicenseUpdated sets the PSM cell states.
            if (m_bIsFirstSync)
            {
                m_bIsFirstSync = false;
                InitializeGrid();
                InitializeLiterals();
                HandleEnablePSMCheckboxChanged(false); // so that grid is initialized correctly
                LicenseUpdated();
				// The relay selector cell sits at RowCount−5, column 4 (row 19 with one source).
				grid1.SetBaseStyle(grid1.RowCount - 5, 4, EGridBaseStyle.DataCellValue);
            }
            else
            {
                // Later syncs rebind the relay selector to the current test.
                SetupPsmRelaySelector();                
            }
            
            // we need to get the all state/source info when psm simulation
            if (m_oTest is IPsmStateSimulation && ((IPsmStateSimulation)m_oTest).PSMInput != null)
                ((IPsmStateSimulation) m_oTest).RecalculatePSMResults();

            // The flag is cleared before the grid resync, so cell edits after this point are
            // recorded again.
            m_bIgnoreChanges = false;
            
			// resync model into grid. Preserve column sizes if model hasn't changed. This is basically a check for undo/redo
			ResyncSingleGridToModel(grid1, false, m_oTest == oOriginalPSMTest);

            // The Phase Rotate button at RowCount−2 (row 22 with one source) follows the test's
            // CanPhaseRotate.
            grid1[grid1.RowCount - 2, 1].Enabled = m_oTest.CanPhaseRotate;
        }
    

        /// <summary>
	    /// Puts the data from the model into the grid.
	    /// </summary>
	    protected override void ResyncGridToModel(BoundGrid oGrid, bool bPreserveColumnWidths)
	    {
		    GridColWidthCollection oOriginalColWidths = null;

		    // With no test, nothing is bound.
		    if (m_oTest == null) { return; }
		    SuspendLayout();
		    // There was a problem with the grid control not updating the col widths when they were changed directly.
		    // That's why we are preserving this info.
		    if (bPreserveColumnWidths)
		    {
			    oOriginalColWidths = grid1.ColWidthEntries;
		    }
		    // SetStates runs before SetSources, so its row offsets still use the previous source
		    // count while SetSources shifts the rows.
		    int icStates = SetStates(m_oTest.States.Count);
		    int icSources = SetSources(SSimTest.Sources.Count);

		    if (bPreserveColumnWidths)
		    {
			    // must be called before resync
			    grid1.ColWidthEntries = oOriginalColWidths;

                // The restored widths are then overridden for the spacer after each state except
                // the last; three states set columns 11 and 15 to width 5.
                for (int i = 1; i < icStates; i++)
                {
                    grid1.ColWidths[s_ixCol1stState + i * s_icColsInState - 1] = 5; // fixed width for space columns
                }
		    }

		    // Per-state frequency columns are shown only when common frequency is off.
		    ShowSourceFrequencyInEachState(!SSimTest.UseCommonFrequencyInAllStates);

		    grid1.SetBaseStyle(EGridBaseStyle.DataCellValue,
			    GridRangeInfo.Cells(s_ixRow1stSource, 1, s_ixRow1stSource + icSources - 1, 1));

            grid1.SetBaseStyle(EGridBaseStyle.ColCtlDataCell,
			    GridRangeInfo.Cells(s_ixRow1stSource, 5, s_ixRow1stSource + icSources - 1, 5));
		
		    ResumeLayout();
		
			// Whether any source is a current source decides the L/R time row style for every
			// state.
			bool bHasCurrentSource = false;
			foreach(Source oSource in SSimTest.Sources)
			{
				if (oSource.IsAnyCurrentSource) { bHasCurrentSource = true; break; }
			}

		    // put the source info in the cells
		    for (int ixState=0; ixState < icStates; ixState++)
		    {
			    int ixCol = s_ixCol1stState + (s_icColsInState * ixState);
                StateSimulationState oState = (StateSimulationState)m_oTest.States[ixState];
				// Re-enables the state label cell as an editable text box bound to the state's
				// Label.
				grid1[2, ixCol].Enabled = true;
				grid1[2, ixCol].ReadOnly = false;
				grid1[2, ixCol].CellType = "TextBox";
				grid1.SetTextBinding(2, ixCol, this, ixState, oState, "Label");

				// tool tip
				grid1.SetCellTipText(2, ixCol, oState.Label);
				grid1.SetTextTrimming(2, ixCol, System.Drawing.StringTrimming.EllipsisCharacter);
                grid1.SetTextWrapping(2, ixCol, false);
				// States that come from the power system model get a Cornsilk label background.
				if (oState.IsPsmState)
				{
					grid1.SetCellBackColor(2, ixCol, Color.Cornsilk);
				}

				grid1[3, ixCol].Text = F6LocalizedStrings.SR.StateNofM(ixState + 1, icStates);
			    // Collects this state's per-source info in source order for the state's Phasor
			    // control.
			    var oPhasorInfos = new List<SourceStateInfo>();
			    for (int ixSource = 0; ixSource < icSources; ixSource++)
			    {					
				    int ixRow = s_ixRow1stSource + ixSource;
				    Source oSource = (Source)SSimTest.Sources[ixSource];
				    SourceStateInfo OSS = oState.SourceStateInfos[ixSource];
			        oPhasorInfos.Add(OSS);

			        // some of the source cells are only on first state
				    if (ixState == 0)
				    {
                        // Source-level cells in the fixed columns 1–6 (channel menu, label, color
                        // swatch and button, DC checkbox, common frequency) are bound only while
                        // processing state 0.
                        grid1.SetPopupMenuBinding(ixRow, 1, this, ixSource, oSource, "ChannelID", m_oGridSourcesMenu);

                        grid1.SetTextBinding(ixRow, 2, this, ixSource, oSource, "Label");
                        grid1.DrawColorSwatchCell(ixRow, 3, oSource.DisplayColor);
					    
                        grid1.SetButtonBinding(ixRow, 4, this, ixSource, ECustomCellModel.ButtonNavigable, "SelectColor");
					    grid1.SetCheckBoxBinding(ixRow, 5, this, ixSource, oSource, "ForceDCSource");
					    SetupFrequency(grid1, ixRow, 6, this, ixSource, oSource, "CommonFrequency", oSource);
				    }

				    // amplitude & phase edits follow
				    SetupAmplitude(grid1, ixRow, ixCol, this, OSS, oSource, -1);
				    SetupPhase(grid1, ixRow, ixCol+1, this, null, OSS, oSource);

				    // frequency override
				    SetupFrequency(grid1, ixRow, ixCol+2, this, null, OSS, "Frequency", oSource);

                    // Live PSM states lock amplitude and phase, while frequency stays editable;
                    // dragging on the Phasor is disabled further down.
                    if (oState.IsLivePSMState)
                    {
                        grid1.SetCellReadOnly(ixRow, ixCol, true);
                        grid1.SetCellReadOnly(ixRow, ixCol + 1, true);
                    }
			    }

			    // max duration
			    int ixCurRow = s_ixRow1stSource + icSources+1;
			    // The max-duration row is two rows below the last source (row 7 with one source).
			    // L/R time follows at +1 and the transition rows at +2 to +5.
			    EDisplayUnitsTime eUnitsTime = SessionPreferences.UnitsTime;
			    grid1.SetFormulaTimeBinding(ixCurRow, ixCol, this, ixState, oState, "MaxDurationTime", eUnitsTime);
			    SetupDurationValidation(grid1, ixCurRow, ixCol, SR.SSGrid_MaxDuration);
			    // The L/R time cell is styled with units when a current source exists and as a
			    // label only otherwise; its binding is set in both cases.
			    grid1.SetBaseStyle(ixCurRow + 1, ixCol, bHasCurrentSource
			                ? EGridBaseStyle.DataCellUnitsLabel
			                : EGridBaseStyle.DataCellLabelOnly);
			    // make l/r time disappear if no current sources present
			    grid1.SetFormulaTimeBinding(ixCurRow+1, ixCol, this, ixState, oState, "LRTime", eUnitsTime);

                // transitions section.. eventually can have several of them
                grid1.SetButtonBinding(ixCurRow+2, ixCol, this, ixState, ECustomCellModel.Button, "SelectTrigger", "NavigateWiredInputs");
                grid1[ixCurRow+2, ixCol].ReadOnly = true; // even though not static, cause behavior is different
			    // Only the first transition is shown. With none, the trigger, transition-to and
			    // delay cells are cleared and rows +3 to +5 are styled as labels only.
			    if (oState.Transitions.Count > 0) {
				    StateTransition oTransition = oState.Transitions[0];
				    WiredInput oTrigger = oTransition.Trigger;

				    State oNextState = oTransition.NextState;

					String sText = String.Empty;
				    if (oTrigger != null)
						{
							// The trigger text is "ChannelID (Label)", and the event cell below
							// gets image cells from wiredInputTypesImageList.
							sText = String.Format ("{0} ({1})", oTrigger.ChannelID, oTrigger.Label);
							grid1.SetCellValue(ixCurRow+2, ixCol, sText, true);
							grid1.MakeImageCells(GridRangeInfo.Cell(3 + ixCurRow, ixCol), wiredInputTypesImageList);
					    SetupTriggerEventCell(grid1, ixCurRow + 3, ixCol, this, ixState, oTrigger, oTransition, oTrigger.InputType, false);
						}
						oGrid.SetBaseStyle(ixCurRow+4, ixCol, EGridBaseStyle.DataCellUnitsLabel);
						// The transition-to text is "State N (label)" with N = Index + 1, or the
						// NextState placeholder when no next state is set.
						sText = oNextState == null ?
							SR.NextState :
							String.Format("{0} ({1})", F6LocalizedStrings.SR.StateN(1 + oNextState.Index), oNextState.Label);
						grid1.SetCellValue(ixCurRow + 4, ixCol, sText, true);

						grid1.SetButtonBinding(ixCurRow + 4, ixCol, this, ixState, ECustomCellModel.ButtonNavigable, "SelectTransitionTo");
						// The delay is bound in milliseconds, with the test's relay nominal
						// frequency passed along.
						grid1.SetTimeUnitsBinding(ixCurRow+5, ixCol, this, ixState, oTransition, "TransitionDelay", ETimeBindingUnits.MilliSeconds, 
							SessionPreferences, m_oTest.RelayNominalFrequency, true);
					    grid1[ixCurRow+4, ixCol].ReadOnly = true; // even though not static, cause behavior is different
			    } else {
						grid1.SetCellValue(ixCurRow+2, ixCol, String.Empty, true);
						grid1.SetCellValue(ixCurRow+4, ixCol, String.Empty, true);
						grid1.SetCellValue(ixCurRow+5, ixCol, String.Empty, true);
						grid1.SetBaseStyle(EGridBaseStyle.DataCellLabelOnly, GridRangeInfo.Cells(ixCurRow+3, ixCol, 5+ixCurRow, ixCol));
				    }


				     // rotation section
				    m_ixRowPhasor = 8 + ixCurRow;

				    // Fetches the Phasor control that SetStates put in this state's cell and
				    // subscribes this panel's PhasorChanging and PhasorChanged handlers.
				    var oPhasorControl = ((Phasor)grid1[m_ixRowPhasor, ixCol].Control);
					// Gives the Phasor the state index, all sources and the per-source infos
					// gathered above.
					oPhasorControl.SetSourcesAndStateInfo(ixState, SSimTest.Sources, oPhasorInfos);
				    oPhasorControl.PhasorChanging += new PhasorChangingEventHandler(phasor_PhasorChanging);
				    oPhasorControl.PhasorChanged += new PhasorChangedEventHandler(phasor_PhasorChanged);
                    oPhasorControl.DragEnabled = !oState.IsLivePSMState;

            }

			// jumpers
			grid1.SetTextBinding(m_ixRowPhasor-1, 3, this, null, m_oTest, "Jumpers");
			

			// sense connections section..  disabled by default, can be enabled by Relay rotation
			bool bIsEnabled = m_oTest.WiredInputs.Count > 0;
			// The sense connections cell is read-only when the test has no wired inputs. Otherwise
			// it binds to the first wired input's Connections.
			grid1.SetCellReadOnly(m_ixRowPhasor, 3, !bIsEnabled);
			if (bIsEnabled)
			{
				grid1.SetTextBinding(m_ixRowPhasor, 3, this, null, m_oTest.WiredInputs[0], "Connections");
			}
		}       

		#endregion
	    #region csAction classes + uncategorized)

	    /// <summary>
	    /// Row insert/delete action applied to state columns. NewEntry creates a state through
	    /// InsertNewStateAt and DeleteEntry removes one through RemoveState, both at m_iPos.
	    /// </summary>
	    protected class StateSimulationInsertDeleteAction : GridRowInsertDeleteAction<StateSimulationState>
		{
			private readonly SSimStatesOverviewPanel m_oPanel;
			private int m_iPos;

			internal StateSimulationInsertDeleteAction(BoundGrid oGrid, int ixRow, int iPos, StateSimulationState oState, SSimStatesOverviewPanel oPanel)
				: base (oGrid, ixRow, 0, oState)
			{
				m_oPanel = oPanel;
				m_iPos = iPos;
			}
			
			protected override void InsertEntry(int ixPosition, StateSimulationState oState, EUndoRedoAction eAction)
			{
				// The saved state is inserted at m_iPos only when the test's list does not already
				// hold it, so the same object is never added twice.
				if(!m_oPanel.F6Dispatcher.Test.States.Contains(oState))
                {
                    m_oPanel.F6Dispatcher.Test.InsertStateAt(m_iPos, oState);
                }
			}
			
			protected override void DeleteEntry(StateSimulationState oState, EUndoRedoAction eAction)
			{
				// Deletion goes through RemoveState, which refuses to remove the last state and
				// asks for confirmation.
				m_oPanel.RemoveState(m_iPos);
			}
			
			protected override StateSimulationState NewEntry()
			{
				return m_oPanel.InsertNewStateAt(m_iPos);
			}
		}

		/// <summary>
		/// Holds the test's state lists from before and after Place States. GetStates builds new
		/// collections that share the State objects, so only list membership and order are
		/// captured.
		/// </summary>
		public class PlaceStatesSwapAction : BeforeAfterAction<FormulaOwnerCollection<State>>
		{
			private SSimStatesOverviewPanel m_oPanel;
			private TestBase m_oTest;
			internal PlaceStatesSwapAction(FormulaOwnerCollection<State> cBeforeStates, 
				FormulaOwnerCollection<State> cAfterStates, TestBase oTest, SSimStatesOverviewPanel oPanel) :
				base(cBeforeStates, cAfterStates)
			{
				m_oPanel = oPanel;
				m_oTest = oTest;
			}

			public override string Description
			{
				get { return "$Place states change"; }
			}

			protected override FormulaOwnerCollection<State> SwapValue(String sProperty,
				FormulaOwnerCollection<State> cValue)
			{
				// Returns the held collection and replaces it with a fresh snapshot of the test's
				// current states.
				FormulaOwnerCollection<State> cOldSrc = m_oCurrentValue;
				m_oCurrentValue = m_oPanel.GetStates();
				return cOldSrc;
			}

			public override void Act(EUndoRedoAction eAction)
			{
				// For any action other than RecallUnapplied, the test's state list is set to
				// m_oSavedValue before base.Act runs.
				if (eAction != EUndoRedoAction.RecallUnapplied)
				{
                    m_oTest.States = m_oSavedValue;
				}
				base.Act(eAction);
			}
		}

		public class EnablePSMSwapAction : ValueAction<bool, String>
		{
			private SSimStatesOverviewPanel m_oPanel;

			internal EnablePSMSwapAction(bool bchecked, SSimStatesOverviewPanel oPanel)
				: base(bchecked, "")
			{
				m_oPanel = oPanel;
			}

			/// <summary>
			/// Description of the action stored
			/// </summary>
			public override String Description
			{
				get { return "$Power System model change"; }
			}


			/// <summary>
			/// Swaps the state of the checkbox for the enable  PSM config
			/// </summary>
			/// <param name="sProperty"></param>
			/// <param name="bValue"></param>
			/// <returns></returns>
			protected override bool SwapValue(String sProperty, bool bValue)
			{
				// The same guard as in CommonFrequencySwapAction keeps
				// chkEnablePSM_CheckStateChanged from recording another action.
				m_oPanel.m_bIgnoreChanges = true;
				bool bOldval = m_oPanel.m_chkEnablePSM.Checked;
				m_oPanel.m_chkEnablePSM.Checked = bValue;
				m_oPanel.m_bIgnoreChanges = false;
				return bOldval;
			}

			public override void Act(EUndoRedoAction eAction)
			{
				base.Act(eAction);
                // Then applies the checkbox to the model through HandleEnablePSMCheckboxChanged,
                // asking it to notify.
                m_oPanel.HandleEnablePSMCheckboxChanged(true);
				
			}
		}
		#endregion
		private void grid1_SelectionChanging(object sender, GridSelectionChangingEventArgs e)
		{
			// Cancels selections whose top or bottom edge is the Phasor row and that start in a
			// state column. Fixed columns on that row stay selectable.
			if(e.Range.Top == m_ixRowPhasor || e.Range.Bottom == m_ixRowPhasor)
			{
				if(e.Range.Left >= s_ixCol1stState)
				{
                    e.Cancel = true;
				}
			}
		}

		private void grid1_MouseDown(object oSender, MouseEventArgs e)
		{
			int ixRow, ixCol;
			Point oPt = new Point(e.X, e.Y);

            grid1.PointToRowCol(oPt, out ixRow, out ixCol);
			int ixStartCol = 0;

			// This addresses a bug where the mouse down event is triggered at row 22(in the last ActiveP row
			// which is invisible) and at row 21 which is the row that we want. Without this we would see the state's
			// label being overwritten by the stuff that we are trying to put on the Control panel
			if(ixRow == m_ixRowPhasor || ixRow == m_ixRowPhasor+1)
			{
				// edit the cell only if it belongs to the columns dedicated to state stuff
				if(ixCol >= s_ixCol1stState)
				{
					// The state index comes from the column: column 14 gives (14−8)/4 = 1 and
					// start column 12, where that state's Phasor sits.
					int ixState = (ixCol - s_ixCol1stState) /s_icColsInState;
					ixStartCol = s_ixCol1stState + (s_icColsInState*ixState);
					grid1.Selections.Clear();
				
					// make sure data is passed to cells
					Phasor oPhasor = (Phasor)grid1[m_ixRowPhasor, ixStartCol].Control;
					// The click point is mapped from grid to screen to Phasor client coordinates.
					// The Phasor gets focus before the mouse-down is forwarded.
					Point oPoint = oPhasor.PointToClient(grid1.PointToScreen(oPt));
					MouseEventArgs oEventPH = new MouseEventArgs(e.Button, e.Clicks, oPoint.X, oPoint.Y, e.Delta);
					oPhasor.Focus();
					oPhasor.HandleMouseDown(oEventPH);

					m_ixColActivePhasor = ixStartCol;
				}

			}
			
		}

        private void grid1_TopRowChanged(object sender, GridRowColIndexChangedEventArgs e)
        {
            LayoutThisPanel();
        }

	    private void chkEnablePSM_CheckStateChanged(object sender, EventArgs e)
		{
			if (m_bIgnoreChanges) { return; }

			// need to do this, of all the controls on the grid, cause the grid does not take care of it automatically
			UndoRedoAction oAct = new EnablePSMSwapAction(!m_chkEnablePSM.Checked, this);
			// Built with the pre-click value because the checkbox has already toggled.
			// EnablePSMSwapAction.Act then runs HandleEnablePSMCheckboxChanged.
			DoAction(oAct);
		}

		private void chkLiveSync_CheckStateChanged(object sender, EventArgs e)
		{
			if (m_bIgnoreChanges) return;
            
			// Live sync is written straight to the model with no undo action. The PSM tab image
			// index becomes 1 when it is on and 0 when it is off.
			SSimTest.IsLiveSyncPSM = m_chkLiveSync.Checked;
            Dispatcher.MainForm.FindInnerTabPageBySelectors(EPSMainTabs.Details, ESSimTabs.PSM).ImageIndex =
				SSimTest.IsLiveSyncPSM ? 1 : 0;

		    // Notifies with the current connection flag, as the BoundRelay edit does.
		    NotifyModelChanged(SSimTest.IsConnectedPSM);
            AdjustPsmPanelIcon();
        }

	    private void grid1_PushButtonClick(object sender, GridCellPushButtonClickEventArgs e)
		{
			// Only cells tagged with EPushButton in InitializeGrid or SetStates are handled; other
			// push buttons are ignored.
			Object oTag = grid1[e.RowIndex, e.ColIndex].Tag;
			
            if (oTag is EPushButton)
			{
                var eButton = (EPushButton)oTag;

                switch (eButton)
			    {
			        case EPushButton.PlaceStates:
			        {
			            // The state count and a snapshot are taken before the dialog. An undo
			            // action is recorded only when the count differs afterwards.
			            int icOldStates = m_oTest.States.Count;
			            var cOldStates = GetStates();

			            HandlePlaceStates();
			            if (icOldStates != m_oTest.States.Count)
			            {
			                var cNewStates = GetStates();
			                UndoRedoAction oAct = new PlaceStatesSwapAction(cOldStates, cNewStates, m_oTest, this);

			                DoAction(oAct);
			            }
			            break;
			        }
			        case EPushButton.RotatePhases:
			            btnRotatePhases_Click(null, null);
			            break;                    
			        case EPushButton.ControlPanel:
			            // The clicked column selects the state to copy.
			            CopyStateToControlPanel(e.ColIndex);
			            break;
			    }
			}
		}

		/// <summary>
		/// This allows us to validate that the value being entered on the transition delay column
		/// is less than the max state duration.
		/// </summary>
		private void grid1_CurrentCellValidating(object sender, CancelEventArgs e)
		{
			GridCurrentCell oCurCell = grid1.CurrentCell;
            // The transition delay row is the last source row + 6 (row 12 with one source). Only
            // edits there are checked against the state's maximum duration.
            if (oCurCell.RowIndex == s_ixRow1stSource + m_icSources + 1 + 5)
            {
                ValidateStateTransitionDelay(oCurCell, SR.SSGrid_TransitionDelay, e);
		    }
		}

		private void cmbRelay_SelectedValueChanged(object sender, EventArgs e)
		{
			
		}

		/// <summary>
		/// Forces the panel to re-position all its content so that it looks nice.
		/// </summary>
		private void grid1_SizeChanged(object sender, EventArgs e)
		{
			LayoutThisPanel();
		}

	    private void Model_ClipboardPaste(object sender, GridCutPasteEventArgs e)
        {
            // When the clipboard is empty or its size can't be read, no states are added.
            if (Clipboard.GetDataObject() == null) return;
            int iRow, iCol;
            if (!GridClipboardHelper.GetClipboardRowColCounts(out iRow, out iCol)) return;
            var iCurrentColumn = grid1.CurrentCell.ColIndex;
            var iCurrentRow = grid1.CurrentCell.RowIndex;
			// Appends states until the pasted block fits. For example, with one state (11
			// columns), current column 9 and 6 pasted columns, 15 > 11 adds a state, giving 15
			// columns, and the loop stops.
			while (iCurrentColumn + iCol > grid1.ColCount)
            {
                InsertNewStateAt(m_oTest.States.Count);
            }
        }

        protected void RelayCombo_ShowingDropDown(Object oSender, GridCurrentCellShowingDropDownEventArgs e)
        {
            // Sets the drop-down list width to 75 pixels and keeps its height.
            e.Size = new Size(75, e.Size.Height);
        }

		private void grid1_PopupContextMenuCreated(Object sender, PopupContextMenuCreatedEventArgs e)
		{
			ContextMenuEventInfo oInfo = new ContextMenuEventInfo();
            // The source index is the row minus 5; rows outside the source rows get no extra menu
            // items.
            oInfo.SourceNum = e.Row - s_ixRow1stSource;    // row is the source num

		    if (oInfo.SourceNum < 0 || oInfo.SourceNum >= SSimTest.Sources.Count) return;

		    Source oSource = SSimTest.Sources[oInfo.SourceNum];

		    var cStateColNum = new List<int>();
            var cColumnPhase = new List<int>();
		    var cColumnFreq = new List<int>();

		    // Builds per-state column lists: amplitude at 8 + 4i, phase at +1 and frequency at +2,
		    // so state 1 gives 12, 13 and 14.
		    for (int i = 0; i < SSimTest.StatesCount; i++)
		    {
		        var ixColumn = s_ixCol1stState + s_icColsInState * i;
                cStateColNum.Add(ixColumn);
		        cColumnPhase.Add(1 + ixColumn);
		        cColumnFreq.Add(2 + ixColumn);
		    }

			// Phase cells get a Balance submenu with forward and reverse entries. FieldNum 1, 2
			// and 3 mark amplitude, phase and frequency.
			if(cColumnPhase.Contains(e.Col))
			{
				oInfo.StateNum = cColumnPhase.IndexOf(e.Col);
				oInfo.FieldNum = 2; // phase
				ParentBarItem oParent = MenuHelper.CreateParentItem(SR.SourceContextMenu_Balance);
			
				MenuHelper.AddItem(oParent, SR.SourceContextMenu_Fwd, new EventHandler(PhaseCellContextMenuForward_click), oInfo);
				MenuHelper.AddItem(oParent, SR.SourceContextMenu_Revers, new EventHandler(PhaseCellContextMenuReverse_click), oInfo);
				
				MenuHelper.AddItem(e.Menu.ParentBarItem, oParent);
			}
			else if(cColumnFreq.Contains(e.Col))
			{
                oInfo.StateNum = cColumnFreq.IndexOf(e.Col);
                oInfo.FieldNum = 3; // freq column
                MenuHelper.AddItem(e.Menu.ParentBarItem, SR.SourceContextMenu_CopyF, new EventHandler(FrequencyCellContextMenu_click), oInfo);
			}
			else if (cStateColNum.Contains(e.Col))  // amplitude
			{
                oInfo.StateNum = cStateColNum.IndexOf(e.Col);
                oInfo.FieldNum = 1; // ampl column
			    // Amplitude copy is offered as voltage or current depending on the source type; a
			    // source that is neither gets no item.
			    if (oSource.IsVoltageSource)
			    {
                    MenuHelper.AddItem(e.Menu.ParentBarItem, SR.SourceContextMenu_CopyV, new EventHandler(AmplitudeCellContextMenu_click), oInfo);
			    }
			    else if (oSource.IsAnyCurrentSource)
			    {
                    MenuHelper.AddItem(e.Menu.ParentBarItem, SR.SourceContextMenu_CopyI, new EventHandler(AmplitudeCellContextMenu_click), oInfo);
			    }
			}
		}

        protected void PhaseCellContextMenuForward_click(Object oSender, EventArgs e)
		{
			// Each menu handler reads the ContextMenuEventInfo from the clicked item's Tag and
			// notifies only when the test method returns true.
			ContextMenuEventInfo oInfo = (ContextMenuEventInfo)((BarItem)oSender).Tag;

			if (SSimTest.BalancePhases(oInfo.StateNum, oInfo.SourceNum, true))
			{
				NotifyModelChanged(true);
			}
		}
        protected void PhaseCellContextMenuReverse_click(Object oSender, EventArgs e)
		{
			ContextMenuEventInfo oInfo = (ContextMenuEventInfo)((BarItem)oSender).Tag;

			if (SSimTest.BalancePhases(oInfo.StateNum, oInfo.SourceNum, false))
			{
				NotifyModelChanged(true);
			}
		}
		
		protected void AmplitudeCellContextMenu_click(Object oSender, EventArgs e)
		{
			ContextMenuEventInfo oInfo = (ContextMenuEventInfo)((BarItem)oSender).Tag;

			if (SSimTest.CopyAmplitudeToAllLikeSources(oInfo.StateNum, oInfo.SourceNum))
			{
				NotifyModelChanged(true);
			}
		}

        protected void FrequencyCellContextMenu_click(Object oSender, EventArgs e)
		{
			ContextMenuEventInfo oInfo = (ContextMenuEventInfo)((BarItem)oSender).Tag;

			// Copies the clicked cell's frequency to all sources, passing false as the third
			// argument.
			if (SSimTest.CopyFrequencyToAllSources(oInfo.StateNum, oInfo.SourceNum, false))
			{
				NotifyModelChanged(true);
			}
		}

		#region Constructor Helpers

		private void InitializeGrid()
		{
			grid1.BeginUpdate();

			grid1.Location = new Point(5,5);

			grid1.ForceVerticalFitToParent = true;
			grid1.VMargin = 15;

            // These tags are set before SetSources(1) inserts the first source row, which shifts
            // them to rows 18 and 22, where InitializeLiterals sets their captions.
            grid1[17, 1].Tag = EPushButton.PlaceStates;

            grid1[21, 1].Tag = EPushButton.RotatePhases;
			
            //sizing
			grid1.Cols.Hidden[0] = grid1.Rows.Hidden[0] = true;
			// Freezes columns 1–7 and rows 1–4, so the source columns and headers stay fixed while
			// the state columns scroll.
			grid1.Cols.FrozenCount = s_ixCol1stState - 1;
			grid1.Rows.FrozenCount = s_ixRow1stSource - 1;
			
			// Embeds the checkboxes as cell controls: common frequency at row 2, Enable PSM at 16
			// and live sync at 19. The last two become 17 and 20 once the source row is inserted.
			grid1[2,1].CellType = "Control";
			grid1[2,1].Control = m_chkUseCommonFreq;
			grid1[2,1].Borders.Bottom = grid1[2,1].Borders.Right= new GridBorder(GridBorderStyle.Solid);
			grid1[16,1].CellType = "Control";
			grid1[16,1].Control = m_chkEnablePSM;
			grid1[16,1].Borders.Bottom = grid1[16,1].Borders.Right= new GridBorder(GridBorderStyle.Solid);
			
			grid1[19,1].CellType = "Control";
			grid1[19,1].Control = m_chkLiveSync;
			grid1[19,1].Borders.Bottom = grid1[19,1].Borders.Right= new GridBorder(GridBorderStyle.Solid);

			// populate with some columns, especially states  + spacers
			SetStates(1);
			// Starts with one state and one source, so later resyncs grow or shrink from known
			// counts.
			SetSources(1);

			ShowSourceFrequencyInEachState(false);
            // The Add State button at row 3, column 1 carries tag −1, which CellChanged turns into
            // insert position 0.
            grid1.SetButtonBinding(3, 1, this, -1, ECustomCellModel.OneClickButton, "AddState");
			grid1.EndUpdate(true);

		}

        /// <summary>
        /// Initializes the grid extra controls and registers events. Has to happen here cause they need
        /// to exist at InitializeGrid() which is called in Resync...
        /// </summary>
		private void InitializeExtraControls()
		{
			m_chkUseCommonFreq = new CheckBox();
			m_chkUseCommonFreq.BackColor = Color.AliceBlue;
			m_chkUseCommonFreq.CheckAlign = ContentAlignment.TopLeft;
			m_chkUseCommonFreq.TextAlign = ContentAlignment.TopLeft;
			m_chkUseCommonFreq.Padding = new Padding(15, 5, 0, 0);

			m_chkEnablePSM = new CheckBox();
			m_chkEnablePSM.Padding = new Padding(15, 5, 0, 0);
			m_chkEnablePSM.BackColor = Color.AliceBlue;

			m_chkLiveSync = new CheckBox();
			m_chkLiveSync.Padding = new Padding(55, 5, 0, 0);
			m_chkLiveSync.BackColor = Color.AliceBlue;
		}

		private void InitializeLiterals()
		{
			// Row numbers are the layout from InitializeComponent shifted down by the source row
			// that InitializeGrid inserted; Maximum Duration moves from row 6 to 7.
			grid1.SetCellValue(1, 1, SR.SSGrid_Title);
			grid1.SetCellValue(3, 1, SR.SSGrid_Sources);
			grid1.SetCellValue(4, 1, SR.SSGrid_Name);
			grid1.SetCellValue(4, 2, SR.SSGrid_Label);
			grid1.SetCellValue(4, 3, SR.SSGrid_Color);
			grid1.SetCellValue(4, 5, SharedLocalizedStrings.SR.DC_SYMB);
			grid1.SetCellValue(4, 6, SR.SSGrid_Frequency);
			grid1.SetCellValue(7, 1, SR.SSGrid_MaxDuration);
			grid1.SetCellValue(8, 1, SR.SSGrid_LRTime);
			grid1.SetCellValue(9, 1, SR.State_Transition);
			grid1.SetCellValue(9, 3, SR.State_Trigger);
			grid1.SetCellValue(10, 3, SR.State_Event);
			grid1.SetCellValue(11, 3, SR.State_TransitionTo);
			grid1.SetCellValue(12, 3, SR.SSGrid_TransitionDelay);
			grid1.SetCellValue(14, 1, SR.Jumpers);
			grid1.SetCellValue(15, 1, SR.SenseConnections);
			grid1.SetCellValue(19, 2, F6LocalizedStrings.SR.PSM_Relay);

            grid1[18, 1].Description = F6LocalizedStrings.SR.PSM_PlaceStates;
            grid1[22, 1].Description = F6LocalizedStrings.SR.BtnPhaseRotate;

			m_chkUseCommonFreq.Text = SR.SSGrid_UseCommonFreq;
	        m_chkLiveSync.Text = F6LocalizedStrings.SR.PSM_Sync;
			m_chkEnablePSM.Text = F6LocalizedStrings.SR.PSM_EnablePSM;
		}

		#endregion

		#region Methods

        /// <summary>
        /// Enables/Disables the duplicate common frequency cells by source
        /// </summary>
        /// <param name="bShowEachState"></param>
		private void ShowSourceFrequencyInEachState(bool bShowEachState)
		{
            // there's a col or row missing, this is better than adding more rows/cols for duplicate info
            int ixBtmRow = m_icSources + (s_ixRow1stSource-1);
            // Covers column 6 over all source rows. When each state has its own frequency, the
            // column is disabled and label-only; otherwise it is editable with units.
            GridRangeInfo oSrcSpan = GridRangeInfo.Cells(s_ixRow1stSource, 6, ixBtmRow, 6);
            grid1.SetBaseStyle(bShowEachState ? EGridBaseStyle.DataCellLabelOnly : EGridBaseStyle.DataCellUnitsLabel, oSrcSpan);
            grid1.SetCellDisabled(oSrcSpan, bShowEachState);
            oSrcSpan = GridRangeInfo.Cells(s_ixRow1stSource-1, 6, ixBtmRow, 6);
			// This span starts one row higher to include the header. When each state has its own
			// frequency the text turns Silver; otherwise it takes the name cell's text color.
			grid1.SetCellTextColor(bShowEachState ? Color.Silver : grid1[s_ixRow1stSource, 1].TextColor, oSrcSpan);

            if (m_icStates > 0)
            {
                for (int i = 0; i < m_icStates; i++)
                {
                    // The per-state frequency column (10, 14, … for states 0, 1, …) is hidden when
                    // a common frequency is used.
                    grid1.Cols.Hidden[s_ixCol1stState + 2 + s_icColsInState * i] = !bShowEachState;
                }
            }

            // The frozen column count is set again after the columns are hidden.
            grid1.Cols.FrozenCount = s_ixCol1stState - 1;
		}

        private void HandleEnablePSMCheckboxChanged(bool bNotifyModelChange)
		{
            bool bConnectionPossible = false;
            UpdatePsmCues();
			// The checkbox value is written to the model before any PSM input is checked.
			SSimTest.IsConnectedPSM = m_chkEnablePSM.Checked;
            if (SSimTest.IsConnectedPSM)
			{
                // Connecting without a usable PSM input creates a single-line load-flow input or
                // resets the existing one. It then binds the relay selector, notifies with false,
                // looks up the PSM panel and returns before AdjustPsmPanelIcon.
                if (SSimTest.PSMInput == null || SSimTest.PSMInput.Configuration == EPsmConfiguration.Undefined)
				{
                    if (SSimTest.PSMInput == null)
                        SSimTest.PSMInput = new LoadFlowInput(EPsmConfiguration.SingleLine, SSimTest);
                    else
                        SSimTest.PSMInput.InitializeNewConfiguration(EPsmConfiguration.SingleLine);

                    SetupPsmRelaySelector();
					NotifyModelChanged(false);

                    Dispatcher.MainForm.FindInnerTabPanelBySelectors(EPSMainTabs.Details, ESSimTabs.PSM, true);
					return;
				}
				else {
					bConnectionPossible = true;
				}
			}

			// Otherwise, when asked, it notifies with true only if connected with a defined
			// configuration.
			if (bNotifyModelChange)
			{
				NotifyModelChanged(bConnectionPossible);
			}

	        AdjustPsmPanelIcon();
        }

        private void HandlePlaceStates()
		{
            using (var oPsmDialog = new PlacePsmStatesDialog(SSimTest))
			{
				// Top is set to 150 and the location is then mapped from panel to screen
				// coordinates, so the dialog is placed relative to this panel.
				oPsmDialog.Top = 150;
				oPsmDialog.Location = PointToScreen(oPsmDialog.Location);
				if (oPsmDialog.ShowDialog(TopLevelControl) == DialogResult.OK)
				{
					// On OK, the dialog's relay, replace, remove and position choices go to
					// ConnectPsmStates.
					SSimTest.ConnectPsmStates(oPsmDialog.BoundRelay, oPsmDialog.IsReplaceAll, oPsmDialog.IsRemovePSM, oPsmDialog.InsertAt);

					NotifyModelChanged(true);
				}
			}
		}

		private void CopyStateToControlPanel(int ixCol)
		{
			// The column maps to a state index, so column 12 gives state 1.
			int ixState = (ixCol - s_ixCol1stState)/s_icColsInState;
			((PSDispatcher) Dispatcher).ShowCompatibleControlPanel((StateSimulationTest)m_oTest, ixState);
		}

	    private void AdjustPsmPanelIcon()
	    {
	        var oPsmPanel = (PSMPanel) Dispatcher.MainForm.FindInnerTabPanelBySelectors(EPSMainTabs.Details, ESSimTabs.PSM, false);
	        // The lookup can return null; the icon is adjusted only when the PSM panel is found.
	        if (oPsmPanel != null)
	        {
	            oPsmPanel.AdjustPSMPanelIcon();
	        }
	    }

		private void SetupPsmRelaySelector()
		{
			// it the psm input has not been built yet
            if (SSimTest.PSMInput == null) { return; }

            // PSMHelper.GetOptionsToRemove returns the options left out of the relay drop-down; a
            // null result leaves the cell unbound.
            object[] oOptionsToRemove = PSMHelper.GetOptionsToRemove(SSimTest);
			if (oOptionsToRemove == null) { return; } // old license

			if (SSimTest.BoundRelay == EPsmRelayBinding.None)
				SSimTest.BoundRelay = EPsmRelayBinding.A; // default to primary relay

			// programatically make overlayed controls work
			grid1.SetEnumBinding(grid1.RowCount - 5, 4, this, null, SSimTest, "BoundRelay", Obsaro.F6.F6Shared.Localizer,
					typeof (EPsmRelayBinding), "", oOptionsToRemove);
		}

		private void UpdatePsmCues()
		{
            // Place States (RowCount−6), the relay selector (RowCount−5, column 4) and live sync
            // (RowCount−4) are enabled only while Enable PSM is checked.
            grid1[grid1.RowCount - 6, 1].Enabled = 
				grid1[grid1.RowCount - 5, 4].Enabled = 
                    grid1[grid1.RowCount - 4, 1].Enabled = m_chkEnablePSM.Checked;
		}

        private void ForceDCChangeCleanup(Source oSource, int ixSource)
        {
            // When DC forcing is off, negative amplitudes of this source are made positive in
            // every state (−5 becomes 5); with forcing on, signs are kept.
            if (!oSource.ForceDCSource)
            {
                foreach (StateSimulationState oState in m_oTest.States)
                {
                    if (oState.SourceStateInfos[ixSource].Amplitude.CurrentValue < 0)
                    {
                        oState.SourceStateInfos[ixSource].Amplitude.CurrentValue *= -1;
                    }    
                }
                
            }
            // The source configuration is then rebuilt with the source's IsDCSource flag.
            m_oTest.Configuration.SetupSource(oSource.Config,oSource.IsDCSource);
        }

		internal void CommonFrequencyCleanup()
		{
			// Called from CommonFrequencySwapAction.Act. It copies the checkbox into the model,
			// shows or hides the per-state frequency columns and notifies with false, all within
			// one grid update.
			grid1.BeginUpdate();
			SSimTest.UseCommonFrequencyInAllStates = m_chkUseCommonFreq.Checked;
			ShowSourceFrequencyInEachState(!m_chkUseCommonFreq.Checked);
			NotifyModelChanged(false);
			grid1.EndUpdate(false);
		}

		private FormulaOwnerCollection<State> GetStates()
		{
			// Builds a new collection holding the same State objects, used as a before and after
			// snapshot for PlaceStatesSwapAction.
			FormulaOwnerCollection<State> cStates = new FormulaOwnerCollection<State>();
			foreach(State oState in m_oTest.States)
			{
				cStates.Add(oState);
			}
			return cStates;
		}
        protected override bool SupportsUndoRedo
        {
            get { return true; }
        }

        #endregion

        #region Fields

        private const int NAM = 1;
        private const int LBL = 2;
        private const int JMP = 3;
        private const int COL = 3;
        private const int CSW = 4;
        private const int DCS = 5;
        private const int FRQ = 6;
        /// <summary>
        /// Layout anchors: sources start at row 5 and states at column 8, with four columns per
        /// state (amplitude, phase, frequency, spacer). Most row and column arithmetic in this
        /// class depends on these values.
        /// </summary>
        private static int s_ixRow1stSource = 5;
        private static int s_ixCol1stState = 8;
        private static int s_icColsInState = 4;
        /// <summary>
        /// Counts currently laid out in the grid. SetSources compares the new source count with the
        /// old one to decide how many rows to add or remove.
        /// </summary>
        private int m_icStates;
		private int m_icSources;
		
		/// <summary>
		/// The source whose color picker is open, set in CellChanged and read in
		/// colorUIControl1_ColorSelected.
		/// </summary>
		private int m_ixColoringSource;
        /// <summary>
        /// Start column of the state whose Phasor last received a forwarded mouse-down.
        /// </summary>
        private int m_ixColActivePhasor;
	    /// <summary>
	    /// Set while code changes a checkbox, so that the checkbox handlers return without
	    /// recording an undo action.
	    /// </summary>
	    private bool m_bIgnoreChanges;
		private bool m_bPSMEnabled;
		private CheckBox m_chkUseCommonFreq;
		private CheckBox m_chkEnablePSM;
	    private CheckBox m_chkLiveSync;

        /// <summary>
        /// Tags on push-button cells, dispatched in grid1_PushButtonClick.
        /// </summary>
        private enum EPushButton
        {
            PlaceStates,
            RotatePhases,
            ControlPanel
        }
        #endregion

        /// <summary>
        /// Cleared by the first ResyncToModel after it builds the fixed layout.
        /// </summary>
        bool m_bIsFirstSync = true;

        private Obsaro.UI.Grid.BoundGrid grid1;
        private Syncfusion.Windows.Forms.PopupControlContainer popupControlContainer1;
        private System.Windows.Forms.ImageList wiredInputTypesImageList;
        private Syncfusion.Windows.Forms.ColorUIControl colorUIControl1;
        private System.Windows.Forms.Panel pnlHidePsm;
        private System.Windows.Forms.Label label1;
        private System.ComponentModel.IContainer components;
    }
}
