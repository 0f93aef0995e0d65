/*
 * Keeps the PSM panel's fixed row and column indexes, grouped by the table each group is labelled
 * for, together with its controls and state fields, and releases the component container when the
 * panel is disposed. The class is partial and implements ICellChangeListener and
 * IPowerModelDiagramListener, but the code here implements neither interface. The index constants
 * are private and const, so they are fixed at compile time.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using Obsaro.F6.Model;
using Obsaro.F6.Model.PSM;
using Obsaro.UI;
using Obsaro.UI.Grid;
using Obsaro.Util;
using Obsaro.Data.PowerSystemModelData;
using Syncfusion.Windows.Forms.Tools;

namespace Obsaro.F6.UI
{
    /// <summary>
    /// The main visual component of the PSM.
    /// </summary>
    public partial class PSMPanel : F6LeafPanelBase, ICellChangeListener, IPowerModelDiagramListener
    {
        // Bus and Relay Current Presentation Table row indexes:
        private const int BNR = 1;
        /// <summary>
        /// These row indexes begin at 1 and run without gaps up to IS3 at 10.
        /// </summary>
        private const int HD2 = 2;
        private const int HD3 = 3;
        private const int IL1 = 4;
        private const int IL2 = 5;
        private const int IMU = 6;
        private const int IL3 = 7;
        private const int IS1 = 8;
        private const int IS2 = 9;
        private const int IS3 = 10;

        // Location Table column indexes:
        private const int ELE = 1;
        private const int TYP = 2;
        private const int L12 = 4;
        /// <summary>
        /// PSL has the same value as L12, so both address column 4. Changing one of them does not
        /// change the other.
        /// </summary>
        private const int PSL = 4;
        private const int PSR = 5;
        private const int ZSL = 6;
        private const int ZSR = 7;

        // Fault Table row indexes:
        private const int FBN = 1;
        private const int FTY = 2;
        private const int FPG = 3;
        private const int FPP = 4;

        // Fault Table column indexes:
        private const int FHD = 1;
        private const int FDA = 2;

        // Location Table row indexes:
        private const int LFH = 1;
        private const int LFE = 2;
        private const int LFP = 3;
        private const int LTH = 4;
        private const int LTP = 5;

        // Fault Impdance Table row indexes:
        private const int LOC = 1;
        private const int COR = 2;
        private const int PRS = 3;
        private const int PTR = 5;
        private const int CTR = 6;

        // Voltage Summary Matrix Table row indexes:
        private const int DRH = 1;
        private const int SEL = 2;
        /// <summary>
        /// CTP has the same value as SEL, and CTS has the same value as VS2. Code that uses either
        /// name of a pair reads the same row.
        /// </summary>
        private const int CTP = 2;
        private const int CTS = 4;
        private const int VS1 = 3;
        private const int VS2 = 4;
        private const int VS3 = 5;

        // Voltage Summary Matrix Table column indexes:
        private const int VRH = 1;
        private const int VSL = 2;
        private const int VSR = 3;

        // Results Acquisition Table column indexes:
        private const int RTI = 1;
        private const int RLN = 2;
        private const int RH2 = 3;
        private const int RH3 = 4;

        /// <summary>
        /// These five values are not in any labelled group, and nothing here combines them. Any
        /// arithmetic that uses them happens elsewhere in the class.
        /// </summary>
        private const int s_ixRow1stResult = 5;
        private const int s_ixCol1stRelay = 3;
        private const int s_icColsPerRelay = 8;
        private const int s_icColsPrePost = 2;
        private const int s_icColsSymm = 3;

        // Equipment Loading summary indexes.
        private const int OPL = 0;
        private const int OPR = 1;
        private const int OFL = 2;
        private const int OFR = 3;
        private const int OSS = 4;
        private const int OSL = 5;
        private const int OSR = 6;

        // Input Summary column indexes.
        private const int HSY = 3;
        private const int HPP = 5;

        /// <summary>
        /// The container stays null unless components are added to it, and Dispose checks for that
        /// before disposing it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private FlowLayout flowLayout1;
        private SplitContainerAdv splitContainerAdv1;
        private ComboBoxAdv cmbModel;
        private BoundGrid gridDisplay;
        private BoundGrid gridLocations;
        private BoundGrid gridVoltages;
        private BoundGrid gridImpedance;
        private BoundGrid gridCover;
        private BoundGrid gridResults;
        private BoundGrid gridFault;
        private Label lblModel;
        private Label label1;
        private Label lblSelectPSMConfig;
        private Label lblRelay;
        private ComboBox cmbRelay;
        private CheckBox chkLiveSync;
        private GroupBox grpSelectors;
        private GroupBox grpPsmControl;
        private Obsaro.UI.Shared.HintPanelButton btnPlaceStates;
        private LoadFlowInput m_oPsmIn;
        private PsmDiagramPanel m_oPnlDiagram;
        private PsmFaultImageDialog m_oDlgFaultImage = null;
        /// <summary>
        /// m_bShowSymmetrics and m_bShowPrePostfault have no initializer, so they start as false,
        /// like the flags below that set false explicitly.
        /// </summary>
        private bool m_bShowSymmetrics;
        private bool m_bShowPrePostfault;

        private bool m_bIgnoreLayoutEvent = false;
        private bool m_bIgnoreRelayEvent = false;
        private bool m_bAllowFormulas = false;
        private bool m_bIgnoreConfigEvent = false;
        private int m_ixTargetSourceAssignment = 0;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            // Managed components are disposed only when disposing is true. A false value means the
            // call did not come from Dispose(), so other managed objects must not be touched.
            if (disposing && (components != null))
                components.Dispose();
            // The base class is always called, whatever the value of disposing, so it can release
            // its own resources.
            base.Dispose(disposing);
        }
    }
}
