using Obsaro.F6.Model;

namespace Obsaro.F6.Scripting
{
    /// <summary>
    /// Scripting entry for relay-function calculations.
    /// </summary>
    public interface IRelayFunctionInterface
    {
        // To get EXPECTED operating time for pickup/directional tests - similar to "simulate" icon
        /// <summary>
        /// Returns the expected operation time of the element. Takes into account the selected fault.
        /// </summary>
        /// <param name="dMultiplier"></param>
        /// <param name="ixFault">0 - A, 1 - B, 2 - C,.. </param>
        /// <param name="bUnder"></param>
        /// <param name="ixElement"></param>
        /// <returns></returns>
        double ExpOpTime(double dMultiplier, int ixFault, bool bUnder, int ixElement);
    }

    public interface ITestInterface
    {
        /// <summary>
        /// Evaluates a formula to text, while Evaluate evaluates it to a number.
        /// </summary>
        string EvaluateString(string sFormula);
        double Evaluate(string sFormula);

        /// <summary>
        /// When bAtEnd is true the RTF text goes after the existing notes. The same convention is
        /// used for relays and test plans.
        /// </summary>
        void WriteUserNotes(bool bAtEnd, string sRTF);
        IRelayFunctionInterface RelayFunction { get; }
        /// <summary>
        /// Maps a fault type to its index in the test's fault selection.
        /// </summary>
        int SelectedFaultIndex(EFaultType eFault);
    }

    //Relay and Settings
    public interface IRelayInterface
    {
        /// <summary>
        /// Adds settings groups to the end of the relay's existing settings
        /// </summary>
        /// <param name="icGroups"></param>
        void EnsureSettingsGroups(int icGroups);
        /// <summary>
        /// Removes every setting. Call EnsureSettingsGroups afterwards before updating groups by
        /// index.
        /// </summary>
        void ClearAllSettings();
        /// <summary>
        /// ixGroup indexes a settings group that must already exist. EnsureSettingsGroups can add
        /// groups first.
        /// </summary>
        void UpdateSetting(string sName, int ixGroup, string sValue);
        string GetSettingValue(string sName, int ixGroup);
        void WriteUserNotes(bool bAtEnd, string sRTF);
        void AddSettingsSnapshot(string sLabel, string sOperator, string sSnapshotType);
        /// <summary>
        /// Overload that takes the snapshot type as an integer rather than a string.
        /// </summary>
        void AddSettingsSnapshot(string sLabel, string sOperator, int iSnapshotType);

        ITestPlanInterface TestPlan { get; }

        /// <summary>
        /// Start and end rows and columns bound an inclusive rectangle of cells in the given
        /// worksheet.
        /// </summary>
        void CopyRangeXlsCellsToClipboard(string sXlsFilename, int iWorksheetIndex, int iStartRow, int iStartCol, int iEndRow, int iEndCol);
        void ImportRangeXlsCellsToRelayWorksheet(string sXlsFilename, int iWorksheetIndex, int iStartRow, int iStartCol, int iEndRow, int iEndCol, string sRelayWorksheetLabel);
        /// <summary>
        /// Imports cells into the settings of the given group number.
        /// </summary>
        void ImportRangeXlsCellsToRelaySettings(string sXlsFilename, int iWorksheetIndex, int iStartRow, int iStartCol, int iEndRow, int iEndCol, int iGroupNumber);
    }

    //Test Plan 
    public interface ITestPlanInterface
    {
        void WriteUserNotes(bool bAtEnd, string sRTF);
        ITestInterface Test { get; }
    }

    //Application Interface given to every script
    public interface IApplicationInterface
    {
        /// <summary>
        /// Progress text for the script host to show while a script runs.
        /// </summary>
        void ShowProgress(string sProgress);
        IRelayInterface Relay { get; }
    }

}
