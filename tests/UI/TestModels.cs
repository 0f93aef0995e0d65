using System;
using System.Collections.Generic;
using System.IO;
using Obsaro.FormulaEngine;
using Obsaro.IO;
using Obsaro.UI.Grid;
using Obsaro.UI.Shared;

namespace Obsaro.Tests.UI
{
    public enum ETripMode
    {
        Instantaneous,
        Definite,
        Inverse
    }

    /// <summary>A small relay setting model for the grid tests.</summary>
    public class TripSetting
    {
        private double m_dfDelay = 0.25;

        public TripSetting()
        {
            Pickup = new FormulaHolder<double>();
            Pickup.Symbol = "Pickup";
        }

        public FormulaHolder<double> Pickup { get; private set; }
        public ETripMode Mode { get; set; }

        /// <summary>Seconds; refuses a negative delay as the model of a relay would.</summary>
        public double Delay
        {
            get { return m_dfDelay; }
            set
            {
                if (value < 0)
                    throw new ArgumentOutOfRangeException("value");
                m_dfDelay = value;
            }
        }
    }

    /// <summary>Records what the grid reports changed.</summary>
    public class ChangeRecorder : ICellChangeListener
    {
        public readonly List<string> Changes = new List<string>();

        public void CellChanged(BoundGrid oSrcGrid, int ixRow, int ixColumn, object oDataSource, string sDataMember, object oTag, object oNewValue, object oOldValue)
        {
            Changes.Add(string.Format("{0}:{1}->{2}", sDataMember, oOldValue, oNewValue));
        }
    }

    /// <summary>A host that lists "*.txt" files and records what it is asked to open.</summary>
    public class TextFileHost : IFileHandler
    {
        private readonly FileBrowserInfo m_oInfo = new FileBrowserInfo(false, true);
        public readonly List<string> Opened = new List<string>();
        public int NewRequests;

        public TextFileHost(string sFolder)
        {
            m_oInfo.FileTypesInfo = new FileTypeInfo[] {
                new FileTypeInfo(1, "Text files", new string[] { "*.txt" }, DefaultFileDescriptor.ColumnInfo, null, sFolder)
            };
            m_oInfo.DefaultFileType = 1;
            m_oInfo.IsExclusiveTypes = true;
            m_oInfo.MRUColumnInfo = DefaultFileDescriptor.ColumnInfo;
        }

        public FileBrowserInfo FileBrowserInfo { get { return m_oInfo; } }
        public List<string> CurrentOpenFiles { get { return Opened; } }
        public void HandleNewWindowMenuItemClick(object oSender) { NewRequests++; }
        public void ReportFiles(IFileDescriptor[] aoFiles) { }
        public void EnqueueFiles(IFileDescriptor[] aoFiles) { }
        public void EMailFiles(IFileDescriptor[] aoFiles) { }

        public void OpenFiles(IFileDescriptor[] aoFiles, EFileOpenType eOpenType, bool bChangeTabs)
        {
            foreach (IFileDescriptor oFile in aoFiles)
                Opened.Add(Path.GetFileName(oFile.FullPath));
        }
    }

    public class TestDispatcher : DispatcherBase
    {
        public int UIStarted;
        public TestDispatcher(MainFormBase oMainForm) : base(oMainForm) { }
        public override void OnUIStarted() { UIStarted++; }
    }

    /// <summary>The main form of a test application: files and help tabs.</summary>
    public class TestMainForm : MainFormBase
    {
        public TestMainForm(IFileHandler oHost)
        {
            m_oDispatcher = new TestDispatcher(this);
            Files = new Obsaro.UI.OuterTabPanels.FilesTabPanel(oHost);
            Help = new Obsaro.UI.OuterTabPanels.HelpTabPanel(false, false);
            AddOuterTabPanel(Files, "Files", Obsaro.UI.ECysaRoMainTabs.Files);
            AddOuterTabPanel(Help, "Help", Obsaro.UI.ECysaRoMainTabs.Help);
            StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            Location = new System.Drawing.Point(0, 0);
            Size = new System.Drawing.Size(1000, 650);
        }

        public Obsaro.UI.OuterTabPanels.FilesTabPanel Files { get; private set; }
        public Obsaro.UI.OuterTabPanels.HelpTabPanel Help { get; private set; }
        public Syncfusion.Windows.Forms.Tools.TabControlAdv OuterTabs { get { return m_oOuterTabControl; } }
        public TestProgressForm Progress { get { return m_oProgressPanel; } }
    }
}
