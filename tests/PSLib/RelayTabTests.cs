using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Obsaro.F6.IO;
using Obsaro.F6.Model;
using Obsaro.IO;
using Obsaro.PSLib.UI;
using Obsaro.Tests.Licensing;
using Obsaro.Tests.UI;
using Obsaro.UI;
using Obsaro.UI.Grid;
using Obsaro.UI.OuterTabPanels;
using Syncfusion.Windows.Forms.Grid;
using Xunit;

namespace Obsaro.Tests.PSLib
{
    /// <summary>
    /// The suite's Relay tab and its files (Professional edition): settings imported from an xRIO
    /// file and compared, an attachment, a relay saved and listed by the Files tab and the recent
    /// list, opened again from each, and Where am I.
    /// </summary>
    public class RelayTabTests
    {
        private const string XRIO = "<XRio><CUSTOM><Name>Feeder relay</Name><Block Id=\"ROOT\"><Name>Relay</Name>"
            + "<Block Id=\"ID_LD0_SYS\"><Name>System</Name><Parameter Id=\"ID_LD0_SYS_FREQ\"><Name>FrNom</Name>"
            + "<Description>Nominal frequency [11234002]</Description><Value>50</Value></Parameter>"
            + "<Parameter Id=\"ID_LD0_SYS_MODE\"><Name>OpMode</Name><Value>1</Value><EnumList>"
            + "<EnumValue EnumId=\"0\">Off</EnumValue><EnumValue EnumId=\"1\">On</EnumValue></EnumList></Parameter></Block>"
            + "<Block Id=\"ID_GRP1_PDIS\"><Name>Distance</Name><Parameter Id=\"ID_GRP1_PDIS_Z1\"><Name>Z1Reach</Name>"
            + "<Value>4.25</Value></Parameter></Block></Block></CUSTOM></XRio>";

        private static T Field<T>(object o, string sName)
        {
            return (T)o.GetType().GetField(sName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        /// <summary>Answers the program's open or save file dialog with the path, as a user types it.</summary>
        internal static Action<Form> FileDialogAnswer(string sPath)
        {
            return FileDialogAnswer(() => sPath);
        }

        private static Action<Form> FileDialogAnswer(Func<string> oPath)
        {
            return f =>
            {
                ComboBox oName = AllControls(f).OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown);
                oName.Text = oPath();
                f.AcceptButton.PerformClick();
            };
        }

        private static IEnumerable<Control> AllControls(Control oParent)
        {
            foreach (Control o in oParent.Controls)
            {
                yield return o;
                foreach (Control oChild in AllControls(o))
                    yield return oChild;
            }
        }

        private static FilesTabPanel Files(PSMainForm oForm)
        {
            return (FilesTabPanel)typeof(PSMainForm).GetField("m_oPnlFiles", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(oForm);
        }

        /// <summary>The Relay tab's panel, opened as a user clicks its tab.</summary>
        private static T DeviceLeaf<T>(PSMainForm oForm, EDeviceTabs eTab)
        {
            oForm.SelectOuterTabPageBySelector(EPSMainTabs.Device);
            Application.DoEvents();
            ((OuterTabPanelBase)oForm.FindOuterTabPanelBySelector(EPSMainTabs.Device)).SelectInnerTabPageBySelector(eTab);
            Application.DoEvents();
            return (T)(object)oForm.CurrentLeaf;
        }

        private static PSMainForm MainWindow()
        {
            return SuiteHost.MainWindow(SuiteHost.Professional);
        }

        private static void Dispose(PSMainForm oForm)
        {
            oForm.PSDispatcher.ModelNeedsSave = false;
            oForm.Dispose();
        }

        [Fact]
        public void SettingsImportedFromXrioComparedAndAnAttachmentAreInThePsxOpenedAgain()
        {
            string sDir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "relay-" + Guid.NewGuid().ToString("N"))).FullName;
            string sXrio = Path.Combine(sDir, "relay.xrio");
            string sNote = Path.Combine(sDir, "note.txt");
            string sPsx = Path.Combine(sDir, "relay.psx");
            File.WriteAllText(sXrio, XRIO);
            File.WriteAllText(sNote, "commissioning note");
            DialogDriver oDriver = new DialogDriver()
                .On("DialogForm", FileDialogAnswer(sXrio))
                .On("SettingCompareDialog", DialogDriver.Close)
                .On("DialogForm", FileDialogAnswer(sNote));
            oDriver.Run(() =>
            {
                PSMainForm oForm = MainWindow();
                PSDispatcher oDispatcher = oForm.PSDispatcher;
                Relay oRelay = oDispatcher.Relay;
                SettingsPanel oSettings = DeviceLeaf<SettingsPanel>(oForm, EDeviceTabs.Settings);
                BoundGrid oGlobal = Field<BoundGrid>(oSettings, "gridGlobalSettings");
                BoundGrid oSnapshots = Field<BoundGrid>(oSettings, "gridSnapshot");
                // the find of an empty grid finds nothing and records nothing
                oSettings.CellChanged(oGlobal, 2, 6, 0, "FindSetting", null, null, null);
                oRelay.UpdateSetting("CTRatio", -1, "400", "CTRatio", true);
                oSettings.CellChanged(oSnapshots, 2, 1, 0, "AddSnapshot", null, null, null);

                typeof(SettingsPanel).GetMethod("ImportXRIO", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(oSettings, null);
                Assert.Equal("50", oRelay.FindSetting("FrNom", -1).Value);
                Assert.Equal("On", oRelay.FindSetting("OpMode", -1).Value);
                Assert.Equal("4.25", oRelay.FindSetting("Z1Reach", 0).Value);

                // the snapshot selected, its banner's Compare button clicked
                oSnapshots.SelectRow(3);
                System.Drawing.Rectangle rCompare = oSnapshots.RangeInfoToRectangle(GridRangeInfo.Cell(1, 4));
                typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(oSnapshots,
                    new object[] { new MouseEventArgs(MouseButtons.Left, 1, rCompare.X + rCompare.Width / 2, rCompare.Y + rCompare.Height / 2, 0) });

                // a function type this model has no class for adds nothing
                Assert.Null(oRelay.InsertNewFunction(0, EFunctionType.Power));
                AttachmentsPanel oAttachments = DeviceLeaf<AttachmentsPanel>(oForm, EDeviceTabs.Attachments);
                oAttachments.CellChanged(Field<BoundGrid>(oAttachments, "grid1"), 3, 1, -1, "ADDDOC", null, null, null);
                Assert.Single(oRelay.AttachedDocuments);

                Assert.NotNull(oRelay.IOHelper.SaveRelay(sPsx, false, false));
                oDispatcher.CreateNewRelay(false);
                oDispatcher.OpenFiles(new IFileDescriptor[] { PackagingHelper.GetRelayDescriptor(sPsx) }, EFileOpenType.UseDefault, true);
                oRelay = oDispatcher.Relay;
                Assert.Equal("400", oRelay.FindSetting("CTRatio", -1).Value);
                Assert.Equal("4.25", oRelay.FindSetting("Z1Reach", 0).Value);
                Assert.Single(oRelay.SettingsSnapshots);
                Assert.Equal("note.txt", oRelay.AttachedDocuments[0].Label);
                Dispose(oForm);
                return true;
            });
            Assert.Contains("SettingCompareDialog", oDriver.Seen);
            Directory.Delete(sDir, true);
        }
            /// <summary>A relay saved as a user saves it, into the folder the Files tab browses.</summary>
        private static string SaveIntoBrowsedFolder(PSMainForm oForm, string sSerial)
        {
            string sPsx = Path.Combine(((Obsaro.UI.LeafPanels.FileBrowser)Files(oForm).FileBrowser).Folder, "relay-" + Guid.NewGuid().ToString("N") + ".psx");
            s_sSaveAs = sPsx;
            oForm.PSDispatcher.Relay.OldNameplates.Relay.SerialNumber = sSerial;
            oForm.PSDispatcher.NotifyModelChanged();
            Assert.True(oForm.PSDispatcher.SaveRelay(true, false));
            // the Files tab's scan the save started has reported
            SuiteHost.WindowWorkEnded(oForm);
            return sPsx;
        }

        private static string s_sSaveAs;

        [Fact]
        public void ARioDeviceBlockWithTwoParametersIsClosedBackToItsTestObject()
        {
            RIOParserState oState = new RIOParserState();
            Assert.True(oState.startParse() && oState.enterTopBlock() && oState.enterDeviceBlock());
            Assert.True(oState.parseParameter());
            Assert.True(oState.parseParameter());
            Assert.True(oState.exitDeviceBlock());
            Assert.Equal(RIOParserState.ERioParserState.IN_TOP_BLOCK, oState.CurrentState);
        }

        [Fact]
        public void AGlobalSettingDeletedWhileTheGridIsSortedByNameIsTheOneClicked()
        {
            string[] asSymbols = null;
            // the delete confirmed
            new DialogDriver().On("MessageBoxForm", f => f.DialogResult = DialogResult.OK).Run(() =>
            {
                PSMainForm oForm = MainWindow();
                Relay oRelay = oForm.PSDispatcher.Relay;
                foreach (string sSymbol in new[] { "PTR", "CTR", "VTR" })
                    oRelay.UpdateSetting(sSymbol, -1, "1", sSymbol, true);
                SettingsPanel oSettings = DeviceLeaf<SettingsPanel>(oForm, EDeviceTabs.Settings);
                BoundGrid oGlobal = Field<BoundGrid>(oSettings, "gridGlobalSettings");
                // the Name header clicked: CTR, PTR, VTR; then CTR's delete button
                System.Drawing.Rectangle rName = oGlobal.RangeInfoToRectangle(GridRangeInfo.Cell(2, 3));
                typeof(Control).GetMethod("OnMouseClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(oGlobal,
                    new object[] { new MouseEventArgs(MouseButtons.Left, 1, rName.X + rName.Width / 2, rName.Y + rName.Height / 2, 0) });
                Assert.Equal("CTR", oGlobal[3, 3].Text);
                Obsaro.Tests.F6UI.PointsHost.ClickButton(oGlobal, 3, 6);
                asSymbols = oRelay.GetNonRCENode(-1).Settings.Select(o => o.Symbol).ToArray();
                Dispose(oForm);
                return true;
            });
            Assert.Equal(new[] { "PTR", "VTR" }, asSymbols);
        }

        [Fact]
        public void TheTextSettingsImportsFileButtonBrowsesForACsvFile()
        {
            string sCsv = Path.Combine(Path.GetTempPath(), "settings-" + Guid.NewGuid().ToString("N") + ".csv");
            File.WriteAllText(sCsv, "CTRatio,400\n");
            string sChosen = null;
            new DialogDriver()
                .On("SettingsImportOptionsDialog", f => f.BeginInvoke((Action)(() => DialogDriver.Click(f, "btnBrowse"))))
                .On("DialogForm", FileDialogAnswer(sCsv))
                .On("SettingsImportOptionsDialog", f =>
                {
                    sChosen = f.Controls.Find("txtSettingFilename", true)[0].Text;
                    f.Close();
                })
                .Run(() =>
                {
                    // Relay > Settings > Read > Text global
                    PSMainForm oForm = MainWindow();
                    SettingsPanel oSettings = DeviceLeaf<SettingsPanel>(oForm, EDeviceTabs.Settings);
                    typeof(SettingsPanel).GetMethod("ImportCsv", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(oSettings, new object[] { true });
                    Dispose(oForm);
                    return true;
                });
            File.Delete(sCsv);
            Assert.Equal(sCsv, sChosen);
        }

        [Fact]
        public void TextSettingsReadWithClearExistingTickedLeaveOnlyTheFilesSettings()
        {
            string sGlobal = Path.Combine(Path.GetTempPath(), "global-settings-" + Guid.NewGuid().ToString("N") + ".csv");
            string sOther = Path.Combine(Path.GetTempPath(), "global-settings-" + Guid.NewGuid().ToString("N") + ".csv");
            File.WriteAllText(sGlobal, "CTR,400\nPTR,100\n");
            File.WriteAllText(sOther, "Z1,4.25\n");
            // the symbol and value columns chosen, the file named, Clear existing ticked or not, Import
            Func<string, bool, Action<Form>> Answer = (sCsv, bClear) => f =>
            {
                Obsaro.F6.UI.SettingsImportOptionsDialog oDialog = (Obsaro.F6.UI.SettingsImportOptionsDialog)f;
                oDialog.ImportOptionsInfo.SelectedColumns.AddRange(new[] { Obsaro.F6.LocalizedStrings.SR.RelaySettingsColumn_Symbol, Obsaro.F6.LocalizedStrings.SR.RelaySettingsColumn_Value });
                oDialog.WriteOptionsToControls(oDialog.ImportOptionsInfo);
                oDialog.SettingsFileName = sCsv;
                ((CheckBox)f.Controls.Find("chkClearExisting", true)[0]).Checked = bClear;
                DialogDriver.Click(f, "btnImport");
            };
            List<string[]> cSymbols = new List<string[]>();
            new DialogDriver()
                .On("SettingsImportOptionsDialog", Answer(sGlobal, false))
                .On("SettingsImportOptionsDialog", Answer(sOther, false))
                .On("SettingsImportOptionsDialog", Answer(sOther, true))
                .Run(() =>
                {
                    // Relay > Settings > Read > Text global, three times
                    PSMainForm oForm = MainWindow();
                    SettingsPanel oSettings = DeviceLeaf<SettingsPanel>(oForm, EDeviceTabs.Settings);
                    for (int i = 0; i < 3; i++)
                    {
                        typeof(SettingsPanel).GetMethod("ImportCsv", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(oSettings, new object[] { true });
                        if (i > 0)
                            cSymbols.Add(oForm.PSDispatcher.Relay.GetNonRCENode(-1).Settings.Select(o => o.Symbol).ToArray());
                    }
                    Dispose(oForm);
                    return true;
                });
            File.Delete(sGlobal);
            File.Delete(sOther);
            Assert.Equal(new[] { "CTR", "PTR", "Z1" }, cSymbols[0]);
            Assert.Equal(new[] { "Z1" }, cSymbols[1]);
        }

        [Fact]
        public void TextSettingsReadTwiceFromOneFileUpdateTheSettingsAlreadyThere()
        {
            string sGlobal = Path.Combine(Path.GetTempPath(), "global-settings-" + Guid.NewGuid().ToString("N") + ".csv");
            File.WriteAllText(sGlobal, "CTR,600\nPTR,2000\n");
            Action<Form> Answer = f =>
            {
                Obsaro.F6.UI.SettingsImportOptionsDialog oDialog = (Obsaro.F6.UI.SettingsImportOptionsDialog)f;
                oDialog.ImportOptionsInfo.SelectedColumns.AddRange(new[] { Obsaro.F6.LocalizedStrings.SR.RelaySettingsColumn_Symbol, Obsaro.F6.LocalizedStrings.SR.RelaySettingsColumn_Value });
                oDialog.WriteOptionsToControls(oDialog.ImportOptionsInfo);
                oDialog.SettingsFileName = sGlobal;
                DialogDriver.Click(f, "btnImport");
            };
            string[] asSymbols = null;
            new DialogDriver().On("SettingsImportOptionsDialog", Answer).On("SettingsImportOptionsDialog", Answer).Run(() =>
            {
                // Relay > Settings > Read > Text global twice, Clear existing unticked
                PSMainForm oForm = MainWindow();
                SettingsPanel oSettings = DeviceLeaf<SettingsPanel>(oForm, EDeviceTabs.Settings);
                for (int i = 0; i < 2; i++)
                    typeof(SettingsPanel).GetMethod("ImportCsv", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(oSettings, new object[] { true });
                asSymbols = oForm.PSDispatcher.Relay.GetNonRCENode(-1).Settings.Select(o => o.Symbol).ToArray();
                Dispose(oForm);
                return true;
            });
            File.Delete(sGlobal);
            Assert.Equal(new[] { "CTR", "PTR" }, asSymbols);
        }

        [Fact]
        public void ARelaySavedIsListedByTheFilesTabAndOpensFromIt()
        {
            string sPsx = null;
            new DialogDriver().On("DialogForm", FileDialogAnswer(() => s_sSaveAs)).Run(() =>
            {
                PSMainForm oForm = MainWindow();
                sPsx = SaveIntoBrowsedFolder(oForm, "SN-22-0051");
                ListView oList = Files(oForm).FileBrowser.List;
                ListViewItem oItem = oList.Items.Cast<ListViewItem>().Single(i => ((IFileDescriptor)i.Tag).FullPath == sPsx);
                Assert.Equal(Path.GetFileName(sPsx), oItem.Text);

                oForm.PSDispatcher.CreateNewRelay(false);
                oItem.Selected = true;
                Files(oForm).FileBrowser.OpenSelectedFiles();
                Assert.Equal(sPsx, oForm.PSDispatcher.PackagePath);
                Assert.Equal("SN-22-0051", oForm.PSDispatcher.Relay.OldNameplates.Relay.SerialNumber);
                Dispose(oForm);
                return true;
            });
            File.Delete(sPsx);
        }

        [Fact]
        public void TheRecentListShowsEachColumnUnderItsHeadingAndOpensTheFile()
        {
            string sPsx = null;
            new DialogDriver().On("DialogForm", FileDialogAnswer(() => s_sSaveAs)).Run(() =>
            {
                PSMainForm oForm = MainWindow();
                sPsx = SaveIntoBrowsedFolder(oForm, "SN-22-0052");
                oForm.SelectOuterTabPageBySelector(ECysaRoMainTabs.Files);
                Files(oForm).SelectInnerTabPageBySelector(EFilePanelTab.Recent);
                Application.DoEvents();
                ListView oRecent = Files(oForm).MruPanel.List;
                Assert.Equal(MRUDescriptor.ColumnsInfo.Select(c => c.Text), oRecent.Columns.Cast<ColumnHeader>().Select(c => c.Text));
                ListViewItem oItem = oRecent.Items[0];
                Assert.Equal(Path.GetFileName(sPsx), oItem.SubItems[1].Text);
                // the list is kept: the recent tab of the next start lists the file first
                using (Obsaro.UI.LeafPanels.MruFileBrowser oNextStart = new Obsaro.UI.LeafPanels.MruFileBrowser(oForm.PSDispatcher))
                    Assert.Equal(sPsx, oNextStart.Files[0].FullPath);

                oForm.PSDispatcher.CreateNewRelay(false);
                oItem.Selected = true;
                Files(oForm).MruPanel.OpenSelectedFiles();
                Assert.Equal(sPsx, oForm.PSDispatcher.PackagePath);
                Assert.Equal(EPSMainTabs.Device, oForm.OuterTabSelector);
                Assert.Equal("SN-22-0052", oForm.PSDispatcher.Relay.OldNameplates.Relay.SerialNumber);
                Dispose(oForm);
                return true;
            });
            File.Delete(sPsx);
        }

        [Fact]
        public void ShowErrorsOfARelayOpenedWithNoPlanOpenListsTheRelaysErrors()
        {
            string sPsx = Path.Combine(Path.GetTempPath(), "global-settings-" + Guid.NewGuid().ToString("N") + ".psx");
            List<string> cListed = new List<string>();
            new DialogDriver().On("FormulaErrorSummaryDialog", f =>
            {
                cListed.AddRange(AllControls(f).OfType<ListView>().Single().Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text));
                f.Close();
            }).Run(() =>
            {
                PSMainForm oForm = MainWindow();
                // the plans list seen with the new relay's plan selected, so the relay opened
                // later shows its plan selected but not open
                TestPlansPanel oPlans = DeviceLeaf<TestPlansPanel>(oForm, EDeviceTabs.TestPlans);
                oForm.PSDispatcher.Relay.DefaultWorksheet.AppendInvariantEntry("Bad", "Nosuch*5", null, null);
                Assert.NotNull(oForm.PSDispatcher.Relay.IOHelper.SaveRelay(sPsx, false, false));
                oForm.PSDispatcher.CreateNewRelay(false);
                oForm.PSDispatcher.OpenFiles(new IFileDescriptor[] { PackagingHelper.GetRelayDescriptor(sPsx) }, EFileOpenType.UseDefault, true);
                Assert.Null(oForm.PSDispatcher.TestPlan);
                // Relay > Test plans > Show errors
                typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(oPlans.Controls.Find("lnkShowErrors", true)[0], new object[] { EventArgs.Empty });
                Dispose(oForm);
                return true;
            });
            File.Delete(sPsx);
            Assert.Equal(new[] { "Bad" }, cListed);
        }

        [Fact]
        public void ARelayNewFromATemplateOfALibraryHasTheTemplatesNameplateAndSettings()
        {
            // a library written by the template manager: one relay model with a global setting
            string sLibrary = Path.Combine(Path.GetTempPath(), "template-library-" + Guid.NewGuid().ToString("N") + RelayTemplateManager.DefaultRelayTemplateExtension);
            Obsaro.F6.Model.RelayModels.SettingCategory oCategory = new Obsaro.F6.Model.RelayModels.SettingCategory { name = "Global" };
            oCategory.Items.Add(new Obsaro.F6.Model.RelayModels.SettingParam { name = "PU", default_value = "7" });
            Obsaro.F6.Model.RelayModels.RelayModel oModel = new Obsaro.F6.Model.RelayModels.RelayModel { name = "Feeder relay", model = "FR-7", manufacturer = "Maker" };
            oModel.SettingCategory.Add(oCategory);
            DialogDriver oDriver = new DialogDriver()
                .On("DialogForm", FileDialogAnswer(sLibrary))
                .On("Form", f => { AllControls(f).OfType<ListBox>().Single().SelectedIndex = 0; f.AcceptButton.PerformClick(); });
            oDriver.Run(() =>
            {
                PSMainForm oForm = MainWindow();
                RelayTemplateManager.SaveToCatalog(new RelayTemplateCatalog { Path = sLibrary }, RelayTemplateManager.FromRelayModel(oModel));
                oForm.PSDispatcher.ModelNeedsSave = false;
                oForm.PSDispatcher.HandleEditAction(null, Obsaro.F6.UI.EEditHint.CreateRelayFromTemplate);
                Relay oRelay = oForm.PSDispatcher.Relay;
                Assert.Equal("Maker", oRelay.OldNameplates.Relay.Manufacturer);
                Assert.Equal("FR-7", oRelay.OldNameplates.Relay.ModelNumber);
                Assert.Equal("7", oRelay.FindSetting("PU", -1).Value);
                Assert.NotNull(oForm.PSDispatcher.TestPlan);
                DeviceLeaf<SettingsPanel>(oForm, EDeviceTabs.Settings);
                UiHost.Shot("relay-from-template");
                Dispose(oForm);
                return true;
            });
            Assert.Equal(new[] { "DialogForm", "Form" }, oDriver.Seen);
            File.Delete(sLibrary);
        }

        [Fact]
        public void WhereAmIGoesToTheTestStepsOfTheOpenPlanAndANewDeviceFromThere()
        {
            DialogDriver oDriver = new DialogDriver().On("WhereAmIDialog", f => DialogDriver.Click(f, "btnGoTo"));
            oDriver.Run(() =>
            {
                PSMainForm oForm = MainWindow();
                oForm.SelectOuterTabPageBySelector(EPSMainTabs.Device);
                ((Button)oForm.Controls.Find("btnWhereAmI", true)[0]).PerformClick();
                Assert.Equal(EPSMainTabs.TestPlan, oForm.OuterTabSelector);
                Assert.IsType<TestStepsPanel>(oForm.CurrentLeaf);
                // Edit > new device from the test steps: the new relay's plan is selected
                Relay oOld = oForm.PSDispatcher.Relay;
                oForm.PSDispatcher.ModelNeedsSave = false;
                oForm.PSDispatcher.HandleEditAction(null, Obsaro.F6.UI.EEditHint.CreateRelay);
                Assert.NotSame(oOld, oForm.PSDispatcher.Relay);
                Assert.NotNull(oForm.PSDispatcher.TestPlan);
                Dispose(oForm);
                return true;
            });
            Assert.Equal(new[] { "WhereAmIDialog" }, oDriver.Seen);
        }
            [Fact]
        public void AFunctionRenamedInItsEditorIsShownAndMarksTheRelayChanged()
        {
            DialogDriver oDriver = new DialogDriver().On("DeviceFunctionsEditDialog", f =>
            {
                // as the editor's name cell writes it
                s_oDispatcher.Relay.Functions[0].Label = "Phase OC 51P";
                DialogDriver.Click(f, "btnClose");
            });
            oDriver.Run(() =>
            {
                PSMainForm oForm = MainWindow();
                s_oDispatcher = oForm.PSDispatcher;
                oForm.PSDispatcher.Relay.InsertNewFunction(0, EFunctionType.Current);
                DeviceFunctionPanel oFunctions = DeviceLeaf<DeviceFunctionPanel>(oForm, EDeviceTabs.RelayFunctions);
                Assert.False(oForm.PSDispatcher.ModelNeedsSave);
                Field<Button>(oFunctions, "m_btnAddModify").PerformClick();
                Assert.True(oForm.PSDispatcher.ModelNeedsSave);
                Assert.Equal("Phase OC 51P", Field<BoundGrid>(oFunctions, "m_oGrid")[2, 2].Text);
                Dispose(oForm);
                return true;
            });
        }

        [Fact]
        public void EachFunctionTheEditorOffersIsAddedSavedInThePsxAndOpenedAgain()
        {
            string sPsx = Path.Combine(Path.GetTempPath(), "relay-" + Guid.NewGuid().ToString("N") + ".psx");
            DialogDriver oDriver = new DialogDriver().On("DeviceFunctionsEditDialog", f =>
            {
                BoundGrid oGrid = Field<BoundGrid>(f, "gridFunctions");
                // the header row's add button, then each entry of its menu, the last one first
                for (int i = 3; i >= 0; i--)
                {
                    ((DeviceFunctionsEditDialog)f).CellChanged(oGrid, 2, 2, null, "AddFunction", 0, null, null);
                    Field<Syncfusion.Windows.Forms.Tools.XPMenus.PopupMenu>(f, "m_oMenuAddFunction").ShownMenu.Items[i].PerformClick();
                }
                DialogDriver.Click(f, "btnClose");
            });
            oDriver.Run(() =>
            {
                PSMainForm oForm = MainWindow();
                DeviceFunctionPanel oFunctions = DeviceLeaf<DeviceFunctionPanel>(oForm, EDeviceTabs.RelayFunctions);
                Field<Button>(oFunctions, "m_btnAddModify").PerformClick();
                Relay oRelay = oForm.PSDispatcher.Relay;
                Assert.Equal(new[] { "Phase dist 1", "Backup ground 1", "Undervoltage 1", "Bf 1" }, oRelay.Functions.Select(o => o.Label));
                // each with the faults its class starts with
                Assert.All(oRelay.Functions, o => Assert.NotEqual(0, ((RelayFunctionBase)o).FaultCount));
                BoundGrid oList = Field<BoundGrid>(oFunctions, "m_oGrid");
                Assert.Equal("Phase dist 1", oList[2, 2].Text);
                // the tab's list grows to show them all
                Assert.True(oList.Height >= oList.RowHeights.GetTotal(0, oList.RowCount));

                Assert.NotNull(oRelay.IOHelper.SaveRelay(sPsx, false, false));
                oForm.PSDispatcher.CreateNewRelay(false);
                oForm.PSDispatcher.OpenFiles(new IFileDescriptor[] { PackagingHelper.GetRelayDescriptor(sPsx) }, EFileOpenType.UseDefault, true);
                oRelay = oForm.PSDispatcher.Relay;
                Assert.Equal(new[] { "Phase dist 1", "Backup ground 1", "Undervoltage 1", "Bf 1" }, oRelay.Functions.Select(o => o.Label));
                Assert.Equal(new[] { EFunctionType.Impedance, EFunctionType.Current, EFunctionType.Voltage, EFunctionType.Current }, oRelay.Functions.Select(o => o.FunctionType).ToArray());
                Dispose(oForm);
                return true;
            });
            File.Delete(sPsx);
        }

        [Fact]
        public void AFaultIsAddedToEachFunctionClickedInTheEditor()
        {
            int[] aFaults = null;
            List<int> cSelected = new List<int>();
            DialogDriver oDriver = new DialogDriver().On("DeviceFunctionsEditDialog", f =>
            {
                DeviceFunctionsEditDialog oDialog = (DeviceFunctionsEditDialog)f;
                BoundGrid oFunctions = Field<BoundGrid>(f, "gridFunctions");
                BoundGrid oFaults = Field<BoundGrid>(f, "gridFaults");
                MethodInfo oMouseDown = typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance);
                // three functions (phase distance, backup ground, undervoltage), each clicked in
                // its row, then ABC from the fault grid's add menu
                for (int i = 2; i >= 0; i--)
                {
                    oDialog.CellChanged(oFunctions, 2, 2, null, "AddFunction", 0, null, null);
                    Field<Syncfusion.Windows.Forms.Tools.XPMenus.PopupMenu>(f, "m_oMenuAddFunction").ShownMenu.Items[i].PerformClick();
                }
                aFaults = s_oDispatcher.Relay.Functions.Select(o => ((RelayFunctionBase)o).FaultCount).ToArray();
                for (int i = 0; i < 3; i++)
                {
                    System.Drawing.Rectangle r = oFunctions.RangeInfoToRectangle(GridRangeInfo.Cell(3 + i, 3));
                    oMouseDown.Invoke(oFunctions, new object[] { new MouseEventArgs(MouseButtons.Left, 1, r.X + r.Width / 2, r.Y + r.Height / 2, 0) });
                    cSelected.Add(oDialog.SelectedFunctionIndex);
                    oDialog.CellChanged(oFaults, 2, 1, null, "AddFault", 0, null, null);
                    Field<Syncfusion.Windows.Forms.Tools.XPMenus.PopupMenu>(f, "m_oMenuAddFault").ShownMenu.Items[0].PerformClick();
                }
                DialogDriver.Click(f, "btnClose");
            });
            oDriver.Run(() =>
            {
                PSMainForm oForm = MainWindow();
                s_oDispatcher = oForm.PSDispatcher;
                DeviceFunctionPanel oFunctions = DeviceLeaf<DeviceFunctionPanel>(oForm, EDeviceTabs.RelayFunctions);
                Field<Button>(oFunctions, "m_btnAddModify").PerformClick();
                Assert.Equal(new[] { 0, 1, 2 }, cSelected);
                Assert.Equal(aFaults.Select(n => n + 1), s_oDispatcher.Relay.Functions.Select(o => ((RelayFunctionBase)o).FaultCount));
                Dispose(oForm);
                return true;
            });
        }

        [Fact]
        public void ABatteryCellCountTypedAsNoNumberKeepsItsValue()
        {
            // a station battery in the Electrician edition
            PSMainForm oForm = SuiteHost.MainWindow(SuiteHost.Professional | 32);
            oForm.Show();
            BatteryParametersPanel oPanel = DeviceLeaf<BatteryParametersPanel>(oForm, EDeviceTabs.BattParameters);
            BoundGrid oGrid = Field<BoundGrid>(oPanel, "grid1");
            int iCells = oForm.PSDispatcher.Relay.StationBattery.CountCells;
            // the cell count's text taken away, then the next cell
            oGrid.CurrentCell.MoveTo(6, 2);
            oGrid.CurrentCell.BeginEdit();
            oGrid.CurrentCell.Renderer.ControlText = "";
            oGrid.CurrentCell.MoveTo(7, 2);
            Assert.Equal(iCells, oForm.PSDispatcher.Relay.StationBattery.CountCells);
            Assert.Equal(iCells.ToString(), oGrid[6, 2].Text);
            Dispose(oForm);
        }

        [Fact]
        public void APmusSerialPortCellOffersTheComputersSerialPortsWhenFirstOpened()
        {
            PSMainForm oForm = MainWindow();
            oForm.Show();
            DeviceParametersPanel oPanel = DeviceLeaf<DeviceParametersPanel>(oForm, EDeviceTabs.DevParameters);
            // PMU ticked, then the serial port's cell (row 13, column 3) opened
            Field<CheckBox>(Field<Obsaro.F6.UI.DeviceCapabilitySelector>(oPanel, "ctrlDeviceCaps"), "chkPmu").Checked = true;
            Application.DoEvents();
            BoundGrid oGrid = Field<BoundGrid>(oPanel, "gridPmu");
            oGrid.CurrentCell.MoveTo(13, 3);
            oGrid.CurrentCell.BeginEdit();
            ComboBox oPorts = Assert.IsType<ComboBox>(oGrid.CurrentCell.Renderer.Control);
            Assert.Equal(System.IO.Ports.SerialPort.GetPortNames(), oPorts.Items.Cast<object>().Select(o => o.ToString()));
            Dispose(oForm);
        }

        private static PSDispatcher s_oDispatcher;
    }
}
