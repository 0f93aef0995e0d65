namespace Obsaro.PSLib.UI
{
    public partial class ControlPanelOverview : Obsaro.F6.UI.SourceEditorLeafPanelBase, Obsaro.UI.Grid.ICellChangeListener
    {
        private System.Windows.Forms.ToolTip toolTip1;
        private Obsaro.F6.UI.Phasor phasor1;
        private Obsaro.UI.Grid.BoundGrid gridCPSources;
        private Syncfusion.Windows.Forms.PopupControlContainer popupControlContainer1;
        private Syncfusion.Windows.Forms.ColorUIControl colorUIControl1;
        private System.Windows.Forms.Panel pnlSouth;
        private System.Windows.Forms.GroupBox grpTimerResults;
        private Obsaro.UI.Grid.BoundGrid gridTimers;
        private System.Windows.Forms.GroupBox grpTimerStatus;
        private System.Windows.Forms.Label lblTimersStatus;
        private Obsaro.UI.Shared.HintPanelButton btnStopTimers;
        private Obsaro.UI.Shared.HintPanelButton btnSave;
        private Obsaro.UI.Shared.HintPanelButton btnResetTimers;
        private System.Windows.Forms.GroupBox grpIOStates;
        private System.Windows.Forms.Label lblLPs;
        private Syncfusion.Windows.Forms.Tools.CheckBoxAdv chkLP8;
        private Syncfusion.Windows.Forms.Tools.CheckBoxAdv chkLP7;
        private Syncfusion.Windows.Forms.Tools.CheckBoxAdv chkLP6;
        private Syncfusion.Windows.Forms.Tools.CheckBoxAdv chkLP5;
        private Syncfusion.Windows.Forms.Tools.CheckBoxAdv chkLP4;
        private Syncfusion.Windows.Forms.Tools.CheckBoxAdv chkLP3;
        private Syncfusion.Windows.Forms.Tools.CheckBoxAdv chkLP2;
        private Syncfusion.Windows.Forms.Tools.CheckBoxAdv chkLP1;
        private System.Windows.Forms.Label lblLNs;
        private Syncfusion.Windows.Forms.Tools.CheckBoxAdv chkLN8;
        private Syncfusion.Windows.Forms.Tools.CheckBoxAdv chkLN7;
        private Syncfusion.Windows.Forms.Tools.CheckBoxAdv chkLN6;
        private Syncfusion.Windows.Forms.Tools.CheckBoxAdv chkLN5;
        private Syncfusion.Windows.Forms.Tools.CheckBoxAdv chkLN4;
        private Syncfusion.Windows.Forms.Tools.CheckBoxAdv chkLN3;
        private Syncfusion.Windows.Forms.Tools.CheckBoxAdv chkLN2;
        private Syncfusion.Windows.Forms.Tools.CheckBoxAdv chkLN1;
        private System.Windows.Forms.GroupBox grpStepRampPulse;
        private System.Windows.Forms.GroupBox grpApplyTo;
        private System.Windows.Forms.RadioButton rbRampAmplitude;
        private System.Windows.Forms.RadioButton rbRampPhase;
        private System.Windows.Forms.RadioButton rbRampFrequency;
        private Obsaro.UI.Grid.BoundGrid gridStepRampPulse;
        private System.Windows.Forms.CheckBox chkBatteryOff;
        private System.Windows.Forms.CheckBox chkManualLP;
        private System.Windows.Forms.GroupBox grpMetering;
        private Obsaro.UI.Grid.BoundGrid gridMetering;
        private System.Windows.Forms.CheckBox chkMeteringEnabled;

        private const int s_ixRow1stSource = 4;
        private const string FREQ_RAMP_FORMAT = "0.#### Hz";
        private const string PHASE_RAMP_FORMAT = "0.0 °";
        private const string AMPLITUDE_RAMP_FORMAT = "0.00## ";
        private const string FREQ_DISPLAY_FORMAT = "0.#### Hz";
        private const int NAM = 1;
        private const int LBL = 2;
        private const int COL = 3;
        private const int CSW = 4;
        private const int DC = 5;
        private const int RNG = 6;
        private const int MNU = 7;
        private const int ENR = 8;
        private const int ROT = 8;
        private const int AMP = 10;
        private const int PHA = 11;
        private const int SAV = 11;
        private const int FRQ = 12;
        private const int RST = 12;
        private const int UDN = 13;
        private const int ENO = 15;
        private const int IMM = 16;
        private const int HOT = 17;
        private const int JMP = 2;
        private const int BNR = 1;
        private const int TIL = 1;
        private const int TIV = 2;
        private const int MIL = 4;
        private const int MIV = 5;
        private const int MOL = 7;
        private const int MOV = 8;

        private int m_icSources;
        private int m_ixColoringSource;
        private int m_iMeteringGridWidth;
        private bool m_bIgnoreRangeMenu;
        private bool m_bIgnoreEvents;
        private bool m_bOverlayVisible;
        private Syncfusion.Windows.Forms.Tools.CheckBoxAdv[] m_achkLN;
        private Syncfusion.Windows.Forms.Tools.CheckBoxAdv[] m_achkLP;
        private System.Windows.Forms.Panel pnlButtonBG;
        private Obsaro.UI.Shared.HintPanelButton btnSystemOut;
        private Obsaro.UI.Shared.HintPanelButton btnPulse;
        private Obsaro.UI.Shared.HintPanelButton btnStopAll;
        private Syncfusion.Windows.Forms.ButtonAdv btnStepDown;
        private Syncfusion.Windows.Forms.ButtonAdv btnStepUp;
        private Syncfusion.Windows.Forms.ButtonAdv btnRampDown;
        private Syncfusion.Windows.Forms.ButtonAdv btnRampUp;
        private System.Windows.Forms.RadioButton rbFine;
        private System.Windows.Forms.RadioButton rbCoarse;
        private System.Collections.Specialized.StringCollection m_cAutosenseList;
        private SymmetricalComponentsOverlay m_oOverlay;
        private int m_iLpStateFlags;
        private bool m_bFrequencyRampOccurred;
        private bool m_bIgnoreLPCheckEvents;
        private System.Windows.Forms.Timer m_oPulseTimer;
        private Obsaro.F6.UI.TestProgressAddInCP m_oProgressAddIn;
        private Obsaro.F6.Model.MeteringInfoBase m_oPrevMeteringInfo;
        private Obsaro.F6.Model.ETransducerFunction m_ePrevTransducerFunction;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
