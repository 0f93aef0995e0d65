/*
 * Builds the Syncfusion XP-menu trees (ParentBarItem) for the editor's popup menus: adding tests,
 * adding test plans, adding station-battery tests, adding test points, moving items and the
 * general edit menu. The public methods hand off to private builders, which nest smaller submenu
 * builders to form a menu several levels deep. Each entry is built through MenuHelper from a
 * label, the caller's single EventHandler and a value, mostly an enum member, so one handler
 * serves the whole tree. The bBasic, bDeveloper and bIsEnabledF6T flags decide which groups are
 * built. Separator positions are collected as item counts while building and attached to each menu
 * once it is complete.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Obsaro.F6.Model;
using CysaRo;
using Obsaro.UI;
using Obsaro.Util;
using Syncfusion.Windows.Forms.Tools.XPMenus;

namespace Obsaro.F6.UI
{
    /// <summary>
    /// Stateless factory; every method is static and each call builds a new menu tree. Besides the
    /// static readonly test table, nothing is kept between calls.
    /// </summary>
    public class CommonMenuElements
    {
        /// <summary>
        /// Mixed table of EProtestGRT and EProtestNonGRT members, stored as object so both enum
        /// types fit in one ordered list. Only the EProtestGRT entries become menu items; the five
        /// EProtestNonGRT entries are skipped. Entry order here sets the order of the steady-state
        /// submenu.
        /// </summary>
        private static readonly object[] s_aeAllProtestTests = {
            EProtestGRT.ASYNCH,
            EProtestGRT.BSRHOI, EProtestGRT.BSRHOV,
            EProtestGRT.CLOSEA, EProtestGRT.CREEPF, EProtestGRT.CREEPI, EProtestGRT.CREEPV,
            EProtestGRT.DRAMPI, EProtestGRT.DRAMPV,
            EProtestNonGRT.EXTERN,
            EProtestGRT.FRDRMP, EProtestGRT.FRRMPT,
            EProtestGRT.GONGOF, EProtestGRT.GONGOI, EProtestGRT.GONGOV,
            EProtestGRT.INDPUI, EProtestGRT.INDPUV,
            EProtestGRT.LRAMPF, EProtestGRT.LRAMPI, EProtestGRT.LRAMPV, EProtestGRT.LRMPFS,
            EProtestGRT.MAXTAI, EProtestGRT.MAXTAV,
            EProtestNonGRT.NOTEBK,
            EProtestGRT.PHROTI, EProtestGRT.PHROTV, EProtestGRT.PHSFTI, EProtestGRT.PHSFTV, EProtestGRT.PLOTII,
            EProtestGRT.PLOTVV, EProtestNonGRT.POWER, EProtestGRT.PRAMPI, EProtestGRT.PRAMPV,
            EProtestGRT.RCHBOI, EProtestGRT.RCHBOV, EProtestGRT.RCHLRI, EProtestGRT.RCHLRV, EProtestGRT.RCHPRI, EProtestGRT.RCHPRV,
            EProtestNonGRT.SSIM,
            EProtestGRT.TFRPLT, EProtestGRT.TIMEF, EProtestGRT.TIMEI, EProtestGRT.TIMEPH, EProtestGRT.TIMEV,
            EProtestGRT.TOCPLT, EProtestGRT.TOVPLT, EProtestGRT.TPHPLT,
            EProtestNonGRT.TRANS,
            EProtestGRT.ZPLBOI, EProtestGRT.ZPLBOV, EProtestGRT.ZPLLRI, EProtestGRT.ZPLLRV, EProtestGRT.ZPLPRI, EProtestGRT.ZPLPRV,
            EProtestGRT.ZPXBOI, EProtestGRT.ZPXBOV
        };

        /// <summary>
        /// Builds the top-level menu for inserting or appending test plans. bBasic and bDeveloper
        /// control which wizard entries appear.
        /// </summary>
        public static ParentBarItem BuildAddTestPlanSubMenu(EventHandler eventHandler, bool bBasic, bool bDeveloper)
        {
            return BuildSubMenuAddTestPlan(eventHandler, bBasic, bDeveloper);
        }

        /// <summary>
        /// Builds the top-level add-test menu. It passes an empty title because the result is shown
        /// as a popup rather than under a captioned parent.
        /// </summary>
        public static ParentBarItem BuildAddTestSubMenu(EventHandler eventHandler, bool bBasic, bool bDeveloper, bool bIsEnabledF6T)
        {
            return BuildSubMenuAddTest(string.Empty, eventHandler, bBasic, bDeveloper, bIsEnabledF6T);
        }

        /// <summary>
        /// The station-battery menu has no basic-versus-full layout, so bBasic is not passed on and
        /// only bDeveloper reaches the builder.
        /// </summary>
        public static ParentBarItem BuildAddStationBatteryTestSubMenu(EventHandler eventHandler, bool bBasic, bool bDeveloper)
        {
            return BuildSubMenuAddStationBatteryTest(eventHandler, bDeveloper);
        }

        /// <summary>
        /// Builds the general edit popup. All its entries report to the one handler passed in.
        /// </summary>
        public static ParentBarItem BuildEditButtonSubMenu(EventHandler eventHandler)
        {
            return BuildSubMenuEditButton(eventHandler);
        }

        /// <summary>
        /// Unlike the rest of this class, which uses F6Shared.Localizer, this menu is built with
        /// the CysaRo.CysaRo.Localizer.
        /// </summary>
        public static ParentBarItem BuildMoveItemSubmenu(EventHandler eventHandler)
        {
            return MenuHelper.BuildMoveItemSubmenu(CysaRo.CysaRo.Localizer, eventHandler);
        }

        /// <summary>
        /// Builds the edit menu as a flat list of groups: device creation, result clearing, plan
        /// and test cloning, interim results, moving, cut and paste for four kinds of object,
        /// data-entry paste position and COMTRADE replacement. Each group boundary is recorded
        /// before the next group starts.
        /// </summary>
        private static ParentBarItem BuildSubMenuEditButton(EventHandler evtMenuClick)
        {
            // Each entry is the item count at the moment it is recorded, which is the index the
            // next added item will get. The first recorded values are 2, 3, 4, 5 and 9: after the
            // two device items, after station battery, after clear-results, after clear-by-user
            // and after the four plan items.
            var separatorIndices = new List<int>();

            var menu = MenuHelper.CreateParentItem(string.Empty);
            MenuHelper.AddItem(menu, LocalizedStrings.SR.MenuNewDevice, evtMenuClick, EEditHint.CreateRelay);
            MenuHelper.AddItem(menu, LocalizedStrings.SR.MenuNewFromTeplate, evtMenuClick, EEditHint.CreateRelayFromTemplate);
            // Recorded after both device-creation items, at index 2, so the two items before it
            // form one group.
            separatorIndices.Add(menu.Items.Count);
            MenuHelper.AddItem(menu, LocalizedStrings.SR.MenuNewStaBattery, evtMenuClick, EEditHint.CreateStationBatteryDevice);
            separatorIndices.Add(menu.Items.Count);

            MenuHelper.AddItem(menu, BuildSubmenuClearResults(LocalizedStrings.SR.Menu_ClearResults, evtMenuClick));
            separatorIndices.Add(menu.Items.Count);
            // This parent is created with no child items in this method, so its submenu has
            // nothing in it until entries are added to it after the menu is returned.
            MenuHelper.AddItem(menu, MenuHelper.CreateParentItem(LocalizedStrings.SR.MenuClearResultsByUser));
            separatorIndices.Add(menu.Items.Count);
            MenuHelper.AddItem(menu, LocalizedStrings.SR.MenuNewPlan, evtMenuClick, EEditHint.AppendNewPlan);
            // Clone and clipboard entries become two-item submenus offering include or exclude
            // results, while the copy-to-clipboard entries stay plain items.
            MenuHelper.AddItem(menu, BuildSubmenuResults(LocalizedStrings.SR.MenuNewPlanClone, evtMenuClick, EEditHint.AppendPlanClone));
            MenuHelper.AddItem(menu, BuildSubmenuResults(LocalizedStrings.SR.AddPlanMenu_AppendClipboard, evtMenuClick, EEditHint.AppendPlanClipboard));
            MenuHelper.AddItem(menu, LocalizedStrings.SR.MenuPlanCopy, evtMenuClick, EEditHint.CopyPlanToClipboard);
            separatorIndices.Add(menu.Items.Count);
            MenuHelper.AddItem(menu, BuildSubmenuResults(LocalizedStrings.SR.MenuNewTestClone, evtMenuClick, EEditHint.AppendTestClone));
            MenuHelper.AddItem(menu, BuildSubmenuResults(LocalizedStrings.SR.AddTestMenu_AppendClipboard, evtMenuClick, EEditHint.AppendTestClipboard));
            MenuHelper.AddItem(menu, LocalizedStrings.SR.MenuTestCopy, evtMenuClick, EEditHint.CopyTestToClipboard);
            separatorIndices.Add(menu.Items.Count);
            MenuHelper.AddItem(menu, LocalizedStrings.SR.Menu_ClearInterimResults, evtMenuClick, EEditHint.ClearInterimTestRun);
            MenuHelper.AddItem(menu, LocalizedStrings.SR.Menu_ApplyInterimResults, evtMenuClick, EEditHint.ApplyInterimTestRun);
            separatorIndices.Add(menu.Items.Count);
            MenuHelper.AddItem(menu, LocalizedStrings.SR.Menu_ClearAllInterimResults, evtMenuClick, EEditHint.ClearInterimAll);
            MenuHelper.AddItem(menu, LocalizedStrings.SR.Menu_ApplyAllInterimResults, evtMenuClick, EEditHint.ApplyInterimAll);
            separatorIndices.Add(menu.Items.Count);

            // These MenuHelper overloads take the localizer and an enum member instead of a ready
            // label, so the item text comes from the enum value.
            MenuHelper.AddItem(menu, evtMenuClick, F6Shared.Localizer, EItemMove.Up);
            MenuHelper.AddItem(menu, evtMenuClick, F6Shared.Localizer, EItemMove.Down);
            MenuHelper.AddItem(menu, evtMenuClick, F6Shared.Localizer, EItemMove.Undefined);
            separatorIndices.Add(menu.Items.Count);

            // The same four clipboard actions appear for relay functions, relay faults and relay
            // elements. The enum type of each value tells the handler which kind of object is
            // meant.
            MenuHelper.AddItem(menu, evtMenuClick, F6Shared.Localizer, ERelayFunctionCutPaste.Copy);
            MenuHelper.AddItem(menu, evtMenuClick, F6Shared.Localizer, ERelayFunctionCutPaste.Insert);
            MenuHelper.AddItem(menu, evtMenuClick, F6Shared.Localizer, ERelayFunctionCutPaste.Append);
            MenuHelper.AddItem(menu, evtMenuClick, F6Shared.Localizer, ERelayFunctionCutPaste.Replace);
            separatorIndices.Add(menu.Items.Count);
            MenuHelper.AddItem(menu, evtMenuClick, F6Shared.Localizer, ERelayFaultCutPaste.Copy);
            MenuHelper.AddItem(menu, evtMenuClick, F6Shared.Localizer, ERelayFaultCutPaste.Insert);
            MenuHelper.AddItem(menu, evtMenuClick, F6Shared.Localizer, ERelayFaultCutPaste.Append);
            MenuHelper.AddItem(menu, evtMenuClick, F6Shared.Localizer, ERelayFaultCutPaste.Replace);
            separatorIndices.Add(menu.Items.Count);
            MenuHelper.AddItem(menu, evtMenuClick, F6Shared.Localizer, ERelayElementCutPaste.Copy);
            MenuHelper.AddItem(menu, evtMenuClick, F6Shared.Localizer, ERelayElementCutPaste.Insert);
            MenuHelper.AddItem(menu, evtMenuClick, F6Shared.Localizer, ERelayElementCutPaste.Append);
            MenuHelper.AddItem(menu, evtMenuClick, F6Shared.Localizer, ERelayElementCutPaste.Replace);
            separatorIndices.Add(menu.Items.Count);
            MenuHelper.AddItem(menu, evtMenuClick, F6Shared.Localizer, EDataEntryCutPaste.Copy);
            MenuHelper.AddItem(menu, evtMenuClick, F6Shared.Localizer, EDataEntryCutPaste.Append);
            separatorIndices.Add(menu.Items.Count);

            // Paste-before and paste-after for data entries are nested under one parent. Each
            // child carries its own EDataEntryCutPaste value.
            var submenu = MenuHelper.CreateParentItem(LocalizedStrings.SR.EDataEntryCutPaste_InsertBefore);
            MenuHelper.AddItem(submenu, LocalizedStrings.SR.DataEntryPaste_Before, evtMenuClick, EDataEntryCutPaste.InsertBefore);
            MenuHelper.AddItem(submenu, LocalizedStrings.SR.DataEntryPaste_After, evtMenuClick, EDataEntryCutPaste.InsertAfter);
            MenuHelper.AddItem(menu, submenu);
            separatorIndices.Add(menu.Items.Count);

            // This is the last item, and no separator index is recorded after it.
            MenuHelper.AddItem(menu, LocalizedStrings.SR.Menu_ReplaceComtrade, evtMenuClick, EEditHint.ReplaceComtradePL4);

            // Separators are attached only after all items exist. Every index was recorded from
            // the final item order, so adding or removing an item above changes the positions of
            // the separators below it.
            menu.SeparatorIndices.AddRange(separatorIndices);
            return menu;
        }

        /// <summary>
        /// Builds a two-level submenu with five scopes: all plans, selected plans, all tests,
        /// selected tests and this test. Each scope has three modes: clear all, keep latest and
        /// keep latest pass. That gives fifteen leaves, and each leaf carries its own EEditHint
        /// value, so the handler needs no extra state to know scope and mode.
        /// </summary>
        private static ParentBarItem BuildSubmenuClearResults(string sTitle, EventHandler evItemClick)
        {
            var submenu = MenuHelper.CreateParentItem(sTitle);

            var allPlans = MenuHelper.CreateParentItem(LocalizedStrings.SR.Menu_AllPlans); // Apply to all Plans
            var selectedPlans = MenuHelper.CreateParentItem(LocalizedStrings.SR.Menu_SelectedPlans);
            var allTests = MenuHelper.CreateParentItem(LocalizedStrings.SR.Menu_AllTests);
            var selectedTests = MenuHelper.CreateParentItem(LocalizedStrings.SR.Menu_SelectedTests);
            var thisTest = MenuHelper.CreateParentItem(LocalizedStrings.SR.Menu_ThisTest);

            // The three labels repeat under every scope. Only the hint tells apart, for example,
            // keep-latest on all plans and keep-latest on this test.
            allPlans.Items.Add(MenuHelper.CreateItem(LocalizedStrings.SR.Menu_ClearAll, evItemClick, EEditHint.ClearResultsAllPlansAll));
            allPlans.Items.Add(MenuHelper.CreateItem(LocalizedStrings.SR.Menu_ClearKeepLatest, evItemClick, EEditHint.ClearResultsAllPlansKeepLatest));
            allPlans.Items.Add(MenuHelper.CreateItem(LocalizedStrings.SR.Menu_ClearKeepLatestPass, evItemClick, EEditHint.ClearResultsAllPlansKeepLatestPass));

            selectedPlans.Items.Add(MenuHelper.CreateItem(LocalizedStrings.SR.Menu_ClearAll, evItemClick, EEditHint.ClearResultsSelectedPlansAll));
            selectedPlans.Items.Add(MenuHelper.CreateItem(LocalizedStrings.SR.Menu_ClearKeepLatest, evItemClick, EEditHint.ClearResultsSelectedPlansKeepLatest));
            selectedPlans.Items.Add(MenuHelper.CreateItem(LocalizedStrings.SR.Menu_ClearKeepLatestPass, evItemClick, EEditHint.ClearResultsSelectedPlansKeepLatestPass));

            allTests.Items.Add(MenuHelper.CreateItem(LocalizedStrings.SR.Menu_ClearAll, evItemClick, EEditHint.ClearResultsAllTestsAll));
            allTests.Items.Add(MenuHelper.CreateItem(LocalizedStrings.SR.Menu_ClearKeepLatest, evItemClick, EEditHint.ClearResultsAllTestsKeepLatest));
            allTests.Items.Add(MenuHelper.CreateItem(LocalizedStrings.SR.Menu_ClearKeepLatestPass, evItemClick, EEditHint.ClearResultsAllTestsKeepLatestPass));

            selectedTests.Items.Add(MenuHelper.CreateItem(LocalizedStrings.SR.Menu_ClearAll, evItemClick, EEditHint.ClearResultsSelectedTestsAll));
            selectedTests.Items.Add(MenuHelper.CreateItem(LocalizedStrings.SR.Menu_ClearKeepLatest, evItemClick, EEditHint.ClearResultsSelectedTestsKeepLatest));
            selectedTests.Items.Add(MenuHelper.CreateItem(LocalizedStrings.SR.Menu_ClearKeepLatestPass, evItemClick, EEditHint.ClearResultsSelectedTestsKeepLatestPass));

            thisTest.Items.Add(MenuHelper.CreateItem(LocalizedStrings.SR.Menu_ClearAll, evItemClick, EEditHint.ClearResultsThisTestAll));
            thisTest.Items.Add(MenuHelper.CreateItem(LocalizedStrings.SR.Menu_ClearKeepLatest, evItemClick, EEditHint.ClearResultsThisTestKeepLatest));
            thisTest.Items.Add(MenuHelper.CreateItem(LocalizedStrings.SR.Menu_ClearKeepLatestPass, evItemClick, EEditHint.ClearResultsThisTestKeepLatestPass));

            submenu.Items.Add(allPlans);
            submenu.Items.Add(selectedPlans);
            submenu.Items.Add(allTests);
            submenu.Items.Add(selectedTests);
            submenu.Items.Add(thisTest);
            return submenu;
        }

        /// <summary>
        /// The parent item also carries eHint, and its two children carry eHint and eHint with
        /// ExcludeResults set. The handler can therefore read the base action and the results
        /// choice from one value.
        /// </summary>
        private static ParentBarItem BuildSubmenuResults(string stitle, EventHandler evItemClick, EEditHint eHint)
        {
            var submenu = MenuHelper.CreateParentItem(stitle, eHint);
            submenu.Items.Add(MenuHelper.CreateItem(LocalizedStrings.SR.Menu_IncludeResults, evItemClick, eHint));
            // EEditHint is combined with a bitwise OR here, so ExcludeResults must be a flag bit
            // that does not overlap the action values. For example, AppendPlanClone gives
            // AppendPlanClone on the first child and AppendPlanClone | ExcludeResults on the
            // second.
            submenu.Items.Add(MenuHelper.CreateItem(LocalizedStrings.SR.Menu_ExcludeResults, evItemClick, eHint | EEditHint.ExcludeResults));
            return submenu;
        }

        /// <summary>
        /// Only the full layout (bBasic false) adds response, steady-state and, with bIsEnabledF6T,
        /// dynamic tests, plus the info and specialized groups. State simulation, transient
        /// playback, instruments, transducers and the copy and clipboard entries appear in both
        /// layouts. Recorded separators for the basic layout are 0, 2, 3, 4, 6. For the full layout
        /// with F6T enabled they are 0, 3, 5, 8, 9, 11.
        /// </summary>
        private static ParentBarItem BuildSubMenuAddTest(string sTitle, EventHandler evItemClick, bool bBasic, bool bDeveloper, bool bIsEnabledF6T)
        {
            var menu = MenuHelper.CreateParentItem(sTitle);

            var separatorIndices = new List<int>();
            // Recorded while the menu is still empty, so the first separator index is 0.
            separatorIndices.Add(menu.Items.Count);

            // In the full layout this first group holds two or three items, depending on whether
            // the dynamic-test submenu is added.
            if (!bBasic)
            {
                MenuHelper.AddItem(menu, evItemClick, F6Shared.Localizer, EPSTestStepType.ResponseTest);
                MenuHelper.AddItem(menu, BuildSubMenuAddSteadyStateTest(evItemClick));
                // The dynamic (function) test submenu is built only when bIsEnabledF6T is true, so
                // its absence moves every later separator index down by one.
                if (bIsEnabledF6T) 
                {
                    MenuHelper.AddItem(menu, BuildSubMenuAddDynamicTests(evItemClick));
                }

                separatorIndices.Add(menu.Items.Count);
            }

            // State simulation and transient playback form a two-item group present in both
            // layouts.
            MenuHelper.AddItem(menu, BuildSubMenuAddSSimTest(LocalizedStrings.SR.EPSTestStepType_StateSimulation, evItemClick));
            MenuHelper.AddItem(menu, BuildSubMenuAddTransTest(LocalizedStrings.SR.EPSTestStepType_TransientPlayback, evItemClick));

            separatorIndices.Add(menu.Items.Count);

            // Info and specialized groups are full-layout only, while the instrument group between
            // them is always added. In the basic layout the instrument group therefore stands
            // alone between two separators.
            if (!bBasic)
            {
                MenuHelper.AddItem(menu, BuildSubMenuInfoGroup(LocalizedStrings.SR.AddTestMenu_InfoGroup, evItemClick, bDeveloper));
            }

            MenuHelper.AddItem(menu, BuildSubMenuInstrumentGroup(LocalizedStrings.SR.AddTestMenu_InstrumentGroup, evItemClick));

            if (!bBasic)
            {
                MenuHelper.AddItem(menu, BuildSubMenuSpecializedGroup(LocalizedStrings.SR.AddTestMenu_SpecializedGroup, evItemClick, bDeveloper));
            }

            // Records the end of the group that ends with the instrument or specialized submenu.
            // The transducer submenu that follows stands in its own group.
            separatorIndices.Add(menu.Items.Count);
            MenuHelper.AddItem(menu, BuildSubMenuAddTransducerTest(LocalizedStrings.SR.TransducerMenu_Transducer, evItemClick));

            separatorIndices.Add(menu.Items.Count);
            MenuHelper.AddItem(menu, BuildSubmenuResults(LocalizedStrings.SR.AddTestMenu_InsertCopy, evItemClick, EEditHint.InsertTestClone));
            MenuHelper.AddItem(menu, BuildSubmenuResults(LocalizedStrings.SR.AddTestMenu_AppendCopy, evItemClick, EEditHint.AppendTestClone));
            separatorIndices.Add(menu.Items.Count);

            MenuHelper.AddItem(menu, BuildSubmenuResults(LocalizedStrings.SR.AddTestMenu_InsertClipboard, evItemClick, EEditHint.InsertTestClipboard));
            MenuHelper.AddItem(menu, BuildSubmenuResults(LocalizedStrings.SR.AddTestMenu_AppendClipboard, evItemClick, EEditHint.AppendTestClipboard));
            // Insert and append from the clipboard form the last group, and no separator index is
            // recorded after it.
            menu.SeparatorIndices.AddRange(separatorIndices);
            return menu;
        }

        /// <summary>
        /// Fixed layout: the station-battery test, the info group, then the copy and clipboard
        /// entries. Separators are recorded at 1, 2 and 4.
        /// </summary>
        private static ParentBarItem BuildSubMenuAddStationBatteryTest(EventHandler evItemClick, bool bDeveloper)
        {
            var menu = MenuHelper.CreateParentItem(string.Empty);
            var separatorIndices = new List<int>();

            MenuHelper.AddItem(menu, evItemClick, F6Shared.Localizer, EPSTestStepType.StationBatteryTest);
            separatorIndices.Add(menu.Items.Count);

            MenuHelper.AddItem(menu, BuildSubMenuInfoGroup(LocalizedStrings.SR.AddTestMenu_InfoGroup, evItemClick, bDeveloper));
            separatorIndices.Add(menu.Items.Count);

            MenuHelper.AddItem(menu, BuildSubmenuResults(LocalizedStrings.SR.AddTestMenu_InsertCopy, evItemClick, EEditHint.InsertTestClone));
            MenuHelper.AddItem(menu, BuildSubmenuResults(LocalizedStrings.SR.AddTestMenu_AppendCopy, evItemClick, EEditHint.AppendTestClone));
            separatorIndices.Add(menu.Items.Count);
            MenuHelper.AddItem(menu, BuildSubmenuResults(LocalizedStrings.SR.AddTestMenu_InsertClipboard, evItemClick, EEditHint.InsertTestClipboard));
            MenuHelper.AddItem(menu, BuildSubmenuResults(LocalizedStrings.SR.AddTestMenu_AppendClipboard, evItemClick, EEditHint.AppendTestClipboard));
            menu.SeparatorIndices.AddRange(separatorIndices);
            return menu;
        }

        /// <summary>
        /// Lists every EProtestGRT entry of the static table, in table order, as one submenu. Each
        /// item carries the enum member itself, boxed as object.
        /// </summary>
        private static ParentBarItem BuildSubMenuAddSteadyStateTest(EventHandler evItemClick)
        {
            var proTest = MenuHelper.CreateParentItem(LocalizedStrings.SR.AddTestMenu_ProTestMacro);

            foreach (var item in s_aeAllProtestTests)
            {
                // Filters out the non-GRT entries, leaving only GRT entries for the lines below.
                if (item is EProtestNonGRT)
                    continue;

                var type = item is EProtestGRT ? typeof(EProtestGRT) : typeof(EProtestNonGRT);
                // The label joins two localizer lookups, one with the "TXT" key and one with the
                // default key, as "text, (name)".
                var sName = string.Format("{0}, ({1})", F6Shared.Localizer.EnumString(type, item, "TXT"), F6Shared.Localizer.EnumString(type, item));
                proTest.Items.Add(MenuHelper.CreateItem(sName, evItemClick, item));

            }

            // Puts a separator at index 1, which sets the first item, ASYNCH in the current table
            // order, apart from the rest. Reordering the table changes which item is set apart.
            proTest.SeparatorIndices.Add(1);
            return proTest;
        }

        /// <summary>
        /// Groups the function tests by characteristic: current, differential, directional,
        /// frequency, impedance, swing, voltage and volts per hertz. A separator index is recorded
        /// after each group except the last, giving 1, 3, 4, 5, 8, 10, 11.
        /// </summary>
        private static ParentBarItem BuildSubMenuAddDynamicTests(EventHandler evItemClick)
        {
            var dynamic = MenuHelper.CreateParentItem(LocalizedStrings.SR.AddTestMenu_FunctionTests);
            var separatorIndices = new List<int>();

            MenuHelper.AddItem(dynamic, evItemClick, F6Shared.Localizer, EPSTestStepType.CurrentChar);

            // One item has been added, so this records index 1 and sets the current-characteristic
            // item apart.
            separatorIndices.Add(dynamic.Items.Count);

            MenuHelper.AddItem(dynamic, evItemClick, F6Shared.Localizer, EPSTestStepType.DifferentialChar);
            MenuHelper.AddItem(dynamic, evItemClick, F6Shared.Localizer, EPSTestStepType.DifferentialTime);

            separatorIndices.Add(dynamic.Items.Count);

            MenuHelper.AddItem(dynamic, evItemClick, F6Shared.Localizer, EPSTestStepType.Directional);

            separatorIndices.Add(dynamic.Items.Count);

            MenuHelper.AddItem(dynamic, evItemClick, F6Shared.Localizer, EPSTestStepType.FrequencyChar);

            separatorIndices.Add(dynamic.Items.Count);

            MenuHelper.AddItem(dynamic, evItemClick, F6Shared.Localizer, EPSTestStepType.ImpedanceChar);
            MenuHelper.AddItem(dynamic, evItemClick, F6Shared.Localizer, EPSTestStepType.ImpedanceTime);
            MenuHelper.AddItem(dynamic, evItemClick, F6Shared.Localizer, EPSTestStepType.ImpedanceMTA);

            separatorIndices.Add(dynamic.Items.Count);

            MenuHelper.AddItem(dynamic, evItemClick, F6Shared.Localizer, EPSTestStepType.ClassicSwing);
            MenuHelper.AddItem(dynamic, evItemClick, F6Shared.Localizer, EPSTestStepType.UserSwing);

            separatorIndices.Add(dynamic.Items.Count);

            MenuHelper.AddItem(dynamic, evItemClick, F6Shared.Localizer, EPSTestStepType.VoltageChar);

            separatorIndices.Add(dynamic.Items.Count);

            MenuHelper.AddItem(dynamic, evItemClick, F6Shared.Localizer, EPSTestStepType.VoltsPerHzChar);
            // This entry uses the overload with the extra "SHORT" key for its text, while every
            // other entry here uses the default overload.
            MenuHelper.AddItem(dynamic, evItemClick, F6Shared.Localizer, "SHORT", EPSTestStepType.VperHzRamp);

            dynamic.SeparatorIndices.AddRange(separatorIndices);
            return dynamic;
        }

        /// <summary>
        /// The empty-test entry carries an EPSTestStepType value, while the two file-based entries
        /// carry EStateSimFile values. The handler can tell them apart by the type of the value it
        /// receives.
        /// </summary>
        private static ParentBarItem BuildSubMenuAddSSimTest(string sTitle, EventHandler evItemClick)
        {
            var ssim = MenuHelper.CreateParentItem(sTitle);
            MenuHelper.AddItem(ssim, LocalizedStrings.SR.AddTestMenu_SSimEmpty, evItemClick, EPSTestStepType.StateSimulation);
            // Both file-based entries share EStateSimFile, and only the member differs.
            MenuHelper.AddItem(ssim, LocalizedStrings.SR.AddTestMenu_SS1SS2, evItemClick, EStateSimFile.SSx);
            MenuHelper.AddItem(ssim, LocalizedStrings.SR.AddTestMenu_TransWinSS, evItemClick, EStateSimFile.TransWin);
            return ssim;
        }

        /// <summary>
        /// Three entries carry EPlaybackFile values for file-based playback, and the last carries
        /// EPSTestStepType.TransientPlayback for an empty test.
        /// </summary>
        private static ParentBarItem BuildSubMenuAddTransTest(string sTitle, EventHandler evItemClick)
        {
            var trans = MenuHelper.CreateParentItem(sTitle);
            // Listed in display order, and the empty playback test comes last here. In the
            // state-simulation submenu the empty test comes first.
            MenuHelper.AddItem(trans, LocalizedStrings.SR.AddTestMenu_TransComtrade, evItemClick, EPlaybackFile.Comtrade);
            MenuHelper.AddItem(trans, LocalizedStrings.SR.AddTestMenu_TransWinPB, evItemClick, EPlaybackFile.TransWin);
            MenuHelper.AddItem(trans, LocalizedStrings.SR.AddTestMenu_PL4, evItemClick, EPlaybackFile.Pl4);
            MenuHelper.AddItem(trans, LocalizedStrings.SR.AddTestMenu_TransEmpty, evItemClick, EPSTestStepType.TransientPlayback);
            return trans;
        }

        /// <summary>
        /// Public so other menus can reuse it. It always adds the same five information-style
        /// steps: document, data entry, spreadsheet, external program and PDF.
        /// </summary>
        public static ParentBarItem BuildSubMenuInfoGroup(string sTitle, EventHandler evItemClick, bool bDeveloper)
        {
            var info = MenuHelper.CreateParentItem(sTitle);
            MenuHelper.AddItem(info, evItemClick, F6Shared.Localizer, EPSTestStepType.DocumentStep);
            MenuHelper.AddItem(info, evItemClick, F6Shared.Localizer, EPSTestStepType.DataEntryStep);
            MenuHelper.AddItem(info, evItemClick, F6Shared.Localizer, EPSTestStepType.Spreadsheet);
            MenuHelper.AddItem(info, evItemClick, F6Shared.Localizer, EPSTestStepType.ExternalProgram);
            MenuHelper.AddItem(info, evItemClick, F6Shared.Localizer, EPSTestStepType.PDFStep);
            return info;
        }

        /// <summary>
        /// Nests the control-panel submenu first, then adds the battery and record-only steps as
        /// plain items.
        /// </summary>
        private static ParentBarItem BuildSubMenuInstrumentGroup(string sTitle, EventHandler evItemClick)
        {
            var instrument = MenuHelper.CreateParentItem(sTitle);
            MenuHelper.AddItem(instrument, BuildSubMenuAddControlPanelTest(LocalizedStrings.SR.EPSTestStepType_ControlPanel, evItemClick));
            MenuHelper.AddItem(instrument, evItemClick, F6Shared.Localizer, EPSTestStepType.BatteryStep);
            MenuHelper.AddItem(instrument, evItemClick, F6Shared.Localizer, EPSTestStepType.RecordOnly);
            return instrument;
        }

        /// <summary>
        /// Power-model tests, PT/CT and PMU, rate-of-change tests and harmonics, each separated.
        /// With bDeveloper false the power-model submenu is not added, so the first recorded index
        /// is 0 instead of 1.
        /// </summary>
        private static ParentBarItem BuildSubMenuSpecializedGroup(string sTitle, EventHandler evItemClick, bool bDeveloper)
        {
            var separatorIndices = new List<int>();
            // A local fixed at false, so the condition below depends only on bDeveloper.
            var b32BitAndExternalDevicesOnly = false;

            var special = MenuHelper.CreateParentItem(sTitle);
            // The non-short-circuit | evaluates both operands. With the local false, the result
            // equals bDeveloper.
            if (bDeveloper | b32BitAndExternalDevicesOnly)
            {
                MenuHelper.AddItem(special, BuildSubMenuAddPowerModelTests(LocalizedStrings.SR.EPSTestStepType_PowerModel, evItemClick, bDeveloper));
            }
            // Recorded whether or not the power-model submenu was added. It gives 1 when it was
            // added and 0 when it was not.
            separatorIndices.Add(special.Items.Count);

            MenuHelper.AddItem(special, BuildSubMenuAddPTCTTest(LocalizedStrings.SR.EPSTestStepType_PTCTTest, evItemClick));
            MenuHelper.AddItem(special, BuildSubMenuAddPmuTest(LocalizedStrings.SR.AddTestMenu_PmuParentItem, evItemClick));
            separatorIndices.Add(special.Items.Count);

            MenuHelper.AddItem(special, evItemClick, F6Shared.Localizer, EPSTestStepType.ROCOF);
            MenuHelper.AddItem(special, evItemClick, F6Shared.Localizer, EPSTestStepType.ROCOV);
            MenuHelper.AddItem(special, evItemClick, F6Shared.Localizer, EPSTestStepType.ROCOC);
            separatorIndices.Add(special.Items.Count);

            MenuHelper.AddItem(special, evItemClick, F6Shared.Localizer, EPSTestStepType.Harmonic);
            // Recorded after the final Harmonic item, so this index equals the total item count.
            separatorIndices.Add(special.Items.Count);

            special.SeparatorIndices.AddRange(separatorIndices);
            return special;
        }

        /// <summary>
        /// The transmission and transformer power-system models appear only under the developer
        /// condition, while the TGF entry is always added. In this file the method is called only
        /// when bDeveloper is true, so all three entries are added there.
        /// </summary>
        private static ParentBarItem BuildSubMenuAddPowerModelTests(string sTitle, EventHandler evItemClick, bool bDeveloper)
        {
            var b32BitAndExternalDevicesOnly = false;

            var powerModel = MenuHelper.CreateParentItem(sTitle);
            // The local is fixed at false, so this branch also depends only on bDeveloper.
            if (bDeveloper | b32BitAndExternalDevicesOnly)
            {
                MenuHelper.AddItem(powerModel, LocalizedStrings.SR.AddTestMenu_PowerModelTransmission, evItemClick, EPSTestStepType.TransmissionPSM);
                MenuHelper.AddItem(powerModel, LocalizedStrings.SR.AddTestMenu_PowerModelTransformer, evItemClick, EPSTestStepType.TransformerPSM);
            }
            MenuHelper.AddItem(powerModel, LocalizedStrings.SR.AddTestMenu_PowerModelTGF, evItemClick, EPSTestStepType.TransTgf);
            return powerModel;
        }

        /// <summary>
        /// The PMU group test comes first, followed by a nested parent listing the individual PMU
        /// tests.
        /// </summary>
        private static ParentBarItem BuildSubMenuAddPmuTest(string sTitle, EventHandler evItemClick)
        {
            var pmu = MenuHelper.CreateParentItem(sTitle);
            MenuHelper.AddItem(pmu, LocalizedStrings.SR.AddTestMenu_PmuGroup, evItemClick, EPSTestStepType.PMU);

            var individual = MenuHelper.CreateParentItem(LocalizedStrings.SR.AddTestMenu_PmuIndividualTests);
            // Enum.GetValues returns the members sorted by underlying value, so menu order follows
            // the enum's numeric order, not its declaration order.
            foreach (var e in Enum.GetValues(typeof(EPmuTest))) {
                switch ((EPmuTest)e)
                {
                    // These four members are not listed, and control moves to the next enum value.
                    // All other members, including any added to EPmuTest later, get an entry by
                    // default.
                    case EPmuTest.Undefined:
                    case EPmuTest.PhasePlusAmplitudeBandwidth:
                    case EPmuTest.DynamicMagnitudeStep:
                    case EPmuTest.DynamicPhaseStep:
                        continue;
                    default:
                        MenuHelper.AddItem(individual, evItemClick, F6Shared.Localizer, (EPmuTest)e);
                        break;
                }
            }
            // Added with Items.Add directly rather than through MenuHelper.AddItem. The
            // individual-tests parent is always added, even if no member is left to list.
            pmu.Items.Add(individual);
            return pmu;
        }

        /// <summary>
        /// The first two entries create a new control-panel test and carry ECreateCPTest values.
        /// The last two start from a file and carry ECPFile values.
        /// </summary>
        private static ParentBarItem BuildSubMenuAddControlPanelTest(string sTitle, EventHandler evItemClick)
        {
            var cp = MenuHelper.CreateParentItem(sTitle);
            MenuHelper.AddItem(cp, LocalizedStrings.SR.AddTestMenu_CPEmpty, evItemClick, ECreateCPTest.Empty);
            MenuHelper.AddItem(cp, LocalizedStrings.SR.AddTestMenu_CPDefault, evItemClick, ECreateCPTest.Default);
            // Values of ECPFile tell the handler that a file must be read, unlike the
            // ECreateCPTest values above.
            MenuHelper.AddItem(cp, LocalizedStrings.SR.AddTestMenu_CPF6x, evItemClick, ECPFile.F6x);
            MenuHelper.AddItem(cp, LocalizedStrings.SR.AddTestMenu_CPImportProtSuiteCPFile, evItemClick, ECPFile.PSCP);
            return cp;
        }

        /// <summary>
        /// Builds two child submenus, analog and digital, each listing transducer functions by
        /// their localized enum text. The analog submenu is added first.
        /// </summary>
        private static ParentBarItem BuildSubMenuAddTransducerTest(string sTitle, EventHandler evItemClick)
        {
            var transducer = MenuHelper.CreateParentItem(sTitle);
            var digital = MenuHelper.CreateParentItem(LocalizedStrings.SR.TransducerMenu_Digital);
            var analog = MenuHelper.CreateParentItem(LocalizedStrings.SR.TransducerMenu_Analog);

            // The digital submenu gets the three energy functions: watt-hour, var-hour and
            // volt-amp-hour. The analog submenu gets eight instantaneous quantities.
            var aeProtonFunctions = new[] { ETransducerFunction.WattHour, ETransducerFunction.VarHour, ETransducerFunction.VoltAmpHour };
            var aeAllFunctions = new[] { ETransducerFunction.Watt, ETransducerFunction.Var, ETransducerFunction.VoltAmp,
                                        ETransducerFunction.Current, ETransducerFunction.Voltage, ETransducerFunction.Frequency,
                                        ETransducerFunction.Phase, ETransducerFunction.PowerFactor };

            foreach (ETransducerFunction function in aeAllFunctions)
                analog.Items.Add(MenuHelper.CreateItem(F6Shared.Localizer.EnumString(typeof(ETransducerFunction), function), evItemClick, function));

            foreach (ETransducerFunction function in aeProtonFunctions)
                digital.Items.Add(MenuHelper.CreateItem(F6Shared.Localizer.EnumString(typeof(ETransducerFunction), function), evItemClick, function));

            // The display order is analog then digital, the reverse of the order the local
            // variables were created in.
            transducer.Items.Add(analog);
            transducer.Items.Add(digital);
            return transducer;
        }

        /// <summary>
        /// Lists every EPTCTTest member, unfiltered, in ascending underlying-value order.
        /// </summary>
        private static ParentBarItem BuildSubMenuAddPTCTTest(string sTitle, EventHandler evItemClick)
        {
            var ptct = MenuHelper.CreateParentItem(sTitle);
            // Any member added to EPTCTTest appears here with no change to this method.
            foreach (EPTCTTest e in Enum.GetValues(typeof(EPTCTTest)))
                MenuHelper.AddItem(ptct, evItemClick, F6Shared.Localizer, e);
            return ptct;
        }

        /// <summary>
        /// Layout: insert and append new plan, a wizard submenu, insert and append a copy, then
        /// insert and append from the clipboard. Separators are recorded at 0, 2, 3 and 5.
        /// </summary>
        private static ParentBarItem BuildSubMenuAddTestPlan(EventHandler evItemClick, bool bBasic, bool bDeveloper)
        {
            var b32BitAndExternalDevicesOnly = false;
            var menu = MenuHelper.CreateParentItem(string.Empty);

            var separatorIndices = new List<int>();

            separatorIndices.Add(menu.Items.Count);
            MenuHelper.AddItem(menu, LocalizedStrings.SR.AddPlanMenu_InsertNew, evItemClick, EEditHint.InsertNewPlan);
            MenuHelper.AddItem(menu, LocalizedStrings.SR.AddPlanMenu_AppendNew, evItemClick, EEditHint.AppendNewPlan);
            separatorIndices.Add(menu.Items.Count);

            // The wizard parent is filled according to the flags below.
            var wizards = MenuHelper.CreateParentItem(LocalizedStrings.SR.AddPlanMenu_Wizards);
            // The Advanced wizard depends only on bDeveloper, because the local above is false.
            if (bDeveloper | b32BitAndExternalDevicesOnly)
                MenuHelper.AddItem(wizards, LocalizedStrings.SR.AddPlanMenu_Advanced, evItemClick, EEditHint.AddTestPlanBuilderAdvPlan);

            // The Basic wizard is hidden in the basic layout. With bBasic true and bDeveloper
            // false, the wizard parent has no entries.
            if (!bBasic)
                MenuHelper.AddItem(wizards, LocalizedStrings.SR.AddPlanMenu_Basic, evItemClick, EEditHint.AddTestPlanBuilderPlan);

            // The wizard parent is added even when it has no entries.
            menu.Items.Add(wizards);
            // Recorded after the wizard parent (index 3), so the wizards stand alone in their own
            // group.
            separatorIndices.Add(menu.Items.Count);

            MenuHelper.AddItem(menu, BuildSubmenuResults(LocalizedStrings.SR.AddPlanMenu_InsertCopy, evItemClick, EEditHint.InsertPlanClone));
            MenuHelper.AddItem(menu, BuildSubmenuResults(LocalizedStrings.SR.AddPlanMenu_AppendCopy, evItemClick, EEditHint.AppendPlanClone));
            separatorIndices.Add(menu.Items.Count);
            MenuHelper.AddItem(menu, BuildSubmenuResults(LocalizedStrings.SR.AddPlanMenu_InsertClipboard, evItemClick, EEditHint.InsertPlanClipboard));
            MenuHelper.AddItem(menu, BuildSubmenuResults(LocalizedStrings.SR.AddPlanMenu_AppendClipboard, evItemClick, EEditHint.AppendPlanClipboard));
            menu.SeparatorIndices.AddRange(separatorIndices);
            return menu;
        }

        /// <summary>
        /// Two fixed entries with no separators: points by step value or count, and points along an
        /// arc angle.
        /// </summary>
        public static ParentBarItem BuildSubMenuAddTestPoints(EventHandler evItemClick)
        {
            var menu = MenuHelper.CreateParentItem(string.Empty);
            MenuHelper.AddItem(menu, LocalizedStrings.SR.AddTestPointsMenu_StepValueOrCount, evItemClick, EEditHint.AddMultipleTestPoints);
            MenuHelper.AddItem(menu, LocalizedStrings.SR.AddTestPointsMenu_ArcAngle, evItemClick, EEditHint.AddArcAngleTestPoints);
            return menu;
        }

        /// <summary>
        /// Linear search of the direct children of oParent for the first item whose Text equals
        /// sText. It does not search nested submenus.
        /// </summary>
        public static int FindMenuItem(ParentBarItem oParent, string sText)
        {
            var count = oParent.Items.Count;
            for (var i = 0; i < count; i++)
            {
                // String == compares ordinally and is case-sensitive, so the text must match the
                // localized label exactly. If labels repeat, the first match wins.
                if (oParent.Items[i].Text == sText)
                    return i;
            }
            // -1 means no direct child has that exact text. The same value is returned when
            // oParent has no items.
            return -1;
        }
    }
}
