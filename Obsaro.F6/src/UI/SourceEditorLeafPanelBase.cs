/*
 * Builds the Syncfusion popup menus through which a source-editing panel renames, inserts,
 * removes, moves, combines and re-ranges the sources of a test and its instrument configuration.
 * The menus are filled from the current test's configuration and the dispatcher's SV source sets.
 * BeforePopup handlers then show, hide, enable or disable items by fixed positions, so the build
 * code and the adjust code must keep the same item layout. Clicks go first to the SV source
 * handlers, then to the conventional ones; anything else is a rename, which swaps names and pins
 * with any configuration that already holds the new name and is recorded as an undoable action.
 * m_oTest and m_oInstrumentConfig are shared by all of this and must be set, through AdjustTest or
 * BuildGridSourceMenu, before menus are built or adjusted.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Tools.XPMenus;
using XPMenus = Syncfusion.Windows.Forms.Tools.XPMenus;
using Obsaro.F6.Model;
using Obsaro.F6.LocalizedStrings;

using Obsaro.Util;
using Obsaro.UI.Grid;

namespace Obsaro.F6.UI
{
    /// <summary>
    /// Derived panels supply SourcesGrid and GridRow1stSource; the menu fields below hold items of
    /// the most recently built menus, and the adjust methods change those items in place.
    /// </summary>
    public class SourceEditorLeafPanelBase : F6LeafPanelBase
    {
        #region Enumerations (3)

        /// <summary>
        /// Tags of menu items that ReconfigureSource acts on; the numbered Grow and Uncombine
        /// variants repeat the single step once or twice at the same pin.
        /// </summary>
        public enum EMenuAction
        {
            MoveUp,
            MoveDn,
            AddV,
            AddI,
            Remove,
            RemoveFromGrid,
            Grow1,
            Grow2,
            /// <summary>
            /// Removes the configuration just past this source's span, then combines once.
            /// </summary>
            Merge1,
            /// <summary>
            /// Removes the configurations at the next two pins, then combines twice.
            /// </summary>
            Merge2,
            Uncombine1,
            Uncombine2
        } ;

        /// <summary>
        /// Undo entry for a rename made from the grid menu; it keeps the source, its row index and
        /// the clicked menu item so the rename can be replayed through RenameConventionalSource.
        /// </summary>
        public class ConventionalRenameSwapAction : BeforeAfterAction<string>
        {
            #region Fields (4)

            private SourceEditorLeafPanelBase m_oPanel;
            private Syncfusion.Windows.Forms.Tools.XPMenus.BarItem m_oMenuItem;
            /// <summary>
            /// Index of the source in the test, used with GridRow1stSource to read the name shown
            /// in the grid.
            /// </summary>
            private int m_ixSrc;
            private Source m_oSource;

            #endregion Fields

            #region Constructors (1)

            internal ConventionalRenameSwapAction(string sBefore, string sAfter, Source oSource,
                Syncfusion.Windows.Forms.Tools.XPMenus.BarItem oMenuItem, int ixSrc,
                SourceEditorLeafPanelBase oPanel) : base(sBefore, sAfter)
            {
                m_oPanel = oPanel;
                m_oSource = oSource;
                m_oMenuItem = oMenuItem;
                m_ixSrc = ixSrc;
            }

            #endregion Constructors

            #region Properties (1)

            public override string Description
            {
                get { return LocalizedStrings.SR.SourceEdPnl_NameChg; }
            }

            /// <summary>
            /// Ignores both arguments: it hands back the value held before and takes the new
            /// current value from the name the grid now shows in the source's row, so the stored
            /// name follows the grid after each replay.
            /// </summary>
            protected override string SwapValue(string sProperty, string sValue)
            {
                var sReturn = m_oCurrentValue;
                m_oCurrentValue = m_oPanel.GetCurrentName(m_ixSrc);
                return sReturn;
            }
#endregion Properties 
            #region Methods (1)

            /// <summary>
            /// Passes the action to the target
            /// </summary>
            /// <param name="eAction"></param>
            public override void Act(EUndoRedoAction eAction)
            {
                // On undo and redo the rename is replayed through the panel using the saved name
                // (the old name on undo, the new one on redo); the base class then swaps the values.
                if (eAction != EUndoRedoAction.Initial)
                {
                    // The saved name is passed as the new name, so the rename is driven by the name
                    // and not by the text of the menu entry that was clicked.
                    m_oPanel.RenameConventionalSource(m_oSource, m_oMenuItem, m_oSavedValue);
                }
                base.Act(eAction);
            }
            #endregion Methods 

           
        }

        /// <summary>
        /// The tag of a source-list menu item (BuildGridListSourceMenu) that inserts, removes or
        /// swaps sources: the tag and ID the grid menu gave the item.
        /// </summary>
        public class MenuPinAction
        {
            internal MenuPinAction(object oTag, string sID)
            {
                Tag = oTag;
                ID = sID;
            }

            public object Tag { get; private set; }

            public string ID { get; private set; }

            /// <summary>
            /// The menu adjusters compare the SV items by their tag's text.
            /// </summary>
            public override string ToString()
            {
                return Tag.ToString();
            }
        }

        #endregion Enumerations

        #region Fields (77)

        /// <summary>
        /// Tag of the T/I toggle item; IsToggle tests for it and HandOverMenuItems leaves it
        /// unwrapped.
        /// </summary>
        private const string TOGGLE_FLAG = "TOGGLE";
        /// <summary>
        /// INS, CHG and APPEND are both the operation flags passed to the menu builders and the IDs
        /// given to the SV items; HandleSVSourceMenuItem switches on that ID.
        /// </summary>
        protected const string INSERT_FLAG = "INS";
        protected const string CHANGE_FLAG = "CHG";
        protected const string APPEND_FLAG = "APPEND";
        /// <summary>
        /// Compared with the text after the ':' in the IDs of the three whole-set items, e.g. an ID
        /// of INS:ALLSVV selects the set's voltages only.
        /// </summary>
        protected const string ALLSV_FLAG = "ALLSV";
        protected const string ALLSVI_FLAG = "ALLSVI";
        protected const string ALLSVV_FLAG = "ALLSVV";
        /// <summary>
        /// Tags of the two bulk remove items at the end of the insert/remove submenu.
        /// </summary>
        protected const string REMOVE_SV = "REMOVESV";
        protected const string REMOVE_CONV = "REMOVECN";
        /// <summary>
        /// Tag of the SV setup item in the append menu.
        /// </summary>
        protected const string NAV_SV_SETUP = "NavigateSvSetup";

        /// <summary>
        /// Move items of the last grid menu built; the adjust methods enable them from the selected
        /// source's index.
        /// </summary>
        private XPMenus.BarItem m_oMenuMoveUp;
        private XPMenus.BarItem m_oMenuMoveDn;


        /// <summary>
        /// Toggle T versus I name for the current model object
        /// </summary>
        private XPMenus.BarItem m_oToggleTI;

        /// <summary>
        /// Bulk remove items inside the insert/remove submenu, enabled in AdjustGridMenuItems.
        /// </summary>
        private XPMenus.BarItem m_oRemoveSVSources, m_oRemoveConvSources;
        /// <summary>
        /// Insert/remove submenu of the grid menu: one item per source configuration first, then
        /// one submenu per SV set, then the two remove items; the adjust code indexes it in that
        /// order.
        /// </summary>
        private XPMenus.ParentBarItem m_oSubMenuAddRemove;
        /// <summary>
        /// Append submenu of the append menu, laid out like the insert/remove submenu but without
        /// the remove items.
        /// </summary>
        private XPMenus.ParentBarItem m_oSubMenuAppendSource;
        /// <summary>
        /// Popup menu for the grid
        /// </summary>
        protected XPMenus.PopupMenu m_oGridSourcesMenu;
        /// <summary>
        /// Popup built by BuildAppendSourceMenu; while it opens the grid menu's tag is cleared so
        /// that clicks append at the end.
        /// </summary>
        protected XPMenus.PopupMenu m_oAppendSourceMenu;

        /// <summary>
        /// Configuration of the current test, whose source configurations and capabilities fill and
        /// gate the menus.
        /// </summary>
        protected InstrumentConfiguration m_oInstrumentConfig;

        #endregion Fields

        #region Properties (4)

        /// <summary>
        /// When set, the naming menu only offers names of the source's own kind: a voltage source
        /// keeps voltage names and a current source keeps current names.
        /// </summary>
        public bool FixedConfiguration { get; set; }

        /// <summary>
        /// Grid showing the sources; panels that use the grid menus, renames or range clicks must
        /// override it, as the base getter throws.
        /// </summary>
        protected virtual BoundGrid SourcesGrid
        {
            get { throw new NotImplementedException(); }
        }

        /// <summary>
        /// Grid row holding the first source; source i is in row GridRow1stSource + i, with its
        /// name in column 1.
        /// </summary>
        protected virtual int GridRow1stSource
        {
            get { throw new NotImplementedException(); }
        }

#endregion Properties 
        #region Methods (42)

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // SourceEditorLeafPanelBase
            // 
            this.Name = "SourceEditorLeafPanelBase";
            this.ResumeLayout(false);

        }

        protected virtual void NavigateSVConfig()
        {
        }

        /// <summary>
        /// Clears the undo and redo stacks only when the test changes, since recorded actions hold
        /// sources and row indices of the previous test; the configuration is reloaded from the
        /// test in every case.
        /// </summary>
        protected void AdjustTest(TestBase oTest)
        {
            if (m_oTest != oTest)
            {
                ResetActionStacks();
            }
            m_oTest = oTest;
            m_oInstrumentConfig = oTest.Configuration;
        }

        /// <summary>
        /// Faceplate popup with thirteen items at fixed positions: the four naming items, then
        /// Remove, Add voltage and Add current, then six items titled &lt;...&gt; for Grow, Merge
        /// and Uncombine. The nine items after the naming items are tagged with an EMenuAction.
        /// </summary>
        protected XPMenus.PopupMenu BuildFaceplateSourceMenu(EventHandler evtItemClick)
        {
            var oMenu = BuildBasicMenuNamingItems(evtItemClick);

            oMenu.Items.Add(MenuHelper.CreateItem(LocalizedStrings.SR.MenuItemRemoveSource,
                evtItemClick, EMenuAction.Remove));
            oMenu.Items.Add(MenuHelper.CreateItem(LocalizedStrings.SR.MenuItemAddVoltageSourceHere,
                evtItemClick, EMenuAction.AddV));
            oMenu.Items.Add(MenuHelper.CreateItem(LocalizedStrings.SR.MenuItemAddCurrentSourceHere,
                evtItemClick, EMenuAction.AddI));
            oMenu.Items.Add(MenuHelper.CreateItem("<...>", evtItemClick, EMenuAction.Grow1));
            oMenu.Items.Add(MenuHelper.CreateItem("<...>", evtItemClick, EMenuAction.Grow2));
            oMenu.Items.Add(MenuHelper.CreateItem("<...>", evtItemClick, EMenuAction.Merge1));
            oMenu.Items.Add(MenuHelper.CreateItem("<...>", evtItemClick, EMenuAction.Merge2));
            oMenu.Items.Add(MenuHelper.CreateItem("<...>", evtItemClick, EMenuAction.Uncombine1));
            oMenu.Items.Add(MenuHelper.CreateItem("<...>", evtItemClick, EMenuAction.Uncombine2));

            // Separators are placed by item index, so adding or removing an item above them shifts
            // where they fall.
            oMenu.SeparatorIndices.Add(1);
            oMenu.SeparatorIndices.Add(4);
            oMenu.SeparatorIndices.Add(5);
            oMenu.SeparatorIndices.Add(7);

            return new XPMenus.PopupMenu {ParentBarItem = oMenu};
        }

        /// <summary>
        /// Build the menu for the grid based on the currently available sources
        /// </summary>
        public void BuildGridSourceMenu()
        {
            // The panels set m_oTest themselves before asking for the menu; its sources are those
            // of that test's instrument configuration.
            m_oInstrumentConfig = m_oTest.Configuration;
            // Items 0 to 3 are the Voltage, Current and Transient name submenus and the T/I
            // toggle.
            var oMenu = BuildBasicMenuNamingItems(GridMenuItem_Click);

            // SV choices
            BuildSVCascadeMenu(oMenu, CHANGE_FLAG);

            oMenu.SeparatorIndices.Add(oMenu.Items.Count);    // Un-modifiable Test sources or SV

            // With N SV sets, the change submenus take indices 4 to 3+N, so the moves land at 4+N
            // and 5+N and the insert/remove submenu at 6+N.
            m_oMenuMoveUp = MenuHelper.CreateItem(LocalizedStrings.SR.MenuItemMoveUp, GridMenuItem_Click,
                EMenuAction.MoveUp);
            oMenu.Items.Add(m_oMenuMoveUp);
            m_oMenuMoveDn = MenuHelper.CreateItem(LocalizedStrings.SR.MenuItemMoveDn, GridMenuItem_Click,
                EMenuAction.MoveDn);
            oMenu.Items.Add(m_oMenuMoveDn);

            m_oSubMenuAddRemove = MenuHelper.CreateParentItem(LocalizedStrings.SR.MenuItemInsertRemoveSource);
            MenuHelper.AddItem(oMenu, m_oSubMenuAddRemove);
            // Conventional insert items come first so AdjustConfigItems can use item i for
            // configuration i, and the SV submenus start at the configuration count.
            BuildUnusedSourceMenu(m_oSubMenuAddRemove, INSERT_FLAG);
            BuildSVCascadeMenu(m_oSubMenuAddRemove, INSERT_FLAG);

            m_oRemoveSVSources = MenuHelper.CreateItem(LocalizedStrings.SR.MenuItemRemoveSV, GridMenuItem_Click,
                REMOVE_SV);
            m_oRemoveConvSources = MenuHelper.CreateItem(LocalizedStrings.SR.MenuItemRemoveConv,
                GridMenuItem_Click, REMOVE_CONV);

            m_oSubMenuAddRemove.Items.Add(m_oRemoveSVSources);
            m_oSubMenuAddRemove.Items.Add(m_oRemoveConvSources);
            // Separates the per-configuration items from the SV submenus.
            m_oSubMenuAddRemove.SeparatorIndices.Add(m_oInstrumentConfig.SourceConfigurations.Count);

            oMenu.SeparatorIndices.Add(1);
            oMenu.SeparatorIndices.Add(4);
            // For N SV sets, separators fall at 1, 4, 4+N and 6+N; the layout follows SVSourceSets
            // at build time, while the adjust methods index it by the current count.
            oMenu.SeparatorIndices.Add(4 + F6Dispatcher.SVSourceSets.Count);
            oMenu.SeparatorIndices.Add(oMenu.Items.Count - 1); // Separator before Insert/Remove submenu

            m_oGridSourcesMenu = new XPMenus.PopupMenu();
            m_oGridSourcesMenu.ParentBarItem = oMenu;
            // Before each showing, the handler tags the menu with the source under the current
            // cell and adjusts the items.
            m_oGridSourcesMenu.BeforePopup += GridMenu_BeforePopup;
        }

        /// <summary>
        /// Build the Insert & Append Source menu
        /// </summary>
        protected void BuildAppendSourceMenu()
        {
            // The root holds the append submenu at index 0 and the SV setup item at index 1.
            var oMenu = new XPMenus.ParentBarItem();

            m_oSubMenuAppendSource = MenuHelper.CreateParentItem(LocalizedStrings.SR.MenuItemAppendSource);
            MenuHelper.AddItem(oMenu, m_oSubMenuAppendSource);
            MenuHelper.AddItem(oMenu, LocalizedStrings.SR.MenuItemConfigSV, GridMenuItem_Click, NAV_SV_SETUP);
            // Configuration items come first, then SV submenus with whole-set items, matching the
            // offsets used in AdjustSVSubmenusInAppendMenu.
            BuildUnusedSourceMenu(m_oSubMenuAppendSource, APPEND_FLAG);
            BuildSVCascadeMenu(m_oSubMenuAppendSource, APPEND_FLAG);
            m_oAppendSourceMenu = new XPMenus.PopupMenu();
            m_oAppendSourceMenu.ParentBarItem = oMenu;
            m_oAppendSourceMenu.BeforePopup += GridAppendSourceMenu_BeforePopup;
        }

        /// <summary>
        /// Range label for a source's selected range, using its transient and low-level flags.
        /// </summary>
        protected string BuildSourceRangeString(Source oSrc, bool bShort)
        {
            return BuildSourceRangeString(oSrc.Config, oSrc.Config.SelectedRange, oSrc.IsTransientCurrentSource,
                oSrc.IsLowLevelCurrent(m_oInstrumentConfig), oSrc.IsVoltageSource, bShort);
        }

        /// <summary>
        /// Long form stored in each range item's info; derived panels can override the text.
        /// </summary>
        protected virtual string BuildSourceRangeDescription(SourceConfig oCfg, int i, bool bTransientCurrent,
            bool bConvertible, bool bVoltage)
        {
            return BuildSourceRangeString(oCfg, i, bTransientCurrent, bConvertible, bVoltage, false);
        }

        /// <summary>
        /// A negative index means automatic ranging. Otherwise the text is the standard range and
        /// unit, with the standard rating in the long form; for transient current the transient
        /// range at the same index is appended. For example, a standard range of 10 and a transient
        /// range of 20 on a current source give 10A/20A (T) in short form.
        /// </summary>
        protected string BuildSourceRangeString(SourceConfig oCfg, int i, bool bTransientCurrent, bool bLowRangeCurrent,
            bool bVoltage, bool bShort)
        {
            if (i < 0)
            {
                return SR.Sources_Auto;
            }
            var sUnit = bVoltage ? "V" : "A";
            string s;
            s = bShort
                ? string.Format("{0}{1}", oCfg.StdRanges[i], sUnit)
                : string.Format("{0}{1} ({2})", oCfg.StdRanges[i], sUnit, oCfg.StandardRating);
            if (bTransientCurrent)
            {
                if (bShort)
                {
                    s += string.Format("/{0}{1} (T)", oCfg.TransRanges[i], sUnit);
                }
                else
                {
                    s += string.Format(" / {0}{1} ({2}), {3}", oCfg.TransRanges[i], sUnit, oCfg.TransientRating,
                        SR.Sources_Transient);
                }
            }
            return s;
        }

        /// <param name="bAllowAuto">true to allow Auto as an option</param>
        protected XPMenus.PopupMenu BuildSourceRangesMenu(int ixSource, EventHandler evtSourceRangesMenuClick,
            bool bAllowAuto)
        {
            // The root is tagged with the source's configuration; each item carries a
            // SourceConfigInfo of source index, range index (-1 for Auto), transient flag and
            // description, which sourceRangesMenu_Click reads.
            var oCfg = m_oTest.Sources[ixSource].Config;
            var oMenu = new XPMenus.ParentBarItem {Tag = oCfg};
            if (bAllowAuto)
            {
                oMenu.Items.Add(MenuHelper.CreateItem(SR.Sources_Auto, evtSourceRangesMenuClick,
                    new SourceConfigInfo(ixSource, -1, false, SR.Sources_Auto)));
            }
            var bLowRangeCurrent = m_oTest.Sources[ixSource].IsLowLevelCurrent(m_oInstrumentConfig);
            // Voltage sources get a flat list of standard ranges; current and transient sources
            // get Standard and Transient submenus over the same range indices; any other type gets
            // only the Auto item, if allowed.
            if (oCfg.SourceType == ESource.Voltage)
            {
                for (var i = 0; i < oCfg.StdRanges.Length; i++)
                {
                    oMenu.Items.Add(
                        MenuHelper.CreateItem(BuildSourceRangeString(oCfg, i, false, false, true, false),
                            evtSourceRangesMenuClick,
                            new SourceConfigInfo(ixSource, i, false,
                                BuildSourceRangeDescription(oCfg, i, false, false, true))));
                }
            }
            else if (oCfg.SourceType == ESource.Current || oCfg.SourceType == ESource.Transient)
            {
                var oMenuStd = new XPMenus.ParentBarItem(
                    string.Format("{0} {1} ({2})", SR.Sources_Standard, SR.Sources_Ranges, oCfg.StandardRating));
                var oMenuTrans = new XPMenus.ParentBarItem(string.Format("{0} {1} ({2})", SR.Sources_Transient,
                    SR.Sources_Ranges, oCfg.TransientRating));
                for (var i = 0; i < oCfg.StdRanges.Length; i++)
                {
                    oMenuStd.Items.Add(MenuHelper.CreateItem(
                        BuildSourceRangeString(oCfg, i, false, bLowRangeCurrent, false, false),
                        evtSourceRangesMenuClick,
                        new SourceConfigInfo(ixSource, i, false,
                            BuildSourceRangeDescription(oCfg, i, false, bLowRangeCurrent, false))));
                    // Same index as the standard item but with the transient flag set, so picking
                    // it can also switch the source's transient state.
                    oMenuTrans.Items.Add(MenuHelper.CreateItem(
                        BuildSourceRangeString(oCfg, i, true, bLowRangeCurrent, false, false),
                        evtSourceRangesMenuClick,
                        new SourceConfigInfo(ixSource, i, true,
                            BuildSourceRangeDescription(oCfg, i, true, bLowRangeCurrent, false))));
                }
                oMenu.Items.Add(oMenuStd);
                oMenu.Items.Add(oMenuTrans);
            }
            return new XPMenus.PopupMenu {ParentBarItem = oMenu};
        }


        /// <summary>
        /// Standalone popup with only the two move items, tagged MoveUp and MoveDn.
        /// </summary>
        protected XPMenus.PopupMenu BuildMenuMoveSrcUpDown(EventHandler evtItemClick)
        {
            var oMenu = MenuHelper.CreateParentItem(string.Empty);
            oMenu.Items.Add(MenuHelper.CreateItem(LocalizedStrings.SR.MenuItemMoveUp, evtItemClick,
                EMenuAction.MoveUp));
            oMenu.Items.Add(MenuHelper.CreateItem(LocalizedStrings.SR.MenuItemMoveDn, evtItemClick,
                EMenuAction.MoveDn));
            return new XPMenus.PopupMenu {ParentBarItem = oMenu};
        }


        /// <summary>
        /// Adds one item per configuration of the instrument, in list order, tagged with the
        /// SourceConfig so that HandleConventionalSourceMenuItem inserts a source for it; the label
        /// says Insert only for the INS flag and Append otherwise.
        /// </summary>
        private void BuildUnusedSourceMenu(XPMenus.ParentBarItem oParent, string sOperationFlag)
        {
            var sParentChoice = sOperationFlag == INSERT_FLAG
                ? LocalizedStrings.SR.MenuItemOpInsert
                : LocalizedStrings.SR.MenuItemOpAppend;

            foreach (var oCfg in m_oInstrumentConfig.SourceConfigurations)
            {
                oParent.Items.Add(MenuHelper.CreateItem(sParentChoice + " " + oCfg.ChannelID, GridMenuItem_Click, oCfg));
            }
        }

        /// <summary>
        /// One submenu per SV source set, tagged with the set. For CHG the title is just the set
        /// name, e.g. Label (_Suffix), and no whole-set items are added; INS and APPEND both add
        /// them.
        /// </summary>
        private void BuildSVCascadeMenu(XPMenus.ParentBarItem oParent, string sOperationFlag)
        {
            var sParentChoice = sOperationFlag == INSERT_FLAG
                ? LocalizedStrings.SR.MenuItemOpInsert
                : LocalizedStrings.SR.MenuItemOpAppend;
            // True for INS and APPEND; only the change menu swaps one SV source for another.
            var bIsInsert = sOperationFlag != CHANGE_FLAG;
            foreach (var oCfg in F6Dispatcher.SVSourceSets)
            {
                var sSetName = oCfg.Label + " (_" + oCfg.Suffix + ")";
                XPMenus.ParentBarItem oSubmenu =
                    MenuHelper.CreateParentItem(bIsInsert
                        ? LocalizedStrings.SR.MenuItemAddFromSVSet(sParentChoice, sSetName)
                        : sSetName);
                oSubmenu.Tag = oCfg;

                BuildSubmenuSVSourceNames(oSubmenu, oCfg, GridMenuItem_Click, sOperationFlag, bIsInsert);
                oParent.Items.Add(oSubmenu);
            }
        }

        /// <summary>
        /// Insert mode puts three whole-set items first, tagged with the set and with IDs such as
        /// APPEND:ALLSVI; then comes one item per source in the set, tagged with its SVSourceInfo
        /// and with the bare flag as ID. The adjusters expect eight source items, shifted by three
        /// when the whole-set items exist.
        /// </summary>
        private void BuildSubmenuSVSourceNames(XPMenus.ParentBarItem oParent, SVSourceSet oCfg,
            EventHandler evtAddSVMenuClick, string sOperationFlag, bool bIsInsert)
        {
            if (bIsInsert)
            {
                MenuHelper.AddItem(oParent, LocalizedStrings.SR.MenuItemAllSV, evtAddSVMenuClick, oCfg);
                oParent.Items[oParent.Items.Count - 1].ID = sOperationFlag + ":ALLSV";
                MenuHelper.AddItem(oParent, LocalizedStrings.SR.MenuItemAllSVVoltage, evtAddSVMenuClick, oCfg);
                oParent.Items[oParent.Items.Count - 1].ID = sOperationFlag + ":ALLSVV";
                MenuHelper.AddItem(oParent, LocalizedStrings.SR.MenuItemAllSVCurrent, evtAddSVMenuClick, oCfg);
                oParent.Items[oParent.Items.Count - 1].ID = sOperationFlag + ":ALLSVI";
            }
            foreach (var oInfo in oCfg.SourceInfos)
            {
                MenuHelper.AddItem(oParent, oInfo.ToString(), evtAddSVMenuClick, oInfo);
                oParent.Items[oParent.Items.Count - 1].ID = sOperationFlag;
            }
        }

        /// <summary>
        /// Configure the menu to reflect the hardware status
        /// </summary>
        /// <param name="oMenu"></param>
        /// <param name="oSource"></param>
        /// <param name="evtClick"></param>
        protected void AdjustRecordOnlyGridMenuItems(XPMenus.PopupMenu oMenu, Source oSource, EventHandler evtClick)
        {
            // The moves are enabled except at the ends of the source list.
            var ixSource = oSource.Index;

            m_oMenuMoveUp.Enabled = (ixSource > 0);
            m_oMenuMoveDn.Enabled = (ixSource < m_oTest.Sources.Count - 1);

            var bSVSource = oSource is SVSource;
            // For an SV source every item from index 4 on is shown and the naming items are
            // hidden; for a conventional source it is the reverse.
            for (var i = 0; i < 4; i++)
            {
                oMenu.ParentBarItem.Items[i].Visible = !bSVSource;
            }
            for (var i = 4; i < oMenu.ParentBarItem.Items.Count; i++)
            {
                oMenu.ParentBarItem.Items[i].Visible = bSVSource;
            }

            m_oSubMenuAddRemove.Visible = false;

            // The toggle needs a name of at least two characters, as ChangeSourceName replaces the
            // first one and keeps the rest.
            var bChecked = m_oTest.Sources[ixSource].ChannelID != null &&
                           !(m_oTest.Sources[ixSource].ChannelID.Length < 2);
            // m_oToggleTI is the toggle of whichever menu BuildBasicMenuNamingItems built last.
            m_oToggleTI.Enabled = bChecked;
        }


        /// <summary>
        /// Configure the menu to reflect the hardware status
        /// </summary>
        /// <param name="oMenu"></param>
        /// <param name="oSource"></param>
        /// <param name="evtClick"></param>
        protected void AdjustGridMenuItems(XPMenus.PopupMenu oMenu, Source oSource, EventHandler evtClick)
        {
            SourceConfigCap oCap = null;
            var ixSource = oSource.Index;

            m_oMenuMoveUp.Enabled = (ixSource > 0);
            m_oMenuMoveDn.Enabled = (ixSource < m_oTest.Sources.Count - 1);

            // The naming items are for conventional sources; the change submenus of the SV sets
            // are shown only for SV sources.
            var bSVSource = oSource.IsSVSource;
            for (var i = 0; i < 4; i++)
            {
                oMenu.ParentBarItem.Items[i].Visible = !bSVSource;
            }
            for (var i = 0; i < F6Dispatcher.SVSourceSets.Count; i++)
            {
                oMenu.ParentBarItem.Items[i + 4].Visible = bSVSource;
            }
            if (!bSVSource)
            {
                var oCfg = oSource.Config;
                // Capabilities are looked up by the configuration's terminal position to gate the
                // voltage and current naming choices.
                oCap = m_oInstrumentConfig.SourceConfigCaps[oCfg.TerminalPosition];

                ConfigureSourceNamingMenu(oMenu.ParentBarItem, oCfg, oCap);
                CheckSwap(oCfg, oMenu.ParentBarItem);
            }
            // Refreshes the insert items, then the SV submenus in both the grid menu and the
            // insert/remove submenu.
            AdjustConfigItems(m_oSubMenuAddRemove);

            AdjustSVSubmenusInGridMenu(oSource);

            // Removing SV sources needs at least one set in use; removing conventional ones is
            // blocked for a slave configuration.
            m_oRemoveSVSources.Enabled = (SvCfgInUseCount > 0);
            m_oRemoveConvSources.Enabled = !m_oInstrumentConfig.IsSlave;
        }

        private void AdjustSVSubmenusInGridMenu(Source oSelectedSrc)
        {
            // A new SV set may be started while fewer than 2 sets are in use when conventional
            // sources are present, and fewer than 3 otherwise. With conventional sources and 2
            // sets in use this is false, so only the sets already in use stay enabled.
            var bSetupSV = SvCfgInUseCount < (m_oTest.IsConventionalSourcesUsed ? 2 : 3);
            var bIsSV = oSelectedSrc.IsSVSource;
            var oCurSet = oSelectedSrc.IsSVSource ? ((SVSource) oSelectedSrc).SVSourceSet : null;
            var cUsed = new List<string>();
            foreach (var oSrc in m_oTest.Sources)
            {
                if (oSrc.IsSVSource)
                {
                    cUsed.Add(oSrc.ChannelID);
                    if (bIsSV && oSrc != oSelectedSrc && ((SVSource) oSrc).SVSourceSet == oCurSet)
                    {
                        bIsSV = false; // only allow swap with a group if the one being replaced is the only item in that group
                    }
                }
            }

            foreach (var oMenu in new[] {m_oGridSourcesMenu.ParentBarItem, m_oSubMenuAddRemove})
            {
                // SV submenus sit after the four naming items in the grid menu and after the
                // configuration items in the insert/remove submenu.
                var ixFirstSV = oMenu == m_oGridSourcesMenu.ParentBarItem
                    ? 4
                    : m_oInstrumentConfig.SourceConfigurations.Count;

                for (var ixSV = 0; ixSV < F6Dispatcher.SVSourceSets.Count; ixSV++)
                {
                    var oSubMenu = oMenu.Items[ixSV + ixFirstSV] as XPMenus.ParentBarItem;
                    // Control panel steps never show the SV submenus.
                    if (m_oTest is ControlPanelStep)
                    {
                        oSubMenu.Visible = false;
                        continue;
                    }
                    var bEnabled = bSetupSV || IsSvCfgInUse((SVSourceSet) oSubMenu.Tag);

                    if (oMenu != m_oSubMenuAddRemove) // 'Replace' menu invokes a swap, not an addition
                    {
                        // Swapping into any set is allowed when the selected SV source is alone in
                        // its set, as the swap then leaves the number of sets in use no higher
                        // than before.
                        bEnabled |= bIsSV;
                    }
                    oSubMenu.Enabled = bEnabled;

                    // Submenus with more than eight items are the insert kind, with three
                    // whole-set items first; those are enabled only while no source of that set,
                    // none of its voltages, or none of its currents respectively is in the test.
                    var ixShift = (oSubMenu.Items.Count > 8) ? 3 : 0;

                    if (ixShift > 0)
                    {
                        oSubMenu.Items[0].Enabled = !IsSvCfgInUse((SVSourceSet) oSubMenu.Tag);
                        oSubMenu.Items[1].Enabled = !IsSvCfgInUseV((SVSourceSet) oSubMenu.Tag);
                        oSubMenu.Items[2].Enabled = !IsSvCfgInUseI((SVSourceSet) oSubMenu.Tag);
                    }
                    // Each source item is disabled when its tag text matches the channel ID of an
                    // SV source already in the test; MenuPinAction.ToString keeps this comparison
                    // working after the items are handed over.
                    for (var i = 0; i < 8; i++)
                    {
                        var oItem = oSubMenu.Items[i + ixShift];
                        oItem.Enabled = !cUsed.Contains(oItem.Tag.ToString());
                    }
                }
            }
        }

        protected void AdjustAppendGridMenuItems(Source oSource)
        {
            // The append submenu is enabled when any unused configuration item is visible, or when
            // SV sets exist and the test is not a control panel step.
            var bFoundOne = AdjustConfigItems(m_oSubMenuAppendSource);

            AdjustSVSubmenusInAppendMenu(oSource);

            if (!(m_oTest is ControlPanelStep) && F6Dispatcher.SVSourceSets.Count > 0)
            {
                bFoundOne = true;
            }

            m_oSubMenuAppendSource.Enabled = bFoundOne;
        }

        private bool AdjustConfigItems(XPMenus.ParentBarItem oParent)
        {
            var bFoundOne = false;
            // Insert items are hidden for configurations already used by a source and for SV-only
            // tests, and are disabled once three SV sets are in use. Returns whether any item
            // stayed visible.
            var bSetupSV = (SvCfgInUseCount < 3) && !Test.IsSvSourcesOnly;
            for (var i = 0; i < m_oInstrumentConfig.SourceConfigurations.Count; i++)
            {
                var oCfg = m_oInstrumentConfig.SourceConfigurations[i];
                // With no test, every configuration counts as available.
                var bAvail = (m_oTest?.FindSourceByChannelID(oCfg.ChannelID)) == null;
                oParent.Items[i].Visible = bAvail && !Test.IsSvSourcesOnly;
                oParent.Items[i].Enabled = bSetupSV;
                if (oParent.Items[i].Visible)
                {
                    bFoundOne = true;
                }
            }

            return bFoundOne;
        }

        private void AdjustSVSubmenusInAppendMenu(Source oSelectedSrc)
        {
            // Same limit on starting a new set as in the grid menu.
            var bSetupSV = SvCfgInUseCount < (m_oTest.IsConventionalSourcesUsed ? 2 : 3);

            var cUsed = new List<string>();
            foreach (var oSrc in m_oTest.Sources)
            {
                if (oSrc.IsSVSource)
                {
                    cUsed.Add(oSrc.ChannelID);
                }
            }
            for (var ixSV = 0; ixSV < F6Dispatcher.SVSourceSets.Count; ixSV++)
            {
                // SV submenus follow the configuration items; each has the three whole-set items
                // first, so its source items are at indices 3 to 10.
                var oSubMenu =
                    m_oSubMenuAppendSource.Items[ixSV + m_oInstrumentConfig.SourceConfigurations.Count] as
                        XPMenus.ParentBarItem;
                var bIsInValid = m_oTest is ControlPanelStep;
                oSubMenu.Visible = !bIsInValid;
                if (!bIsInValid)
                {
                    // Enabled states are set only for this instrument class; for others the
                    // submenus keep the state they had.
                    if (m_oInstrumentConfig.InstrumentClass == EInstrumentClass.F6150sv)
                    {
                        oSubMenu.Enabled = bSetupSV || IsSvCfgInUse((SVSourceSet) oSubMenu.Tag);

                        oSubMenu.Items[0].Enabled = !IsSvCfgInUse((SVSourceSet) oSubMenu.Tag);
                        oSubMenu.Items[1].Enabled = !IsSvCfgInUseV((SVSourceSet) oSubMenu.Tag);
                        oSubMenu.Items[2].Enabled = !IsSvCfgInUseI((SVSourceSet) oSubMenu.Tag);
                        for (var i = 0; i < 8; i++)
                        {
                            var oItem = oSubMenu.Items[i + 3];
                            oItem.Enabled = !cUsed.Contains(oItem.Tag.ToString());
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Set the enables/disables of the 4 item menu.
        /// </summary>
        /// <param name="oMenu"></param>
        /// <param name="oConfig"></param>
        /// <param name="oSrcCap"></param>
        protected void ConfigureSourceNamingMenu(XPMenus.ParentBarItem oMenu, SourceConfig oConfig,
            SourceConfigCap oSrcCap)
        {
            // Since | binds tighter than &&, the voltage submenu needs voltage capability, a span
            // under 2, and either no fixed configuration or a voltage source. The current and
            // transient submenus need current capability and either no fixed configuration or a
            // non-voltage source; the toggle only applies to non-voltage sources.
            var bIsVoltage = oConfig.SourceType == ESource.Voltage;
            // Voltage assignments
            oMenu.Items[0].Enabled = oSrcCap.CanBeVoltage && oConfig.TerminalSpan < 2 && !FixedConfiguration |
                                     bIsVoltage;
            // 3 current assignments
            oMenu.Items[1].Enabled = oSrcCap.CanBeCurrent && (!FixedConfiguration || !bIsVoltage);
            oMenu.Items[2].Enabled = oSrcCap.CanBeCurrent && (!FixedConfiguration || !bIsVoltage);
            oMenu.Items[3].Enabled = !bIsVoltage;
        }

        /// <summary>
        /// Only the Current and Transient submenus are checked: renaming to a name already held
        /// swaps pins, so a voltage source would move to that name's position.
        /// </summary>
        protected void CheckSwap(SourceConfig oConfig, XPMenus.ParentBarItem oItem)
        {
            var bIsVoltage = oConfig.SourceType == ESource.Voltage;

            CheckVoltageSwap(bIsVoltage, oItem.Items[1]);
            CheckVoltageSwap(bIsVoltage, oItem.Items[2]);
        }

        private void CheckVoltageSwap(bool bIsVoltage, XPMenus.BarItem oItem)
        {
            foreach (XPMenus.BarItem oMySubItem in (oItem as XPMenus.ParentBarItem).Items)
            {
                var bEnable = true;
                if (bIsVoltage)
                {
                    // Menu text loses its & mnemonic markers before the name lookup; names with no
                    // configuration stay enabled.
                    var oCfg = m_oInstrumentConfig.FindSourceConfig(oMySubItem.Text.Replace("&", string.Empty));
                    // And the position associated is able to be a Voltage
                    if (oCfg != null && !m_oInstrumentConfig.SourceConfigCaps[oCfg.TerminalPosition].CanBeVoltage)
                    {
                        bEnable = false;
                    }
                }
                oMySubItem.Enabled = bEnable;
            }
        }

        /// <summary>
        /// Gets a list of sources that are come after the position 
        /// specified. If the position specified is a 2 Pin source, 
        /// the second pin is considered as well.
        /// </summary>
        /// <param name="ixStartingAt">Position</param>
        /// <returns>Sources that come after</returns>
        protected string GetSourcesToMoveAsString(int ixStartingAt)
        {
            // Joins with commas the channel IDs of every configuration whose position
            // PositionAfter reports as after ixStartingAt, e.g. V2, I3, and wraps them in the
            // localized reposition fragment; returns an empty string when none match.
            var sMoveString = string.Empty;
            var iFound = 0;
            foreach (var oConf in m_oInstrumentConfig.SourceConfigurations)
            {
                if (m_oInstrumentConfig.PositionAfter(ixStartingAt, oConf.TerminalPosition))
                {
                    if (iFound > 0)
                        sMoveString += ", ";
                    sMoveString += oConf.ChannelID;
                    iFound++;
                }
            }

            if (iFound > 0)
                sMoveString = LocalizedStrings.SR.MenuItemRepositionFragment(sMoveString);
            return sMoveString;
        }

        protected virtual void GridMenu_BeforePopup(object oSender, CancelMouseEventArgs e)
        {
            // The current cell's row less the first source row gives the source index; e.g. with
            // sources starting at row 2, row 4 is source 2. The source is kept in the menu's tag
            // for the click handler.
            var ixRel = SourcesGrid.CurrentCell.RowIndex - GridRow1stSource;
            var oSource = m_oTest.Sources[ixRel];
            m_oGridSourcesMenu.ParentBarItem.Tag = oSource;

            AdjustGridMenuItems(m_oGridSourcesMenu, oSource, GridMenuItem_Click);
        }

        protected virtual void GridAppendSourceMenu_BeforePopup(object oSender, CancelMouseEventArgs e)
        {
            // A null tag makes the click handlers insert at the end of the source list.
            m_oGridSourcesMenu.ParentBarItem.Tag = null;

            AdjustAppendGridMenuItems(null);
        }

        protected virtual void GridMenuItem_Click(object oSender, EventArgs e)
        {
            var oMenu = oSender as XPMenus.BarItem;

            // Order matters: SV items first, then conventional insert, remove and reconfigure
            // items; whatever is left is a naming item.
            var oSource = m_oGridSourcesMenu.ParentBarItem.Tag as Source;
            var oTag = oMenu.Tag;
            if (HandleSVSourceMenuItem(oSource, oMenu.ID, oTag))
            {
                return;
            }
            if (HandleConventionalSourceMenuItem(oSource, oTag))
            {
                return;
            }
            var ixSrc = oSource.Index;
            // Names are read from the grid before and after, so the undo entry stores what the
            // user saw.
            var sBefore = GetCurrentName(ixSrc);
            RenameConventionalSource(oSource, oMenu, null);
            NotifyModelChanged(true);

            var sAfter = GetCurrentName(ixSrc);

            UndoRedoAction oAction = new ConventionalRenameSwapAction(sBefore, sAfter, oSource, oMenu, ixSrc, this);
            // The rename is already done here; Act skips the replay for the initial action.
            DoAction(oAction);
        }

        /// <summary>
        /// When click from configuration menu for range
        /// </summary>
        /// <param name="oSender"></param>
        /// <param name="e"></param>
        protected void sourceRangesMenu_Click(object oSender, EventArgs e)
        {
            // The tag is the SourceConfigInfo set by BuildSourceRangesMenu.
            var oInfo = (SourceConfigInfo) ((XPMenus.BarItem) oSender).Tag;
            var oSrc = m_oTest.Sources[oInfo.SourceIndex];
            var ix = oInfo.RangeIndex;
            var ixOldRange = oSrc.Config.SelectedRange;

            var bOutsideRangeChange = false;
            // On a connected control panel step the instrument is stepped by the difference, e.g.
            // from range 1 to 3 it steps up by 2; no transient switch is applied there.
            if (m_oTest is ControlPanelStep && ((ControlPanelStep) m_oTest).IsConnected)
            {
                if (ix != ixOldRange)
                {
                    ((ControlPanelStep) m_oTest).InstrumentSourceRangeUpDn(oInfo.SourceIndex, (ix > ixOldRange),
                        Math.Abs(ix - ixOldRange));
                }
            }
            else
            {
                // Otherwise, picking a standard item for a transient source, or the reverse, flips
                // the source's T/I name below.
                bOutsideRangeChange = oSrc.IsTransientCurrentSource != oInfo.IsTransient;
            }
            if (ix != ixOldRange)
            {
                oSrc.Config.SelectedRange = ix;
            }
            if (bOutsideRangeChange)
            {
                ChangeSourceName(m_oTest.Sources[oInfo.SourceIndex].Config, true, null, false);
            }
            // Nothing is notified or redrawn when neither the range nor the transient state
            // changed.
            if (ix != ixOldRange || bOutsideRangeChange)
            {
                NotifyModelChanged(false);

                ResyncSingleGridToModel(SourcesGrid, false);
            }
        }

        #region changing sources - conventional and SV

        protected bool HandleSVSourceMenuItem(Source oSource, string sID, object oTag)
        {
            // No source means appending at the end of the list.
            var ixPos = oSource == null ? m_oTest.Sources.Count : oSource.Index;

            if (oTag is SVSourceSet)
            {
                // Whole-set items have IDs such as INS:ALLSVV; the part after ':' picks voltages,
                // currents or both.
                var sParentType = sID.Split(':')[1];

                var bV = sParentType == ALLSV_FLAG || sParentType == ALLSVV_FLAG;
                var bI = sParentType == ALLSV_FLAG || sParentType == ALLSVI_FLAG;
                InsertSVSourceGroup(ixPos, (SVSourceSet) oTag, bV, bI);
                return true;
            }
            if (oTag is SVSourceInfo)
            {
                var oInfo = (SVSourceInfo) oTag;
                // CHG moves the selected SV source to the picked entry; INS and APPEND add a new
                // source at the position. Any SV item is reported as handled.
                switch (sID)
                {
                    case CHANGE_FLAG:
                        ModifySVSource(oSource, oInfo);
                        break;
                    case INSERT_FLAG:
                    case APPEND_FLAG:
                        InsertSVSource(ixPos, oInfo);
                        break;
                }
                return true;
            }
            if (oTag is string && (string) oTag == REMOVE_SV)
            {
                m_oTest.RemoveAllSVSources();
                NotifyModelChanged(true);
                return true;
            }
            return false;
        }

        protected bool HandleConventionalSourceMenuItem(Source oSource, object oTag)
        {
            // SV sources are given pin -1 instead of their configuration's position.
            if (oTag is EMenuAction)
            {
                ReconfigureSource((EMenuAction) oTag, oSource, oSource.Config,
                    oSource is SVSource ? -1 : oSource.Config.TerminalPosition);
                return true;
            }
            if (oTag is string && (string) oTag == REMOVE_CONV)
            {
                m_oTest.RemoveAllConventionalSources();
                NotifyModelChanged(true);
                return true;
            }
            // An insert or append item for an unused configuration: a source with its channel ID
            // is created at the position and given that configuration.
            if (oTag is SourceConfig)
            {
                var oCfg = oTag as SourceConfig;
                var oNewSrc = m_oTest.InsertNewSourceAt(oSource == null ? m_oTest.Sources.Count : oSource.Index,
                    oCfg.ChannelID);
                oNewSrc.Config = oCfg;

                NotifyModelChanged(true);
                return true;
            }
            return false;
        }

        protected void ModifySVSource(Source oSource, SVSourceInfo oInfo)
        {
            // The source's set and its index within that set's SourceInfos are replaced; the cast
            // relies on CHG items being shown only for SV sources.
            var oCfg = oInfo.ParentSVSourceConfig;
            var ixInSet = Array.IndexOf(oCfg.SourceInfos, oInfo);
            var oSVSrc = oSource as SVSource;
            oSVSrc.SVSourceSet = oCfg;
            oSVSrc.SourceIndex = ixInSet;
            NotifyModelChanged(true);
        }

        protected void InsertSVSource(int ixPos, SVSourceInfo oInfo)
        {
            var oCfg = oInfo.ParentSVSourceConfig;
            var ixInSet = Array.IndexOf(oCfg.SourceInfos, oInfo);
            m_oTest.InsertNewSVSourceAt(oCfg, ixInSet, ixPos);
            NotifyModelChanged(true);
        }

        protected void InsertSVSourceGroup(int ixPos, SVSourceSet oSet, bool bVoltages, bool bCurrents)
        {
            // Walks the eight entries of the set in order and inserts each wanted one at the next
            // position, so the group keeps the set's order; e.g. at position 2 the first chosen
            // entry goes to 2 and the next to 3.
            for (var i = 0; i < 8; i++)
            {
                if ((bVoltages && SVSourceSet.IsVoltage(i)) || (bCurrents && !SVSourceSet.IsVoltage(i)))
                {
                    m_oTest.InsertNewSVSourceAt(oSet, i, ixPos++);
                }
            }
            NotifyModelChanged(true);
        }

        private void RemoveSourceAtPin(int ixPin)
        {
            // Without a test the configuration is changed directly; with one, the test removes
            // both the configuration and its source.
            var oCfg = m_oInstrumentConfig.FindSourceConfigAtTerminalPosition(ixPin);
            if (m_oTest == null)
            {
                m_oInstrumentConfig.RemoveConfig(oCfg);
            }
            else
            {
                m_oTest.RemoveConfigAndSource(oCfg);
            }
        }

        private void AddSourceAtPin(ESource eSource, int ixPin)
        {
            // Without a test, a configuration with the next free name of that kind is added at the
            // pin.
            if (m_oTest == null)
            {
                m_oInstrumentConfig.AddConfig(ixPin, m_oInstrumentConfig.NextSourceName(eSource, null));
            }
            else
            {
                m_oTest.AddSourceAtPin(eSource, ixPin);
            }
        }

        private void CombineSourceAtPin(int ixPin)
        {
            // Ranges and ratings are set up again for the test after the pin layout changes.
            m_oInstrumentConfig.CombineSourceAtPin(ixPin);
            if (m_oTest != null)
            {
                m_oInstrumentConfig.SetupRangesAndRatings(m_oTest);
            }
        }

        private void UncombineSourceAtPin(int ixPin)
        {
            m_oInstrumentConfig.UncombineSourceAtPin(ixPin);
            if (m_oTest != null)
            {
                m_oInstrumentConfig.SetupRangesAndRatings(m_oTest);
            }
        }

        protected void ReconfigureSource(EMenuAction eAction, Source oTargetSource, SourceConfig oConfig, int ixPin)
        {
            // The model is reported changed after every action, including any not listed.
            switch (eAction)
            {
                case EMenuAction.MoveUp:
                    m_oTest.MoveSourceUpDn(true, oTargetSource.Index);
                    break;
                case EMenuAction.MoveDn:
                    m_oTest.MoveSourceUpDn(false, oTargetSource.Index);
                    break;
                case EMenuAction.AddV:
                    AddSourceAtPin(ESource.Voltage, ixPin);
                    break;
                case EMenuAction.AddI:
                    AddSourceAtPin(ESource.Current, ixPin);
                    break;
                case EMenuAction.RemoveFromGrid:
                    m_oTest.RemoveSourceAndWhereUsed(oTargetSource);
                    break;
                case EMenuAction.Remove:
                    RemoveSourceAtPin(ixPin);
                    break;
                case EMenuAction.Grow1:
                    CombineSourceAtPin(ixPin);
                    break;
                case EMenuAction.Grow2:
                    CombineSourceAtPin(ixPin);
                    // Grow2 and Uncombine2 repeat the single step at the same pin.
                    CombineSourceAtPin(ixPin);
                    break;
                case EMenuAction.Uncombine1:
                    UncombineSourceAtPin(ixPin);
                    break;
                case EMenuAction.Uncombine2:
                    UncombineSourceAtPin(ixPin);
                    UncombineSourceAtPin(ixPin);
                    break;
                case EMenuAction.Merge1:
                    // Removes the configuration just past this one's span, then combines; e.g. at
                    // pin 2 with span 1, the configuration at pin 3 goes. Merge2 removes pin +2,
                    // then pin +1, and combines twice.
                    RemoveSourceAtPin(ixPin + oConfig.TerminalSpan);
                    CombineSourceAtPin(ixPin);
                    break;
                case EMenuAction.Merge2:
                    RemoveSourceAtPin(ixPin + 2);
                    RemoveSourceAtPin(ixPin + 1);
                    CombineSourceAtPin(ixPin);
                    CombineSourceAtPin(ixPin);
                    break;
            }
            NotifyModelChanged(true);
        }

        /// <summary>
        /// On current source, if "Toggle", then flip
        /// </summary>
        /// <param name="oConfig"></param>
        /// <param name="bIsToggle"></param>
        protected SourceConfig ChangeSourceName(SourceConfig oConfig, bool bIsToggle, string sNewName,
            bool bFromFaceplate)
        {
            // The source is found by its old name before the rename so its DC flag can still be
            // used afterwards.
            var sFromName = oConfig.ChannelID;

            var oSrc = m_oTest?.FindSourceByChannelID(sFromName);

            string sTo;
            if (bIsToggle)
            {
                sTo = string.Format("{0}{1}", sFromName.StartsWith("T") ? "I" : "T", sFromName.Substring(1));
            }
            else
            {
                // Menu text is stripped of its & mnemonic markers.
                sTo = sNewName.Replace("&", string.Empty);
            }

            var oNewConfig = TestSourceNameSwap(oConfig, sTo, sFromName, bFromFaceplate);

            // Both configurations are set up again, the swapped one with the DC flag of the source
            // that now holds its name.
            m_oInstrumentConfig.SetupSource(oConfig, oSrc != null && oSrc.IsDCSource);
            if (oNewConfig != null)
            {
                var oNewSrc = m_oTest?.FindSourceByChannelID(oNewConfig.ChannelID);
                m_oInstrumentConfig.SetupSource(oNewConfig, oNewSrc != null && oNewSrc.IsDCSource);
            }
            return oNewConfig;
        }

        /// <summary>
        /// A predefined configuration is a candidate when it has as many configurations as the list
        /// and the same voltage and current counts and instrument flags as the current
        /// configuration. It matches when every listed configuration equals the one at its pin.
        /// Returns the index of the first match in AllConfigurations, or -1.
        /// </summary>
        protected int GetIndexOfMatchingPredefinedConfig(List<SourceConfig> cConfigs)
        {
            var cPredefinedConfigs = InstrumentConfiguration.AllConfigurations;
            var nSrcsInConfig = cConfigs.Count;

            foreach (var oPredefinedConfig in cPredefinedConfigs)
            {
                if ((oPredefinedConfig.SourceConfigurations.Count == nSrcsInConfig)
                    && (oPredefinedConfig.CountViSources == m_oInstrumentConfig.CountViSources)
                    && (oPredefinedConfig.CountISources == m_oInstrumentConfig.CountISources)
                    && (oPredefinedConfig.Is6300 == m_oInstrumentConfig.Is6300)
                    && (oPredefinedConfig.Is6350 == m_oInstrumentConfig.Is6350))
                {
                    var bMatch = true;
                    foreach (var oSrcConfig in cConfigs)
                    {
                        //  Iterate thru list of source configs for every predefined config to see if there is a match
                        var oNewConfig = GetSourceConfigAtPin(oPredefinedConfig, oSrcConfig.TerminalPosition);
                        // A pin with no configuration in the predefined set fails the match.
                        if ((oNewConfig == null) || !oSrcConfig.Equals(oNewConfig, true))
                        {
                            bMatch = false;
                            break;
                        }
                    }

                    if (bMatch)
                    {
                        return cPredefinedConfigs.IndexOf(oPredefinedConfig);
                    }
                }
            }
            return -1;
        }

        protected bool IsToggle(XPMenus.BarItem oItem)
        {
            return (oItem.Tag as string) == TOGGLE_FLAG;
        }

        /// <summary>
        /// Number of SV sets with at least one source in the test; 0 when there are no SV sets.
        /// </summary>
        private int SvCfgInUseCount
        {
            get
            {
                var nInUse = 0;
                foreach (var oCfg in F6Dispatcher.SVSourceSets)
                {
                    if (IsSvCfgInUse(oCfg))
                    {
                        nInUse++;
                    }
                }
                return nInUse;
            }
        }

        private bool IsSvCfgInUse(SVSourceSet oCfg)
        {
            foreach (var oSource in m_oTest.Sources)
            {
                if (oSource.IsSVSource && ((SVSource) oSource).SVSourceSet == oCfg)
                {
                    return true;
                }
            }
            return false;
        }

        private bool IsSvCfgInUseV(SVSourceSet oCfg)
        {
            foreach (var oSource in m_oTest.Sources)
            {
                if (oSource.IsSVSource && oSource.IsVoltageSource && ((SVSource) oSource).SVSourceSet == oCfg)
                {
                    return true;
                }
            }
            return false;
        }

        private bool IsSvCfgInUseI(SVSourceSet oCfg)
        {
            foreach (var oSource in m_oTest.Sources)
            {
                if (oSource.IsSVSource && oSource.IsAnyCurrentSource && ((SVSource) oSource).SVSourceSet == oCfg)
                {
                    return true;
                }
            }
            return false;
        }
#endregion changing sources - conventional and SV
        #region Private Menu Methods (6)

        /// <summary>
        /// The Voltage, Current and Transient submenus list the channel ID choices of each kind and
        /// are followed by the toggle; every menu built here starts with these four, which the
        /// adjusters address as items 0 to 3. Each call replaces m_oToggleTI.
        /// </summary>
        private XPMenus.ParentBarItem BuildBasicMenuNamingItems(EventHandler evtItemClick)
        {
            var oMenu = new XPMenus.ParentBarItem();

            var aV = Source.GetChannelIDChoices(ESource.Voltage);
            var aI = Source.GetChannelIDChoices(ESource.Current);
            var aT = Source.GetChannelIDChoices(ESource.Transient);

            var oV = MenuHelper.CreateParentItem(SR.ESource_Voltage_MENU);
            var oI = MenuHelper.CreateParentItem(SR.ESource_Current_MENU);
            var oT = MenuHelper.CreateParentItem(SR.ESource_Transient_MENU);
            MenuHelper.AddItems(oV, aV, null, evtItemClick);
            MenuHelper.AddItems(oI, aI, null, evtItemClick);
            MenuHelper.AddItems(oT, aT, null, evtItemClick);

            oMenu.Items.Add(oV);
            oMenu.Items.Add(oI);
            oMenu.Items.Add(oT);

            m_oToggleTI = MenuHelper.CreateItem(SR.MenuItemToggleTI, evtItemClick, TOGGLE_FLAG);
            oMenu.Items.Add(m_oToggleTI);

            return oMenu;
        }

        /// <summary>
        /// Swap names with Current when changing in SourceEditorLeafPanel
        /// Return:   when sFromNAme = T1 and sTo = I2, Return = I1, 
        /// </summary>
        /// <param name="oOldConfig"></param>
        /// <param name="sNewName"></param>
        /// <returns></returns>
        private SourceConfig TestSourceNameSwap(SourceConfig oOldConfig, string sNewName, string sOldName,
            bool bFromFaceplate)
        {
            // When another configuration already has the new name, the two swap terminal position
            // and span; e.g. T1 at pin 1 renamed to I2 at pin 3 leaves T1's configuration at pin 3
            // and I2's at pin 1.
            foreach (var oConfig in m_oInstrumentConfig.SourceConfigurations)
            {
                if (oConfig.ChannelID == sNewName && oConfig != oOldConfig)
                {
                    var ixOldPin = oOldConfig.TerminalPosition;
                    var ixOldSpan = oOldConfig.TerminalSpan;
                    oOldConfig.TerminalPosition = oConfig.TerminalPosition;
                    oOldConfig.TerminalSpan = oConfig.TerminalSpan;
                    oConfig.TerminalPosition = ixOldPin;
                    oConfig.TerminalSpan = ixOldSpan;
                    // From the faceplate only the pins move; otherwise the names are exchanged
                    // too. Both sources are looked up before either is renamed, so the second
                    // lookup is not confused by the first rename. A name goes on the source when
                    // there is one, and on the configuration otherwise.
                    if (!bFromFaceplate)
                    {
                        var oSrcNew = m_oTest?.FindSourceByChannelID(sOldName);
                        var oSrcOld = m_oTest?.FindSourceByChannelID(sNewName);

                        if (oSrcNew != null)
                        {
                            oSrcNew.ChannelID = sNewName;
                        }
                        else
                        {
                            oOldConfig.ChannelID = sNewName;
                        }

                        if (oSrcOld != null)
                        {
                            oSrcOld.ChannelID = sOldName;
                        }
                        else
                        {
                            oConfig.ChannelID = sOldName;
                        }
                    }
                    // The returned configuration is the one that gave up the name.
                    return oConfig;
                }
            }
            // No configuration has the name, so this is a plain rename and null is returned.
            var oSrc = m_oTest?.FindSourceByChannelID(sOldName);

            if (oSrc != null)
            {
                oSrc.ChannelID = sNewName;
            }
            else
            {
                oOldConfig.ChannelID = sNewName;
            }
            return null;
        }


        private void RenameConventionalSource(Source oSource, XPMenus.BarItem oMenuItem, string sNewName)
        {
            // A non-null name, as given when the undo stack replays a rename, is taken as the new
            // name in place of the menu item's text, which stays as it is.
            var ixSrc = oSource.Index;
            // For a toggle item the name is ignored and the toggle is applied again, which undoes
            // itself: T2 gives I2, and a replay gives T2 back.
            var oNewConfig = ChangeSourceName(oSource.Config, IsToggle(oMenuItem), sNewName ?? oMenuItem.Text, false);

            var oNewSrc = oNewConfig == null ? null : m_oTest?.FindSourceByChannelID(oNewConfig.ChannelID);
            var ixNewSrc = oNewSrc == null ? -1 : oNewSrc.Index;

            // Column 1 is rebound for both the renamed row and the row that took the old name.
            SourcesGrid.RefreshBinding(GridRow1stSource + ixSrc, 1);
            if (ixNewSrc >= 0)
            {
                SourcesGrid.RefreshBinding(GridRow1stSource + ixNewSrc, 1);
            }
        }

        private string GetCurrentName(int ixSrc)
        {
            // Reads the name column of the source's grid row.
            return (SourcesGrid)[GridRow1stSource + ixSrc, 1].Text;
        }

        #endregion
        #endregion Methods 
        #region Source colour popup

        /// <summary>
        /// Opens the colour popup under the clicked cell; the pick arrives through the colour
        /// control's ColorSelected event.
        /// </summary>
        protected void ShowColorSelector(BoundGrid oGrid, ColorUIControl oColorUI, PopupControlContainer oPopup, int ixRow, int ixCol)
        {
            // The popup opens at the cell's bottom-left corner, converted to screen coordinates.
            Rectangle oCell = oGrid.RangeInfoToRectangle(GridRangeInfo.Cell(ixRow, ixCol));
            oPopup.ParentControl = oGrid;
            oPopup.ShowPopup(oGrid.PointToScreen(new Point(oCell.Left, oCell.Bottom)));
        }

        /// <summary>
        /// Gives the source the colour picked in the popup, redraws its swatch and closes the popup.
        /// A caller that records the change as an undo action itself passes bCallerNotifies, so the
        /// model is not reported changed twice.
        /// </summary>
        protected void ProcessColorSelection(Source oSource, BoundGrid oGrid, ColorUIControl oColorUI, PopupControlContainer oPopup, int ixRow, int ixCol, bool bCallerNotifies = false)
        {
            oSource.CustomColor = oColorUI.SelectedColor;
            oGrid.DrawColorSwatchCell(ixRow, ixCol, oColorUI.SelectedColor);
            oGrid.Invalidate();
            oPopup.HidePopup(PopupCloseType.Done);
            if (!bCallerNotifies)
                NotifyModelChanged(false);
        }

        #endregion
        #region Source-list menus (panels that handle the menu clicks themselves)

        /// <summary>
        /// The grid's source menu of BuildGridSourceMenu for the panel's test, every item reporting
        /// to evtItemClick. The items that insert, remove or swap sources carry a MenuPinAction;
        /// the naming items and the moves keep their tags. The panel puts the source in the menu's
        /// tag before it pops up.
        /// </summary>
        protected XPMenus.PopupMenu BuildGridListSourceMenu(EventHandler evtItemClick)
        {
            // Reloads the configuration from the current test without clearing the undo stacks.
            AdjustTest(m_oTest);
            BuildGridSourceMenu();
            // The default handler is detached so the panel can do its own adjusting; this must run
            // after BuildGridSourceMenu, which attaches it.
            m_oGridSourcesMenu.BeforePopup -= GridMenu_BeforePopup;
            HandOverMenuItems(m_oGridSourcesMenu.ParentBarItem, evtItemClick);
            return m_oGridSourcesMenu;
        }

        private void HandOverMenuItems(XPMenus.ParentBarItem oParent, EventHandler evtItemClick)
        {
            // Recurses into submenus; only leaf items are rewired.
            foreach (XPMenus.BarItem oItem in oParent.Items)
            {
                if (oItem is XPMenus.ParentBarItem)
                {
                    HandOverMenuItems((XPMenus.ParentBarItem) oItem, evtItemClick);
                    continue;
                }
                oItem.Click -= GridMenuItem_Click;
                oItem.Click += evtItemClick;
                // Null, EMenuAction and toggle tags are left as they are so
                // HandleSourceIDMenuClick can tell naming and move items from source-changing
                // ones; other tags are wrapped together with the item's ID, which the SV handler
                // needs.
                if (oItem.Tag != null && !(oItem.Tag is EMenuAction) && !IsToggle(oItem))
                {
                    oItem.Tag = new MenuPinAction(oItem.Tag, oItem.ID);
                }
            }
        }

        /// <summary>
        /// A move, add, remove, grow, merge or uncombine at the pin (oSource is the source there, if
        /// any).
        /// </summary>
        protected void HandleSourceReconfigure(EMenuAction eAction, Source oSource, int ixPin)
        {
            // Looks up the configuration at the pin for ReconfigureSource, which uses its span for
            // Merge1.
            ReconfigureSource(eAction, oSource, m_oInstrumentConfig.FindSourceConfigAtTerminalPosition(ixPin), ixPin);
        }

        /// <summary>
        /// Inserts, removes or swaps sources as the grid menu's item does, at oSource.
        /// </summary>
        protected void HandleSourceReconfigure(MenuPinAction oAction, Source oSource)
        {
            // Same order as GridMenuItem_Click: SV items first.
            if (!HandleSVSourceMenuItem(oSource, oAction.ID, oAction.Tag))
            {
                HandleConventionalSourceMenuItem(oSource, oAction.Tag);
            }
        }

        /// <summary>
        /// Renames source ixSource of oTest (or toggles its T/I name); returns the index of the
        /// source that held the new name and took the old one, else -1.
        /// </summary>
        protected int HandleSourceNameChange(TestBase oTest, int ixSource, bool bIsToggle, string sNewName)
        {
            // ChangeSourceName works on m_oTest and m_oInstrumentConfig; oTest supplies the
            // source's configuration and the lookup of the other source.
            var oNewConfig = ChangeSourceName(oTest.Sources[ixSource].Config, bIsToggle, sNewName, false);
            var oOther = oNewConfig == null ? null : oTest.FindSourceByChannelID(oNewConfig.ChannelID);
            return oOther == null ? -1 : oOther.Index;
        }

        /// <summary>
        /// A click on the source-list menu of oSource in a grid whose source rows start at
        /// ixRow1stSource, the names in column 1.
        /// </summary>
        protected void HandleSourceIDMenuClick(BoundGrid oGrid, int ixRow1stSource, XPMenus.BarItem oItem, Source oSource)
        {
            // Source-changing items first, then pin actions at the source's own position; anything
            // else is a name from a naming submenu or the toggle.
            if (oItem.Tag is MenuPinAction)
            {
                HandleSourceReconfigure((MenuPinAction) oItem.Tag, oSource);
                return;
            }
            if (oItem.Tag is EMenuAction)
            {
                HandleSourceReconfigure((EMenuAction) oItem.Tag, oSource, oSource.Config.TerminalPosition);
                return;
            }
            var ixOther = HandleSourceNameChange(m_oTest, oSource.Index, IsToggle(oItem), oItem.Text);
            // Both affected rows are rebound in the name column before the change is reported.
            oGrid.RefreshBinding(ixRow1stSource + oSource.Index, 1);
            if (ixOther >= 0)
            {
                oGrid.RefreshBinding(ixRow1stSource + ixOther, 1);
            }
            NotifyModelChanged(true);
        }

        /// <summary>
        /// The predefined configuration the configurations of the sources match, else -1.
        /// </summary>
        protected int GetIndexOfMatchingPredefinedConfig(IEnumerable<Source> cSources)
        {
            // Sources without a configuration are left out before matching.
            var cConfigs = new List<SourceConfig>();
            foreach (var oSource in cSources)
            {
                if (oSource.Config != null)
                {
                    cConfigs.Add(oSource.Config);
                }
            }
            return GetIndexOfMatchingPredefinedConfig(cConfigs);
        }

        #endregion

        #region Private Class Methods (2)

        private SourceConfig GetSourceConfigAtPin(InstrumentConfiguration oCfg, int ixPin)
        {
            // Returns the first configuration at the pin, or null.
            foreach (var oConfig in oCfg.SourceConfigurations)
            {
                if (oConfig.TerminalPosition == ixPin)
                {
                    return oConfig;
                }
            }
            return null;
        }

        #endregion
    }
}
