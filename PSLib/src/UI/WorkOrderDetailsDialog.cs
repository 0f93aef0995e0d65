using System;
using System.Drawing;
using System.Windows.Forms;
using Obsaro.F6.Model;
using Obsaro.PSLib.IO;
using Obsaro.PSLib.ProtectionWeb.Navigation;

namespace Obsaro.PSLib.UI
{
    /// <summary>
    /// Shows a work order's details for editing, or (given none) takes the details of a new one
    /// and creates it on the server; OK saves, a failed save keeps the dialog open.
    /// </summary>
    public class WorkOrderDetailsDialog : Form
    {
        private ProtectionWebServicesHelper m_oHelper;
        private WorkOrderInfo m_oInfo;
        private Guid m_oCreatedWorkOrderGuid = Guid.Empty;

        private TableLayoutPanel m_oTable;
        private TextBox txtNumber;
        private DateTimePicker dtpDue;
        private ComboBox cmbStatus;
        private TextBox txtReason;
        private TextBox txtDescription;
        private TextBox txtComments;
        private CheckBox chkNotify;
        private Button btnOK;
        private Button btnCancel;

        /// <summary>
        /// The id of the work order the dialog created; Guid.Empty when it edited one or was cancelled.
        /// </summary>
        public Guid CreatedWorkOrderGuid
        {
            get { return m_oCreatedWorkOrderGuid; }
        }

        public WorkOrderDetailsDialog(ProtectionWebServicesHelper oHelper, WorkOrderInfo oInfo)
        {
            m_oHelper = oHelper;
            m_oInfo = oInfo;
            InitializeComponent();

            foreach (EWorkOrderStatus eStatus in Enum.GetValues(typeof(EWorkOrderStatus)))
                if (eStatus != EWorkOrderStatus.Undefined)
                    cmbStatus.Items.Add(eStatus);

            if (m_oInfo == null)
            {
                Text = "New Work Order";
                cmbStatus.SelectedItem = EWorkOrderStatus.Active;
                cmbStatus.Enabled = false;
                dtpDue.Checked = false;
            }
            else
            {
                Text = "Work Order " + m_oInfo.WorkOrderNumber;
                txtNumber.Text = m_oInfo.WorkOrderNumber;
                txtNumber.ReadOnly = true;
                dtpDue.Checked = m_oInfo.DueDate.HasValue;
                if (m_oInfo.DueDate.HasValue)
                    dtpDue.Value = m_oInfo.DueDate.Value.ToLocalTime();
                cmbStatus.SelectedItem = m_oInfo.WorkOrderStatus;
                txtReason.Text = m_oInfo.ReasonCode;
                txtDescription.Text = m_oInfo.Description;
                txtComments.Text = m_oInfo.Comments;
                chkNotify.Visible = false;
            }
        }

        private void InitializeComponent()
        {
            m_oTable = new TableLayoutPanel();
            txtNumber = new TextBox();
            dtpDue = new DateTimePicker();
            cmbStatus = new ComboBox();
            txtReason = new TextBox();
            txtDescription = new TextBox();
            txtComments = new TextBox();
            chkNotify = new CheckBox();
            btnOK = new Button();
            btnCancel = new Button();

            m_oTable.Dock = DockStyle.Fill;
            m_oTable.ColumnCount = 2;
            m_oTable.Padding = new Padding(8);
            m_oTable.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 110F));
            m_oTable.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));

            dtpDue.ShowCheckBox = true;
            dtpDue.Format = DateTimePickerFormat.Short;
            cmbStatus.DropDownStyle = ComboBoxStyle.DropDownList;
            txtDescription.Multiline = true;
            txtDescription.Height = 50;
            txtComments.Multiline = true;
            txtComments.Height = 80;
            txtComments.ScrollBars = ScrollBars.Vertical;
            chkNotify.Text = "Send a notification";
            chkNotify.AutoSize = true;

            AddRow("Number:", txtNumber);
            AddRow("Due:", dtpDue);
            AddRow("Status:", cmbStatus);
            AddRow("Reason code:", txtReason);
            AddRow("Description:", txtDescription);
            AddRow("Comments:", txtComments);
            AddRow(string.Empty, chkNotify);

            FlowLayoutPanel oButtons = new FlowLayoutPanel();
            oButtons.FlowDirection = FlowDirection.RightToLeft;
            oButtons.Dock = DockStyle.Bottom;
            oButtons.Height = 36;
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnOK.Text = "OK";
            btnOK.Click += new EventHandler(btnOK_Click);
            oButtons.Controls.Add(btnCancel);
            oButtons.Controls.Add(btnOK);

            Controls.Add(m_oTable);
            Controls.Add(oButtons);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(420, 340);
        }

        private void AddRow(string sLabel, Control oCtrl)
        {
            int ixRow = m_oTable.RowCount++;
            Label oLabel = new Label();
            oLabel.Text = sLabel;
            oLabel.AutoSize = true;
            oLabel.Anchor = AnchorStyles.Left;
            oCtrl.Dock = DockStyle.Fill;
            m_oTable.Controls.Add(oLabel, 0, ixRow);
            m_oTable.Controls.Add(oCtrl, 1, ixRow);
        }

        private void btnOK_Click(object oSender, EventArgs e)
        {
            DateTime? dtDue = dtpDue.Checked ? (DateTime?)dtpDue.Value.Date.ToUniversalTime() : null;
            bool bSaved;

            if (m_oInfo == null)
            {
                if (txtNumber.Text.Trim().Length == 0)
                {
                    txtNumber.Focus();
                    return;
                }
                WorkOrderCreateInfo oCreated = m_oHelper.CreateWorkOrder(txtNumber.Text.Trim(),
                    dtDue ?? DateTime.MaxValue, m_oHelper.CurrentUserId, txtReason.Text,
                    txtDescription.Text, txtComments.Text, chkNotify.Checked);
                bSaved = oCreated != null && !oCreated.WorkOrderExists;
                if (bSaved)
                    m_oCreatedWorkOrderGuid = oCreated.WorkOrderId;
            }
            else
            {
                m_oInfo.DueDate = dtDue;
                m_oInfo.WorkOrderStatus = (EWorkOrderStatus)cmbStatus.SelectedItem;
                m_oInfo.ReasonCode = txtReason.Text;
                m_oInfo.Description = txtDescription.Text;
                m_oInfo.Comments = txtComments.Text;
                bSaved = m_oHelper.UpdateWorkOrder(m_oInfo);
            }

            if (!bSaved)
            {
                MessageBox.Show(this, "The work order could not be saved.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            DialogResult = DialogResult.OK;
        }
    }
}
