/*
 * Lets the user pick a serial port, checks that a calibration instrument answers on it, and then
 * starts a calibration wizard. The verify handler opens the port with fixed settings and reads the
 * unit's clock and last calibration date through F6080IO. It shows the due date, one year after
 * the last calibration, and enables the begin-calibration hint button when the date is current or
 * the user accepts an overdue one. The calibrate handler needs that earlier successful verify,
 * because it passes the open port and the due-date flag to the wizard. The port stays open until
 * the next verify or Dispose.
 */
using System;
using System.Windows.Forms;
using System.IO.Ports;
using Syncfusion.Windows.Forms.Tools;
using Obsaro.F6.UI;
using System.ComponentModel;
using Obsaro.F6.Calibration;

namespace Obsaro.F6.UI
{
    public class F6CalibrationPanel : F6LeafPanelBase
    {
        private System.Windows.Forms.Label lblUser2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label lblConnectUsing;
        private Syncfusion.Windows.Forms.Tools.ComboBoxAdv cbaSerialPorts;
        private Obsaro.UI.Shared.HintPanelButton btnVerifyConnection;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label lblUnitDateTime;
		private TextBoxExt txtUnitDateTime;
    	private IContainer components;
        private F6080CalibrationWizardDialog m_oCalibrationWizardDialog = null;
        private Label lblCalibrationDueDate;
        private TextBoxExt txtCalibrationDueDate;
		/// <summary>
		/// Opened by the verify handler and handed, still open, to the calibration wizard. A
		/// re-verify or Dispose closes it.
		/// </summary>
		private System.IO.Ports.SerialPort m_oPort;
        /// <summary>
        /// Set on each successful verify: true only when the due date is today or later. The
        /// calibrate handler passes it to the wizard.
        /// </summary>
        private bool m_bCalibrationDueDateValid = false;


		public override string HelpContext
		{
            get { return "261"; }
		}

        #region Constructor & Dispose

        public F6CalibrationPanel()
        {
            InitializeComponent();
            InitPortControl();
            InitializeComponentLiterals();
            
			// The single hint button runs btnCalibrate_Click. It starts disabled below and only a
			// successful verify enables it.
			this.HintControls = new System.Windows.Forms.Control[] {new Obsaro.UI.Shared.HintPanelButton(Obsaro.F6.LocalizedStrings.SR.Calib_BeginCalibration, new System.EventHandler(btnCalibrate_Click))};
            
			this.HintControls[0].Width = this.HintControls[0].Width * 2; // making it double wide

			this.HintControls[0].Enabled = false;

			((Syncfusion.Windows.Forms.Tools.ComboDropDown) (this.cbaSerialPorts)).DropDown += new System.EventHandler(this.cbaSerialPorts_DropDown);
			
		
			this.Dock = DockStyle.Fill;

		}

        protected override void Dispose(bool disposing)
        {
            // The port is closed whatever the disposing flag is, so an open connection is released
            // before the components go.
            if (m_oPort != null)
            {
                if (m_oPort.IsOpen)
                {
                    m_oPort.Close();
                }
            }

            if(disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion Constructor & Dispose

        #region Component Initialization & Literals
        

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(F6CalibrationPanel));
			this.lblUser2 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.lblCalibrationDueDate = new System.Windows.Forms.Label();
			this.txtCalibrationDueDate = new Syncfusion.Windows.Forms.Tools.TextBoxExt();
			this.lblUnitDateTime = new System.Windows.Forms.Label();
			this.txtUnitDateTime = new Syncfusion.Windows.Forms.Tools.TextBoxExt();
			this.lblConnectUsing = new System.Windows.Forms.Label();
			this.cbaSerialPorts = new Syncfusion.Windows.Forms.Tools.ComboBoxAdv();
			this.btnVerifyConnection = new Obsaro.UI.Shared.HintPanelButton(this.components);
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtCalibrationDueDate)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtUnitDateTime)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cbaSerialPorts)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// lblUser2
			// 
			this.lblUser2.Location = new System.Drawing.Point(502, 187);
			this.lblUser2.Name = "lblUser2";
			this.lblUser2.Size = new System.Drawing.Size(200, 35);
			this.lblUser2.TabIndex = 0;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.lblCalibrationDueDate);
			this.groupBox1.Controls.Add(this.txtCalibrationDueDate);
			this.groupBox1.Controls.Add(this.lblUnitDateTime);
			this.groupBox1.Controls.Add(this.txtUnitDateTime);
			this.groupBox1.Controls.Add(this.lblConnectUsing);
			this.groupBox1.Controls.Add(this.cbaSerialPorts);
			this.groupBox1.Controls.Add(this.btnVerifyConnection);
			this.groupBox1.Font = new System.Drawing.Font("Tahoma", 9.980198F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.groupBox1.Location = new System.Drawing.Point(95, 19);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(735, 151);
			this.groupBox1.TabIndex = 14;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "$F6080 Calibration Instrument ";
			// 
			// lblCalibrationDueDate
			// 
			this.lblCalibrationDueDate.Font = new System.Drawing.Font("Tahoma", 9.980198F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblCalibrationDueDate.Location = new System.Drawing.Point(24, 111);
			this.lblCalibrationDueDate.Name = "lblCalibrationDueDate";
			this.lblCalibrationDueDate.Size = new System.Drawing.Size(176, 24);
			this.lblCalibrationDueDate.TabIndex = 60;
			this.lblCalibrationDueDate.Text = "$Calibration Due Date:";
			this.lblCalibrationDueDate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtCalibrationDueDate
			// 
			this.txtCalibrationDueDate.BackColor = System.Drawing.Color.AliceBlue;
			this.txtCalibrationDueDate.Cursor = System.Windows.Forms.Cursors.IBeam;
			this.txtCalibrationDueDate.Enabled = false;
			this.txtCalibrationDueDate.Location = new System.Drawing.Point(206, 112);
			this.txtCalibrationDueDate.Metrocolor = System.Drawing.Color.Empty;
			this.txtCalibrationDueDate.Name = "txtCalibrationDueDate";
			this.txtCalibrationDueDate.Size = new System.Drawing.Size(236, 28);
			this.txtCalibrationDueDate.Style = Syncfusion.Windows.Forms.Tools.TextBoxExt.theme.Default;
			this.txtCalibrationDueDate.TabIndex = 59;
			this.txtCalibrationDueDate.Text = " ";
			// 
			// lblUnitDateTime
			// 
			this.lblUnitDateTime.Font = new System.Drawing.Font("Tahoma", 9.980198F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblUnitDateTime.Location = new System.Drawing.Point(18, 72);
			this.lblUnitDateTime.Name = "lblUnitDateTime";
			this.lblUnitDateTime.Size = new System.Drawing.Size(182, 24);
			this.lblUnitDateTime.TabIndex = 58;
			this.lblUnitDateTime.Text = "$Unit Date / Time";
			this.lblUnitDateTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtUnitDateTime
			// 
			this.txtUnitDateTime.BackColor = System.Drawing.Color.AliceBlue;
			this.txtUnitDateTime.Cursor = System.Windows.Forms.Cursors.IBeam;
			this.txtUnitDateTime.Enabled = false;
			this.txtUnitDateTime.Location = new System.Drawing.Point(206, 73);
			this.txtUnitDateTime.Metrocolor = System.Drawing.Color.Empty;
			this.txtUnitDateTime.Name = "txtUnitDateTime";
			this.txtUnitDateTime.Size = new System.Drawing.Size(236, 28);
			this.txtUnitDateTime.Style = Syncfusion.Windows.Forms.Tools.TextBoxExt.theme.Default;
			this.txtUnitDateTime.TabIndex = 57;
			this.txtUnitDateTime.Text = " ";
			// 
			// lblConnectUsing
			// 
			this.lblConnectUsing.Font = new System.Drawing.Font("Tahoma", 9.980198F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblConnectUsing.Location = new System.Drawing.Point(21, 33);
			this.lblConnectUsing.Name = "lblConnectUsing";
			this.lblConnectUsing.Size = new System.Drawing.Size(179, 24);
			this.lblConnectUsing.TabIndex = 0;
			this.lblConnectUsing.Text = "$Connect using";
			this.lblConnectUsing.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// cbaSerialPorts
			// 
			this.cbaSerialPorts.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbaSerialPorts.Font = new System.Drawing.Font("Tahoma", 10.69307F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cbaSerialPorts.Location = new System.Drawing.Point(206, 33);
			this.cbaSerialPorts.MetroColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(158)))), ((int)(((byte)(218)))));
			this.cbaSerialPorts.Name = "cbaSerialPorts";
			this.cbaSerialPorts.Size = new System.Drawing.Size(236, 30);
			this.cbaSerialPorts.TabIndex = 3;
			// 
			// btnVerifyConnection
			// 
			this.btnVerifyConnection.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(228)))), ((int)(((byte)(250)))));
			this.btnVerifyConnection.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnVerifyConnection.ForeColor = System.Drawing.Color.DarkBlue;
			this.btnVerifyConnection.Location = new System.Drawing.Point(448, 33);
			this.btnVerifyConnection.Name = "btnVerifyConnection";
			this.btnVerifyConnection.Size = new System.Drawing.Size(264, 40);
			this.btnVerifyConnection.TabIndex = 13;
			this.btnVerifyConnection.Text = "$Verify Connection to F6080";
			this.btnVerifyConnection.UseVisualStyleBackColor = false;
			this.btnVerifyConnection.Click += new System.EventHandler(this.btnVerifyConnection_Click);
			// 
			// pictureBox1
			// 
			this.pictureBox1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox1.BackgroundImage")));
			this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
			this.pictureBox1.Location = new System.Drawing.Point(95, 183);
			this.pictureBox1.Margin = new System.Windows.Forms.Padding(10);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Padding = new System.Windows.Forms.Padding(10);
			this.pictureBox1.Size = new System.Drawing.Size(735, 361);
			this.pictureBox1.TabIndex = 15;
			this.pictureBox1.TabStop = false;
			// 
			// F6CalibrationPanel
			// 
			this.BackColor = System.Drawing.Color.AliceBlue;
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.groupBox1);
			this.Name = "F6CalibrationPanel";
			this.Size = new System.Drawing.Size(939, 576);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtCalibrationDueDate)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtUnitDateTime)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cbaSerialPorts)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);

		}

        /// <summary>
        /// Replaces the "$" designer texts with localized strings, so it has to run after
        /// InitializeComponent has created the controls.
        /// </summary>
        private void InitializeComponentLiterals()
        {
			lblConnectUsing.Text     = Obsaro.F6.LocalizedStrings.SR.Calib_ConnectUsing;
            lblUnitDateTime.Text     = Obsaro.F6.LocalizedStrings.SR.Calib_UnitDateTime;
            lblCalibrationDueDate.Text     = Obsaro.F6.LocalizedStrings.SR.Calib_CalibrationDueDate;
			btnVerifyConnection.Text = Obsaro.F6.LocalizedStrings.SR.Calib_VerifyConnection;
			groupBox1.Text           = Obsaro.F6.LocalizedStrings.SR.Calib_F6080CalibInstrument;
		}
        #endregion Component Initialization & Literals

        #region Calibration Port Control Events

        /// <summary>
        /// The list is rebuilt on every drop-down, so ports that appear after the panel was built
        /// can be chosen.
        /// </summary>
        private void cbaSerialPorts_DropDown(object sender, System.EventArgs e)
        {
            InitPortControl();
        }

        /// <summary>
        /// A selection is set only when at least one port name exists; otherwise the verify handler
        /// meets SelectedIndex -1 and reports that no instrument was found.
        /// </summary>
        private void InitPortControl()
        {
            string[] arrPortStrings = SerialPort.GetPortNames();
            cbaSerialPorts.Items.Clear();

            foreach (string strPortString in arrPortStrings)
            {
                cbaSerialPorts.Items.Add(strPortString);
            }

            if (arrPortStrings.Length > 0)
            {
                cbaSerialPorts.SelectedIndex = 0;
            }
        }

        #endregion Calibration Port Control Events

        #region Calibration Buttons Event
        private void btnVerifyConnection_Click(object sender, EventArgs e)
        {
            // A second verify first closes the earlier connection, disables calibrate and blanks
            // both dates, so no values from the old port remain on show.
            if (m_oPort != null)
            {
                if (m_oPort.IsOpen)
                {
                    m_oPort.Close();
                    HintControls[0].Enabled = false;
                    txtCalibrationDueDate.Text = txtUnitDateTime.Text = "";
                    Refresh();
                }
            }

            if (cbaSerialPorts.SelectedIndex == -1)
            {
                System.Windows.Forms.MessageBox.Show(Obsaro.F6.LocalizedStrings.SR.Calib_NoF6080);
                return;
            }
                
            string strPortString = cbaSerialPorts.Items[cbaSerialPorts.SelectedIndex].ToString();
            
            Cursor = System.Windows.Forms.Cursors.WaitCursor;

            try
            {
                // The settings are 19200 baud, 8 data bits, no parity, one stop bit and no
                // handshake, with CRLF-terminated lines and a one-second read timeout.
                m_oPort = new System.IO.Ports.SerialPort(strPortString);

                    m_oPort.BaudRate = 19200;
                    m_oPort.Parity = System.IO.Ports.Parity.None;
                    m_oPort.StopBits = System.IO.Ports.StopBits.One;
                    m_oPort.DataBits = 8;
                    m_oPort.Handshake = System.IO.Ports.Handshake.None;
                    m_oPort.NewLine = "\r\n";
                    m_oPort.ReadTimeout = 1000;

                m_oPort.Open();
            }
            catch (Exception ex)
            {
                // On failure m_oPort keeps the unopened port object, and calibrate stays disabled
                // unless an earlier verify enabled it.
                MessageBox.Show(string.Format(Obsaro.F6.LocalizedStrings.SR.Calib_ErrorOpening + " " + strPortString + " [{0}]", ex.Message));
				Cursor = System.Windows.Forms.Cursors.Default;
                return;
            }

            Cursor = System.Windows.Forms.Cursors.WaitCursor;
            F6080IO oF6080Calibration = new F6080IO(m_oPort);
            
            DateTime dtFactoryCalibrationDueDate = oF6080Calibration.GetDateTime();

            // A clock read with year 1 or earlier, such as DateTime.MinValue, counts as no answer
            // from the device, so the port is closed again.
            if (dtFactoryCalibrationDueDate.Year <= 1)
            {
                Cursor = System.Windows.Forms.Cursors.Default;
                m_oPort.Close();
                MessageBox.Show(Obsaro.F6.LocalizedStrings.SR.Calib_NoF6080);
                Cursor = System.Windows.Forms.Cursors.Default;
                return;
            }

            DateTime dtCalibrationDueDate    = oF6080Calibration.GetCalibrationDateTime();
            DateTime dtUnitDateTime          = oF6080Calibration.GetDateTime();

            txtUnitDateTime.Text = dtUnitDateTime.ToString("yyyy-MMM-dd  HH:mm");

            // The time of day is dropped. For example, a calibration on day D at 14:30 gives a due
            // date of midnight on D one year later. Because the check compares dates, a unit due
            // today still counts as valid.
            DateTime dtCalibrationDue = dtCalibrationDueDate.AddYears(1).Date;

            txtCalibrationDueDate.Text = dtCalibrationDue.ToString("yyyy-MMM-dd");        

            if (dtCalibrationDue < DateTime.Now.Date)
            {
                m_bCalibrationDueDateValid = false;
                // For an overdue unit, the warning shows the last calibration date. Answering Yes
                // still enables calibrate, but the flag stays false for the wizard.
                if (MessageBox.Show(string.Format("{0}", Obsaro.F6.LocalizedStrings.SR.Cal_Warning_Lines(dtCalibrationDueDate.ToString("yyyy-MMM-dd"))), 
                                    Obsaro.F6.LocalizedStrings.SR.Cal_Warning_Heading,  
                                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {                    
                    ShowBeginCalibration(true);
                }
            }
            else 
            {
                m_bCalibrationDueDateValid = true;
                ShowBeginCalibration(true);
            }
            

            Cursor = System.Windows.Forms.Cursors.Default;
        }

        /// <summary>
        /// HintControls[0] is the begin-calibration button created in the constructor.
        /// </summary>
        private void ShowBeginCalibration(bool bShow)
        {        
            HintControls[0].Enabled = bShow;
        }
        #endregion Calibration Buttons Event

        private void btnCalibrate_Click(object sender, EventArgs e)
        {
            // The dispatcher must bring up the instrument first; if it fails, no wizard opens and
            // calibrate stays enabled.
            if (!F6Dispatcher.InitializeInstrument(false))
            {
                MessageBox.Show(Obsaro.F6.LocalizedStrings.SR.NoInstrumentFound);
                Cursor = System.Windows.Forms.Cursors.Default;
                return;
            }

            ShowBeginCalibration(false);
            string strSerialNumber = string.Empty;

            // The wizard gets an empty string when no instrument is set.
            if (F6Dispatcher.Instrument != null)
                strSerialNumber = F6Dispatcher.Instrument.ProductName;
            
            m_oCalibrationWizardDialog = new F6080CalibrationWizardDialog(
                    F6Dispatcher.Instrument.Channel,
                    m_oPort,
                    strSerialNumber,
                    m_bCalibrationDueDateValid);
            
            m_oCalibrationWizardDialog.ShowDialog();
            // its Finish and Cancel end it by hiding it, which under Mono leaves the main window
            // disabled
            TopLevelControl.Enabled = true;

            // The instrument is stopped however the wizard ended. Calibrate stays disabled until
            // the next successful verify.
            F6Dispatcher.StopInstrument();

        }
    }
}
