using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.IO.Ports;

namespace Obsaro.F6.FPGAProgrammer
{
    public partial class FPGAProgrammerForm : Form
    {
        /// <summary>
        /// Steps of the programming state machine.
        /// </summary>
        private enum StateAction { Program, Reset, Scan, Message, UpdateDGV, CheckCPUFPGA, ManualReboot, Delay };
        /// <summary>
        /// Message options.
        /// </summary>
        private enum MessageOpts { 
            /// <summary>
            /// Default, no special return behavior.
            /// </summary>
            None = 0, 
            /// <summary>
            /// Show a messagebox of success if the operation passes.
            /// </summary>
            ShowPassMsg = 1, 
            /// <summary>
            /// Stop the operation if there is a failure.
            /// </summary>
            HaltOnErr = 2 
        };


        private F6FPGAProgrammer f6prog = null;
        private ProgForm pf = null;
        /// <summary>
        /// Written by bw_RunWorkerCompleted and read, then cleared, by ExecuteActions after each
        /// step.
        /// </summary>
        private string errstring = null;        // SuperCoolThreadReturnVar
        /// <summary>
        /// Board name shown in the programming progress text.
        /// </summary>
        private string progboard = "";
        private bool advancedmode = false;
        private bool shownserialmsg = false;

        // Stores actions for a state machine model
        private List<Tuple<StateAction, object>> Actions = new List<Tuple<StateAction, object>>();
        private const string FPGAFileExtension = ".fpkg";

        public FPGAProgrammerForm()
        {
            InitializeComponent();
            InitializeLiterals();

            dgvBoards.CellClick += new DataGridViewCellEventHandler(dgvBoards_CellClick);
            dgvBoards.KeyUp += new KeyEventHandler(dgvBoards_KeyUp);
            comboComPort.DropDown += new EventHandler(comboComPort_DropDown);
            txtIPAddr.KeyDown += new KeyEventHandler(txtIPAddr_KeyDown);

            UpdateComList();
            // advancedmode starts false, so the form opens with the board grid hidden.
            UpdateDisplay();
        }

        /// <summary>
        /// Triggered for each key released after the keydown event
        /// </summary>
        private void dgvBoards_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Delete)
                return;

            foreach (DataGridViewRow row in dgvBoards.SelectedRows)
            {
                // Column 1 may hold "rev (package rev)", for example "12 (14)". Keeping only the
                // first token restores "12".
                string[] sa = ((string)row.Cells[1].Value).Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                if (sa.Length != 0)
                    row.Cells[1].Value = sa[0];
                row.Cells[2].Value = "";
                if (((string)row.Cells[0].Value).StartsWith("Slot"))
                {
                    F6FPGAProgrammer.SlotInfo si = (F6FPGAProgrammer.SlotInfo)row.Tag;
                    // With no ProgPN, the next SelectFile on this row asks again which image the
                    // slot should take.
                    si.BPI.ProgPN = null;
                    row.Tag = si;

                    row.Cells[1].Value = Obsaro.F6.LocalizedStrings.SR.FPGAProg_NA;
                }
            }
            // Column 2 holds "" (never null) for a row with no file. Program stays enabled only
            // while some row has a file.
            if (!dgvBoards.Rows.Cast<DataGridViewRow>().Any(a => (string)a.Cells[2].Value != ""))
                btnProg.Enabled = false;
        }
        /// <summary>
        /// Updates the display based on the advanced mode flag.
        /// </summary>
        private void UpdateDisplay()
        {
            if (!advancedmode)
            {
                groupDGV.Visible = false;
                // The height is taken before the row styles change, because it uses row 1's
                // current share. With the designer's 70.53% of 606 this gives round(427.4 + 1) =
                // 428 pixels removed.
                Height = Height - (int)Math.Round((tableLayout.RowStyles[1].Height / 100.0 * tableLayout.ClientSize.Height) + 1.0);
                tableLayout.RowStyles[0].Height = 100;
                tableLayout.RowStyles[1].Height = 0;
            }
            else
            {
                groupDGV.Visible = true;
                tableLayout.RowStyles[0].Height = 33;
                tableLayout.RowStyles[1].Height = 67;
                // Expanding uses a fixed height rather than undoing the shrink above.
                Height = 620;
            }
        }

        private void dgvBoards_SelectionChanged(object sender, EventArgs e)
        {
            // This widens any cell selection to whole rows, so that SelectedRows in
            // dgvBoards_KeyUp covers them.
            foreach (var cell in dgvBoards.SelectedCells)
                ((DataGridViewCell)cell).OwningRow.Selected = true;
        }
        private void txtIPAddr_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                btnConnect.PerformClick();
        }

        /// <summary>
        /// This function allows users to select files from the datagridview, as well as load the programming operations.
        /// </summary>
		private void dgvBoards_CellClick(object sender, DataGridViewCellEventArgs e)
		{
            DataGridView dgv = (DataGridView)sender;
            if (e.RowIndex < 0)
                return;
            if (e.ColumnIndex == 3) // Choose file button clicked
                SelectFile(e.RowIndex);
            else if (e.ColumnIndex == 4) // Program file button clicked
            {
                if ((string)dgv.Rows[e.RowIndex].Cells[2].Value == "")
                {
                    MessageBox.Show(Obsaro.F6.LocalizedStrings.SR.FPGAProg_NoFileSelected, Obsaro.F6.LocalizedStrings.SR.FPGAProg_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                Actions.Clear();

                // CPU, Slot 3 and Sample Value cannot be restarted by command. The user must
                // power-cycle the instrument, and the scan waits 15 s after that.
                if ((string)dgv.Rows[e.RowIndex].Cells[0].Value == "CPU" ||
                    (string)dgv.Rows[e.RowIndex].Cells[0].Value == "Slot 3" ||
                    (string)dgv.Rows[e.RowIndex].Cells[0].Value == "Sample Value")
                {
                    // Slot 3 is the F6XMem module. This requires a reboot afterwards and follows the same procedure as the CPU.
                    AddActions(StateAction.Program, e.RowIndex,
                        StateAction.Message, MessageOpts.HaltOnErr,
                        StateAction.ManualReboot, StateAction.Delay, 15, StateAction.Scan,
                        StateAction.Message, MessageOpts.HaltOnErr,
                        StateAction.UpdateDGV, StateAction.Message);
                }
                else
                {
                    // The Message with HaltOnErr right after Program stops the run before the
                    // reset if programming failed.
                    AddActions(StateAction.Program, e.RowIndex,
                        StateAction.Message, MessageOpts.HaltOnErr,
                        StateAction.Reset, StateAction.Scan,
                        StateAction.Message, MessageOpts.HaltOnErr,
                        StateAction.UpdateDGV, StateAction.Message);
                }
                ExecuteActions();
            }
		}

        /// <summary>
        /// Choose a file to load into the datagridview. Will autodetect the filename for FPGA package files (.fpkg).
        /// By using a row value of -1, this function allows for an FPGA update package to be loaded. (Ethernet option)
        /// Only one FPGA package file will be read, so even if multiple chips are denoted in the filename and are
        /// different from the currently-attached board(s), (e.g. inst has new chip on board 1, but old chips 
        /// elsewhere), only board 1 will be updated unless the user selects each row.
        /// </summary>
        /// <returns>True if one or more of the FPGA image files was detected as being newer than the current board image.</returns>
		private bool SelectFile(int row, bool forceupdate = true)
		{
            F6FPGAProgrammer.SlotInfo si = new F6FPGAProgrammer.SlotInfo();
            OpenFileDialog ofd = new OpenFileDialog();
            if (row != -1)
                si = (F6FPGAProgrammer.SlotInfo)dgvBoards.Rows[row].Tag;
			ofd.Filter = Obsaro.F6.LocalizedStrings.SR.FPGAProg_FileFilter;
			if (ofd.ShowDialog() == DialogResult.Cancel)
                return false;            
            // Check if file is an FPGA package file
            if (ofd.FileName.EndsWith(FPGAFileExtension, StringComparison.OrdinalIgnoreCase))
            {
                // Each entry is an image file name and its revision. The revision is compared with
                // SlotInfo.FPGARev.
                List<Tuple<string, int>> fpkg = f6prog.ReadPackage(ofd.FileName);
                string extension;
                if (si.BPI.SVBoard)     // SV Boards need .mcs files
                    extension = ".mcs";
                else
                    extension = ".jed";
                // A package applies to a row when the row has no part number yet, or when the
                // package holds "<ProgPN><extension>" for it. The name is compared
                // case-insensitively.
                if (row != -1 && (si.BPI.ProgPN == null || fpkg.Any(a => String.Compare(a.Item1, si.BPI.ProgPN + extension, true) == 0)))
                {
                    if (si.BPI.ProgPN == null)
                    {
                        string file;
                        // If exactly one board type fits this slot and the package has its image,
                        // it is chosen without asking. Otherwise the user picks from the package
                        // entries.
                        F6FPGAProgrammer.BoardProgInfo[] bpis = F6FPGAProgrammer.FindBoardsBySlot(si.BPI.SlotNo);
                        if (bpis.Length == 1 && fpkg.Any(a => String.Compare(a.Item1, bpis[0].ProgPN + extension, true) == 0))
                        {
                            file = bpis[0].ProgPN;
                        }
                        else
                        {
                            FileSelectForm fsf = new FileSelectForm(this, fpkg.Select(a => a.Item1).ToList(), bpis);
                            fsf.ShowDialog();
                            if (fsf.Selected == null)
                                return false;
                            file = fsf.Selected;
                            // ProgPN keeps the bare part number, so the extension is removed,
                            // whatever its case.
                            if (file.EndsWith(extension, StringComparison.OrdinalIgnoreCase))
                                file = file.Substring(0, file.Length - extension.Length);
                            if (!fpkg.Any(a => String.Compare(a.Item1, file + extension, true) == 0))
                            {
                                MessageBox.Show(Obsaro.F6.LocalizedStrings.SR.FPGAProg_NoConfigurationFile, Obsaro.F6.LocalizedStrings.SR.FPGAProg_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return false;
                            }
                        }
                        si.BPI.ProgPN = file;
                        dgvBoards.Rows[row].Tag = si;
                    }
            
                    dgvBoards[1, row].Value = si.Detected ? si.FPGARev.ToString() : Obsaro.F6.LocalizedStrings.SR.FPGAProg_NA;
                    // Single expects exactly one package entry with this name; none or duplicates
                    // throw. Item2 is the package revision shown in brackets.
                    dgvBoards[1, row].Value += " (" + fpkg.Single(a => String.Compare(a.Item1, si.BPI.ProgPN + extension, true) == 0).Item2 + ")";
                }
                else if (row == -1)
                {
                    // If the user is loading a package file for an FPGA update, assign the boards in the DGV
                    // their respective image names
                    bool hasupdated = false;
                    foreach (DataGridViewRow dgvr in dgvBoards.Rows)
                    {
                        si = (F6FPGAProgrammer.SlotInfo)dgvr.Tag;
                        if (si.BPI.SVBoard)     // SV Boards need .mcs files
                            extension = ".mcs";
                        else
                            extension = ".jed";
                        // Rows with no match in the package lose their revision text but keep any
                        // file chosen earlier in column 2.
                        dgvr.Cells[1].Value = "";
                        if (fpkg.Any(a => String.Compare(a.Item1, si.BPI.ProgPN + extension, true) == 0))
                        {
                            // A board is assigned only when the package revision is newer than the
                            // one on the board, unless forceupdate is set.
                            if (fpkg.Single(a => String.Compare(a.Item1, si.BPI.ProgPN + extension, true) == 0).Item2 > si.FPGARev || forceupdate)
                            {
                                hasupdated = true;
                                dgvr.Cells[1].Value = si.Detected ? si.FPGARev.ToString() : Obsaro.F6.LocalizedStrings.SR.FPGAProg_NA;
                                dgvr.Cells[1].Value += " (" + fpkg.Single(a => String.Compare(a.Item1, si.BPI.ProgPN + extension, true) == 0).Item2 + ")";
                                dgvr.Cells[2].Value = ofd.FileName;
                            }
                        }
                    }
                    if (dgvBoards.Rows.Cast<DataGridViewRow>().Any(a => (string)a.Cells[2].Value != ""))
                        btnProg.Enabled = true;
                    if (!hasupdated)
                    {
                        MessageBox.Show(Obsaro.F6.LocalizedStrings.SR.FPGAProg_SystemUpdated, Obsaro.F6.LocalizedStrings.SR.FPGAProg_NoUpdates, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        // Returning false tells tsRecoverCPU_Click and others that nothing was
                        // assigned.
                        return false;   // This indicates no update was needed and no file was selected
                    }
                    return true;
                }
                else
                {
                    MessageBox.Show(Obsaro.F6.LocalizedStrings.SR.FPGAProg_NoConfigurationFile, Obsaro.F6.LocalizedStrings.SR.FPGAProg_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            else // Not an FPGA package file - could be .mcs, for example (raw)
            {
                // A raw image is taken as is. No part number or revision check is made against the
                // board.
                if (row == -1)
                {
                    MessageBox.Show(Obsaro.F6.LocalizedStrings.SR.FPGAProg_NoConfigurationFile, Obsaro.F6.LocalizedStrings.SR.FPGAProg_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                si = (F6FPGAProgrammer.SlotInfo)dgvBoards.Rows[row].Tag;
                if (!si.Detected)
                    dgvBoards[1, row].Value = Obsaro.F6.LocalizedStrings.SR.FPGAProg_NA;
                else
                    dgvBoards[1, row].Value = si.FPGARev.ToString();
            }
            dgvBoards[2, row].Value = ofd.FileName;
            btnProg.Enabled = true;
            return true;
        }

        /// <summary>
        /// Starts a progress form and uses an asynchronous method for programming a board from the dgv
        /// </summary>
        private void ProgramFile(int row)
        {
            if ((string)dgvBoards[2, row].Value == "")
                return;
            BackgroundWorker bw = new BackgroundWorker();
            bw.DoWork += f6prog.ProgramAsync;
            bw.RunWorkerCompleted += bw_RunWorkerCompleted;
            bw.ProgressChanged += bw_ProgressChanged;
            bw.WorkerReportsProgress = true;
            bw.WorkerSupportsCancellation = true;

            progboard = (string)dgvBoards[0, row].Value;

            pf = new ProgForm(this, bw, Obsaro.F6.LocalizedStrings.SR.FPGAProg_Programming);
            // ProgramAsync receives the board's BPI and the image path chosen in column 2.
            bw.RunWorkerAsync(new Tuple<F6FPGAProgrammer.BoardProgInfo, string>(((F6FPGAProgrammer.SlotInfo)dgvBoards.Rows[row].Tag).BPI, (string)dgvBoards[2, row].Value));
            pf.ShowDialog();
        }

        void bw_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // A progress value of -1 marks the erase phase, which is shown as 0%.
            if (e.ProgressPercentage == -1)
                pf.UpdateProgress(0, Obsaro.F6.LocalizedStrings.SR.FPGAProg_Erasing);
            else
                pf.UpdateProgress(e.ProgressPercentage, Obsaro.F6.LocalizedStrings.SR.FPGAProg_ProgrammingPlusBoardName(progboard));
        }

        /// <summary>
        /// This function is called when the ComboBox dropdown is opened to update the items in the Com Port list.
        /// </summary>
        private void comboComPort_DropDown(object sender, EventArgs e)
        {
            string selecteditem = (string)comboComPort.SelectedItem;
            UpdateComList();
            int i;
            for (i = 0; i < comboComPort.Items.Count; i++)
            {
                if(selecteditem == (string)comboComPort.Items[i])
                {
                    break;
                }
            }
            // If the old selection is no longer present after the refresh, the selection is
            // cleared rather than moved to another port.
            if(i == comboComPort.Items.Count)
            {
                comboComPort.SelectedIndex = -1;
                return;
            }
            comboComPort.SelectedIndex = i;
        }

        /// <summary>
        /// Updates the list of available COM ports.
        /// </summary>
        private void UpdateComList()
        {
            // "COMn" names with all digits sort by their number padded to three digits: COM2 gives
            // "002" and COM10 gives "010", so COM2 comes before COM10. Other names sort by their
            // full text.
            var ports = from str in SerialPort.GetPortNames().ToList()
                        orderby (!str.StartsWith("com", StringComparison.CurrentCultureIgnoreCase) || str.Length < 4 || !str.Substring(3).All(b => Char.IsDigit(b)))
                            ? str : str.Substring(3).PadLeft(3, '0') // Sort by number A.K.A: Com2 < Com10
                        select str;
            comboComPort.Items.Clear();
            foreach (string p in ports)
            {
                comboComPort.Items.Add(p);
            }
        }

        /// <summary>
        /// This function makes sure that if Ethernet is checked, the IP field is enabled.
        /// </summary>
        private void rdioEthernet_CheckedChanged(object sender, EventArgs e)
        {
            comboComPort.Enabled = false;
            txtIPAddr.Enabled = true;
        }
        /// <summary>
        /// This function makes sure that if Serial is checked, the COM port field is enabled.
        /// </summary>
        private void rdioSerial_CheckedChanged(object sender, EventArgs e)
        {
            comboComPort.Enabled = true;
            txtIPAddr.Enabled = false;
            // The serial warning appears once per form instance.
            if (!shownserialmsg)
            {
                MessageBox.Show(Obsaro.F6.LocalizedStrings.SR.FPGAProg_SerialPortWarning, Obsaro.F6.LocalizedStrings.SR.FPGAProg_Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                shownserialmsg = true;
            }
        }

        /// <summary>
        /// This function is called when the connect button is clicked.
        /// If the current state is not connected, it will attempt to connect.
        /// If the current state is connected, it will disconnect (close serial port).
        /// </summary>
        private void btnConnect_Click(object sender, EventArgs e)
        {
            // Ctrl+Shift while connecting starts recovery. It shows the board grid and passes true
            // to the Scan step.
            bool tryrecovery = ((Control.ModifierKeys & Keys.Shift) != 0 && (Control.ModifierKeys & Keys.Control) != 0);
            // The connect state is read from the button caption. This only works while
            // InitializeLiterals and the disconnect paths set the same localized string.
            if (btnConnect.Text == Obsaro.F6.LocalizedStrings.SR.FPGAProg_btnConnect)
            {
                try
                {
                    if (rdioEthernet.Checked)
                        f6prog = new F6FPGAProgrammer(F6XComm.F6XCommMethod.UDP, txtIPAddr.Text);
                    else
                        f6prog = new F6FPGAProgrammer(F6XComm.F6XCommMethod.Serial, (string)comboComPort.SelectedItem);
                }
                catch
                {
                    MessageBox.Show(Obsaro.F6.LocalizedStrings.SR.FPGAProg_CommToInst, Obsaro.F6.LocalizedStrings.SR.FPGAProg_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    if (f6prog != null)
                    {
                        f6prog.Close();
                        f6prog = null;
                    }
                    return;
                }
                btnConnect.Text = Obsaro.F6.LocalizedStrings.SR.FPGAProg_Disconnect;
                // Recovery turns on advanced mode so the grid of boards is visible.
                if (tryrecovery)
                    this.chkAdvanced.Checked = true; // GUI changes here
                Actions.Clear();
                AddActions(StateAction.Reset, StateAction.Scan, tryrecovery,
                    StateAction.Message, MessageOpts.HaltOnErr, StateAction.UpdateDGV, StateAction.Message);
                // If the first scan fails, the link is closed and the button goes back to Connect,
                // so the form is never left half connected.
                if (!ExecuteActions())
                {
                    if (f6prog != null)
                    {
                        f6prog.Close();
                        f6prog = null;
                    }
                    btnConnect.Text = Obsaro.F6.LocalizedStrings.SR.FPGAProg_btnConnect;
                    return;
                }
                btnLoadPackage.Enabled = true;
                return;
            }
            dgvBoards.Rows.Clear();
            if (f6prog != null)
            {
                f6prog.Close();
                f6prog = null;
            }
            btnConnect.Text = Obsaro.F6.LocalizedStrings.SR.FPGAProg_btnConnect;
            btnProg.Enabled = false;
            btnLoadPackage.Enabled = false;
        }

        /// <summary>
        /// Adds actions to the sequence queue.
        /// </summary>
        /// <example>
        /// This sample will load and program a file into board 0, and wait for the FPGA to reload if applicable. Then it
        /// will validate the communication link.
        /// <code>
        /// AddActions(
        ///     StateAction.Program, 0,
        ///     StateAction.Message, MessageOpts.ShowPassMsg | MessageOpts.HaltOnErr,
        ///     StateAction.Reset, StateAction.Scan,
        ///     StateAction.Message, MessageOpts.HaltOnErr,
        ///     StateAction.UpdateDGV, StateAction.Message)
        /// </code>
        /// </example>
        private void AddActions(params object[] actions)
        {
            // Each StateAction may be followed by one value that is not a StateAction, and that
            // value becomes its parameter. For example (Program, 0, Message, HaltOnErr, Reset)
            // gives [(Program,0), (Message,HaltOnErr), (Reset,null)]. A StateAction can never be
            // passed as a parameter. Two non-action values in a row, or a leading value, throw.
            for(int i = 0; i < actions.Length; i++)
            {
                if (!(actions[i] is StateAction))
                    throw new Exception(Obsaro.F6.LocalizedStrings.SR.FPGAProg_InvalidActionSequence);
                if (i + 1 < actions.Length && !(actions[i+1] is StateAction))
                {
                    Actions.Add(new Tuple<StateAction, object>((StateAction)actions[i], actions[i + 1]));
                    i++;
                }
                else
                    Actions.Add(new Tuple<StateAction, object>((StateAction)actions[i], null));
            }
        }
        /// <summary>
        /// Executes the programmed actions in order.
        /// </summary>
        /// <returns>true if no failures/errors occurred, false otherwise.</returns>
        private bool ExecuteActions()
        {
            StateAction action;
            object param;
            string message = "";
            string successmessage = "";
            bool haserror = false;
            // Steps are taken from the front of Actions, so a step may add to or clear the queue
            // (HaltOnErr does) and the loop sees the change.
            while (Actions.Count > 0)
            {
                action = Actions[0].Item1;
                param = Actions[0].Item2;
                Actions.RemoveAt(0);
                switch (action)
                {
                    case StateAction.Program:
                        ProgramFile((int)param);
                        // Sleeps on the UI thread, so the form does not respond for this second.
                        Thread.Sleep(1000);         // Give the CPU/target some time to reboot
                        break;
                    case StateAction.Reset:
                        ResetCPU();
                        break;
                    case StateAction.Delay:
                        Delay((int)param);
                        break;
                    case StateAction.Scan:
                        // Scan with true calls the driver directly on this thread with no progress
                        // dialog; any other Scan runs in the background behind ProgForm.
                        if (param != null && (bool)param)
                            f6prog.ScanBoards(true);
                        else
                            ScanBoards();
                        break;
                    case StateAction.UpdateDGV:
                        UpdateDGV();
                        break;
                    case StateAction.CheckCPUFPGA:
                        f6prog.CheckCPUFPGA();
                        break;
                    case StateAction.ManualReboot:
                        MessageBox.Show(Obsaro.F6.LocalizedStrings.SR.FPGAProg_InstPowerCycled, Obsaro.F6.LocalizedStrings.SR.FPGAProg_Reboot, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        f6prog.Reconnect();
                        break;
                    case StateAction.Message:
                        MessageOpts options;
                        if (param == null)
                            options = MessageOpts.None;
                        else
                            options = (MessageOpts)param;
                        // haserror is never reset within a run, so every Message step after a
                        // failure reports the error again. HaltOnErr drops all remaining steps;
                        // without it the run goes on.
                        if (haserror)
                        {
                            MessageBox.Show(Obsaro.F6.LocalizedStrings.SR.FPGAProg_ErrorOccurred(message), Obsaro.F6.LocalizedStrings.SR.FPGAProg_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            if ((options & MessageOpts.HaltOnErr) != 0)
                                Actions.Clear();
                        }
                        else if ((options & MessageOpts.ShowPassMsg) != 0)
                        {
                            MessageBox.Show(Obsaro.F6.LocalizedStrings.SR.FPGAProg_OperationSuccessful, Obsaro.F6.LocalizedStrings.SR.FPGAProg_Success, MessageBoxButtons.OK, MessageBoxIcon.Information);                            
                        }
                        break;
                    default:
                        break;
                }
                // Standard error handler
                if (message == "" && errstring != null)   // Set by the asynchronous call in bw_RunWorkerCompleted
                    message += successmessage;

                if (action == StateAction.Program)
                {
                    successmessage += dgvBoards[0, (int)param].Value + Obsaro.F6.LocalizedStrings.SR.FPGAProg_ColonSuccess;
                    if (errstring != null)
                        message += dgvBoards[0, (int)param].Value + ": " + errstring + "\n";
                    else if(message != null)
                        message += dgvBoards[0, (int)param].Value + Obsaro.F6.LocalizedStrings.SR.FPGAProg_ColonSuccess;
                }
                else if (errstring != null)
                    message += errstring + "\n";
                if (errstring != null)
                    haserror = true;
                // An interrupted worker ends the run at once with the text gathered so far,
                // without waiting for a later Message step.
                if (errstring == Obsaro.F6.LocalizedStrings.SR.FPGAProg_OperationInterrupted)
                {
                    MessageBox.Show(Obsaro.F6.LocalizedStrings.SR.FPGAProg_ErrorOccurred(message), Obsaro.F6.LocalizedStrings.SR.FPGAProg_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
                }
                // errstring is cleared after every step. Only bw_RunWorkerCompleted sets it, so
                // steps that run no worker (ManualReboot, CheckCPUFPGA, Scan with true) never
                // record an error here; an exception from them leaves ExecuteActions.
                errstring = null;
            }
            return !haserror;
        }

        /// <summary>
        /// This function creates a dialog box saying the CPU is resetting and calls a CPU reset drive on a worker thread.
        /// </summary>
        private void ResetCPU()
        {
            BackgroundWorker bw = new BackgroundWorker();
            bw.DoWork += bw_ResetCPUCount;
            bw.RunWorkerCompleted += bw_RunWorkerCompleted;
            bw.ProgressChanged += bw_ResetProgressChanged;
            bw.WorkerReportsProgress = true;
            bw.WorkerSupportsCancellation = true;

            pf = new ProgForm(this, bw, Obsaro.F6.LocalizedStrings.SR.FPGAProg_Resetting);
            // The reset command is sent first; the worker below only counts the seconds while the
            // CPU restarts.
            f6prog.ResetCPU();
            // RunWorkerAsync must come before ShowDialog, because ShowDialog blocks until
            // bw_RunWorkerCompleted closes the form.
            bw.RunWorkerAsync();
            pf.ShowDialog();
            return;
        }

        void bw_ResetCPUCount(object sender, DoWorkEventArgs e)
        {
            int i;
            int max = 25;
            BackgroundWorker bw = (BackgroundWorker)sender;
            for (i = 0; i < max; i++)
            {
                if (bw.CancellationPending)
                    throw new Exception(Obsaro.F6.LocalizedStrings.SR.FPGAProg_OperationInterrupted);
                // The percentage runs from 0 to 100 over the 25 ticks: i=12 gives 12/24*100 = 50,
                // and i=24 gives 100.
                bw.ReportProgress((int)(((double)i / (max - 1)) * 100));
                Thread.Sleep(1000);
            }
        }

        /// <summary>
        /// This function updates the progress bar in the reset dialog box during worker thread execution.
        /// </summary>
        void bw_ResetProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            pf.UpdateProgress(e.ProgressPercentage, Obsaro.F6.LocalizedStrings.SR.FPGAProg_Resetting);
        }

        /// <summary>
        /// This function creates a dialog box saying the software is waiting and calls a waiting worker thread.
        /// </summary>
        /// <param name="seconds">The number of seconds to delay.</param>
        private void Delay(int seconds)
        {
            BackgroundWorker bw = new BackgroundWorker();
            bw.DoWork += bw_DelayCount;
            bw.RunWorkerCompleted += bw_RunWorkerCompleted;
            bw.ProgressChanged += bw_DelayProgressChanged;
            bw.WorkerReportsProgress = true;
            bw.WorkerSupportsCancellation = true;
            pf = new ProgForm(this, bw, Obsaro.F6.LocalizedStrings.SR.FPGAProg_Waiting);
            bw.RunWorkerAsync(seconds);
            pf.ShowDialog();
        }

        void bw_DelayCount(object sender, DoWorkEventArgs e)
        {
            int i;
            int max = (int)e.Argument;
            BackgroundWorker bw = (BackgroundWorker)sender;
            for (i = 0; i < max; i++)
            {
                if (bw.CancellationPending)
                    throw new Exception(Obsaro.F6.LocalizedStrings.SR.FPGAProg_OperationInterrupted);
                // The same scale as the reset count, using the requested seconds: with 15, i=7
                // gives 7/14*100 = 50.
                bw.ReportProgress((int)(((double)i / (max - 1)) * 100));
                Thread.Sleep(1000);
            }
        }

        /// <summary>
        /// This function updates the progress bar in the delay dialog box during worker thread execution.
        /// </summary>
        void bw_DelayProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            pf.UpdateProgress(e.ProgressPercentage, Obsaro.F6.LocalizedStrings.SR.FPGAProg_Waiting);
        }

        /// <summary>
        /// This function creates a dialog box saying the software is scanning and calls a scanning worker thread.
        /// </summary>
        private void ScanBoards()
        {
            BackgroundWorker bw = new BackgroundWorker();
            bw.DoWork += f6prog.ScanBoardsAsync;
            bw.RunWorkerCompleted += bw_RunWorkerCompleted;
            bw.ProgressChanged += bw_ScanProgressChanged;
            bw.WorkerReportsProgress = true;
            bw.WorkerSupportsCancellation = true;

            pf = new ProgForm(this, bw, Obsaro.F6.LocalizedStrings.SR.FPGAProg_Scanning);
            bw.RunWorkerAsync();
            pf.ShowDialog();
            return;
        }

        /// <summary>
        /// Shared by every worker. Closing pf ends the modal ShowDialog that started the worker,
        /// and control returns to ExecuteActions. An exception thrown in DoWork reaches here as
        /// e.Error, and its message becomes errstring.
        /// </summary>
        void bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            pf.Close();
            if (e.Error != null)
                errstring = e.Error.Message;
            else
                errstring = null;
        }

        /// <summary>
        /// This function updates the progress bar in the scan dialog box during worker thread execution.
        /// </summary>
        void bw_ScanProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            pf.UpdateProgress(e.ProgressPercentage, Obsaro.F6.LocalizedStrings.SR.FPGAProg_Scanning);
        }

        /// <summary>
        /// This function updates the datagridview with the most recently scanned boards.
        /// If a board is defective, it will be detected as not present.
        /// </summary>
		private void UpdateDGV()
		{
			dgvBoards.Rows.Clear();
			int index;
			foreach (F6FPGAProgrammer.SlotInfo si in f6prog.BoardsPresent)
			{
                F6FPGAProgrammer.SlotInfo tempsi = si;
                if (!tempsi.Detected)
                {
                    // Columns hold: 0 name, 1 revision, 2 file path ("" means none), 3 and 4
                    // button captions. Tag holds the SlotInfo that the other handlers read.
                    index = dgvBoards.Rows.Add(tempsi.BPI.Name, Obsaro.F6.LocalizedStrings.SR.FPGAProg_NA, "", Obsaro.F6.LocalizedStrings.SR.FPGAProg_SelectEllipse, Obsaro.F6.LocalizedStrings.SR.FPGAProg_Program);
                    dgvBoards[0, index].Style.Font = dgvBoards[1, index].Style.Font = new Font(dgvBoards.Font, FontStyle.Italic);
                    dgvBoards[0, index].Style.ForeColor = dgvBoards[1, index].Style.ForeColor = Color.Gray;
                }
                else
                    index = dgvBoards.Rows.Add(tempsi.BPI.Name, tempsi.FPGARev.ToString(), "", Obsaro.F6.LocalizedStrings.SR.FPGAProg_SelectEllipse, Obsaro.F6.LocalizedStrings.SR.FPGAProg_Program);

				dgvBoards.Rows[index].Tag = tempsi;
			}
            // The rebuilt grid has no files selected, so Program starts disabled.
            btnProg.Enabled = false;
		}

        /// <summary>
        /// This function is called when the program button is clicked and will call ProgramFile in the order the datagridview rows are presented.
        /// It will not program boards that have no file selected.
        /// </summary>
        private void btnProg_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(this, Obsaro.F6.LocalizedStrings.SR.FPGAProg_TakesALongTime, Obsaro.F6.LocalizedStrings.SR.FPGAProg_Programming, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                return;
            string errinstring = "";
            bool this_is_first_and_last = false;
            if (dgvBoards.Rows.Count == 0)
                return;

            // CPU and Slot 3 get key -1, so they are programmed first. LINQ orderby is stable, so
            // they keep their grid order between themselves, and the other rows keep theirs too.
            var query = from row in dgvBoards.Rows.Cast<DataGridViewRow>()
                        orderby ((string)row.Cells[0].Value == "CPU" || (string)row.Cells[0].Value == "Slot 3") ? -1 : row.Index
                        select row;
            Actions.Clear();
            foreach (DataGridViewRow row in query)
            {
                if ((string)row.Cells[2].Value == "")
                    continue;
                if ((string)row.Cells[0].Value == "Sample Value")   // Self explanatory
                    this_is_first_and_last = true;
                AddActions(StateAction.Program, row.Index);
                // Each CPU or Slot 3 image is followed at once by a power cycle, a 15 s wait and a
                // CPU FPGA check, before the next board is programmed.
                if ((string)row.Cells[0].Value == "CPU" || (string)row.Cells[0].Value == "Slot 3")
                {
                    AddActions(StateAction.ManualReboot);
                    AddActions(StateAction.Delay, 15);
                    AddActions(StateAction.CheckCPUFPGA);
                }
            }
            if (errinstring != "")
            {
                MessageBox.Show(Obsaro.F6.LocalizedStrings.SR.FPGAProg_BoardsNeedFPkgFile(errinstring), Obsaro.F6.LocalizedStrings.SR.FPGAProg_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                Actions.Clear();
                return;
            }
            // If any Sample Value row has a file, the closing sequence uses a manual power cycle
            // instead of Reset.
            if (this_is_first_and_last)
            {
                // This is for the Sample Value only.
                AddActions(StateAction.Message, MessageOpts.HaltOnErr,
                    StateAction.ManualReboot, StateAction.Delay, 15, StateAction.Scan,
                    StateAction.Message, MessageOpts.HaltOnErr,
                    StateAction.UpdateDGV, StateAction.Message, MessageOpts.ShowPassMsg);
            }
            else
            {
                AddActions(StateAction.Message, MessageOpts.HaltOnErr,
                    StateAction.Reset, StateAction.Scan,
                    StateAction.Message, MessageOpts.HaltOnErr,
                    StateAction.UpdateDGV, StateAction.Message, MessageOpts.ShowPassMsg);
            }            
            ExecuteActions();
        }

        /// <summary>
        /// This button calls SelectFile with a special value (-1) for updating all boards with a package file.
        /// Holding the Shift key while clicking this button will skip the version check.
        /// </summary>
        private void btnLoadPackage_Click(object sender, EventArgs e)
        {
            // Shift forces every matching image to be assigned. Without Shift, only images newer
            // than the board are assigned.
            SelectFile(-1, (Control.ModifierKeys & Keys.Shift) != 0);
        }

        /// <summary>
        /// This checkbox makes the dgvBoards groupbox visible in advanced mode.
        /// </summary>
        private void chkAdvanced_CheckedChanged(object sender, EventArgs e)
        {
            this.advancedmode = chkAdvanced.CheckState == CheckState.Checked;
            UpdateDisplay();
        }

        /// <summary>
        /// This button attempts to recover if the CPU software is corrupt.
        /// </summary>
        private void tsRecoverCPU_Click(object sender, EventArgs e)
        {
            try
            {
                if (rdioEthernet.Checked)
                    f6prog = new F6FPGAProgrammer(F6XComm.F6XCommMethod.UDP, txtIPAddr.Text);
                else
                    f6prog = new F6FPGAProgrammer(F6XComm.F6XCommMethod.Serial, (string)comboComPort.SelectedItem);
            }
            catch
            {
                MessageBox.Show(Obsaro.F6.LocalizedStrings.SR.FPGAProg_CommToInst, Obsaro.F6.LocalizedStrings.SR.FPGAProg_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                if (f6prog != null)
                {
                    f6prog.Close();
                    f6prog = null;
                }
                return;
            }
            btnConnect.Text = Obsaro.F6.LocalizedStrings.SR.FPGAProg_Disconnect;
            Actions.Clear();
            // The scan always uses the recovery form, the same as Ctrl+Shift on Connect.
            AddActions(StateAction.Reset, StateAction.Scan, true,
                StateAction.Message, MessageOpts.HaltOnErr, StateAction.UpdateDGV, StateAction.Message);
            if (!ExecuteActions())
            {
                if (f6prog != null)
                {
                    f6prog.Close();
                    f6prog = null;
                }
                btnConnect.Text = Obsaro.F6.LocalizedStrings.SR.FPGAProg_btnConnect;
                return;
            }
            btnLoadPackage.Enabled = true;
            // Recovery requires exactly one row named "Slot 3"; Single throws if there is none or
            // more than one.
            int index = dgvBoards.Rows.Cast<DataGridViewRow>().Single(a => (string)a.Cells[0].Value == "Slot 3").Index;
            // If the user cancels the file choice, the link stays connected and nothing is
            // programmed.
            if (!SelectFile(index))
                return;
            Actions.Clear();
            AddActions(StateAction.Program, index);
            AddActions(StateAction.ManualReboot);
            AddActions(StateAction.Delay, 15);
            AddActions(StateAction.CheckCPUFPGA);
            AddActions(StateAction.Message, MessageOpts.HaltOnErr,
                StateAction.Reset, StateAction.Scan,
                StateAction.Message, MessageOpts.HaltOnErr,
                StateAction.UpdateDGV, StateAction.Message, MessageOpts.ShowPassMsg);
            ExecuteActions();
        }

        private void InitializeLiterals()
        {
            Text = Obsaro.F6.LocalizedStrings.SR.FPGAProg_Title;

            groupConn.Text = Obsaro.F6.LocalizedStrings.SR.FPGAProg_Connection;
            grpCommMethod.Text = Obsaro.F6.LocalizedStrings.SR.FPGAProg_grpCommMethod;
            rdioEthernet.Text = Obsaro.F6.LocalizedStrings.SR.FPGAProg_rbEthernet;
            rdioSerial.Text = Obsaro.F6.LocalizedStrings.SR.FPGAProg_rbSerial;
            lblIPAddress.Text = Obsaro.F6.LocalizedStrings.SR.FPGAProg_IPAddress;
            lblCommPort.Text = Obsaro.F6.LocalizedStrings.SR.FPGAProg_CommProt;
            btnConnect.Text = Obsaro.F6.LocalizedStrings.SR.FPGAProg_btnConnect;

            grpPgmOptions.Text = Obsaro.F6.LocalizedStrings.SR.FPGAProg_grpProgOptions;
            btnLoadPackage.Text = Obsaro.F6.LocalizedStrings.SR.FPGAProg_btnLoadPackage;
            btnProg.Text = Obsaro.F6.LocalizedStrings.SR.FPGAProg_btnProgram;
            chkAdvanced.Text = Obsaro.F6.LocalizedStrings.SR.FPGAProg_chkAdvancedOptions;

            groupDGV.Text = Obsaro.F6.LocalizedStrings.SR.FPGAProg_grpBoards;
            dgvBoards.Columns[0].HeaderText = Obsaro.F6.LocalizedStrings.SR.FPGAProg_colName;
            dgvBoards.Columns[1].HeaderText = Obsaro.F6.LocalizedStrings.SR.FPGAProg_colFPGARev;
            dgvBoards.Columns[2].HeaderText = Obsaro.F6.LocalizedStrings.SR.FPGAProg_colProgFilename;

        }
    }
}
