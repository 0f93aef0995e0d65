using System;
using Obsaro.F6.LocalizedStrings;
using Obsaro.F6.Model;
using Obsaro.F6.Scripting;

namespace Obsaro.F6.Scripting
{
    /// <summary>
    /// Scripting wrapper over one relay and the test plan that holds it. Calls that go to the relay
    /// commit at once or leave saving to plan.SavePlan(), as each method notes.
    /// </summary>
    public class RelayProxy : ProxyBase, IRelayInterface
    {
        private readonly Relay m_oRelay;
        private readonly ProtectionSuiteTestPlan m_oTestPlan;

        public RelayProxy(Relay oRelay, ProtectionSuiteTestPlan oTestPlan)
        {
            m_oRelay = oRelay;
            m_oTestPlan = oTestPlan;
        }

        public ITestPlanInterface TestPlan
        {
            get { return new TestPlanProxy(m_oTestPlan); }
        }

        /// <summary>
        /// Add groups to the relay setting to fill up to the given number
        /// </summary>
        /// <param name="icGroups"></param>
        public void EnsureSettingsGroups(int icGroups)
        {
            // A count of 0 or 1 adds nothing, so a script can't ask for fewer groups and gets no
            // change when it asks for one.
            if (icGroups <= 1)
                return;

            // Counting starts from the groups that already exist, so a repeat call with the same
            // count adds nothing. Existing groups are never removed, even when there are more than
            // icGroups.
            for (int ixGroup = m_oRelay.Settings.Root.Children.Count; ixGroup < icGroups; ixGroup++)
            {
                // Group is zero-based while the name is one-based: with 2 existing groups, the
                // first new node gets Group 2 and the name for 3, since Count + 1 is taken before
                // the Add.
                m_oRelay.Settings.Root.Children.Add(new SettingsNode
                {
                    Group = ixGroup,
                    Name = SR.RelaySettings_Group(m_oRelay.Settings.Root.Children.Count + 1)
                });
            }
        }

        /// <summary>
        /// Update the settings in the libary and commit it immediately.
        /// </summary>
        /// <param name="sName"></param>
        /// <param name="ixGroup"></param>
        /// <param name="sValue"></param>
        public void UpdateSetting(string sName, int ixGroup, string sValue)
        {
            // The setting name is passed twice, once as the name and once in the fourth position.
            // The false flag goes with the immediate commit described above.
            m_oRelay.UpdateSetting(sName, ixGroup, sValue, sName, false);
        }

        /// <summary>
        /// Clear all the setting values in the library and commit it immediately
        /// </summary>
        public void ClearAllSettings()
        {
            m_oRelay.ClearAllSettings(false);
        }

        /// <summary>
        /// Read setting from the library.
        /// </summary>
        /// <param name="sName"></param>
        /// <param name="ixGroup"></param>
        public string GetSettingValue(string sName, int ixGroup)
        {
            return m_oRelay.GetSettingValue(sName, ixGroup);
        }

        /// <summary>
        /// Write to the first or last (depending on bAtEnd flag) to the User Notes.
        /// This function doesn't save the changes, you have to do this by calling plan.SavePlan().
        /// </summary>
        /// <param name="bAtEnd"></param>
        /// <param name="sText"></param>
        public void WriteUserNotes(bool bAtEnd, string sText)
        {
            // The new notes replace the stored binary. Nothing is persisted until the plan is
            // saved.
            m_oRelay.UserNotes.Binary = UpdateNotes(m_oRelay.UserNotes.Binary, bAtEnd, sText);
        }

        /// <summary>
        /// Add a relay settings snapshot. This function doesn't save the changes, you have to do this by calling plan.SavePlan(). 
        /// 
        /// </summary>
        /// <param name="sLabel"></param>
        /// <param name="sOperator"></param>
        /// <param name="sSnapshotType">
        /// Valid sSnapshotType values are:
        ///     ESettingsSnapshot.ScriptCommand.ToString() - being "ScriptCommand",
        ///     ESettingsSnapshot.AsFound.ToString() - being "AsFound",
        ///     ESettingsSnapshot.Left.ToString() - being "Left"
        /// It is recommende to use the ESettingsSnapshot enumeration to pass this value. Optional int iSnasphotType parameter is available for compatibility with Lua object bridge.
        /// </param>
        /// <remarks>Optional integer-based sSnapshotType parameter is available for compatibility with Lua object bridge.</remarks>
        public void AddSettingsSnapshot(string sLabel, string sOperator, string sSnapshotType)
        {
            // The string goes through as given. The enum names listed above are the documented
            // values.
            m_oRelay.AddSettingsSnapshot(sLabel, sOperator, sSnapshotType, true);
        }

        /// <summary>
        /// Optional integer-based single overload is available for compatibility with Lua object bridge.
        /// </summary>
        public void AddSettingsSnapshot(string sLabel, string sOperator, int iSnapshotType)
        {
            // An integer with no matching ESettingsSnapshot member still casts, and ToString()
            // then gives its digits instead of a member name.
            m_oRelay.AddSettingsSnapshot(sLabel, sOperator, ((ESettingsSnapshot)iSnapshotType).ToString(), true);
        }

        /// <summary>
        /// Copies content of a given range of cells to the Windows clipboard allowing users to immediately PASTE it to a Relay Worksheet.
        /// </summary>
        /// <param name="sXlsFilename">Excel file name and path. It must be the full path to the file, no system variable allowed</param>
        /// <param name="iWorksheetIndex">Index of the worksheet to import. First worksheet is 1.</param>
        /// <param name="iStartRow">Range's starting Row Number. First Row is 1.</param>
        /// <param name="iStartCol">Range's starting Column Number. First Column is 1.</param>
        /// <param name="iEndRow">Range's ending Row Number.</param>
        /// <param name="iEndCol">Range's ending Column Number.</param>
        public void CopyRangeXlsCellsToClipboard(string sXlsFilename, int iWorksheetIndex,
                                                    int iStartRow, int iStartCol, int iEndRow, int iEndCol)
        {
            // Arguments pass through unchanged, so the one-based worksheet, row and column indexes
            // from the caller reach the relay as given.
            m_oRelay.CopyRangeXlsCellsToClipboard(sXlsFilename, iWorksheetIndex,
                                                iStartRow, iStartCol, iEndRow, iEndCol);
        }

        /// <summary>
        /// Imports cell values from a given range of an Excel workbook to a new or existing Relay Worksheet with a given label.
        /// </summary>
        /// <param name="sXlsFilename">Excel file name and path. It must be the full path to the file, no system variable allowed</param>
        /// <param name="iWorksheetIndex">Index of the worksheet to import. First worksheet is 1.</param>
        /// <param name="iStartRow">Range's starting Row Number. First Row is 1.</param>
        /// <param name="iStartCol">Range's starting Column Number. First Column is 1.</param>
        /// <param name="iEndRow">Range's ending Row Number.</param>
        /// <param name="iEndCol">Range's ending Column Number.</param>
        /// <param name="sRelayWorksheetLabel">Relay Worksheet Label</param>
        /// <remarks>Refer to ImportRangeXlsCellsToRelaySettings to import to Relay Settings.<br/>
        /// Refer to CopyRangeXlsCellsToClipboard to simulate the Control+C action on a selection of cells.</remarks>
        public void ImportRangeXlsCellsToRelayWorksheet(string sXlsFilename, int iWorksheetIndex, int iStartRow, 
            int iStartCol, int iEndRow, int iEndCol, string sRelayWorksheetLabel)
        {
            m_oRelay.ImportRangeXlsCellsToRelayWorksheet(sXlsFilename, iWorksheetIndex,
                iStartRow, iStartCol, iEndRow, iEndCol, sRelayWorksheetLabel);
        }

        /// <summary>
        /// Imports cell values from a given range of an Excel workbook to a 
        ///relay setting group, matching cell content with relay setting labels.
        /// </summary>
        /// <param name="sXlsFilename">Excel file name and path. It must be the full path to the file, no system variable allowed</param>
        /// <param name="iWorksheetIndex">Index of the worksheet to import. First worksheet is 1.</param>
        /// <param name="iStartRow">Range's starting Row Number. First Row is 1.</param>
        /// <param name="iStartCol">Range's starting Column Number. First Column is 1.</param>
        /// <param name="iEndRow">Range's ending Row Number.</param>
        /// <param name="iEndCol">Range's ending Column Number.</param>
        /// <param name="iGroupNumber">Relay setting group number. First group is 1.</param>
        /// <remarks>Refer to ImportRangeXlsCellsToRelayWorksheet to import to a Relay Worksheet.<br/>
        /// Refer to CopyRangeXlsCellsToClipboard to simulate the Control+C action on a selection of cells.</remarks>
        public void ImportRangeXlsCellsToRelaySettings(string sXlsFilename, int iWorksheetIndex, int iStartRow,
            int iStartCol, int iEndRow, int iEndCol, int iGroupNumber)
        {
            // iGroupNumber is one-based here, while EnsureSettingsGroups stores zero-based Group
            // values.
            m_oRelay.ImportRangeXlsCellsToRelaySettings(sXlsFilename, iWorksheetIndex,
                iStartRow, iStartCol, iEndRow, iEndCol, iGroupNumber);
        }
    }
}
