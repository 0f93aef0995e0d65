/*
 * Shows every CT, VT and CVT of the test's power model as one row in a bound grid, and lets the
 * user add them, delete them and switch their model type. ResyncToModel takes the test from the
 * dispatcher and rebuilds the grid: three header rows, then CT rows, VT rows and CVT rows in that
 * order, each bound by BindCtVt. Button cells send clicks to CellChanged. It opens the add menu or
 * the Linear/Nonlinear menu, or deletes a row after a confirmation prompt. The menu handlers edit
 * the model's collections and then call NotifyModelChanged. The menus are built once in OnLoad
 * from the delegates the constructor stores, and EnableCtVtMenuItems needs OnLoad to have run
 * before the first grid resync.
 */
using System;
using System.Collections.Generic;
using Obsaro.ETAModel;
using Obsaro.F6.UI;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using Obsaro.F6.Model;
using Syncfusion.Windows.Forms.Grid;
using Obsaro.F6.UI.controls;
using Obsaro.Util;
using Obsaro.Preferences;
using Obsaro.UI.Grid;
using Obsaro.UI.LeafPanels;
using Syncfusion.Windows.Forms.Tools.XPMenus;

namespace Obsaro.PSLib.UI {
    /// <summary>
    /// Represents the bottom layer of this panel, users will be able to add and edit all the instrument 
    /// transformers in the power model.
    /// </summary>
    public class InstrumentTransformerControl
        : LeafControlBase, ICellChangeListener {

        /// <summary>
        /// Tests this plug-in is based on.
        /// </summary>
        protected TestBase m_oTest;

        private System.ComponentModel.IContainer components;
        private BoundGrid grid1;

        /// <summary>
        /// Valid only after ResyncToModel has stored the dispatcher's test in m_oTest. The cast
        /// throws InvalidCastException if that test is another kind of TestBase.
        /// </summary>
        protected PowerModelPlaybackTest TransientPowerModelTest {
            get {
                return (PowerModelPlaybackTest)m_oTest;
            }
        }

        /// <summary>
        /// Gets or sets the model of the instrument transformer clicked on in the panel.
        /// </summary>
        protected PowerModelInstrumentTransformer SelectedCtVtModel { get; set; }

        /// <summary>
        /// Gets the exact dimensions of the grid.
        /// </summary>
        public Size GridExactSize {
            get {
                return new Size(
                    grid1.ExactWidth,
                    grid1.ExactHeight);
            }
        }

        /// <summary>
        /// Gets or sets the parent diagram control that is carrying this control.
        /// </summary>
        public PsmDiagramControl ParentDiagramControl { get; set; }

        /// <summary>
        /// Rows 1–3 hold the banner and the two header rows, and the add-row button also sits in
        /// row 3. Transformer n (1-based) therefore goes in grid row 3 + n, so the third
        /// transformer lands in row 6.
        /// </summary>
        const int s_ixRow1stData = 4; // layout: 2 headers and a 1st data row

        // menu stuff - string constants
        const string ADDCTVT = "addCtVt";
        // ct type constants
        const string VTCTTYPE = "LinearNon";

        /// <summary>
        /// ADDCTVT, VTCTTYPE and DELCTVT are the data-member strings that the button bindings pass
        /// back to CellChanged, which switches on them to pick the action.
        /// </summary>
        const string DELCTVT = "dropCTVt";

        // col numbers
        const int
            CINS = 1, // hidden by default
            // 1st set: added by default
            CNUM = 2,
            CTYP = 3,
            CLOC = 4,
            CLBL = 5,
            CENABLED = 6,
            CPREVIEW = 7,
            CPRIMARY = 8,
            CSECONDARY = 9,
            CMODTYPE = 10,
            CBTN = 11,
            CDEL = 12;

        // headers
        const int
            RBNR = 1,
            RHDR2 = 2,
            RHDR3 = 3;

        // other constants
        const int
            CBNR = 2,
            CRATIO = 8;

        // menus
        PopupMenu m_oMenuAddCtVt, m_oMenuLinearNon;
        /// <summary>
        /// Created once in the constructor so that every add submenu built in BuildMenuAddCtVt
        /// shares the same handler instances.
        /// </summary>
        CancelEventHandler eventHandler_menuItem_BeforePopup;
        EventHandler eventHandler_menuItem_Clicked;

        /// <summary>
        /// InitializeComponent must run first because it creates grid1, which InitializeGrid and
        /// InitializeLiterals then configure.
        /// </summary>
        public InstrumentTransformerControl() {
            InitializeComponent();

            InitializeGrid();
            InitializeLiterals();

            eventHandler_menuItem_BeforePopup = new CancelEventHandler(MenuAddCtVt_BeforePopup);
            eventHandler_menuItem_Clicked = new EventHandler(MenuAddCtVt_ItemClick);
        }

        protected override void OnLoad(EventArgs e) {
            base.OnLoad(e);

            if (m_oMenuAddCtVt == null) {
                //Called only once
                BuildMenuAddCtVt();
                BuildMenuLinearNon();
            }
            // Makes the grid background match this control's background so the margin DoLayout
            // adds around the grid blends in.
            grid1.Properties.BackgroundColor = this.BackColor;
        }

        protected override void OnLayout(LayoutEventArgs e) {
            base.OnLayout(e);
            // Each layout pass resizes the control to fit the grid's current exact size.
            DoLayout();
        }

        /// <summary>
        /// A menu item was selected to display the list of measurements available for the desired instrument transformer.
        /// </summary>
        private void MenuAddCtVt_BeforePopup(object oSender, CancelEventArgs e) {
            // The Tag holds the ECtVt given to this submenu in BuildMenuAddCtVt.
            ParentBarItem item = (ParentBarItem)oSender;
            ECtVt eTransformerType = (ECtVt)item.Tag;

            // The submenu is refilled each time it opens, so it reflects the model as it is now.
            // Each item's tag is a (type, location) tuple that MenuAddCtVt_ItemClick unpacks.
            item.Items.Clear();
            foreach (EMeasurementPoint eLocation in GetMeasurementPoints(eTransformerType)) {
                // Locations that already hold a transformer of this type are left out, which keeps
                // at most one transformer per type per location.
                if (!IsInstrumentTransformerAtLocation(eTransformerType, eLocation)) {
                    // The item text is the localized ENode name that the parent diagram maps from
                    // the measurement point. ParentDiagramControl must be set, and the dictionary
                    // indexer throws KeyNotFoundException if the location is missing.
                    MenuHelper.AddItem(item, ETA.Localizer.EnumString(typeof(ENode), ParentDiagramControl.GetEMeasurementPointToENodeDictionary()[eLocation]), eventHandler_menuItem_Clicked, Tuple.Create(eTransformerType, eLocation));
                }
            }
        }

        /// <summary>
        /// CTs get all of the model's measurement points. VTs and CVTs get them only when the model
        /// reports having that kind. A null model or an unsupported type yields an empty list,
        /// which both the submenu and the enabling logic treat as "nothing to add".
        /// </summary>
        private List<EMeasurementPoint> GetMeasurementPoints(ECtVt eTransformerType) {
            var oModel = (PowerSystemModelBase)TransientPowerModelTest.PowerModelInput;

            if (oModel != null) {
                if (eTransformerType == ECtVt.Ct ||
                    (eTransformerType == ECtVt.Vt && oModel.HasVTs()) ||
                    (eTransformerType == ECtVt.CCVt && oModel.HasCVTs())) {
                    return oModel.GetMeasurementPoints();
                }
            }

            return new List<EMeasurementPoint>();
        }

        /// <summary>
        /// An available measurement was selected, proceed to create the proper instrument transformer.
        /// </summary>
        private void MenuAddCtVt_ItemClick(object oSender, EventArgs e) {
            var oModel = (PowerSystemModelBase)TransientPowerModelTest.PowerModelInput;

            // Without a model there is no collection to add to, so the click is ignored and no
            // change is reported.
            if (oModel == null) {
                return;
            }

            var tuple = (Tuple<ECtVt, EMeasurementPoint>)((BarItem)oSender).Tag;
            ECtVt eTransformerType = tuple.Item1;
            EMeasurementPoint eLocation = tuple.Item2;

            switch (eTransformerType) {
                case ECtVt.Ct:
                    // Each branch creates the transformer with the model's default type for its
                    // kind and a localized default label built from the node name, then appends it
                    // to the matching collection.
                    PowerModelCT oCT = PowerModelCT.Create(eLocation, oModel.GetDefaultCTType(), Obsaro.ETAModel.LocalizedStrings.SR.DefaultCTLabel(ETA.Localizer.EnumString(typeof(ENode), ParentDiagramControl.GetEMeasurementPointToENodeDictionary()[eLocation])));
                    oModel.CTs.Add(oCT);
                    break;
                case ECtVt.Vt:
                    PowerModelVT oVT = PowerModelVT.Create(eLocation, oModel.GetDefaultVTType(), Obsaro.ETAModel.LocalizedStrings.SR.DefaultVTLabel(ETA.Localizer.EnumString(typeof(ENode), ParentDiagramControl.GetEMeasurementPointToENodeDictionary()[eLocation])));
                    oModel.VTs.Add(oVT);
                    break;
                case ECtVt.CCVt:
                    PowerModelCVT oCVT = PowerModelCVT.Create(eLocation, oModel.GetDefaultCVTType(), Obsaro.ETAModel.LocalizedStrings.SR.DefaultCVTLabel(ETA.Localizer.EnumString(typeof(ENode), ParentDiagramControl.GetEMeasurementPointToENodeDictionary()[eLocation])));
                    oModel.CVTs.Add(oCVT);
                    break;
            }

            NotifyModelChanged(true);
        }

        /// <summary>
        /// A model selection option was selected, update the model if Non-Linear, call the NonLinearDialog form.
        /// </summary>
        private void MenuLinearNon_ItemClick(object oSender, EventArgs e) {
            // The Tag holds the ECtVtModel value given to the item in BuildMenuLinearNon.
            ECtVtModel eCtVtModel = (ECtVtModel)((BarItem)oSender).Tag;
            bool bDoModelChanged = false;

            // SelectedCtVtModel was set by CellChanged when the row's type button was clicked. The
            // new model is assigned before the dialog opens, so the dialog receives the
            // transformer already switched to Nonlinear.
            SelectedCtVtModel.Model = eCtVtModel;

            switch (eCtVtModel) {
                case ECtVtModel.Linear:
                    bDoModelChanged = true;
                    break;
                case ECtVtModel.Nonlinear:
                    // The dialog result is not checked, so the change is reported whether the user
                    // confirms or cancels.
                    using (NonLinearDialog oDlg = new NonLinearDialog(SelectedCtVtModel)) {
                        var result = oDlg.ShowDialog();
                    }
                    bDoModelChanged = true;
                    break;
            }

            NotifyModelChanged(bDoModelChanged);
        }

        /// <summary>
        /// Repopulate the display grid controls in this panel with values from the back end.
        /// </summary>
        protected override void ResyncToModel() {
            // The test is fetched again on every resync, before the grid rebuild reads it through
            // TransientPowerModelTest.
            m_oTest = ((F6Dispatcher)this.Dispatcher).Test;
            ResyncSingleGridToModel(grid1, true);
            DoLayout();
        }

        /// <summary>
        /// Resync the grid using the power model.
        /// </summary>
        protected override void ResyncGridToModel(BoundGrid oGrid, bool bPreserveColumnWidths) {
            // Cutting the grid back to 3 rows drops all old data rows and keeps the banner and the
            // two header rows.
            grid1.RowCount = 3;

            // turn menu items on or off, depending on what the model contains
            var oModel = (PowerSystemModelBase)TransientPowerModelTest.PowerModelInput;
            // Updates which add submenus are enabled. This reads m_oMenuAddCtVt, so OnLoad must
            // have built it first.
            EnableCtVtMenuItems(oModel);

            if (oModel == null) {
                return;
            }

            var instrumentTransformers = new List<PowerModelInstrumentTransformer>();
            instrumentTransformers.AddRange(GetInstrumentTransformers(ECtVt.Ct));
            instrumentTransformers.AddRange(GetInstrumentTransformers(ECtVt.Vt));
            instrumentTransformers.AddRange(GetInstrumentTransformers(ECtVt.CCVt));

            // For example, 2 CTs, 1 VT and no CVTs give 3 + 3 = 6 rows, so the data sits in rows 4
            // to 6.
            int rowCount = grid1.RowCount + instrumentTransformers.Count;
            grid1.RowCount = rowCount;

            // set styles for display values
            grid1.SetBaseStyle(EGridBaseStyle.ReadOnly, GridRangeInfo.Cells(s_ixRow1stData, CNUM, rowCount, CTYP));
            // Location and model type are read-only text, and the Enabled/Preview columns 6–7 get
            // the Blank base style before BindCtVt adds their check boxes. The model type changes
            // only through the popup menu.
            grid1.SetBaseStyle(EGridBaseStyle.ReadOnly, GridRangeInfo.Cells(s_ixRow1stData, CLOC, rowCount, CLOC));
            grid1.SetBaseStyle(EGridBaseStyle.Blank, GridRangeInfo.Cells(s_ixRow1stData, CENABLED, rowCount, CPREVIEW));
            grid1.SetBaseStyle(EGridBaseStyle.ReadOnly, GridRangeInfo.Cells(s_ixRow1stData, CMODTYPE, rowCount, CMODTYPE));

            // i is the 1-based number shown in the # column, and BindCtVt turns it into grid row 3
            // + i.
            int i = 1;
            foreach (var transformer in instrumentTransformers) {
                // The kind comes from the runtime type, checked in the order CT, CVT, VT. The
                // first match wins, and Ct is the fallback.
                var ct = ECtVt.Ct;
                if (transformer is PowerModelCT)
                    ct = ECtVt.Ct;
                else if (transformer is PowerModelCVT)
                    ct = ECtVt.CCVt;
                else if (transformer is PowerModelVT)
                    ct = ECtVt.Vt;

                BindCtVt(grid1, i, transformer, ct);
                i++;
            }
        }

        private void BindCtVt(BoundGrid oGrid, int iRowNum, PowerModelInstrumentTransformer oTransformer, ECtVt eTransformerType) {
            // For example, iRowNum 1 maps to row 4, the first data row.
            int row = s_ixRow1stData - 1 + iRowNum;
            var model = oTransformer.Model;

            // bind entries
            oGrid.SetCellValue(row, CNUM, iRowNum);
            oGrid.SetCellValue(row, CTYP, ETA.Localizer.EnumString(typeof(ECtVt), eTransformerType));
            oGrid.SetCellValue(row, CLOC, ETA.Localizer.EnumString(typeof(ENode), ParentDiagramControl.GetEMeasurementPointToENodeDictionary()[oTransformer.Location]));
            // This control and the transformer are passed to each binding, with the property name
            // for label, preview, primary and secondary kV (shown as "0.000") and the enabled
            // status.
            oGrid.SetTextBinding(row, CLBL, this, null, oTransformer, "Label");
            oGrid.SetCheckBoxBinding(row, CPREVIEW, this, null, oTransformer, "Preview");
            oGrid.SetDecimalBinding(row, CPRIMARY, this, null, oTransformer, "Prim_kV", "0.000");
            oGrid.SetDecimalBinding(row, CSECONDARY, this, null, oTransformer, "Sec_kV", "0.000");
            oGrid.SetCheckBoxBinding(row, CENABLED, this, null, oTransformer, "OpStatus");

            // set only the cell values
            oGrid.SetCellValue(row, CMODTYPE, ETA.Localizer.EnumString(typeof(ECtVtModel), model));

            // Both buttons carry the transformer and a data-member constant. CellChanged receives
            // them as oTag and sDataMember.
            oGrid.SetButtonBinding(row, CBTN, this, oTransformer, ECustomCellModel.PopupMenu, VTCTTYPE);
            oGrid.SetButtonBinding(row, CDEL, this, oTransformer, ECustomCellModel.RemoveRow, DELCTVT);
        }

        /// <summary>
        /// Cell changed event fired when user selects an option to create a new instrument transformer via the add menu,
        /// or select a different model type.
        /// </summary>
        public void CellChanged(
            BoundGrid oSrcGrid,
            int ixRow,
            int ixCol,
            object oDataSource,
            string sDataMember,
            object oTag,
            object oNewValue,
            object oOldValue) {

            // The clicked cell's rectangle is used to place the popups 10 pixels inside its
            // top-left corner.
            var rect = grid1.RangeInfoToRectangle(GridRangeInfo.Cell(ixRow, ixCol));

            // Turns the grid row back into the # number shown, for example row 5 to 2. It is used
            // only in the delete prompt.
            int iCtVtIx = ixRow - 3;

            //SelectedCtVtModel is needed when non-linear option is chosen for the transformer, and popup is created
            SelectedCtVtModel = (PowerModelInstrumentTransformer)oTag;

            // Stays true for any data member not listed below, such as edits to bound text, check
            // box or decimal cells, so those edits are reported as model changes.
            bool bDoModelChanged = true;

            // figure out what button was clicked
            switch (sDataMember) {
                // The add button is bound with a null tag, so SelectedCtVtModel becomes null here.
                // Both popup cases return without notifying, because the menu handlers report the
                // change later.
                case ADDCTVT:
                    m_oMenuAddCtVt.Show(grid1, new Point(rect.X + 10, rect.Y + 10)); // try to position the thing in middle of the cell...
                    return;
                case VTCTTYPE:
                    m_oMenuLinearNon.Show(grid1, new Point(rect.X + 10, rect.Y + 10)); // try to position the thing in middle of the cell...
                    return;
                // Notification depends on whether the user confirmed the removal.
                case DELCTVT:
                    // call the right delete, depending on the ctvt type
                    bDoModelChanged = HandleDropCtVt(iCtVtIx, SelectedCtVtModel);
                    break;
            }

            NotifyModelChanged(bDoModelChanged);
        }

        /// <summary>
        /// Set the initial attributes of the grid cells.
        /// </summary>
        private void InitializeGrid() {
            // BeginUpdate and EndUpdate batch these changes into a single repaint.
            grid1.BeginUpdate();

            grid1.ForceGridToExactSize = true;
            grid1.HideCols[0] = grid1.HideRows[0] = true; // hide row and column zero!
            GridModelRowColSizeIndexer widths = grid1.ColWidths;

            // This local shadows the field of the same name and has the same value, 1.
            const int CINS = 1; // hidden by default

            // Both button columns get the fixed button width from preferences, while the other
            // columns keep their designer widths.
            grid1.ColWidths[CBTN] = // others can grow
            grid1.ColWidths[CDEL] = StylePreferences.GridButtonCellWidth; // +/- must be small
            widths[CINS] = StylePreferences.GridButtonCellWidth; // insert column largest of the buttons (not visible)

            // Keeps the banner and the two header rows in place.
            grid1.Rows.FrozenCount = 3;

            // Puts the add-row button in row 3 of the hidden column 1, with a null tag and the
            // ADDCTVT data member that CellChanged switches on.
            grid1.SetButtonBinding(s_ixRow1stData - 1, CINS, this, null, ECustomCellModel.AddRow, ADDCTVT);

            grid1.EndUpdate();

            grid1.Location = new System.Drawing.Point(1, 1);
        }

        /// <summary>
        /// Initializes the headers' literals.
        /// </summary>
        private void InitializeLiterals() {
            // Replaces the header texts set in InitializeComponent with plain literals.
            grid1[RBNR, CNUM].Text = ("Instrument Transformers");
            grid1[RHDR2, CNUM].Text = ("#");
            grid1[RHDR2, CTYP].Text = ("CT or VT");
            grid1[RHDR2, CLOC].Text = ("Location");
            grid1[RHDR2, CLBL].Text = ("Label");
            grid1[RHDR2, CENABLED].Text = ("Enabled");
            grid1[RHDR2, CPREVIEW].Text = ("Show in Preview");
            // In the designer layout the Ratio header is covered across columns 8–9, and Primary
            // and Secondary sit beneath it in row 3.
            grid1[RHDR2, CRATIO].Text = ("Ratio");
            grid1[RHDR2, CMODTYPE].Text = ("Model Type");
            grid1[RHDR3, CRATIO].Text = ("Primary");
            grid1[RHDR3, CRATIO + 1].Text = ("Secondary");
        }

        /// <summary>
        /// Event handler for deleting a transformer.
        /// </summary>
        private bool HandleDropCtVt(int iNum, PowerModelInstrumentTransformer oTransformer) {
            // Uses the same type detection as ResyncGridToModel, so the transformer is removed
            // from the collection it was listed from.
            ECtVt eCtVt = ECtVt.Ct;
            if (oTransformer is PowerModelCT)
                eCtVt = ECtVt.Ct;
            else if (oTransformer is PowerModelCVT)
                eCtVt = ECtVt.CCVt;
            else if (oTransformer is PowerModelVT)
                eCtVt = ECtVt.Vt;

            var sCtVt = ETA.Localizer.EnumString(typeof(ECtVt), eCtVt);

            // The prompt names the localized type and the # number shown in the row.
            string sPrompt = string.Format("Remove the {0} at row {1}?", sCtVt, iNum);

            // On OK the transformer is removed and true is returned. On Cancel nothing changes,
            // and the false result suppresses notification.
            if (MessageBox.Show(this, sPrompt, "Remove Instrument Transformer", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK) {
                var oModel = (PowerSystemModelBase)TransientPowerModelTest.PowerModelInput;
                switch (eCtVt) {
                    case ECtVt.Ct:
                        oModel.CTs.Remove((PowerModelCT)oTransformer);
                        break;
                    case ECtVt.Vt:
                        oModel.VTs.Remove((PowerModelVT)oTransformer);
                        break;
                    case ECtVt.CCVt:
                        oModel.CVTs.Remove((PowerModelCVT)oTransformer);
                        break;
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Creates the "Add" menu
        /// </summary>
        private void BuildMenuAddCtVt() {
            // build a context menu
            ParentBarItem popRootMenu = MenuHelper.CreateParentItem(string.Empty);

            // add CT menu
            ParentBarItem popCtMenu = MenuHelper.CreateParentItem(ETA.Localizer.EnumString(typeof(EAddItemCtVt), EAddItemCtVt.Ct), ECtVt.Ct);
            // Each submenu is tagged with its ECtVt and has no items until BeforePopup fills it
            // when the submenu opens.
            popCtMenu.BeforePopup += eventHandler_menuItem_BeforePopup;
            MenuHelper.AddItem(popRootMenu, popCtMenu);

            // add VT menu
            ParentBarItem popVtMenu = MenuHelper.CreateParentItem(ETA.Localizer.EnumString(typeof(EAddItemCtVt), EAddItemCtVt.Vt), ECtVt.Vt);
            popVtMenu.BeforePopup += eventHandler_menuItem_BeforePopup;
            MenuHelper.AddItem(popRootMenu, popVtMenu);

            // add CVT menu
            ParentBarItem popPtMenu = MenuHelper.CreateParentItem(ETA.Localizer.EnumString(typeof(EAddItemCtVt), EAddItemCtVt.CCVt), ECtVt.CCVt);
            popPtMenu.BeforePopup += eventHandler_menuItem_BeforePopup;
            MenuHelper.AddItem(popRootMenu, popPtMenu);

            // create the menu
            m_oMenuAddCtVt = new PopupMenu();
            m_oMenuAddCtVt.ParentBarItem = popRootMenu;
        }

        /// <summary>
        /// A submenu is enabled only when its type has more measurement points than existing
        /// transformers. For example, 4 points and 4 CTs gives 0, so the CT item is disabled. A
        /// model without VTs gives a count of 0, so the VT item is also disabled.
        /// </summary>
        private void EnableCtVtMenuItems(PowerSystemModelBase oModel) {
            if (oModel == null) {
                return;
            }

            foreach (BarItem bitem in m_oMenuAddCtVt.ParentBarItem.Items) {
                var eTransformerType = (ECtVt)bitem.Tag;

                var count = GetMeasurementPoints(eTransformerType).Count;

                switch (eTransformerType) {
                    case ECtVt.Ct:
                        bitem.Enabled = (count - oModel.CTs.Count) > 0;
                        break;
                    case ECtVt.Vt:
                        bitem.Enabled = (count - oModel.VTs.Count) > 0;
                        break;
                    case ECtVt.CCVt:
                        bitem.Enabled = (count - oModel.CVTs.Count) > 0;
                        break;
                }
            }
        }

        private void BuildMenuLinearNon() {
            // build a context menu
            ParentBarItem popUtilityMenu = MenuHelper.CreateParentItem(string.Empty);

            // One handler serves both items, which are told apart by the enum value each item
            // carries as its tag.
            EventHandler EH = new EventHandler(MenuLinearNon_ItemClick);

            MenuHelper.AddItem<ECtVtModel>(popUtilityMenu, EH, ETA.Localizer, ECtVtModel.Linear);
            MenuHelper.AddItem<ECtVtModel>(popUtilityMenu, EH, ETA.Localizer, ECtVtModel.Nonlinear);

            m_oMenuLinearNon = new PopupMenu();
            m_oMenuLinearNon.ParentBarItem = popUtilityMenu;
        }

        /// <summary>
        /// The model is not null-checked here. ResyncGridToModel returns early on a null model, and
        /// BeforePopup calls this only for points from GetMeasurementPoints, which is empty for a
        /// null model.
        /// </summary>
        private IEnumerable<PowerModelInstrumentTransformer> GetInstrumentTransformers(ECtVt eTransformerType) {
            var oModel = (PowerSystemModelBase)TransientPowerModelTest.PowerModelInput;

            switch (eTransformerType) {
                case ECtVt.Ct:
                    return oModel.CTs;
                case ECtVt.Vt:
                    return oModel.VTs;
                case ECtVt.CCVt:
                    return oModel.CVTs;
                default:
                    // Only the three ECtVt values are mapped, so any other value throws.
                    throw new ArgumentOutOfRangeException("eTransformerType");
            }
        }

        /// <summary>
        /// A linear scan over the transformers of one type, used to hide locations that are already
        /// occupied.
        /// </summary>
        private bool IsInstrumentTransformerAtLocation(ECtVt eType, EMeasurementPoint eLocation) {
            foreach (var transformer in GetInstrumentTransformers(eType)) {
                if (transformer.Location == eLocation) {
                    return true;
                }
            }

            return false;
        }

        private void DoLayout() {
            // The control is sized 20 pixels wider and taller than the grid's exact size, which
            // leaves room for the grid's 1,1 offset set in InitializeGrid.
            Size = new Size(GridExactSize.Width + 20, GridExactSize.Height + 20);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: 12 columns with covered header ranges and disabled scrollbars. Its row
        /// count of 5 is replaced by ResyncGridToModel, and its ForceGridToExactSize = false is
        /// later overridden to true by InitializeGrid.
        /// </summary>
        private void InitializeComponent() {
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
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle12 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle13 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle14 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle15 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle16 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle17 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            this.grid1 = new Obsaro.UI.Grid.BoundGrid();
            ((System.ComponentModel.ISupportInitialize)(this.grid1)).BeginInit();
            this.SuspendLayout();
            // 
            // grid1
            // 
            this.grid1.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.ClickOnCell | Syncfusion.Windows.Forms.Grid.GridCellActivateAction.PositionCaret;
            this.grid1.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.SendWithoutNotification;
            this.grid1.ColCount = 12;
            this.grid1.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 25),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 25),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 23),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 47),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(4, 61),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(5, 82),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(6, 56),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(7, 55),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(8, 60),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(9, 60),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(10, 83),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(11, 25),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(12, 25)});
            this.grid1.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 8, 2, 9),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 10, 3, 11),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 2, 3, 2),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 3, 3, 3),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 5, 3, 5),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 6, 3, 6),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 4, 3, 4),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 7, 3, 7),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 2, 1, 11)});
            this.grid1.DefaultColWidth = 100;
            this.grid1.DefaultRowHeight = 23;
            this.grid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid1.ForceGridToExactSize = false;
            this.grid1.ForceVerticalFitToParent = false;
            this.grid1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.grid1.HighlightFrozenLine = false;
            this.grid1.HMargin = 10;
            this.grid1.HorizontalThumbTrack = true;
            this.grid1.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.grid1.HScrollPixel = true;
            this.grid1.Location = new System.Drawing.Point(0, 0);
            this.grid1.MaxRows = -1;
            this.grid1.Name = "grid1";
            gridRangeStyle1.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(1);
            gridRangeStyle1.StyleInfo.BaseStyle = "InvisibleEnabled";
            gridRangeStyle2.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cols(11, 12);
            gridRangeStyle2.StyleInfo.BaseStyle = "InvisibleEnabled";
            gridRangeStyle3.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 1, 2, 1);
            gridRangeStyle3.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle4.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 2);
            gridRangeStyle4.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle4.StyleInfo.Text = "$Instrument Transformers";
            gridRangeStyle5.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 12, 3, 12);
            gridRangeStyle5.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle6.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 2);
            gridRangeStyle6.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle6.StyleInfo.Text = "#";
            gridRangeStyle7.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 3);
            gridRangeStyle7.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle7.StyleInfo.Text = "$CT or VT";
            gridRangeStyle8.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 4);
            gridRangeStyle8.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle8.StyleInfo.Text = "$Location";
            gridRangeStyle9.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 5);
            gridRangeStyle9.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle9.StyleInfo.Text = "$Label";
            gridRangeStyle10.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 6);
            gridRangeStyle10.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle10.StyleInfo.Text = "$Enabled";
            gridRangeStyle11.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 7);
            gridRangeStyle11.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle11.StyleInfo.Text = "$Show in Preview";
            gridRangeStyle12.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 8);
            gridRangeStyle12.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle12.StyleInfo.Text = "$Ratio";
            gridRangeStyle13.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 9);
            gridRangeStyle13.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle14.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 10);
            gridRangeStyle14.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle14.StyleInfo.Text = "$Model Type";
            gridRangeStyle15.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 11);
            gridRangeStyle15.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle16.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 8);
            gridRangeStyle16.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle16.StyleInfo.Text = "$Primary";
            gridRangeStyle17.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 9);
            gridRangeStyle17.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle17.StyleInfo.Text = "$Secondary";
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
            gridRangeStyle11,
            gridRangeStyle12,
            gridRangeStyle13,
            gridRangeStyle14,
            gridRangeStyle15,
            gridRangeStyle16,
            gridRangeStyle17});
            this.grid1.ResizeColsBehavior = Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeSingle | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.InsideGrid | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.OutlineHeaders | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.OutlineBounds | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.AllowDragOutside;
            this.grid1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.grid1.RowCount = 5;
            this.grid1.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 25)});
            this.grid1.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.SerializeAsRangeStylesIntoCode;
            this.grid1.Size = new System.Drawing.Size(942, 213);
            this.grid1.SizingParent = this;
            this.grid1.SmartSizeBox = false;
            this.grid1.TabIndex = 0;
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
            // InstrumentTransformerControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.grid1);
            this.Name = "InstrumentTransformerControl";
            this.Size = new System.Drawing.Size(942, 213);
            ((System.ComponentModel.ISupportInitialize)(this.grid1)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
