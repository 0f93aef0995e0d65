/*
 * Builds a small grid panel that edits a differential characteristic test: the differential
 * function to use, the primary and secondary windings, and two element check boxes. When the
 * dispatcher's test object changes, ResyncToModel rebuilds the function-name list and the winding
 * dictionary. ResyncGridToModel binds grid cells to named properties of the test, passing this
 * panel as the listener. Edits then come back through CellChanged, which keeps the two winding
 * cells in step and reports the model change.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows.Forms;

using Syncfusion.Windows.Forms.Grid;

using Obsaro.PSLib.LocalizedStrings;

using Obsaro.Util;
using Obsaro.UI.Grid;
using Obsaro.UI;
using Obsaro.F6;
using Obsaro.F6.Model;

namespace Obsaro.PSLib.UI
{
    // The dispatcher contains the relay, so relay's functions can be used here to create a list of functions.
    public class DiffElementsPanel : PSLeafPanelBase, ICellChangeListener
    {
        /// <summary>
        /// Row and column indexes into grid1. D1C and D2C are columns, so their values overlapping
        /// with row constants is harmless. Rows 3 and 7 are the 5-pixel invisible spacer rows set
        /// up in InitializeComponent.
        /// </summary>
        const int BNR = 1,         // banner
                  FNM = 2,         // function name
                  PAR = 4,         // windings (Pair)
                  PRI = 5,         // primary
                  SEC = 6,         // secondary
                  ELS = 8,         // elements
                  D1C = 2,         // data column 1
                  D2C = 3;         // data column 2 

        /// <summary>
        /// Yields null when m_oTest is not a differential characteristic test, because of the "as"
        /// cast.
        /// </summary>
        Obsaro.F6.Model.F6tDifferentialCharTest DiffTest { get { return m_oTest as Obsaro.F6.Model.F6tDifferentialCharTest; } }

        private class WindingTuple
        {
            public string Name { get; set; }
            public EWinding Winding { get; set; }
            public WindingTuple(string sName, EWinding eWinding)
            {
                Name = sName;
                Winding = eWinding;
            }            
        }


        private IContainer components = null;

        private Obsaro.UI.Grid.BoundGrid grid1;


        // Internal state
        StringCollection m_cFunctionNames = new StringCollection();     // list of function labels, for the choices in the grid
        /// <summary>
        /// Keys are localized winding names and values are the boxed EWinding. Two settings with
        /// the same localized name leave only the last one.
        /// </summary>
        Dictionary<string, Object> m_cWindings = new Dictionary<string, Object>();  // for the winding choices in the grid


        public DiffElementsPanel()
        {
            this.InitializeComponent();
            this.InitializeGrids();
            InitializeLiterals();
            // Subscribed after InitializeComponent, which is where grid1 is created.
            grid1.CurrentCellShowingDropDown += grid1_ShowingDropDown;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Banners are expanded before any measuring, so ExactSize below includes them.
            this.grid1.ExpandTableBanners();

            this.grid1.Top = 50;
            
            // Centering reads grid1.Width before Size is set to ExactSize, so it uses the designer
            // width. For example, a 505-wide client and a 443-wide grid give Left = 31.
            this.grid1.Left = (this.ClientRectangle.Width - this.grid1.Width) / 2;
            this.grid1.Size = this.grid1.ExactSize;
            this.Height = 10 + this.grid1.Bottom;
        }

        //  To resolve the known issue with the combo display
        protected void grid1_ShowingDropDown(Object oSender, GridCurrentCellShowingDropDownEventArgs e)
        {
            GridControl ctl = oSender as GridControl;
            // Widens the drop-down to the combined width of columns 2 and 3 (104 + 102 = 206 with
            // the designer widths), matching the covered cells the choice lists span. The height
            // is kept.
            e.Size = new System.Drawing.Size((ctl.ColWidths.GetTotal(D1C, D2C)), e.Size.Height);
        }    


        // Methods


        override protected void ResyncToModel ()
        {
            if (m_oTest != this.PSDispatcher.Test)
            {
                m_oTest = this.PSDispatcher.Test;

                // capture the current function names... because they could change, or more likely be
                // added, the comboboxes will not be dynamic. That's acceptable.

                m_cFunctionNames.Clear();
                // Only differential functions are listed. StringCollection keeps duplicate labels.
                foreach(Obsaro.F6.Model.DeviceFunctionBase oFunc in PSDispatcher.Relay.Functions)  
                    if (oFunc is Obsaro.F6.Model.RelayFunctionDifferential)
                        m_cFunctionNames.Add(((Obsaro.F6.Model.RelayFunctionDifferential)oFunc).Label);

                // Also, get the windings that are set up on the differential function           
                m_cWindings.Clear();
                
                Obsaro.F6.Model.RelayFunctionDifferential oFnDif = DiffTest.DifferentialFunction;
                // With no differential function, the winding dictionary stays empty, so both
                // winding choice lists have no entries.
                if (oFnDif != null)
                {
                    foreach(CompensationSetting oComp in oFnDif.CompensationSettings)
                    {
                        string s = F6Shared.Localizer.EnumString(typeof(EWinding), oComp.Winding);
                        m_cWindings[s] = oComp.Winding;
                    }
                }

            }
            // This runs on every call, even when the test is unchanged, so the bindings are
            // refreshed each time.
            this.ResyncSingleGridToModel(grid1, false, true);
        }

        override protected void ResyncGridToModel(BoundGrid oGrid, bool bPreserveColumnWidths)
        {
            // Binds by property name on m_oTest, with this panel as the listener, so edits reach
            // CellChanged.
            grid1.SetChoiceListBinding(FNM, D1C, this, null, m_oTest, "FunctionName", m_cFunctionNames);

            grid1.SetDictionaryBinding(PRI, D1C, this, null, m_oTest, "PrimaryWinding", m_cWindings);
            grid1.SetDictionaryBinding(SEC, D1C, this, null, m_oTest, "SecondaryWinding", m_cWindings);

            // Both element check boxes sit in row 8, one per data column.
            grid1.SetCheckBoxBinding(ELS, D1C, this, null, this.m_oTest, "IncludeGElement");
            grid1.SetCheckBoxBinding(ELS, D2C, this, null, this.m_oTest, "IncludeGGElement");
        }

        
        public void  CellChanged(BoundGrid oSrcGrid, int ixRow, int ixColumn, object oDataSource, string sDataMember, object oTag, object oNewValue, object oOldValue)
        {
            // Only the two winding rows need extra handling. Every change, in any row, still ends
            // in NotifyModelChanged.
            switch (ixRow)
            {
                case PRI: // primary winding
                {
                    // The cast relies on the winding cells offering only EWinding values, which
                    // come from m_cWindings.
                    EWinding eVal = (EWinding)oNewValue;
                    // If the new primary equals the current secondary, the replaced value is
                    // handed to the secondary cell's binding.
                    if (eVal == DiffTest.SecondaryWinding)
                        grid1.RefreshBinding(SEC, D1C, oOldValue);
                }
                break;

                case SEC: // secondary
                {
                    EWinding eVal = (EWinding)oNewValue;
                    if (eVal == DiffTest.PrimaryWinding)
                        grid1.RefreshBinding(PRI, D1C, oOldValue);
                }
                break;
            }
            NotifyModelChanged(false);
        }


        void InitializeGrids()
        {
            grid1.BeginUpdate();
            // Hides the header row and header column, so the visible layout starts at row 1 and
            // column 1.
            this.grid1.HideRows[0] = this.grid1.HideCols[0] = true;
            // Overrides the designer's false, since this runs after InitializeComponent.
            grid1.ForceGridToExactSize = true;
            grid1.SetBaseStyle(FNM, D1C, EGridBaseStyle.GenericTextChoiceListWhite);
            grid1.SetBaseStyle(PRI, D1C, EGridBaseStyle.GenericTextChoiceListWhite);
            grid1.SetBaseStyle(SEC, D1C, EGridBaseStyle.GenericTextChoiceListWhite);

            grid1.SetBaseStyle(ELS, D1C, EGridBaseStyle.CenterTextCheckBox);
            grid1.SetBaseStyle(ELS, D2C, EGridBaseStyle.CenterTextCheckBox);
            grid1.EndUpdate(false);
        }



        void InitializeLiterals()
        {
            // The indexes equal BNR, FNM, PAR, PRI, SEC and ELS. These lines replace the "$"
            // placeholder texts set in the designer.
            grid1[1, 1].Text = SR.DiffElements_Title;
            grid1[2, 1].Text = SR.DiffElements_FN;
            grid1[4, 1].Text = SR.DiffElements_Pair;
            grid1[5, 1].Text = SR.DiffElements_Pri;
            grid1[6, 1].Text = SR.DiffElements_Sec;
            grid1[8, 1].Text = SR.DiffElements_EUT;
        }

       
        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// The covered ranges merge the banner across columns 1 to 3, and merge columns 2 and 3 in
        /// rows 2, 5 and 6, so each choice list spans both data columns.
        /// </summary>
        private void InitializeComponent()
        {
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle1 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle2 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle3 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle4 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle5 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle6 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle7 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle8 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle9 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle10 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle11 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            this.grid1 = new Obsaro.UI.Grid.BoundGrid();
            ((System.ComponentModel.ISupportInitialize)(this.grid1)).BeginInit();
            this.SuspendLayout();
            // 
            // grid1
            // 
            this.grid1.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.DblClickOnCell;
            this.grid1.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.ChangeCurrentCell;
            this.grid1.ColCount = 3;
            this.grid1.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 35),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 170),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 104),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 102)});
            this.grid1.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 1, 1, 3),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 2, 2, 3),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(5, 2, 5, 3),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(6, 2, 6, 3)});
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
            this.grid1.Location = new System.Drawing.Point(34, 26);
            this.grid1.MaxRows = -1;
            this.grid1.Name = "grid1";
            this.grid1.Properties.BackgroundColor = System.Drawing.Color.AliceBlue;
            this.grid1.Properties.MarkColHeader = false;
            this.grid1.Properties.MarkRowHeader = false;
            gridRangeStyle1.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 1);
            gridRangeStyle1.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle1.StyleInfo.Text = "$Differential Test Elements";
            gridRangeStyle2.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 1);
            gridRangeStyle2.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle2.StyleInfo.Text = "$Function name";
            gridRangeStyle3.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Row(3);
            gridRangeStyle3.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle4.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 1);
            gridRangeStyle4.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle4.StyleInfo.Text = "$Pair of Windings to Test";
            gridRangeStyle5.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(4, 2, 4, 3);
            gridRangeStyle5.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle6.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(5, 1);
            gridRangeStyle6.StyleInfo.BaseStyle = "RowHeader3";
            gridRangeStyle6.StyleInfo.Text = "$Primary";
            gridRangeStyle7.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(6, 1);
            gridRangeStyle7.StyleInfo.BaseStyle = "RowHeader3";
            gridRangeStyle7.StyleInfo.Text = "$Secondary";
            gridRangeStyle8.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Row(7);
            gridRangeStyle8.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle9.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(8, 1);
            gridRangeStyle9.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle9.StyleInfo.Text = "$Relay elements to test";
            gridRangeStyle10.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(8, 2);
            gridRangeStyle10.StyleInfo.CellType = "CheckBox";
            gridRangeStyle10.StyleInfo.Description = " Id >";
            gridRangeStyle11.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(8, 3);
            gridRangeStyle11.StyleInfo.CellType = "CheckBox";
            gridRangeStyle11.StyleInfo.Description = " Id >>";
            this.grid1.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
            gridRangeStyle1,
            gridRangeStyle2,
            gridRangeStyle3,
            gridRangeStyle4,
            gridRangeStyle5,
            gridRangeStyle6,
            gridRangeStyle7,
            gridRangeStyle8,
            gridRangeStyle9,
            gridRangeStyle10,
            gridRangeStyle11});
            this.grid1.ResizeColsBehavior = Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeSelected | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeToFit;
            this.grid1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.grid1.RowCount = 8;
            this.grid1.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 25),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(3, 5),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(7, 5)});
            this.grid1.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.IncludeStyles;
            this.grid1.Size = new System.Drawing.Size(443, 210);
            this.grid1.SizingParent = this;
            this.grid1.SmartSizeBox = false;
            this.grid1.TabIndex = 4;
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
            // DiffElementsPanel
            // 
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.Controls.Add(this.grid1);
            this.Font = new System.Drawing.Font("Tahoma", 10.69307F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "DiffElementsPanel";
            this.Size = new System.Drawing.Size(505, 239);
            ((System.ComponentModel.ISupportInitialize)(this.grid1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

    }
}
