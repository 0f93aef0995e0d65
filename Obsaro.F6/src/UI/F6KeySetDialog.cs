/*
 * Shows the key code installed in a connected instrument, lets the user attach memos to key codes
 * for that instrument's CPU ID, and installs a new 13-character code. Memos live in a KeySetKeys
 * collection loaded from the preferences XML. Each Remember or Install writes the collection back
 * as XML and reloads the combo with the entries for this CPU ID. Installing runs the KeyCode
 * command on the instrument's channel, then reads the key back so the displayed key and memo
 * follow the instrument. A SystemErrorException triggers a battery refresh and a warning box
 * rather than leaving the dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Media;
using System.Windows.Forms;
using Obsaro.F6.Model;
using Obsaro.F6.Preferences;
using Obsaro.F6.Protocol;
using Obsaro.UI.Shared;
using Syncfusion.Windows.Forms.Tools;
using ObsaroF6SR = Obsaro.F6.LocalizedStrings.SR;
using ObsaroSR = CysaRo.LocalizedStrings.SR;

namespace Obsaro.F6.UI
{
    /// <summary>
    /// A panel that shows the Key Code installed in an instrument and offers the possibility to save user notes for it.
    /// A key code cannot be changed locally, because it is binded to the instrument's CPU ID.
    /// </summary>
    public class F6KeySetDialog : Form
    {
        private SessionF6Preferences m_oPrefs;
        private KeySetKeys m_cKeySetKeys;
        private string m_sCpuID;
        private F6Dispatcher Dispatcher;
        private Services.FInstrument6000 m_oInstrument;

        #region Constructor
        /// <summary>
        /// The CPU ID must be set before the first read, because the memo lookup and FillList are
        /// keyed by it. A blank KeySetKeysXml starts an empty collection. Handlers are attached
        /// after InitializeComponent, which creates the controls.
        /// </summary>
        public F6KeySetDialog(Services.FInstrument6000 oInstrument, SessionF6Preferences oPrefs, F6Dispatcher oDispatcher)
        {
            m_oInstrument = oInstrument;
            m_oPrefs = oPrefs;
            this.Dispatcher = oDispatcher;
            InitializeComponent();
            this.InitializeLiterals();
            this.btnRemember.Click += new EventHandler(btnRemember_Click);
            this.btnInstall.Click += new EventHandler(btnInstall_Click);
            this.cmbNewKey.SelectedValueChanged += new EventHandler(cmbNewKey_SelectedValueChanged);

            m_sCpuID = m_oInstrument.HardwareConfiguration.CPUID.ToString();
            lblCpuId.Text = ObsaroF6SR.KeySetPnl_CpuID(m_sCpuID);

            m_cKeySetKeys = string.IsNullOrWhiteSpace(m_oPrefs.KeySetKeysXml) ?
                new KeySetKeys() : KeySetKeys.FromXml(m_oPrefs.KeySetKeysXml);

            BasicGetKeyCodeFromInstrument();

            this.FillList();
        }
        #endregion

        void btnRemember_Click(object sender, EventArgs e)
        {
            PersistKeyCodes(true);
        }

        /// <summary>
        /// A selected entry supplies its stored code; otherwise the typed text is used, and blank
        /// input only plays a sound. Only 13 characters are accepted, matching the combo's
        /// MaxLength and the 13 bytes the write copies; a 12-character entry shows the bad-key
        /// message. Changed is set before the write, so it is true even if the instrument reports a
        /// system error.
        /// </summary>
        void btnInstall_Click(object sender, EventArgs e)
        {
            KeyCodeInfo oKeyInfo = cmbNewKey.SelectedItem as KeyCodeInfo;
            string sKeyCode = (oKeyInfo == null ? cmbNewKey.Text : oKeyInfo.KeyCode);
            if (string.IsNullOrWhiteSpace(sKeyCode))
            {
                SystemSounds.Asterisk.Play();
                return;
            }
            if (sKeyCode.Length == 13)
            {
                this.Changed = true;
                BasicWriteKeyCodeToInstrument(sKeyCode);
                BasicGetKeyCodeFromInstrument();
                PersistKeyCodes(false);
            }
            else
                MessageBox.Show(this, ObsaroF6SR.KeySetPnl_BadKey, ObsaroSR.Error,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Flag that keeps the handler from running again while it updates cmbNewKey.Text.
        /// </summary>
        bool m_bIgnoreKeySelection;
        void cmbNewKey_SelectedValueChanged(object sender, EventArgs e)
        {
            if (m_bIgnoreKeySelection)
                return;
            m_bIgnoreKeySelection = true;
            KeyCodeInfo oKeyInfo = cmbNewKey.SelectedItem as KeyCodeInfo;
            // The selected entry's memo is blanked while its code is copied into the combo text,
            // then shown in txtMemo2 and restored on the entry.
            if (oKeyInfo != null)
            {
                // move the memos around to avoid undesired events
                string sMemo = oKeyInfo.Memo;
                oKeyInfo.Memo = string.Empty;
                cmbNewKey.Text = oKeyInfo.KeyCode;
                txtMemo2.Text = sMemo;
                oKeyInfo.Memo = sMemo;
            }
            m_bIgnoreKeySelection = false;
        }

        #region public properties
        /// <summary>
        /// True once an install has been attempted while the dialog was open.
        /// </summary>
        public bool Changed { get; private set; }
        #endregion

        #region protected members
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeLiterals()
        {
            this.btnClose.Text = CysaRo.LocalizedStrings.SR.BtnClose;
            this.Text = ObsaroF6SR.KeySetPnl_Title;
            lblInstalledKey.Text = ObsaroF6SR.KeySetPnl_Installed;
            lblNewKey.Text = ObsaroF6SR.KeySetPnl_NewKey;
            lblCpuId.Text = ObsaroF6SR.KeySetPnl_CpuID(""); // "" is a place holder because it needs a value at start time
            this.btnRemember.Text = ObsaroF6SR.KeySetPnl_BtnRemember;
            this.btnInstall.Text = ObsaroF6SR.KeySetPnl_BtnInstall;
            this.lblMemos.Text = ObsaroF6SR.KeySetPnl_Memos;
        }
        #endregion

        #region private methods
        /// <summary>
        /// Read the key code from the connected instrument and memorize it into the list of existing keys.
        /// </summary>
        private void BasicGetKeyCodeFromInstrument()
        {
            try
            {
                // get the key from the instrument
                KeyCode oKeyCode = new KeyCode();
                oKeyCode.KeyAction = EKeyAction.Read;
                // Executing with Read fills KeyCodeString. The memo shown beside it is the one
                // stored for this CPU ID and key, in the same collection that PersistKeyCodes
                // updates.
                oKeyCode.Execute(m_oInstrument.Channel);
                lblKey.Text = oKeyCode.KeyCodeString;

                txtMemo1.Text = m_cKeySetKeys.GetMemo(m_sCpuID, lblKey.Text);

            }
            catch (SystemErrorException)
            {
                this.RefreshBattery();  // because the command(s) failed
                // Only SystemErrorException is caught; the message text is fetched from the
                // instrument after the failure.
                string s = m_oInstrument.GetSystemErrorMessage();
                MessageBox.Show(this, s, ObsaroF6SR.SystemError, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Patch the key code sent by the user into the connected instrument
        /// NB- The instrument may remotely adapt some functionalities based on some key codes.
        ///       Thus, a remote restart may be necessary to fully take into account a new key code.
        /// </summary>
        private void BasicWriteKeyCodeToInstrument(string sNew)
        {
            try
            {
                // get the key from the instrument
                KeyCode oKeyCode = new KeyCode();

                // One KeyCode object runs three executes: a read, a write of the 13 characters
                // each cast to a byte into NewKeyCode, and a last execute that commits when the
                // instrument reported a CPU ID.
                oKeyCode.KeyAction = EKeyAction.Read;
                oKeyCode.Execute(m_oInstrument.Channel);

                oKeyCode.KeyAction = EKeyAction.Write;
                for (int i = 0; i < 13; i++)
                    oKeyCode.NewKeyCode[i] = (byte)sNew[i];
                oKeyCode.Execute(m_oInstrument.Channel);

                if (!string.IsNullOrEmpty(oKeyCode.CpuIdString))
                    oKeyCode.KeyAction = EKeyAction.CommitWrite;

                oKeyCode.Execute(m_oInstrument.Channel);

                // A CPU ID different from the one read at construction shows the failure warning;
                // the caller re-reads the key either way.
                if (oKeyCode.CpuIdString != m_sCpuID)
                    MessageBox.Show(this, ObsaroF6SR.KeySetPnl_Failed, ObsaroSR.Error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch (SystemErrorException)
            {
                this.RefreshBattery();  // because the command(s) failed
                string s = m_oInstrument.GetSystemErrorMessage();
                MessageBox.Show(this, s, ObsaroF6SR.SystemError, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// bPlaySound is true only for the Remember button, so the save after an install is silent.
        /// With no installed key shown, nothing is stored. Otherwise txtMemo1 goes to the installed
        /// key, and txtMemo2 goes to the selected entry's code, or to the typed text when no entry
        /// with a code is selected.
        /// </summary>
        private void PersistKeyCodes(bool bPlaySound)
        {
            if (string.IsNullOrWhiteSpace(lblKey.Text))
            {
                if (bPlaySound)
                    SystemSounds.Beep.Play();
                return;
            }

            // notes attached to installed key
            m_cKeySetKeys.UpdateKeyCode(m_sCpuID, lblKey.Text, txtMemo1.Text);

            // notes attached to new key
            KeyCodeInfo oKeyInfo = cmbNewKey.SelectedItem as KeyCodeInfo;
            if (oKeyInfo != null && !string.IsNullOrWhiteSpace(oKeyInfo.KeyCode))
                m_cKeySetKeys.UpdateKeyCode(m_sCpuID, oKeyInfo.KeyCode, txtMemo2.Text);
            else if (!string.IsNullOrWhiteSpace(cmbNewKey.Text))
                m_cKeySetKeys.UpdateKeyCode(m_sCpuID, cmbNewKey.Text, txtMemo2.Text);

            // persist.
            m_oPrefs.KeySetKeysXml = m_cKeySetKeys.ToXml();
            // FillList runs after saving, so a newly remembered code appears in the combo.
            m_oPrefs.SaveKeySetKeys();

            this.FillList();
        }

        /// <summary>
        /// Clears the combo items and adds the stored entries for this CPU ID; a null list leaves
        /// the combo empty.
        /// </summary>
        private void FillList()
        {
            this.cmbNewKey.Items.Clear();
            List<KeyCodeInfo> l = m_cKeySetKeys.GetKeyCodeInfos(m_sCpuID);
            if (l != null)
            {
                foreach (KeyCodeInfo o in l)
                    this.cmbNewKey.Items.Add(o);
            }
        }

        /// <summary>
        /// Delegates to the dispatcher after a failed instrument command.
        /// </summary>
        private void RefreshBattery()
        {
            this.Dispatcher.RefreshBatteryAfterException();
        }
        #endregion

        #region Windows Form Designer generated code
        private IContainer components;
        private Panel pnlWhenToRun;
        private ComboBoxAdv cmbNewKey;
        private Label lblKey;
        private Label lblNewKey;
        private Label lblInstalledKey;
        private HintPanelButton btnInstall;
        private HintPanelButton btnRemember;
        private Label lblCpuId;
        private HintPanelButton btnClose;
        private Label lblMemos;
        private TextBox txtMemo1;
        private TextBox txtMemo2;

        private void InitializeComponent()
        {
            this.components = new Container();
            this.pnlWhenToRun = new Panel();
            this.lblMemos = new Label();
            this.txtMemo1 = new TextBox();
            this.txtMemo2 = new TextBox();
            this.cmbNewKey = new ComboBoxAdv();
            this.lblKey = new Label();
            this.lblNewKey = new Label();
            this.lblInstalledKey = new Label();
            this.btnInstall = new HintPanelButton(this.components);
            this.btnRemember = new HintPanelButton(this.components);
            this.lblCpuId = new Label();
            this.btnClose = new HintPanelButton(this.components);
            this.pnlWhenToRun.SuspendLayout();
            ((ISupportInitialize)(this.cmbNewKey)).BeginInit();
            this.SuspendLayout();
            //
            // pnlWhenToRun
            //
            this.pnlWhenToRun.BackColor = Color.FromArgb(255, 240, 225);
            this.pnlWhenToRun.BorderStyle = BorderStyle.FixedSingle;
            this.pnlWhenToRun.Controls.Add(this.lblMemos);
            this.pnlWhenToRun.Controls.Add(this.txtMemo1);
            this.pnlWhenToRun.Controls.Add(this.txtMemo2);
            this.pnlWhenToRun.Controls.Add(this.cmbNewKey);
            this.pnlWhenToRun.Controls.Add(this.lblKey);
            this.pnlWhenToRun.Controls.Add(this.lblNewKey);
            this.pnlWhenToRun.Controls.Add(this.lblInstalledKey);
            this.pnlWhenToRun.Controls.Add(this.btnInstall);
            this.pnlWhenToRun.Controls.Add(this.btnRemember);
            this.pnlWhenToRun.Controls.Add(this.lblCpuId);
            this.pnlWhenToRun.Font = new Font("Tahoma", 10.69307f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.pnlWhenToRun.Location = new Point(53, 41);
            this.pnlWhenToRun.Name = "pnlWhenToRun";
            this.pnlWhenToRun.Size = new Size(734, 178);
            this.pnlWhenToRun.TabIndex = 7;
            //
            // lblMemos
            //
            this.lblMemos.Font = new Font("Tahoma", 9.267326f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblMemos.Location = new Point(353, 39);
            this.lblMemos.Name = "lblMemos";
            this.lblMemos.Size = new Size(171, 19);
            this.lblMemos.TabIndex = 17;
            this.lblMemos.Text = "$(memos)";
            this.lblMemos.TextAlign = ContentAlignment.BottomLeft;
            //
            // txtMemo1
            //
            this.txtMemo1.Location = new Point(353, 63);
            this.txtMemo1.Name = "txtMemo1";
            this.txtMemo1.Size = new Size(171, 26);
            this.txtMemo1.TabIndex = 16;
            //
            // txtMemo2
            //
            this.txtMemo2.Location = new Point(353, 104);
            this.txtMemo2.Name = "txtMemo2";
            this.txtMemo2.Size = new Size(171, 26);
            this.txtMemo2.TabIndex = 15;
            //
            // cmbNewKey
            //
            this.cmbNewKey.DropDownWidth = 300;
            this.cmbNewKey.Location = new Point(183, 104);
            this.cmbNewKey.MaxLength = 13;
            this.cmbNewKey.Name = "cmbNewKey";
            this.cmbNewKey.Size = new Size(159, 26);
            this.cmbNewKey.TabIndex = 14;
            //
            // lblKey
            //
            this.lblKey.Font = new Font("Tahoma", 10.69307f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblKey.Location = new Point(183, 67);
            this.lblKey.Name = "lblKey";
            this.lblKey.Size = new Size(159, 19);
            this.lblKey.TabIndex = 13;
            this.lblKey.Text = "<key>";
            this.lblKey.TextAlign = ContentAlignment.MiddleLeft;
            //
            // lblNewKey
            //
            this.lblNewKey.Location = new Point(62, 108);
            this.lblNewKey.Name = "lblNewKey";
            this.lblNewKey.Size = new Size(108, 19);
            this.lblNewKey.TabIndex = 12;
            this.lblNewKey.Text = "$New Key";
            this.lblNewKey.TextAlign = ContentAlignment.MiddleRight;
            //
            // lblInstalledKey
            //
            this.lblInstalledKey.Location = new Point(61, 67);
            this.lblInstalledKey.Name = "lblInstalledKey";
            this.lblInstalledKey.Size = new Size(108, 19);
            this.lblInstalledKey.TabIndex = 11;
            this.lblInstalledKey.Text = "$Installed Key";
            this.lblInstalledKey.TextAlign = ContentAlignment.MiddleRight;
            //
            // btnInstall
            //
            this.btnInstall.BackColor = Color.FromArgb(212, 228, 250);
            this.btnInstall.Font = new Font("Arial", 9.75f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnInstall.ForeColor = Color.DarkBlue;
            this.btnInstall.Location = new Point(549, 103);
            this.btnInstall.Name = "btnInstall";
            this.btnInstall.Size = new Size(135, 29);
            this.btnInstall.TabIndex = 10;
            this.btnInstall.Text = "$Install Key";
            this.btnInstall.UseVisualStyleBackColor = false;
            //
            // btnRemember
            //
            this.btnRemember.BackColor = Color.FromArgb(212, 228, 250);
            this.btnRemember.Font = new Font("Arial", 9.75f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnRemember.ForeColor = Color.DarkBlue;
            this.btnRemember.Location = new Point(549, 62);
            this.btnRemember.Name = "btnRemember";
            this.btnRemember.Size = new Size(135, 29);
            this.btnRemember.TabIndex = 9;
            this.btnRemember.Text = "$Remember";
            this.btnRemember.UseVisualStyleBackColor = false;
            //
            // lblCpuId
            //
            this.lblCpuId.AutoSize = true;
            this.lblCpuId.Font = new Font("Tahoma", 9.75f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblCpuId.Location = new Point(9, 12);
            this.lblCpuId.Name = "lblCpuId";
            this.lblCpuId.Size = new Size(151, 17);
            this.lblCpuId.TabIndex = 6;
            this.lblCpuId.Text = "$Instrument CPU ID";
            //
            // btnClose
            //
            this.btnClose.BackColor = Color.FromArgb(212, 228, 250);
            this.btnClose.DialogResult = DialogResult.Cancel;
            this.btnClose.Font = new Font("Arial", 9.75f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnClose.ForeColor = Color.DarkBlue;
            this.btnClose.Location = new Point(603, 246);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(135, 33);
            this.btnClose.TabIndex = 8;
            this.btnClose.Text = "$Close";
            this.btnClose.UseVisualStyleBackColor = false;
            //
            // F6KeySetDialog
            //
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.AliceBlue;
            this.CancelButton = this.btnClose;
            this.ClientSize = new Size(844, 303);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.pnlWhenToRun);
            this.Font = new Font("Tahoma", 9.75f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = Color.DarkRed;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "F6KeySetDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "$Manage Instrument Key Codes";
            this.pnlWhenToRun.ResumeLayout(false);
            this.pnlWhenToRun.PerformLayout();
            ((ISupportInitialize)(this.cmbNewKey)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
