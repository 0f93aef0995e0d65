/*
 * Lets the user choose how a test instrument is reached (a serial port, or a LAN address with an
 * optional slave address) and which instrument family it is, checks that the instrument answers,
 * and keeps past results in a grid. The constructor lays out the grid and restores the newest
 * remembered record into the controls, or falls back to defaults. Only then does it attach the
 * control handlers. VerifyInstrument clears the active row and then, on a worker thread or inline,
 * builds an instrument from the controls, probes it and checks its firmware. It passes a
 * '|'-separated record to HandleVerifyCompleted, which moves to the UI thread, raises
 * SelectedInstrumentChanged and updates the MRU rows. The fields m_bIsConnected,
 * m_eHardwareOptions, m_sCpuID and m_bAllowReset are written during verification and read later by
 * the properties and by BuildInfoString. Other code gets a ready instrument through
 * GetVerifiedInstrument and stores the chosen channel with WriteCommsDetailsToIni.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using System.Threading;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;
using Windows = System.Windows;
using Syncfusion.Windows.Forms.Tools;
using Obsaro.Communications;
using Obsaro.F6.Interfaces;
using Obsaro.F6.LocalizedStrings;
using Obsaro.F6.Model;
using Obsaro.F6.Preferences;
using Obsaro.F6.Protocol;
using Obsaro.F6.Services;
using Obsaro.F6.Util;
using Obsaro.UI.Grid;
using Obsaro.UI.Shared;
using Obsaro.Util;
namespace Obsaro.F6.UI
{
    /// <summary>
    /// Panel for selecting, verifying and remembering the test instrument connection.
    /// </summary>
    public class F6InstrumentPanel : F6LeafPanelBase, ICellChangeListener
    {
        #region Private constants
        /// <summary>
        /// Grid column indices: column 1 shows the row number, 2 the connection, 3 the slave
        /// address or type, 5 the status and 7 the options text. Columns 4 (base model) and 6
        /// (firmware) are addressed by literal number.
        /// </summary>
        private const int ROW_NUMBER = 1;
        private const int CONNECTION = 2;
        private const int SLAVE = 3;
        private const int STATUS = 5;
        private const int OPTIONS = 7;
        /// <summary>
        /// Its value of 8 also equals grid1.ColCount, the column that holds the remove image. Here
        /// it is used only to compute row 6 in the constructor.
        /// </summary>
        private const int CPUID = 8;
        /// <summary>
        /// Rows 1-5 (banner, headers, Currently Active, Recently Active heading) stay frozen, and
        /// row 4 holds the active instrument.
        /// </summary>
        private const int FROZEN_ROWS = 5;
        private const int ACTIVE_ROW = FROZEN_ROWS - 1;
        private const int MAX_VISIBLE_ROWS = FROZEN_ROWS - 1;
        #endregion

        #region Private data members
        /// <summary>
        /// Cleared at the start of each verification and by HandleInstrumentFailure. VerifyF2K or
        /// VerifyF6K sets it on success, and CheckFirmwareVersion may clear it again. HasSatellite
        /// and the tab image read it.
        /// </summary>
        private bool m_bIsConnected;
        /// <summary>
        /// Only BasicVerifyInstrument sets this to true, and only when an instrument object was
        /// made. GetVerifiedInstrument starts a new verification whenever it is false.
        /// </summary>
        private bool m_bIsVerified;
        /// <summary>
        /// Capability flags from the last F6K detection. VerifyInstrument and VerifyF2K reset it to
        /// 0, so an F2K never reports options here.
        /// </summary>
        private EHardwareOptions m_eHardwareOptions;
        /// <summary>
        /// Raw configuration text of the last F2K that connected; it is the same text
        /// GetHardwareOptions parses.
        /// </summary>
        private string m_sF2KConfiguration;
        /// <summary>
        /// Must be set before BuildInfoString is called, because BuildInfoString writes it as the
        /// record's seventh field. VerifyF2K sets it to null and the no-instrument path sets it to
        /// empty; both format as an empty field.
        /// </summary>
        private string m_sCpuID;
        private bool m_bAllowReset;
        /// <summary>
        /// Ten entries match the numbered rows 6-15 laid out in the grid.
        /// </summary>
        private MRUList m_oMRUList = new MRUList("InstrumentMRU", 10);
        /// <summary>
        /// Filled on first use by OuterTabPage and reused afterwards.
        /// </summary>
        private TabPageAdv m_oOuterTabPage;
        #endregion

        #region Designer controls
        private System.Windows.Forms.Label lblUser2;
        private HintPanelButton btnVerify;
        private BoundGrid grid1;
        private System.Windows.Forms.GroupBox grpInstrumentDetails;
        private System.Windows.Forms.Label lblSlave;
        private System.Windows.Forms.Label lblSIPDot3;
        private System.Windows.Forms.Label lblSIPDot2;
        private System.Windows.Forms.Label lblSIPDot1;
        private IntegerTextBox sip1;
        private IntegerTextBox sip2;
        private IntegerTextBox sip3;
        private IntegerTextBox sip4;
        private System.Windows.Forms.GroupBox grpSlave;
        private System.Windows.Forms.Label lblSlaveRequred;
        private System.Windows.Forms.Label lblInstrumentType;
        private System.Windows.Forms.Panel pnlInstrumentType;
        private System.Windows.Forms.RadioButton rbF6x;
        private System.Windows.Forms.RadioButton rbF2K;
        private System.Windows.Forms.RadioButton rbF63X0;
        private System.Windows.Forms.Panel pnlConnect;
        private IntegerTextBox ip2;
        private IntegerTextBox ip3;
        private IntegerTextBox ip4;
        private IntegerTextBox ip1;
        private System.Windows.Forms.Label lblConnectUsing;
        private System.Windows.Forms.RadioButton rbLan;
        private System.Windows.Forms.RadioButton rbSerial;
        private ComboBoxAdv cmbComPort;
        private System.Windows.Forms.Label lblDot3;
        private System.Windows.Forms.Label lblDot2;
        private System.Windows.Forms.Label lblDot1;
        private System.ComponentModel.IContainer components;
        #endregion

        #region Public properties
        public EHardwareOptions HardwareOptions
        {
            get { return m_eHardwareOptions; }
        }

        public bool IsConnected
        {
            get { return m_bIsConnected; }
        }

        public bool IsVerified
        {
            get { return m_bIsVerified; }
            set { m_bIsVerified = value; }
        }

        /// <summary>
        /// Text of the selected combo item. It is empty when no port is listed or selected, and
        /// GetInstrumentChannel and GetSelectedInstrument pass it on unchanged.
        /// </summary>
        public string ComPort
        {
            get { return cmbComPort.Text; }
        }

        public string IPAddressString
        {
            get
            {
                // F63X0 is addressed through the slave fields. Those become the main address, and
                // the slave address reports 0.0.0.0.
                if (rbF63X0.Checked)
                {
                    return MakeIP(sip1, sip2, sip3, sip4).ToString();
                }
                return MakeIP(ip1, ip2, ip3, ip4).ToString();
            }
        }

        public string SlaveIPAddressString
        {
            get
            {
                if (rbF63X0.Checked)
                {
                    // VerifyF6K passes this value as the record's type field, and BuildInfoString
                    // then drops it for F63X0.
                    return IPAddress.Parse("0.0.0.0").ToString();
                }
                return MakeIP(sip1, sip2, sip3, sip4).ToString();
            }
        }

        public bool IsF2InstrumentSelected
        {
            get { return rbF2K.Checked; }
        }

        public bool HasSatellite
        {
            // The satellite counts only while connected.
            get { return m_bIsConnected && ((m_eHardwareOptions & EHardwareOptions.SatelliteReceiverPresent) > 0); }
        }

        public bool IsSerialSelected
        {
            get { return rbSerial.Checked; }
        }

        public bool IsSlaveSelected
        {
            get { return rbF63X0.Checked; }
        }

        /// <summary>
        /// Looks up the main form's Instrument outer tab once and caches it. If the lookup returns
        /// null, it is repeated on the next access.
        /// </summary>
        private TabPageAdv OuterTabPage
        {
            get
            {
                if (m_oOuterTabPage == null)
                {
                    m_oOuterTabPage = Dispatcher.MainForm.FindOuterTabPageBySelector(EF6SharedMainTabs.Instrument);
                }

                return m_oOuterTabPage;
            }
        }

        public override string HelpContext
        {
            get { return "319"; }
        }
        #endregion

        #region Public events
        /// <summary>
        /// Raised with (false, 0) when a verification starts. HandleVerifyCompleted raises it again
        /// on the UI thread after a successful one, so a failed verification raises only the first.
        /// </summary>
        public event SelectedInstrumentChangedEventHandler SelectedInstrumentChanged;
        #endregion

        #region Public interfaces
        /// <summary>
        /// Shows the slave group and hides the instrument type selector. The designer's F6x type
        /// stays selected unless a restored record changes it.
        /// </summary>
        public F6InstrumentPanel()
            : this(true, false)
        {
        }

        public F6InstrumentPanel(bool bIncludeSlave, bool bEnableF2)
        {
            // InitializeGrid styles the cells created here, and InitializeLiterals then replaces
            // the designer texts with localized strings.
            InitializeComponent();
            InitializeGrid();
            InitializeLiterals();

            Dock = DockStyle.Fill;

            // Ports are listed before a record is restored, because SetCurrentInstrument selects a
            // COM port only if the combo already contains it.
            FillComPorts();
            if (FillRecentlyActiveList())
            {
                // CPUID - 2 is 6, the first Recently Active row, so the newest remembered
                // instrument is restored.
                SetCurrentInstrument(CPUID - 2);
            }
            else
            {
                // With no non-null MRU entry, the first port is preselected and the LAN address
                // fields get fixed defaults.
                SetDefaultInstrument();
            }

            if (!bIncludeSlave)
            {
                grpSlave.Visible = false;
                // Moves the grid into the hidden slave group's space: 205 + 5 = 210.
                grid1.Top = (grpSlave.Top + 5);
                // The slave address column is hidden along with the group.
                grid1.Cols.Hidden[SLAVE] = true;
            }

            // When hidden, the type radios keep whatever the designer or the restored record set.
            lblInstrumentType.Visible = pnlInstrumentType.Visible = bEnableF2;

            // Attached after the initial selection, so restoring a row does not fire these. OnLoad
            // applies the enable state once.
            cmbComPort.DropDown += new EventHandler(cmbComPort_DropDown);
            btnVerify.Click += new EventHandler(btnVerify_Click);
            rbSerial.CheckedChanged += new EventHandler(radio_CheckedChanged);
            rbLan.CheckedChanged += new EventHandler(radio_CheckedChanged);
            rbF2K.CheckedChanged += new EventHandler(radInstrumentType_CheckedChanged);
            rbF6x.CheckedChanged += new EventHandler(radInstrumentType_CheckedChanged);
            rbF63X0.CheckedChanged += new EventHandler(radInstrumentType_CheckedChanged);
            grid1.CellClick += new GridCellClickEventHandler(grid1_CellClick);
            grid1.CellDoubleClick += new GridCellClickEventHandler(grid1_CellDoubleClick);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Designer layout: 15 grid rows of 8 columns. Rows 1, 3 and 5 cover columns 1-7 as the
        /// banner and section headings, and rows 6-15 are pre-numbered 1-10. The last octet fields
        /// ip4 and sip4 accept 0-254, the other octets 0-255, and the main address fields start
        /// disabled. InitializeLiterals overwrites most texts set here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            GridRangeStyle gridRangeStyle1 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle2 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle3 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle4 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle5 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle6 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle7 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle8 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle9 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle10 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle11 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle12 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle13 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle14 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle15 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle16 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle17 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle18 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle19 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle20 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle21 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle22 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle23 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle24 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle25 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle26 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle27 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle28 = new GridRangeStyle();
            this.lblUser2 = new System.Windows.Forms.Label();
            this.grpInstrumentDetails = new System.Windows.Forms.GroupBox();
            this.pnlConnect = new System.Windows.Forms.Panel();
            this.ip2 = new IntegerTextBox();
            this.ip3 = new IntegerTextBox();
            this.ip4 = new IntegerTextBox();
            this.ip1 = new IntegerTextBox();
            this.lblConnectUsing = new System.Windows.Forms.Label();
            this.rbLan = new System.Windows.Forms.RadioButton();
            this.rbSerial = new System.Windows.Forms.RadioButton();
            this.cmbComPort = new ComboBoxAdv();
            this.lblDot3 = new System.Windows.Forms.Label();
            this.lblDot2 = new System.Windows.Forms.Label();
            this.lblDot1 = new System.Windows.Forms.Label();
            this.lblInstrumentType = new System.Windows.Forms.Label();
            this.pnlInstrumentType = new System.Windows.Forms.Panel();
            this.rbF63X0 = new System.Windows.Forms.RadioButton();
            this.rbF2K = new System.Windows.Forms.RadioButton();
            this.rbF6x = new System.Windows.Forms.RadioButton();
            this.btnVerify = new HintPanelButton(this.components);
            this.grid1 = new BoundGrid();
            this.lblSlave = new System.Windows.Forms.Label();
            this.lblSIPDot3 = new System.Windows.Forms.Label();
            this.lblSIPDot2 = new System.Windows.Forms.Label();
            this.lblSIPDot1 = new System.Windows.Forms.Label();
            this.sip2 = new IntegerTextBox();
            this.sip3 = new IntegerTextBox();
            this.sip4 = new IntegerTextBox();
            this.sip1 = new IntegerTextBox();
            this.grpSlave = new System.Windows.Forms.GroupBox();
            this.lblSlaveRequred = new System.Windows.Forms.Label();
            this.grpInstrumentDetails.SuspendLayout();
            this.pnlConnect.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ip2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ip3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ip4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ip1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbComPort)).BeginInit();
            this.pnlInstrumentType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sip2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sip3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sip4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sip1)).BeginInit();
            this.grpSlave.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblUser2
            // 
            this.lblUser2.Location = new System.Drawing.Point(502, 187);
            this.lblUser2.Name = "lblUser2";
            this.lblUser2.Size = new System.Drawing.Size(200, 35);
            this.lblUser2.TabIndex = 0;
            // 
            // grpInstrumentDetails
            // 
            this.grpInstrumentDetails.Controls.Add(this.pnlConnect);
            this.grpInstrumentDetails.Controls.Add(this.lblInstrumentType);
            this.grpInstrumentDetails.Controls.Add(this.pnlInstrumentType);
            this.grpInstrumentDetails.Controls.Add(this.btnVerify);
            this.grpInstrumentDetails.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpInstrumentDetails.Location = new System.Drawing.Point(24, 18);
            this.grpInstrumentDetails.Name = "grpInstrumentDetails";
            this.grpInstrumentDetails.Size = new System.Drawing.Size(940, 180);
            this.grpInstrumentDetails.TabIndex = 0;
            this.grpInstrumentDetails.TabStop = false;
            this.grpInstrumentDetails.Text = "$Instrument Details";
            // 
            // pnlConnect
            // 
            this.pnlConnect.Controls.Add(this.ip2);
            this.pnlConnect.Controls.Add(this.ip3);
            this.pnlConnect.Controls.Add(this.ip4);
            this.pnlConnect.Controls.Add(this.ip1);
            this.pnlConnect.Controls.Add(this.lblConnectUsing);
            this.pnlConnect.Controls.Add(this.rbLan);
            this.pnlConnect.Controls.Add(this.rbSerial);
            this.pnlConnect.Controls.Add(this.cmbComPort);
            this.pnlConnect.Controls.Add(this.lblDot3);
            this.pnlConnect.Controls.Add(this.lblDot2);
            this.pnlConnect.Controls.Add(this.lblDot1);
            this.pnlConnect.Location = new System.Drawing.Point(6, 22);
            this.pnlConnect.Name = "pnlConnect";
            this.pnlConnect.Size = new System.Drawing.Size(432, 143);
            this.pnlConnect.TabIndex = 14;
            // 
            // ip2
            // 
            this.ip2.BackGroundColor = System.Drawing.SystemColors.Window;
            this.ip2.BeforeTouchSize = new System.Drawing.Size(40, 24);
            this.ip2.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.ip2.Enabled = false;
            this.ip2.Font = new System.Drawing.Font("Tahoma", 10.69307F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ip2.IntegerValue = 0L;
            this.ip2.Location = new System.Drawing.Point(267, 74);
            this.ip2.MaxValue = 255L;
            this.ip2.Metrocolor = System.Drawing.Color.Empty;
            this.ip2.MinValue = 0L;
            this.ip2.Name = "ip2";
            this.ip2.NullString = "0";
            this.ip2.OverflowIndicatorToolTipText = null;
            this.ip2.Size = new System.Drawing.Size(40, 25);
            this.ip2.Style = TextBoxExt.theme.Default;
            this.ip2.TabIndex = 17;
            this.ip2.Text = "0";
            this.ip2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // ip3
            // 
            this.ip3.BackGroundColor = System.Drawing.SystemColors.Window;
            this.ip3.BeforeTouchSize = new System.Drawing.Size(40, 24);
            this.ip3.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.ip3.Enabled = false;
            this.ip3.Font = new System.Drawing.Font("Tahoma", 10.69307F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ip3.IntegerValue = 0L;
            this.ip3.Location = new System.Drawing.Point(319, 74);
            this.ip3.MaxValue = 255L;
            this.ip3.Metrocolor = System.Drawing.Color.Empty;
            this.ip3.MinValue = 0L;
            this.ip3.Name = "ip3";
            this.ip3.NullString = "0";
            this.ip3.OverflowIndicatorToolTipText = null;
            this.ip3.Size = new System.Drawing.Size(40, 25);
            this.ip3.Style = TextBoxExt.theme.Default;
            this.ip3.TabIndex = 19;
            this.ip3.Text = "0";
            this.ip3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // ip4
            // 
            this.ip4.BackGroundColor = System.Drawing.SystemColors.Window;
            this.ip4.BeforeTouchSize = new System.Drawing.Size(40, 24);
            this.ip4.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.ip4.Enabled = false;
            this.ip4.Font = new System.Drawing.Font("Tahoma", 10.69307F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ip4.IntegerValue = 0L;
            this.ip4.Location = new System.Drawing.Point(370, 74);
            this.ip4.MaxValue = 254L;
            this.ip4.Metrocolor = System.Drawing.Color.Empty;
            this.ip4.MinValue = 0L;
            this.ip4.Name = "ip4";
            this.ip4.NullString = "0";
            this.ip4.OverflowIndicatorToolTipText = null;
            this.ip4.Size = new System.Drawing.Size(40, 25);
            this.ip4.Style = TextBoxExt.theme.Default;
            this.ip4.TabIndex = 21;
            this.ip4.Text = "0";
            this.ip4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // ip1
            // 
            this.ip1.BackGroundColor = System.Drawing.SystemColors.Window;
            this.ip1.BeforeTouchSize = new System.Drawing.Size(40, 24);
            this.ip1.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.ip1.Enabled = false;
            this.ip1.Font = new System.Drawing.Font("Tahoma", 10.69307F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ip1.IntegerValue = 0L;
            this.ip1.Location = new System.Drawing.Point(216, 74);
            this.ip1.MaxValue = 255L;
            this.ip1.Metrocolor = System.Drawing.Color.Empty;
            this.ip1.MinValue = 0L;
            this.ip1.Name = "ip1";
            this.ip1.NullString = "0";
            this.ip1.OverflowIndicatorToolTipText = null;
            this.ip1.Size = new System.Drawing.Size(40, 25);
            this.ip1.Style = TextBoxExt.theme.Default;
            this.ip1.TabIndex = 15;
            this.ip1.Text = "0";
            this.ip1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblConnectUsing
            // 
            this.lblConnectUsing.Font = new System.Drawing.Font("Tahoma", 10.69307F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblConnectUsing.Location = new System.Drawing.Point(8, 2);
            this.lblConnectUsing.Name = "lblConnectUsing";
            this.lblConnectUsing.Size = new System.Drawing.Size(200, 24);
            this.lblConnectUsing.TabIndex = 11;
            this.lblConnectUsing.Text = "$Connect using";
            // 
            // rbLan
            // 
            this.rbLan.Font = new System.Drawing.Font("Tahoma", 10.69307F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbLan.Location = new System.Drawing.Point(32, 76);
            this.rbLan.Name = "rbLan";
            this.rbLan.Size = new System.Drawing.Size(176, 24);
            this.rbLan.TabIndex = 13;
            this.rbLan.Text = "$Lan Connection";
            // 
            // rbSerial
            // 
            this.rbSerial.Checked = true;
            this.rbSerial.Font = new System.Drawing.Font("Tahoma", 10.69307F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbSerial.Location = new System.Drawing.Point(32, 37);
            this.rbSerial.Name = "rbSerial";
            this.rbSerial.Size = new System.Drawing.Size(152, 24);
            this.rbSerial.TabIndex = 12;
            this.rbSerial.TabStop = true;
            this.rbSerial.Text = "$Serial Port";
            // 
            // cmbComPort
            // 
            this.cmbComPort.BeforeTouchSize = new System.Drawing.Size(195, 25);
            this.cmbComPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbComPort.Font = new System.Drawing.Font("Tahoma", 10.69307F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbComPort.Location = new System.Drawing.Point(216, 34);
            this.cmbComPort.MetroColor = System.Drawing.Color.FromArgb(17, 158, 218);
            this.cmbComPort.Name = "cmbComPort";
            this.cmbComPort.Size = new System.Drawing.Size(195, 25);
            this.cmbComPort.TabIndex = 14;
            // 
            // lblDot3
            // 
            this.lblDot3.Font = new System.Drawing.Font("Tahoma", 11.16279F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDot3.Location = new System.Drawing.Point(359, 74);
            this.lblDot3.Name = "lblDot3";
            this.lblDot3.Size = new System.Drawing.Size(11, 24);
            this.lblDot3.TabIndex = 20;
            this.lblDot3.Text = ".";
            // 
            // lblDot2
            // 
            this.lblDot2.Font = new System.Drawing.Font("Tahoma", 11.16279F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDot2.Location = new System.Drawing.Point(307, 74);
            this.lblDot2.Name = "lblDot2";
            this.lblDot2.Size = new System.Drawing.Size(18, 24);
            this.lblDot2.TabIndex = 18;
            this.lblDot2.Text = ".";
            // 
            // lblDot1
            // 
            this.lblDot1.Font = new System.Drawing.Font("Tahoma", 11.16279F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDot1.Location = new System.Drawing.Point(256, 74);
            this.lblDot1.Name = "lblDot1";
            this.lblDot1.Size = new System.Drawing.Size(10, 24);
            this.lblDot1.TabIndex = 16;
            this.lblDot1.Text = ".";
            // 
            // lblInstrumentType
            // 
            this.lblInstrumentType.Font = new System.Drawing.Font("Tahoma", 10.69307F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInstrumentType.Location = new System.Drawing.Point(445, 21);
            this.lblInstrumentType.Name = "lblInstrumentType";
            this.lblInstrumentType.Size = new System.Drawing.Size(200, 24);
            this.lblInstrumentType.TabIndex = 11;
            this.lblInstrumentType.Text = "$Instrument Type";
            // 
            // pnlInstrumentType
            // 
            this.pnlInstrumentType.Controls.Add(this.rbF63X0);
            this.pnlInstrumentType.Controls.Add(this.rbF2K);
            this.pnlInstrumentType.Controls.Add(this.rbF6x);
            this.pnlInstrumentType.Location = new System.Drawing.Point(448, 48);
            this.pnlInstrumentType.Name = "pnlInstrumentType";
            this.pnlInstrumentType.Size = new System.Drawing.Size(259, 117);
            this.pnlInstrumentType.TabIndex = 12;
            // 
            // rbF63X0
            // 
            this.rbF63X0.Font = new System.Drawing.Font("Tahoma", 10.69307F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbF63X0.Location = new System.Drawing.Point(13, 57);
            this.rbF63X0.Name = "rbF63X0";
            this.rbF63X0.Size = new System.Drawing.Size(110, 24);
            this.rbF63X0.TabIndex = 2;
            this.rbF63X0.Text = "F63X0";
            // 
            // rbF2K
            // 
            this.rbF2K.Font = new System.Drawing.Font("Tahoma", 10.69307F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbF2K.Location = new System.Drawing.Point(13, 30);
            this.rbF2K.Name = "rbF2K";
            this.rbF2K.Size = new System.Drawing.Size(110, 24);
            this.rbF2K.TabIndex = 1;
            this.rbF2K.Text = "F2K";
            // 
            // rbF6x
            // 
            this.rbF6x.Checked = true;
            this.rbF6x.Font = new System.Drawing.Font("Tahoma", 10.69307F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbF6x.Location = new System.Drawing.Point(13, 3);
            this.rbF6x.Name = "rbF6x";
            this.rbF6x.Size = new System.Drawing.Size(199, 24);
            this.rbF6x.TabIndex = 0;
            this.rbF6x.TabStop = true;
            this.rbF6x.Text = "F6x (Except F63X0)";
            // 
            // btnVerify
            // 
            this.btnVerify.BackColor = System.Drawing.Color.FromArgb(212, 228, 250);
            this.btnVerify.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnVerify.ForeColor = System.Drawing.Color.DarkBlue;
            this.btnVerify.Location = new System.Drawing.Point(723, 93);
            this.btnVerify.Name = "btnVerify";
            this.btnVerify.Size = new System.Drawing.Size(201, 40);
            this.btnVerify.TabIndex = 13;
            this.btnVerify.Text = "$Verify Connection";
            this.btnVerify.UseVisualStyleBackColor = false;
            // 
            // grid1
            // 
            this.grid1.ActivateCurrentCellBehavior = GridCellActivateAction.SelectAll | GridCellActivateAction.DblClickOnCell;
            this.grid1.ClickedOnDisabledCellBehavior = GridClickedOnDisabledCellBehavior.DoNothing;
            this.grid1.ColCount = 8;
            this.grid1.ColWidthEntries.AddRange(new GridColWidth[] {
                new GridColWidth(0, 5),
                new GridColWidth(1, 29),
                new GridColWidth(2, 106),
                new GridColWidth(3, 83),
                new GridColWidth(4, 86),
                new GridColWidth(5, 115),
                new GridColWidth(6, 156),
                new GridColWidth(7, 335),
                new GridColWidth(8, 22)});
            this.grid1.CoveredRanges.AddRange(new GridRangeInfo[] {
                GridRangeInfo.Cells(1, 1, 1, 7),
                GridRangeInfo.Cells(3, 1, 3, 7),
                GridRangeInfo.Cells(5, 1, 5, 7)});
            this.grid1.DefaultColWidth = 100;
            this.grid1.DefaultRowHeight = 27;
            this.grid1.ForceGridToExactSize = false;
            this.grid1.ForceVerticalFitToParent = false;
            this.grid1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.grid1.HighlightFrozenLine = false;
            this.grid1.HMargin = 10;
            this.grid1.HorizontalThumbTrack = true;
            this.grid1.HScrollBehavior = GridScrollbarMode.Disabled;
            this.grid1.HScrollPixel = true;
            this.grid1.Location = new System.Drawing.Point(24, 283);
            this.grid1.MaxRows = -1;
            this.grid1.Name = "grid1";
            this.grid1.Properties.BackgroundColor = System.Drawing.Color.AliceBlue;
            gridRangeStyle1.Range = GridRangeInfo.Cell(1, 1);
            gridRangeStyle1.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle1.StyleInfo.Text = "$Instrument Activity";
            gridRangeStyle2.Range = GridRangeInfo.Cells(1, 8, 5, 8);
            gridRangeStyle2.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle3.Range = GridRangeInfo.Cell(2, 1);
            gridRangeStyle3.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle3.StyleInfo.Text = "";
            gridRangeStyle4.Range = GridRangeInfo.Cell(2, 2);
            gridRangeStyle4.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle4.StyleInfo.Text = "$Connection";
            gridRangeStyle5.Range = GridRangeInfo.Cell(2, 3);
            gridRangeStyle5.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle5.StyleInfo.Text = "$Slave Address";
            gridRangeStyle6.Range = GridRangeInfo.Cell(2, 4);
            gridRangeStyle6.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle6.StyleInfo.Text = "$Base Model";
            gridRangeStyle7.Range = GridRangeInfo.Cell(2, 5);
            gridRangeStyle7.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle7.StyleInfo.Text = "$Status";
            gridRangeStyle8.Range = GridRangeInfo.Cell(2, 6);
            gridRangeStyle8.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle8.StyleInfo.Text = "$Firmware Build";
            gridRangeStyle9.Range = GridRangeInfo.Cell(2, 7);
            gridRangeStyle9.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle9.StyleInfo.Text = "$Options";
            gridRangeStyle10.Range = GridRangeInfo.Cell(3, 1);
            gridRangeStyle10.StyleInfo.BaseStyle = "ColumnHeader2BlueGradient";
            gridRangeStyle10.StyleInfo.Font.Bold = true;
            gridRangeStyle10.StyleInfo.Text = "Currently Active";
            gridRangeStyle11.Range = GridRangeInfo.Cells(4, 1, 4, 2);
            gridRangeStyle11.StyleInfo.Font.Size = 8F;
            gridRangeStyle11.StyleInfo.Text = "";
            gridRangeStyle12.Range = GridRangeInfo.Cells(4, 3, 4, 7);
            gridRangeStyle12.StyleInfo.Font.Size = 8F;
            gridRangeStyle13.Range = GridRangeInfo.Cell(5, 1);
            gridRangeStyle13.StyleInfo.BaseStyle = "ColumnHeader2BlueGradient";
            gridRangeStyle13.StyleInfo.Font.Bold = true;
            gridRangeStyle13.StyleInfo.Text = "Recently Active";
            gridRangeStyle14.Range = GridRangeInfo.Cell(6, 1);
            gridRangeStyle14.StyleInfo.Font.Size = 8F;
            gridRangeStyle14.StyleInfo.Text = "1";
            gridRangeStyle15.Range = GridRangeInfo.Cell(6, 2);
            gridRangeStyle15.StyleInfo.Font.Size = 8F;
            gridRangeStyle15.StyleInfo.Text = "";
            gridRangeStyle16.Range = GridRangeInfo.Cells(6, 3, 15, 3);
            gridRangeStyle16.StyleInfo.Font.Size = 8F;
            gridRangeStyle17.Range = GridRangeInfo.Cell(6, 4);
            gridRangeStyle17.StyleInfo.Font.Size = 8F;
            gridRangeStyle17.StyleInfo.Text = "";
            gridRangeStyle18.Range = GridRangeInfo.Cells(6, 5, 15, 8);
            gridRangeStyle18.StyleInfo.Font.Size = 8F;
            gridRangeStyle19.Range = GridRangeInfo.Cell(7, 1);
            gridRangeStyle19.StyleInfo.Font.Size = 8F;
            gridRangeStyle19.StyleInfo.Text = "2";
            gridRangeStyle20.Range = GridRangeInfo.Cells(7, 2, 15, 8);
            gridRangeStyle20.StyleInfo.Font.Size = 8F;
            gridRangeStyle21.Range = GridRangeInfo.Cell(8, 1);
            gridRangeStyle21.StyleInfo.Font.Size = 8F;
            gridRangeStyle21.StyleInfo.Text = "3";
            gridRangeStyle22.Range = GridRangeInfo.Cell(9, 1);
            gridRangeStyle22.StyleInfo.Font.Size = 8F;
            gridRangeStyle22.StyleInfo.Text = "4";
            gridRangeStyle23.Range = GridRangeInfo.Cell(10, 1);
            gridRangeStyle23.StyleInfo.Font.Size = 8F;
            gridRangeStyle23.StyleInfo.Text = "5";
            gridRangeStyle24.Range = GridRangeInfo.Cell(11, 1);
            gridRangeStyle24.StyleInfo.Font.Size = 8F;
            gridRangeStyle24.StyleInfo.Text = "6";
            gridRangeStyle25.Range = GridRangeInfo.Cell(12, 1);
            gridRangeStyle25.StyleInfo.Font.Size = 8F;
            gridRangeStyle25.StyleInfo.Text = "7";
            gridRangeStyle26.Range = GridRangeInfo.Cell(13, 1);
            gridRangeStyle26.StyleInfo.Font.Size = 8F;
            gridRangeStyle26.StyleInfo.Text = "8";
            gridRangeStyle27.Range = GridRangeInfo.Cell(14, 1);
            gridRangeStyle27.StyleInfo.Font.Size = 8F;
            gridRangeStyle27.StyleInfo.Text = "9";
            gridRangeStyle28.Range = GridRangeInfo.Cell(15, 1);
            gridRangeStyle28.StyleInfo.Font.Size = 8F;
            gridRangeStyle28.StyleInfo.Text = "10";
            this.grid1.RangeStyles.AddRange(new GridRangeStyle[] {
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
                gridRangeStyle17,
                gridRangeStyle18,
                gridRangeStyle19,
                gridRangeStyle20,
                gridRangeStyle21,
                gridRangeStyle22,
                gridRangeStyle23,
                gridRangeStyle24,
                gridRangeStyle25,
                gridRangeStyle26,
                gridRangeStyle27,
                gridRangeStyle28});
            this.grid1.ResizeColsBehavior = GridResizeCellsBehavior.ResizeAll
                | GridResizeCellsBehavior.InsideGrid
                | GridResizeCellsBehavior.OutlineHeaders
                | GridResizeCellsBehavior.OutlineBounds
                | GridResizeCellsBehavior.IgnoreHeaders;
            this.grid1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.grid1.RowCount = 15;
            this.grid1.RowHeightEntries.AddRange(new GridRowHeight[] {
                new GridRowHeight(0, 21),
                new GridRowHeight(1, 27),
                new GridRowHeight(2, 58),
                new GridRowHeight(3, 32),
                new GridRowHeight(5, 30)});
            this.grid1.Size = new System.Drawing.Size(960, 500);
            this.grid1.SizingParent = this;
            this.grid1.SmartSizeBox = false;
            this.grid1.TabIndex = 2;
            this.grid1.ThemesEnabled = true;
            this.grid1.UseNewLayoutApproach = false;
            this.grid1.VerticalThumbTrack = true;
            this.grid1.VMargin = 10;
            this.grid1.VScrollBehavior = GridScrollbarMode.Disabled;
            this.grid1.VScrollPixel = true;
            this.grid1.WatermarkString = null;
            this.grid1.WrapByColumns = false;
            // 
            // lblSlave
            // 
            this.lblSlave.BackColor = System.Drawing.Color.AliceBlue;
            this.lblSlave.Font = new System.Drawing.Font("Tahoma", 10.04651F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSlave.Location = new System.Drawing.Point(32, 25);
            this.lblSlave.Name = "lblSlave";
            this.lblSlave.Size = new System.Drawing.Size(176, 29);
            this.lblSlave.TabIndex = 0;
            this.lblSlave.Text = "$Slave Lan Address";
            this.lblSlave.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblSIPDot3
            // 
            this.lblSIPDot3.BackColor = System.Drawing.Color.AliceBlue;
            this.lblSIPDot3.Font = new System.Drawing.Font("Tahoma", 11.16279F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSIPDot3.Location = new System.Drawing.Point(359, 24);
            this.lblSIPDot3.Name = "lblSIPDot3";
            this.lblSIPDot3.Size = new System.Drawing.Size(10, 24);
            this.lblSIPDot3.TabIndex = 6;
            this.lblSIPDot3.Text = ".";
            // 
            // lblSIPDot2
            // 
            this.lblSIPDot2.BackColor = System.Drawing.Color.AliceBlue;
            this.lblSIPDot2.Font = new System.Drawing.Font("Tahoma", 11.16279F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSIPDot2.Location = new System.Drawing.Point(307, 24);
            this.lblSIPDot2.Name = "lblSIPDot2";
            this.lblSIPDot2.Size = new System.Drawing.Size(10, 24);
            this.lblSIPDot2.TabIndex = 4;
            this.lblSIPDot2.Text = ".";
            // 
            // lblSIPDot1
            // 
            this.lblSIPDot1.BackColor = System.Drawing.Color.AliceBlue;
            this.lblSIPDot1.Font = new System.Drawing.Font("Tahoma", 11.16279F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSIPDot1.Location = new System.Drawing.Point(256, 24);
            this.lblSIPDot1.Name = "lblSIPDot1";
            this.lblSIPDot1.Size = new System.Drawing.Size(10, 24);
            this.lblSIPDot1.TabIndex = 2;
            this.lblSIPDot1.Text = ".";
            // 
            // sip2
            // 
            this.sip2.BackGroundColor = System.Drawing.SystemColors.Window;
            this.sip2.BeforeTouchSize = new System.Drawing.Size(40, 24);
            this.sip2.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.sip2.Font = new System.Drawing.Font("Tahoma", 10.04651F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sip2.IntegerValue = 0L;
            this.sip2.Location = new System.Drawing.Point(267, 25);
            this.sip2.MaxValue = 255L;
            this.sip2.Metrocolor = System.Drawing.Color.Empty;
            this.sip2.MinValue = 0L;
            this.sip2.Name = "sip2";
            this.sip2.NullString = "0";
            this.sip2.OverflowIndicatorToolTipText = null;
            this.sip2.Size = new System.Drawing.Size(40, 24);
            this.sip2.Style = TextBoxExt.theme.Default;
            this.sip2.TabIndex = 3;
            this.sip2.Text = "0";
            this.sip2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // sip3
            // 
            this.sip3.BackGroundColor = System.Drawing.SystemColors.Window;
            this.sip3.BeforeTouchSize = new System.Drawing.Size(40, 24);
            this.sip3.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.sip3.Font = new System.Drawing.Font("Tahoma", 10.04651F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sip3.IntegerValue = 0L;
            this.sip3.Location = new System.Drawing.Point(319, 25);
            this.sip3.MaxValue = 255L;
            this.sip3.Metrocolor = System.Drawing.Color.Empty;
            this.sip3.MinValue = 0L;
            this.sip3.Name = "sip3";
            this.sip3.NullString = "0";
            this.sip3.OverflowIndicatorToolTipText = null;
            this.sip3.Size = new System.Drawing.Size(40, 24);
            this.sip3.Style = TextBoxExt.theme.Default;
            this.sip3.TabIndex = 5;
            this.sip3.Text = "0";
            this.sip3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // sip4
            // 
            this.sip4.BackGroundColor = System.Drawing.SystemColors.Window;
            this.sip4.BeforeTouchSize = new System.Drawing.Size(40, 24);
            this.sip4.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.sip4.Font = new System.Drawing.Font("Tahoma", 10.04651F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sip4.IntegerValue = 0L;
            this.sip4.Location = new System.Drawing.Point(370, 25);
            this.sip4.MaxValue = 254L;
            this.sip4.Metrocolor = System.Drawing.Color.Empty;
            this.sip4.MinValue = 0L;
            this.sip4.Name = "sip4";
            this.sip4.NullString = "0";
            this.sip4.OverflowIndicatorToolTipText = null;
            this.sip4.Size = new System.Drawing.Size(40, 24);
            this.sip4.Style = TextBoxExt.theme.Default;
            this.sip4.TabIndex = 7;
            this.sip4.Text = "0";
            this.sip4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // sip1
            // 
            this.sip1.BackGroundColor = System.Drawing.SystemColors.Window;
            this.sip1.BeforeTouchSize = new System.Drawing.Size(40, 24);
            this.sip1.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.sip1.Font = new System.Drawing.Font("Tahoma", 10.04651F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sip1.IntegerValue = 0L;
            this.sip1.Location = new System.Drawing.Point(216, 25);
            this.sip1.MaxValue = 255L;
            this.sip1.Metrocolor = System.Drawing.Color.Empty;
            this.sip1.MinValue = 0L;
            this.sip1.Name = "sip1";
            this.sip1.NullString = "0";
            this.sip1.OverflowIndicatorToolTipText = null;
            this.sip1.Size = new System.Drawing.Size(40, 24);
            this.sip1.Style = TextBoxExt.theme.Default;
            this.sip1.TabIndex = 1;
            this.sip1.Text = "0";
            this.sip1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // grpSlave
            // 
            this.grpSlave.BackColor = System.Drawing.Color.AliceBlue;
            this.grpSlave.Controls.Add(this.lblSlaveRequred);
            this.grpSlave.Controls.Add(this.lblSlave);
            this.grpSlave.Controls.Add(this.sip2);
            this.grpSlave.Controls.Add(this.sip3);
            this.grpSlave.Controls.Add(this.sip4);
            this.grpSlave.Controls.Add(this.sip1);
            this.grpSlave.Controls.Add(this.lblSIPDot3);
            this.grpSlave.Controls.Add(this.lblSIPDot2);
            this.grpSlave.Controls.Add(this.lblSIPDot1);
            this.grpSlave.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpSlave.Location = new System.Drawing.Point(24, 205);
            this.grpSlave.Name = "grpSlave";
            this.grpSlave.Size = new System.Drawing.Size(940, 64);
            this.grpSlave.TabIndex = 1;
            this.grpSlave.TabStop = false;
            this.grpSlave.Text = "$Slave (F63X0) Details";
            // 
            // lblSlaveRequred
            // 
            this.lblSlaveRequred.BackColor = System.Drawing.Color.AliceBlue;
            this.lblSlaveRequred.Font = new System.Drawing.Font("Tahoma", 8.930233F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSlaveRequred.Location = new System.Drawing.Point(416, 24);
            this.lblSlaveRequred.Name = "lblSlaveRequred";
            this.lblSlaveRequred.Size = new System.Drawing.Size(289, 24);
            this.lblSlaveRequred.TabIndex = 8;
            this.lblSlaveRequred.Text = "($Required only if F63X0 in use)";
            this.lblSlaveRequred.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // F6InstrumentPanel
            // 
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.Controls.Add(this.grpSlave);
            this.Controls.Add(this.grid1);
            this.Controls.Add(this.grpInstrumentDetails);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "F6InstrumentPanel";
            this.Size = new System.Drawing.Size(1114, 786);
            this.grpInstrumentDetails.ResumeLayout(false);
            this.pnlConnect.ResumeLayout(false);
            this.pnlConnect.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ip2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ip3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ip4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ip1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbComPort)).EndInit();
            this.pnlInstrumentType.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grid1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sip2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sip3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sip4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sip1)).EndInit();
            this.grpSlave.ResumeLayout(false);
            this.grpSlave.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion

        #region Public operations
        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);
            // Calling the handler directly with a null sender syncs the COM combo, the address
            // fields and the inner tabs to the restored selection without toggling any radio.
            this.radio_CheckedChanged(null, null);
        }

        private void btnVerify_Click(object sender, EventArgs e)
        {
            // Runs threaded and allows the LAN and battery reset. A firmware mismatch is asked
            // about with a warning, not an error.
            this.VerifyInstrument(true, true, false);
        }

        private void radio_CheckedChanged(object oSender, EventArgs e)
        {
            // Switching radios raises CheckedChanged for both the cleared and the set button, and
            // only the set one is handled. A null sender from OnLoad forces the update.
            if (oSender != null && !((RadioButton)oSender).Checked)
            {
                return;
            }

            // The combo takes input only for serial.
            cmbComPort.Enabled = this.IsSerialSelected;
            // The main address fields apply only to LAN without F63X0, which uses the slave
            // fields.
            this.ip4.Enabled = this.ip3.Enabled = this.ip2.Enabled = this.ip1.Enabled = (this.rbLan.Checked && !this.rbF63X0.Checked);
            // Tools is disabled for F2K, and Calibration for F2K or F63X0.
            // radInstrumentType_CheckedChanged applies the same rule.
            this.Dispatcher.MainForm.SetInnerTabEnabled(EF6SharedMainTabs.Instrument, EF6InstrumentTab.Tools, !this.IsF2InstrumentSelected);
            this.Dispatcher.MainForm.SetInnerTabEnabled(EF6SharedMainTabs.Instrument, EF6InstrumentTab.Calibration, !this.IsSlaveSelected && !this.IsF2InstrumentSelected);
        }

        private void radInstrumentType_CheckedChanged(object oSender, EventArgs e)
        {
            // Only the newly checked type is handled, as in radio_CheckedChanged.
            if (!((RadioButton)oSender).Checked)
            {
                return;
            }

            // F2K is serial only. Serial is checked before LAN is disabled, so a disabled LAN
            // button is not left checked.
            if (this.rbF2K.Checked)
            {
                this.rbSerial.Checked = true;
            }

            // LAN is disabled for F2K only after the switch to serial above. F6x and F63X0 may use
            // either channel.
            rbLan.Enabled = rbF6x.Checked || rbF63X0.Checked;

            this.Dispatcher.MainForm.SetInnerTabEnabled(EF6SharedMainTabs.Instrument, EF6InstrumentTab.Tools, !this.IsF2InstrumentSelected);
            this.Dispatcher.MainForm.SetInnerTabEnabled(EF6SharedMainTabs.Instrument, EF6InstrumentTab.Calibration,
                !this.IsSlaveSelected && !this.IsF2InstrumentSelected);
            // Same address-field rule as radio_CheckedChanged. It is reapplied here because a type
            // change alone, such as F6x to F63X0, raises no connection-radio event.
            this.ip4.Enabled = this.ip3.Enabled = this.ip2.Enabled = this.ip1.Enabled = (!this.rbF63X0.Checked && this.rbLan.Checked);
            // The button text follows the type, and the last branch covers F63X0.
            btnVerify.Text = rbF6x.Checked ? SR.F6InstrPanel_VfyConnF6x : rbF2K.Checked ? SR.F6InstrPanel_VfyConnF2k : SR.F6InstrPanel_VfyConnF63X0;

            NotifyModelResync(false);
        }

        private void grid1_CellClick(object sender, Syncfusion.Windows.Forms.Grid.GridCellClickEventArgs e)
        {
            int ixRow = e.RowIndex;

            // Row 4 is the active instrument and rows 6 onward are MRU entries. Header rows 1-3
            // and 5 are ignored.
            if (ixRow == ACTIVE_ROW || ixRow > FROZEN_ROWS)
            {
                // Loads the row's record into the controls without verifying it.
                SetCurrentInstrument(ixRow);
            }
        }

        private void grid1_CellDoubleClick(object sender, Syncfusion.Windows.Forms.Grid.GridCellClickEventArgs e)
        {
            // The verify button stays disabled while a verification runs.
            if (!btnVerify.Enabled) return;
            // Verifies whatever the controls now hold, even when the double-click landed on a
            // header row.
            VerifyInstrument(true, true, false);
        }

        private void cmbComPort_DropDown(object sender, EventArgs e)
        {
            // Null when nothing is selected, in which case no selection is restored.
            string sCurrent = cmbComPort.SelectedItem as string;
            // Cleared before refilling and restored only if the port still exists, so an unplugged
            // port drops out.
            cmbComPort.SelectedIndex = -1;
            FillComPorts();
            // Shows every port without scrolling, e.g. 4 ports of 16 px give 66 px.
            cmbComPort.ListBox.Height = 2 + cmbComPort.ListBox.ItemHeight * cmbComPort.Items.Count;
            if (!string.IsNullOrEmpty(sCurrent) && cmbComPort.Items.Contains(sCurrent))
            {
                cmbComPort.SelectedItem = sCurrent;
            }
        }

        /// <summary>
        /// Items appear in the order SerialPort.GetPortNames returns them, which is not sorted.
        /// Clearing drops the current selection, so callers restore it if they need it.
        /// </summary>
        private void FillComPorts()
        {
            cmbComPort.Items.Clear();
            string[] asPorts = System.IO.Ports.SerialPort.GetPortNames();
            foreach (string sPort in asPorts)
            {
                cmbComPort.Items.Add(sPort);
            }
        }

        /// <summary>
        /// Verification here runs on the calling thread, so any firmware prompt appears before this
        /// returns, and on the UI thread HandleVerifyCompleted also finishes inline. Each call that
        /// gets past the checks builds a new channel and instrument, separate from the one the
        /// probe disposed, and GetSelectedInstrument can still return null.
        /// </summary>
        public FInstrument GetVerifiedInstrument(bool bAllowReset, bool bFailOnVersionMismatch, bool bCheckSlave)
        {
            if (!IsVerified)
            {
                VerifyInstrument(false, bAllowReset, bFailOnVersionMismatch);
            }

            // Still unverified means no instrument object could be made, so callers get null.
            if (!IsVerified) return null;

            // Opens a new instrument. The slave is checked only when asked and the last
            // verification connected.
            return GetSelectedInstrument(bCheckSlave && IsConnected);
        }

        /// <summary>
        /// Perform the inverse of "VerifyInstrument" when something conspires
        /// to pull the rug out from under our feet.
        /// </summary>
        public void HandleInstrumentFailure()
        {
            // With IsVerified cleared, the next GetVerifiedInstrument verifies again.
            m_bIsConnected = false;
            m_bIsVerified = false;
            // Switches the tab image to Disconnected, or to Simulation in simulation mode.
            UpdateConnectionIndicator();
        }

        /// <summary>
        /// Write the selected communication channel to the com driver INI file.
        /// The com driver setting is shared with other tabs, so it has to follow
        /// the channel chosen here.
        /// </summary>
        internal void WriteCommsDetailsToIni()
        {
            if (IsSerialSelected)
            {
                // Mode 0 means serial; the LAN branch writes 1.
                WriteObsaroComString("Communication Mode", "0");

                // Stores only the number: "COM12" becomes "12". A blank port or a bare "COM"
                // writes no port.
                if (!String.IsNullOrWhiteSpace(ComPort) && ComPort.Length > "COM".Length)
                {
                    WriteObsaroComString("Comm Port", ComPort.Substring("COM".Length));
                }

                // The same rate GetInstrumentChannel opens the serial channel with.
                WriteObsaroComString("Baud Rate", "57600");
            }
            else // Construct LAN info
            {
                WriteObsaroComString("Communication Mode", "1"); // 1 == LAN
                WriteObsaroComString("IP Address", IPAddressString);

                WriteObsaroComString("Slave IP Address", SlaveIPAddressString);
            }
        }

        private void WriteObsaroComString(string sKey, string sValue)
        {
            // Every key is written to the section "F6000".
            bool bResult = WinIniHelper.WriteProfileString("F6000", sKey, sValue, "ObsaroCom.INI");
            // If the first write fails, the value goes to the per-user VirtualStore copy, where
            // Windows file virtualization redirects writes to its own folder. The second result is
            // not checked.
            if (!bResult)
            {
                string sLocalAppData = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData);
                string sProperFileName = System.IO.Path.Combine(sLocalAppData, @"VirtualStore\Windows\ObsaroCom.INI");
                WinIniHelper.WriteProfileString("F6000", sKey, sValue, sProperFileName);
            }
        }
        #endregion

        #region Private classes
        /// <summary>
        /// Tag object attached to column 0 of each filled row. The InspectOptions branch of
        /// CellChanged reads it back to open the details view.
        /// </summary>
        private class InstrumentInfo
        {
            /// <summary>
            /// See EHardwareOptions (3000-only), EF2KHardwareOptions (F2K)
            /// </summary>
            public object Options;         // could be cast as either instr. options or board options depending on instrument
            public string CpuID;
            public int SVCapability;
            public string Boards;

            public InstrumentInfo(object oOptions, string sCpuID, int iSVCapability, string sBoards)
            {
                Options = oOptions;
                CpuID = sCpuID;
                SVCapability = iSVCapability;
                Boards = sBoards;
            }
        }
        #endregion

        #region Private methods
        private bool FillRecentlyActiveList()
        {
            // BeginUpdate here and EndUpdate below bracket all row changes, so the grid redraws
            // once.
            grid1.BeginUpdate();

            bool bHasMRU = false;
            // MRU rows start at 6. RowCount first drops to 5 so removed entries vanish, then grows
            // by one per non-null entry.
            int ixRow = FROZEN_ROWS + 1;
            grid1.RowCount = ixRow - 1;
            foreach (string sInfo in m_oMRUList.Values)
            {
                // Null entries are skipped, so row numbers stay consecutive: entries A, null, B
                // fill rows 6 and 7, numbered 1 and 2.
                if (sInfo != null)
                {
                    if (ixRow > grid1.RowCount)
                    {
                        // RowCount trails ixRow by one at every entry, so each entry adds exactly
                        // one row.
                        grid1.RowCount++;
                    }
                    grid1.SetCellValue(ixRow, ROW_NUMBER, (ixRow - FROZEN_ROWS).ToString());
                    // The remove button's tag is the entry's zero-based position: row 6 gives 0.
                    grid1.SetButtonBinding(ixRow, grid1.ColCount, this, ixRow - FROZEN_ROWS - 1, ECustomCellModel.Image, new String[] { "RemoveMRUItem" });
                    // The options cell becomes a hotspot whose click reaches CellChanged as
                    // "InspectOptions".
                    grid1.SetButtonBinding(ixRow, OPTIONS, this, null, ECustomCellModel.Hotspot, new String[] { "InspectOptions" });
                    // workaround for overlapping text
                    grid1[ixRow, 3].Font.Size = 6f;
                    // FillRow also stores the row's InstrumentInfo tag in column 0.
                    FillRow(ixRow, sInfo);
                    bHasMRU = true;
                    ixRow++;
                }
            }

            // The moveable style is applied only when at least one MRU row exists.
            if (grid1.RowCount > FROZEN_ROWS)
            {
                grid1.SetBaseStyle(EGridBaseStyle.MoveableRows, GridRangeInfo.Rows(FROZEN_ROWS + 1, grid1.RowCount));
            }

            grid1.EndUpdate();

            // True when at least one non-null entry was shown. The constructor then restores row
            // 6.
            return bHasMRU;
        }

        /// <summary>
        /// Splits a record built by BuildInfoString. Fields 0-4 (connection, type or slave address,
        /// base model, status, firmware) fill columns 2-6 in order. Missing fields become empty
        /// cells. Fields 5-8 feed only the InstrumentInfo tag and the options text.
        /// </summary>
        private void FillRow(int ixRow, string sInfo)
        {
            // Split keeps empty fields, so "COM3||x" still puts an empty string at index 1.
            string[] asInfo = sInfo.Split('|');
            int cInfo = 5;  // base number of fill values
            for (int ixCol = 0; ixCol < cInfo; ixCol++)
            {
                grid1.SetCellValue(ixRow, CONNECTION + ixCol, (asInfo.Length > ixCol) ? asInfo[ixCol] : string.Empty);
            }

            // Field 2 is the base model. Only records whose model reads "F2253" are decoded with
            // the F2K options enum.
            if (asInfo.Length > 2 && asInfo[2] == "F2253")
            {
                // Parse F2K info
                EF2KHardwareOptions eF2Options = EF2KHardwareOptions.Unknown;
                string sF2Boards = string.Empty;
                try
                {
                    if (asInfo.Length > cInfo)
                    {
                        // A non-numeric field throws into the catch below, leaving Unknown options
                        // and empty boards.
                        eF2Options = (EF2KHardwareOptions)int.Parse(asInfo[cInfo]);
                    }

                    if (asInfo.Length > cInfo + 1)      // 1 = F2 only (no boards)
                    {
                        sF2Boards = asInfo[cInfo + 1];
                    }
                }
                catch
                {
                    // Don't worry about it, anyway.
                }

                // For F2K, field 6 is stored as the CpuID and the SV capability is fixed at 1.
                grid1[ixRow, 0].Tag = new InstrumentInfo(eF2Options, sF2Boards, 1, string.Empty);
                // Description text built from the boards string and the option flags, shown in
                // column 7.
                string sF2Options = FInstrumentOptionsHelper.BuildOptionDescription(sF2Boards, eF2Options, false);
                grid1.SetCellValue(ixRow, OPTIONS, sF2Options, true);
            }
            else
            {
                // Parse F63X0 info
                EHardwareOptions eOptions = 0;
                string sBoards = string.Empty;
                // Values used when a field is absent or unparsable: options 0, empty boards, FPGA
                // 0 and an empty serial number.
                int iFPGAVersion = 0;
                string sSerialNumber = string.Empty;
                // Fields are parsed in order. The first parse failure leaves every later field at
                // its default, even when present.
                try
                {
                    if (asInfo.Length > cInfo)
                        eOptions = (EHardwareOptions)int.Parse((string)asInfo[cInfo]);
                    if (asInfo.Length > cInfo + 1)
                        sBoards = (string)asInfo[cInfo + 1];
                    if (asInfo.Length > cInfo + 2)
                    {
                        iFPGAVersion = int.Parse(asInfo[cInfo + 2]);
                    }
                    if (asInfo.Length > cInfo + 3)
                    {
                        sSerialNumber = asInfo[cInfo + 3];
                    }
                }
                catch
                {
                    // Don't worry about it, anyway.
                }

                // Field 6 lands in InstrumentInfo.CpuID, field 7 in SVCapability and field 8 in
                // Boards.
                grid1[ixRow, 0].Tag = new InstrumentInfo(eOptions, sBoards, iFPGAVersion, sSerialNumber);
                // This form also passes the FPGA version and serial number, unlike the F2K branch.
                string sOptions = FInstrumentOptionsHelper.BuildOptionDescription(sBoards, eOptions, false, iFPGAVersion, sSerialNumber);
                grid1.SetCellValue(ixRow, OPTIONS, sOptions, true);
            }
        }

        private void SetCurrentInstrument(int ixRow)
        {
            // The row is selected before the empty check, so clicking an empty row still
            // highlights it.
            SelectRow(ixRow);

            string sConnect = grid1[ixRow, CONNECTION].Text.Trim();
            // An empty connection leaves every control as it was.
            if (sConnect.Length == 0)
                return;

            // Set interface under examination
            if (sConnect.StartsWith("COM") || sConnect.StartsWith("/dev/"))
            {
                // Once the constructor has attached the handlers, checking a radio here runs
                // radio_CheckedChanged; during construction it does not.
                rbSerial.Checked = true;
                // A port that is no longer listed leaves the combo's selection unchanged.
                if (cmbComPort.Items.Contains(sConnect))
                    cmbComPort.SelectedItem = sConnect;
            }
            else
            {
                // Connection text that does not start with "COM" must parse as an IP address, or
                // IPAddress.Parse throws.
                rbLan.Checked = true;
                // Fills the four main address fields from the parsed address.
                FillIP(IPAddress.Parse(sConnect), ip1, ip2, ip3, ip4);
            }

            // Set instrument type
            string sSlaveInf = grid1[ixRow, SLAVE].Text;
            // The type/slave column picks the instrument type. "F2K" selects F2K. F63X0 records
            // leave this column empty, so F63X0 stays selected only if it already was. Anything
            // else is taken as F6x, with this column holding the slave address.
            if (sSlaveInf == "F2K")
            {
                // F2K records carry no slave address, so the default slave is set and parsing
                // stops. Once attached, the type handler also forces serial.
                rbF2K.Checked = true;
                SetDefaultSlave();
                return;
            }
            else if (rbF63X0.Checked)
            {
                // F63X0 stays selected with the default slave. Its records leave the slave column
                // empty, so the parse below also falls back to the default.
                SetDefaultSlave();
                rbF63X0.Checked = true;
            }
            else rbF6x.Checked = true;

            // Set slave IP
            try
            {
                // Only the first line of the cell is read as the slave address. An empty or
                // unparsable value falls back to the default slave.
                string[] asSlaveInf = sSlaveInf.Split('\n');
                if (asSlaveInf[0].Length < 1)
                {
                    SetDefaultSlave();
                    return;
                }
                FillIP(IPAddress.Parse(asSlaveInf[0]), sip1, sip2, sip3, sip4);
            }
            catch
            {
                SetDefaultSlave();
            }
        }

        private void SetDefaultInstrument()
        {
            // With no ports listed, the combo stays empty.
            if (cmbComPort.Items.Count > 0)
            {
                cmbComPort.SelectedIndex = 0;
            }

            // LAN is the default channel, with fixed main and slave addresses that differ only in
            // the last octet (1 and 2).
            rbLan.Checked = true;
            ip1.IntegerValue = 10;
            ip2.IntegerValue = 1;
            ip3.IntegerValue = 3;
            ip4.IntegerValue = 1;

            SetDefaultSlave();
        }

        private void SetDefaultSlave()
        {
            sip1.IntegerValue = 10;
            sip2.IntegerValue = 1;
            sip3.IntegerValue = 3;
            sip4.IntegerValue = 2;
        }

        public void VerifyInstrument(bool bUseThread, bool bAllowReset, bool bFailOnVersionMismatch)
        {
            // Re-enabled only in HandleVerifyCompleted, so a second verification cannot start
            // while one runs.
            btnVerify.Enabled = false;
            m_bIsConnected = false;
            // Kept in a field because VerifyF6K, reached from the worker thread, reads it.
            m_bAllowReset = bAllowReset;
            // Reset so the listeners told below see no options.
            m_eHardwareOptions = 0;
            // Listeners learn immediately that nothing is connected, before the slow verification
            // starts.
            if (SelectedInstrumentChanged != null)
            {
                SelectedInstrumentChanged(m_bIsConnected, m_eHardwareOptions);
            }

            string sDestination = IsSerialSelected ? ComPort : IPAddressString;   // because the message will differ

            // Clears columns 2 to 8 of the active row.
            for (int ixCol = 0; ixCol < 7; ixCol++)
            {
                grid1[ACTIVE_ROW, CONNECTION + ixCol].Text = string.Empty;
            }

            OuterTabPage.ImageIndex = (int)F6ImageType.Disconnected;
            // Cleared before the probe; only a finished attempt that produced an instrument object
            // sets it again.
            m_bIsVerified = false;
            grid1[ACTIVE_ROW, CONNECTION].Text = sDestination;
            // The row shows the destination and the localized verifying status until
            // HandleVerifyCompleted refills it.
            grid1[ACTIVE_ROW, STATUS].Text = SR.Verifying;

            if (bUseThread)
            {
                // A background thread does not keep the process alive on exit. The UI culture is
                // copied so SR strings chosen in the thread match the UI language.
                Thread oThread = new Thread(() => BasicVerifyInstrument(bFailOnVersionMismatch))
                {
                    Priority = ThreadPriority.Lowest,
                    Name = "Verify Instrument",
                    IsBackground = true,
                    CurrentUICulture = System.Globalization.CultureInfo.CurrentUICulture
                };
                oThread.Start();
            }
            else
            {
                // Runs inline on the caller's thread. When that is the UI thread, prompts and the
                // row update finish before this returns.
                BasicVerifyInstrument(bFailOnVersionMismatch);
            }
        }

        private void BasicVerifyInstrument(bool bFailOnVersionMismatch)
        {
            m_bIsConnected = false;

            Thread.Sleep(100);
            // No slave check is requested here, whatever a later GetVerifiedInstrument call asks
            // for.
            FInstrument oInstrument = GetSelectedInstrument(false);
            string sInfo = string.Empty;

            // Verify the selected instrument can be accessed.
            if (oInstrument is FInstrument2253)
            {
                // Both probes set m_bIsConnected and the cached details before returning the
                // record.
                sInfo = VerifyF2K((FInstrument2253)oInstrument);
            }
            else if (oInstrument is FInstrument6000)
            {
                sInfo = VerifyF6K(oInstrument);
            }
            else
            {
                // A null instrument yields a record with an empty CPU ID and status Failed.
                m_sCpuID = string.Empty;
                sInfo = BuildInfoString(string.Empty, string.Empty, SR.Failed, string.Empty, 0, 0, string.Empty);
            }

            if (m_bIsConnected)
            {
                // Verify F6 instrument's firmware revision
                CheckFirmwareVersion(oInstrument, bFailOnVersionMismatch);
                if (!m_bIsConnected)
                {
                    // The detected details stay in the record, but the status reads WrongFirmware.
                    ChangeInfoStringStatus(ref sInfo, SR.WrongFirmware);
                }
            }

            // Connection state is passed as bFireEvent. Only a successful verification raises
            // SelectedInstrumentChanged and enters the MRU list. The active row is refreshed
            // either way.
            HandleVerifyCompleted(m_bIsConnected, sInfo);

            // Marks an attempt that finished with an instrument object. It is set even when the
            // connection or firmware was rejected, so IsVerified can be true while IsConnected is
            // false. In simulation mode, or when detection fails, oInstrument is null and
            // IsVerified stays false.
            if (Dispatcher != null && oInstrument != null)
            {
                UpdateConnectionIndicator();
                m_bIsVerified = true;
            }
        }

        public void UpdateConnectionIndicator()
        {
            // Simulation mode takes precedence over the connection state.
            OuterTabPage.ImageIndex = TestBase.IsSimulationMode ? (int)F6ImageType.Simulation :
                m_bIsConnected ? (int)F6ImageType.Connected : (int)F6ImageType.Disconnected;
        }

        /// <summary>
        /// Does not set m_bIsConnected.  Otherwise there is no way to detect opening the tools tab
        /// with a slave instrument selected.
        /// </summary>
        private FInstrument GetSelectedInstrument(bool bCheckSlave)
        {
            // Simulation has no hardware. The null makes verification report Failed.
            if (TestBase.IsSimulationMode)
            {
                return null;
            }

            // F2K is reached through the selected COM port only, whichever channel radio is set.
            if (rbF2K.Checked)
            {
                // Work directly with the F2K
                FInstrument2253 oF2K = new FInstrument2253(ComPort);
                oF2K.Initialize(null, false);   // no channel
                return oF2K;
            }

            // Communicating to a F6K
            FChannel oChannel = GetInstrumentChannel();
            FInstrument6000 oInstrument = new FInstrument6000();

            // F63X0 is reached directly at the slave fields' address, so no separate slave IP is
            // passed.
            oInstrument.SlaveIP = rbF63X0.Checked ? string.Empty : SlaveIPAddressString;
            // bCheckSlave is passed unchanged to the instrument's initialization.
            oInstrument.Initialize(oChannel, bCheckSlave);

            // No configuration means nothing answered. The channel is closed, and the null makes
            // verification report Failed.
            if (oInstrument.HardwareConfiguration == null)
            {
                oChannel.Close();
                return null;
            }
            // Check to see if the user's intentions mesh with instrument detection
            if (!(oInstrument.HardwareConfiguration.ModelID == EModelId.F6300 || oInstrument.HardwareConfiguration.ModelID == EModelId.F6350) && rbF63X0.Checked)
            {
                oChannel.Close();
                return null;
            }

            return oInstrument;
        }

        internal FChannel GetInstrumentChannel()
        {
            // LAN channels parse IPAddressString and are told whether F63X0 is selected.
            if (IsSerialSelected)
            {
                // 57600 baud, the same rate WriteCommsDetailsToIni records.
                return new FChannelSerial6000(ComPort, 57600);
            }

            // LAN connection
            return new FChannelNetwork(IPAddress.Parse(this.IPAddressString), rbF63X0.Checked);
        }

        /// <summary>
        /// Connect decides success. On failure the record keeps an empty model and revision and the
        /// Failed status, and m_sCpuID keeps its previous value.
        /// </summary>
        private string VerifyF2K(FInstrument2253 oInstrument)
        {
            IInstrumentDriver oInterface = oInstrument.Driver;
            string sModel = string.Empty;
            string sRevision = string.Empty;
            string sStatus = SR.Failed;
            EF2KHardwareOptions eOptions = EF2KHardwareOptions.Unknown;
            if (oInstrument.Connect())
            {
                m_bIsConnected = true;
                sStatus = SR.OK;
                sModel = oInterface.Model;
                sRevision = oInterface.Revision;
                m_eHardwareOptions = 0;
                m_sCpuID = null;
                m_sF2KConfiguration = oInterface.Configuration;
                // The option flags come from the first bracketed number in the configuration text.
                eOptions = GetHardwareOptions(oInterface.Configuration);
            }

            // Example for an F2K on COM3 that connected: "COM3|F2K|model|OK|revision|options||0|".
            // The CPU ID is empty because m_sCpuID was just set to null, and FPGA and boards are 0
            // and empty.
            return BuildInfoString("F2K", sModel, sStatus, sRevision, (int)eOptions, 0, string.Empty);
        }

        /// <summary>
        /// Builds the nine-field, '|'-separated record kept in the MRU list:
        /// connection|type|base|status|firmware|options|cpu id|fpga|boards. For F6K the type field
        /// carries the slave address. For F63X0 it is emptied, so a saved F63X0 record has no type.
        /// A null m_sCpuID formats as an empty field.
        /// </summary>
        private string BuildInfoString(string sType, string sBase, string sStatus, string sFirmware, int iOptions, int iFPGA, string sBoards)
        {
            string sConnect = IsSerialSelected ? ComPort : IPAddressString;
            if (rbF63X0.Checked)
            {
                sType = string.Empty;
            }

            return string.Format("{0}|{1}|{2}|{3}|{4}|{5}|{6}|{7}|{8}",
                    sConnect, sType, sBase, sStatus, sFirmware, iOptions, m_sCpuID, iFPGA, sBoards);
        }

        /// <summary>
        /// Needs all nine fields, and no field may contain '|'. With fewer fields the indexing
        /// throws. An extra '|' shifts every later field.
        /// </summary>
        private void ChangeInfoStringStatus(ref string sInfoString, string sNewStatus)
        {
            // Example: "a|b|c|OK|d|e|f|g|h" becomes "a|b|c|WrongFirmware|d|e|f|g|h", using the
            // localized status text.
            string[] asInfo = sInfoString.Split('|');
            sInfoString = string.Format("{0}|{1}|{2}|{3}|{4}|{5}|{6}|{7}|{8}",
                                        asInfo[0], asInfo[1], asInfo[2], sNewStatus, asInfo[4], asInfo[5], asInfo[6], asInfo[7], asInfo[8]);
        }

        private EF2KHardwareOptions GetHardwareOptions(string config)
        {
            // Returns the hardware option, parsed from the Config string
            // AKA - Returns the first bracketed number
            string sOptions = config.Substring(config.IndexOf("[") + 1);
            sOptions = sOptions.Substring(0, sOptions.IndexOf("]"));
            return (EF2KHardwareOptions)Int16.Parse(sOptions);
        }

        private string VerifyF6K(FInstrument oInstrument)
        {
            ReadHardwarePresent oHardwareConfiguration = null;
            string sProduct = string.Empty;
            string sModel = string.Empty;
            string sSwVersion = string.Empty;
            string sStatus = SR.Failed;
            string sBoards = string.Empty;

            try
            {
                // Read here so the configuration is captured before the finally block disposes the
                // instrument.
                oHardwareConfiguration = oInstrument.HardwareConfiguration;
                sProduct = oInstrument.MktgId;        // don't call Product because it diverges
                if (sProduct == null)
                {
                    sProduct = string.Empty;
                }

                // Reset commands run only when the verification allows it. GetVerifiedInstrument
                // passes its caller's choice.
                if (m_bAllowReset)
                {
                    // Assure that LAN is reset - this cmd affects both F6 & F63X0
                    ProtestExtendedBasicConfiguration oBasicConfiguration = new ProtestExtendedBasicConfiguration();
                    // A zero slave address and mask are sent in the basic configuration command.
                    oBasicConfiguration.SlaveIP = IPAddress.Parse("0.0.0.0");
                    oBasicConfiguration.SlaveSubnetMask = IPAddress.Parse("0.0.0.0");
                    oBasicConfiguration.Execute(oInstrument.Channel);

                    // Reset battery
                    FrontPanelConfiguration oConfigFrontPanel = new FrontPanelConfiguration();
                    oConfigFrontPanel.ResetFlag = EFpResetFlag.Battery;
                    oConfigFrontPanel.Execute(oInstrument.Channel);
                    // Amplitude is in percent: 75 gives 0.75. The second argument is true only for
                    // a positive load.
                    double batteryLoad = (oConfigFrontPanel.VariableBatteryAmplitude / 100.0);
                    ((F6Dispatcher)Dispatcher).OnBatteryStatusChanged(batteryLoad, batteryLoad > 0);
                }

            }
            catch (Exception)
            {
                ((F6Dispatcher)Dispatcher).OnBatteryStatusChanged(0, true);
            }
            finally
            {
                // Disposed on every path, so the probed instrument is never handed out;
                // GetVerifiedInstrument builds a new one.
                oInstrument.Dispose();
            }

            // A null configuration leaves the status Failed, the model, firmware and boards empty,
            // and m_bIsConnected false.
            if (oHardwareConfiguration != null)
            {
                sModel = oHardwareConfiguration.ModelID.ToString();
                // Models whose enum name starts with F6150 show the instrument's product name
                // instead.
                if (sModel.StartsWith("F6150"))
                {
                    sModel = oInstrument.ProductName;
                }

                // Firmware text has the form "product, Build version", with the localized word for
                // build.
                sSwVersion = string.Format("{0}, {1} {2}", sProduct.Trim(), SR.Build, oHardwareConfiguration.FirmwareVersionString);
                sStatus = SR.OK;
                m_eHardwareOptions = oHardwareConfiguration.Capability;
                // Stored before BuildInfoString, which reads it.
                m_sCpuID = oHardwareConfiguration.CPUID.ToString();
                // Detected hardware counts as connected, for F6x and F63X0 alike.
                m_bIsConnected = true;
                sBoards = FInstrument6000.DescribeBoardConfiguration(oHardwareConfiguration);
            }

            // The slave address goes in the type field, and BuildInfoString empties it for F63X0.
            return BuildInfoString(SlaveIPAddressString, sModel, sStatus, sSwVersion, (int)m_eHardwareOptions, oInstrument.SVCapabilityInt, sBoards);
        }

        /// <summary>
        /// Notify the user that the firmware needs to be updated before its usage is permitted.
        /// </summary>
        /// <param name="oInstrument"></param>
        /// <param name="bFailOnVersionMismatch"></param>
        private void CheckFirmwareVersion(FInstrument oInstrument, bool bFailOnVersionMismatch)
        {
            // Assumed valid until a policy says otherwise. Policy Any accepts any version.
            oInstrument.IsValidFWVersion = true;
            // The constraint is chosen by the firmware type InferCpu reports.
            FirmwareConstraint oFirmwareConstraint = ((SessionF6Preferences)TabPanelBase.SessionPreferences).F6Metadata.FirmwareConstraintList.GetConstraint(InferCpu(oInstrument));
            if (EVersionPolicy.Any == oFirmwareConstraint.FWVersionPolicy)
            {
                return;
            }

            // 0.0.0 means the version could not be read. The user's OK/Cancel answer then decides
            // the connection, regardless of bFailOnVersionMismatch.
            Version oInstalledVersion = oInstrument.FWVersion;
            if (oInstalledVersion != new Version("0.0.0"))
            {
                int iComparison = oInstalledVersion.CompareTo(new Version(oFirmwareConstraint.FwVersion.ToString(3)));
                if (oFirmwareConstraint.FWVersionPolicy == EVersionPolicy.Exact)
                {
                    // Exact: valid only for an equal version.
                    oInstrument.IsValidFWVersion = (iComparison == 0);
                }
                else if (oFirmwareConstraint.FWVersionPolicy == EVersionPolicy.OrHigher)
                {
                    // OrHigher: valid for an equal or newer version. Any other policy keeps the
                    // initial true.
                    oInstrument.IsValidFWVersion = (iComparison >= 0);
                }
            }
            else
            {
                string message = SR.F6InstrPanel_QuestionFirmware(oInstrument.MktgId);
                oInstrument.IsValidFWVersion =
                    (DialogResult.OK == MessageBox.Show(this.TopLevelControl, message,
                            CysaRo.LocalizedStrings.SR.Confirm, MessageBoxButtons.OKCancel, MessageBoxIcon.Error));

                // OK keeps the connection and Cancel drops it.
                m_bIsConnected = oInstrument.IsValidFWVersion;

                return;
            }

            // Only with bFailOnVersionMismatch does validity set the connection up front. Either
            // way a mismatch prompts Yes/No, and Yes keeps the connection.
            if (bFailOnVersionMismatch)
            {
                m_bIsConnected = oInstrument.IsValidFWVersion;
            }

            if (!oInstrument.IsValidFWVersion)
            {
                string sMessage = SR.F6InstrPanel_WrongFirmware(oFirmwareConstraint.FwVersion.ToString(), oInstrument.MktgId);
                DialogResult eResult = MessageBox.Show(
                               null, sMessage,
                               bFailOnVersionMismatch ? CysaRo.LocalizedStrings.SR.Error : CysaRo.LocalizedStrings.SR.Warning,
                               MessageBoxButtons.YesNo,
                               bFailOnVersionMismatch ? MessageBoxIcon.Error : MessageBoxIcon.Warning);
                // The answer overrides the value set above, so Yes accepts a mismatched version
                // even when bFailOnVersionMismatch is true.
                m_bIsConnected = eResult == DialogResult.Yes;
            }
        }

        private EFirmwareType InferCpu(FInstrument oInstrument)
        {
            if (oInstrument is FInstrument2253)
            {
                // F2K firmware is matched against the F2 constraint.
                return EFirmwareType.F2;
            }

            // CPU3 is tested first, so an instrument reporting both CPU flags is treated as Cpu3.
            return oInstrument.HardwareConfiguration.HasCapability(EHardwareOptions.CPU3PresentStorage) ? EFirmwareType.F6150Cpu3 :
                oInstrument.HardwareConfiguration.HasCapability(EHardwareOptions.CPU2Present) ? EFirmwareType.F6150Cpu2 : EFirmwareType.F6150Cpu1;
        }

        private delegate void HandleVerifyCompletedDelegate(bool bFireEvent, string sInstrumentInfo);
        private void HandleVerifyCompleted(bool bFireEvent, string sInstrumentInfo)
        {
            // Verification may run on the worker thread, so grid and button updates are marshalled
            // to the UI thread. BeginInvoke does not wait, so the caller may set m_bIsVerified
            // before this body runs.
            if (InvokeRequired)
            {
                // The same method is queued again with its two arguments.
                BeginInvoke(new HandleVerifyCompletedDelegate(HandleVerifyCompleted), new object[] { bFireEvent, sInstrumentInfo, });
                return;
            }

            // Listeners receive the connection flag and the options found.
            if (bFireEvent && SelectedInstrumentChanged != null)
            {
                SelectedInstrumentChanged(m_bIsConnected, m_eHardwareOptions);
            }

            if (bFireEvent)
            {
                // FillRecentlyActiveList only rebuilds rows after 5. The active row filled below
                // is left intact.
                m_oMRUList.AddValue(sInstrumentInfo);
                FillRecentlyActiveList();
            }

            // The active row is refilled from the record whether or not the attempt succeeded,
            // replacing the verifying text.
            FillRow(ACTIVE_ROW, sInstrumentInfo);
            SelectRow(ACTIVE_ROW);
            // Re-enables both the button and double-click verification, which checks the button's
            // state.
            btnVerify.Enabled = true;
        }

        private void SelectRow(int ixRow)
        {
            // Only one row is ever highlighted.
            grid1.Selections.Clear();
            // Columns 1-7. Column 8 holds the remove image.
            grid1.Selections.Add(GridRangeInfo.Cells(ixRow, ROW_NUMBER, ixRow, grid1.ColCount - 1));
        }

        /// <summary>
        /// Replaces the grid headings in rows 1-3 and 5 and the control captions with localized
        /// strings. The button starts with the F6x text, matching the designer's checked F6x radio.
        /// </summary>
        private void InitializeLiterals()
        {
            grpInstrumentDetails.Text = SR.F6InstrPanel_Details;
            lblConnectUsing.Text = SR.F6InstrPanel_ConnUsing;
            rbLan.Text = SR.F6InstrPanel_LanConn;
            rbSerial.Text = SR.F6InstrPanel_SerialPort;
            btnVerify.Text = SR.F6InstrPanel_VfyConnF6x;
            grpSlave.Text = SR.F6InstrPanel_SlaveDtls;
            lblSlaveRequred.Text = SR.F6InstrPanel_Opt;
            lblSlave.Text = SR.F6InstrPanel_SlaveLanAddr;
            lblInstrumentType.Text = SR.F6InstrPanel_InstrumentType;
            rbF6x.Text = Obsaro.F6.LocalizedStrings.SR.F6InstrToolPanel_InstTypeF6x;
            rbF2K.Text = Obsaro.F6.LocalizedStrings.SR.F6InstrToolPanel_InstTypeF2K;
            rbF63X0.Text = Obsaro.F6.LocalizedStrings.SR.F6InstrToolPanel_InstTypeF63X0;

            grid1[1, ROW_NUMBER].Text = SR.F6InstrPanel_TableBanner;
            grid1[2, CONNECTION].Text = SR.F6InstrPanel_Connection;
            grid1[2, SLAVE].Text = SR.F6InstrPanel_Slave;
            grid1[2, 4].Text = SR.F6InstrPanel_BaseModel;
            grid1[2, STATUS].Text = SR.F6InstrPanel_Status;
            grid1[2, 6].Text = SR.F6InstrPanel_FirmwareBld;
            grid1[2, OPTIONS].Text = SR.F6InstrPanel_Option;
            grid1[3, ROW_NUMBER].Text = SR.F6InstrPanel_CurrActive;
            grid1[FROZEN_ROWS, ROW_NUMBER].Text = SR.F6InstrPanel_RecentActive;
        }

        /// <summary>
        /// Row 0 and column 0 are hidden, but column 0 still holds each row's InstrumentInfo tag.
        /// </summary>
        private void InitializeGrid()
        {
            grid1.BeginUpdate();

            // Hide the Framework
            grid1.Cols.Hidden[0] = grid1.Rows.Hidden[0] = true;
            grid1.Cols.Size[grid1.ColCount] = 22;    // Give some room for image

            grid1.ForceVerticalFitToParent = true;

            // Rows 1-5 stay in place while the rest scroll.
            grid1.Rows.FrozenCount = FROZEN_ROWS;
            // Gives row 4, the active row, the same moveable style as the MRU rows.
            grid1.SetBaseStyle(EGridBaseStyle.MoveableRows, GridRangeInfo.Cells(4, 1, 4, grid1.ColCount - 1));

            GridStyleInfo oStyleInfo = new GridStyleInfo();
            oStyleInfo.WrapText = false;
            oStyleInfo.Trimming = StringTrimming.EllipsisWord;
            // The whole Options column shows a single line, cut with an ellipsis at a word
            // boundary.
            grid1.ChangeCells(GridRangeInfo.Col(OPTIONS), oStyleInfo);

            // The active row's options cell gets the same hotspot as the MRU rows, so its
            // InstrumentInfo can be inspected too.
            grid1.SetButtonBinding(ACTIVE_ROW, OPTIONS, this, null, ECustomCellModel.Hotspot, new String[] { "InspectOptions" });

            grid1.EndUpdate();
        }
        #endregion

        #region ICellChangeListener Members
        /// <summary>
        /// Both grid button bindings report here, told apart by sDataMember.
        /// </summary>
        public void CellChanged(BoundGrid oSrcGrid, int ixRow, int ixColumn, object oDataSource, string sDataMember,
            object oTag, object oNewValue, object oOldValue)
        {
            if (sDataMember == "RemoveMRUItem")
            {
                // The tag is the zero-based MRU position set in FillRecentlyActiveList.
                int ixMruValue = (int)oTag;

                // The rows are then rebuilt, renumbering the remaining entries.
                m_oMRUList.DropValue(ixMruValue);
                FillRecentlyActiveList();
            }

            if (sDataMember == "InspectOptions")
            {
                // Column 0's tag comes from FillRow. A row never filled has none, and nothing is
                // shown.
                InstrumentInfo oInfo = grid1[ixRow, 0].Tag as InstrumentInfo;
                if (oInfo != null)
                {
                    FInstrumentOptionsHelper.ShowInstrumentDetails(this.Dispatcher.MainForm, oInfo.CpuID, oInfo.Options, oInfo.SVCapability, oInfo.Boards);
                }
            }
        }
        #endregion


    }
}
