/*
 * Edits one firmware constraint through a policy drop-down and a version input, which is an
 * editable combo box with a history of entered versions in admin context and a plain text box
 * otherwise. Keystroke filtering, validation and text changes all lead to CheckVersion, which
 * parses the text, stores a valid version in the constraint, redraws both inputs and raises
 * ValueChanged. The m_bIgnoreEvents flag silences the policy and version handlers while the
 * control fills its own inputs, and UpdateVersionDisplay turns that flag off again.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Obsaro.F6.LocalizedStrings;
using Obsaro.F6.Model;

namespace Obsaro.F6.UI
{
    /// <summary>
    /// User control to edit the Device firwmare constraints.
    /// </summary>
    public class FirmwareConstraintEditor : UserControl
    {
        /// <summary>
        /// Raised after a policy change or after a version is parsed and stored, but never for text
        /// that fails to parse.
        /// </summary>
        public event EventHandler ValueChanged;

        #region Private Variables

        private ToolTip toolTip1;
        private GroupBox grpFirmware;
        private ComboBox cmbVersion;
        private Syncfusion.Windows.Forms.Tools.AutoLabel lblVersion;
        private ComboBox cmbPolicy;
        private Syncfusion.Windows.Forms.Tools.AutoLabel lblPolicy;
        private TextBox txtVersion;
        private IContainer components;
        private ErrorProvider errorProvider1;

        /// <summary>
        /// While true, the policy and version change handlers return at once, so filling the inputs
        /// from code neither validates nor writes to the constraint.
        /// </summary>
        private bool m_bIgnoreEvents;
        /// <summary>
        /// Chooses cmbVersion or txtVersion as the version input and decides whether SetConstraint
        /// works on a clone.
        /// </summary>
        private bool m_bIsAdminContext;
        private FirmwareConstraint m_oConstraint;

        #endregion // Private Variables

        #region Public Interface

        /// <summary>
        /// Firmware constraint this control edits.
        /// </summary>
        public FirmwareConstraint Constraint
        {
            get { return m_oConstraint; }
        }

        public EFirmwareType FwType
        {
            get { return m_oConstraint.FwType; }
        }

        public bool IsValid
        {
            // Only the Exact policy needs a version, and only a non-blank one; the text is not
            // parsed here, so Any with an empty box counts as valid.
            get { return Policy != EVersionPolicy.Exact || !string.IsNullOrWhiteSpace(Version); }
        }

        /// <summary>
        /// Default constructor.
        /// </summary>
        public FirmwareConstraintEditor()
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="oConstraint">The firmware constraint to set.</param>
        /// <param name="bIsAdminContext">
        /// Indicates whether editing capabilities are enabled or not
        /// </param>
        public FirmwareConstraintEditor(FirmwareConstraint oConstraint, bool bIsAdminContext)
        {
            // Assigned before InitializeLiterals, which reads FwType from it for the group title.
            m_oConstraint = oConstraint;
            m_bIsAdminContext = bIsAdminContext;

            InitializeComponent();

            InitializeLiterals();

            F6Shared.Localizer.FillFromEnum(cmbPolicy, typeof(EVersionPolicy));

            // Both version inputs sit at the same spot. txtVersion was added to the group first
            // and is on top unless the combo is brought forward, and only the visible input takes
            // a tab stop.
            cmbVersion.Location = txtVersion.Location;
            if (bIsAdminContext)
                cmbVersion.BringToFront();
            cmbVersion.TabStop = bIsAdminContext;
            txtVersion.TabStop = !bIsAdminContext;

            // Runs before any handler is subscribed, so the initial fill raises no validation or
            // ValueChanged.
            SetConstraint(oConstraint);

            // subscribe to validation events
            txtVersion.Validating += new CancelEventHandler(txtVersion_Validating);
            cmbVersion.Validating += new CancelEventHandler(cmbVersion_Validating);

            // subscribe to data changes events
            cmbPolicy.SelectedIndexChanged += new EventHandler(cmbPolicy_SelectedIndexChanged);
            cmbVersion.SelectedIndexChanged += new EventHandler(version_Changed);
            txtVersion.TextChanged += new EventHandler(version_Changed);

            // subscribe to input capture events
            cmbVersion.KeyDown += new KeyEventHandler(Version_KeyDown);
            txtVersion.KeyDown += new KeyEventHandler(Version_KeyDown);
            txtVersion.KeyPress += new KeyPressEventHandler(Version_KeyPress);
            cmbVersion.KeyPress += new KeyPressEventHandler(Version_KeyPress);
        }

        /// <summary>
        /// Clears the history of the Firmware Version
        /// </summary>
        public void Clear()
        {
            // Resets the history to the single entry "0.0" under the guard, so the constraint's
            // stored version is left unchanged.
            m_bIgnoreEvents = true;
            cmbVersion.Items.Clear();
            cmbVersion.Items.Add("0.0");
            cmbVersion.SelectedIndex = 0;
            txtVersion.Text = "0.0";
            m_bIgnoreEvents = false;
        }

        /// <summary>
        /// Adds a new version to the list of versions
        /// </summary>
        public void AddToVersionsList(string sVersion)
        {
            // Duplicates are matched by exact string, so "1.2" and "1.2.0" are kept as two
            // entries.
            if (!cmbVersion.Items.Contains(sVersion))
            {
                cmbVersion.Items.Add(sVersion);
                // The new entry is selected under the guard so version_Changed does not run
                // CheckVersion again.
                m_bIgnoreEvents = true;
                cmbVersion.SelectedIndex = cmbVersion.Items.Count - 1;
                m_bIgnoreEvents = false;
            }

            // The list cannot be empty here because a missing entry was just added, so index 0
            // exists.
            if (cmbVersion.SelectedIndex < 0)
                cmbVersion.SelectedIndex = 0;
        }

        /// <summary>
        /// Set whether or not the firmware options are enabled.
        /// </summary>
        /// <param name="bEnabled">True to enable UI items.</param>
        public void SetEnabled(bool bEnabled)
        {
            cmbPolicy.Enabled = bEnabled;
            // The version inputs follow the stored policy, so they stay disabled under Any even
            // when bEnabled is true.
            cmbVersion.Enabled = txtVersion.Enabled = bEnabled && m_oConstraint.FWVersionPolicy != EVersionPolicy.Any;
        }

        /// <summary>
        /// Set the constraint to edit.
        /// </summary>
        /// <param name="oConstraint"></param>
        public void SetConstraint(FirmwareConstraint oConstraint)
        {
            // ignore control events while setting up the UI
            m_bIgnoreEvents = true;

            // In admin context edits go to the object Clone returns rather than to the argument,
            // and callers read them back through Constraint.
            m_oConstraint = m_bIsAdminContext ? (FirmwareConstraint)oConstraint.Clone() : oConstraint;

            cmbPolicy.SelectedValue = m_oConstraint.FWVersionPolicy;

            // Only the admin combo keeps a history. Without a version there is nothing to add, and
            // UpdateVersionDisplay shows an empty box.
            if (m_bIsAdminContext && m_oConstraint.FwVersion != null)
            {
                var sVersion = m_oConstraint.FwVersion.ToString();
                AddToVersionsList(sVersion);
                cmbVersion.SelectedValue = sVersion;
            }
            
            // Writes the text into both inputs and clears the guard that was set at the top.
            UpdateVersionDisplay();
        }

        #endregion // Public Interface


        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.grpFirmware = new System.Windows.Forms.GroupBox();
            this.txtVersion = new System.Windows.Forms.TextBox();
            this.cmbPolicy = new System.Windows.Forms.ComboBox();
            this.lblPolicy = new Syncfusion.Windows.Forms.Tools.AutoLabel();
            this.lblVersion = new Syncfusion.Windows.Forms.Tools.AutoLabel();
            this.cmbVersion = new System.Windows.Forms.ComboBox();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.grpFirmware.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // toolTip1
            // 
            this.toolTip1.IsBalloon = true;
            // 
            // grpFirmware
            // 
            this.grpFirmware.Controls.Add(this.txtVersion);
            this.grpFirmware.Controls.Add(this.cmbPolicy);
            this.grpFirmware.Controls.Add(this.lblPolicy);
            this.grpFirmware.Controls.Add(this.lblVersion);
            this.grpFirmware.Controls.Add(this.cmbVersion);
            this.grpFirmware.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpFirmware.Font = new System.Drawing.Font("Tahoma", 9.980198F, System.Drawing.FontStyle.Bold);
            this.grpFirmware.ForeColor = System.Drawing.Color.DarkBlue;
            this.grpFirmware.Location = new System.Drawing.Point(0, 0);
            this.grpFirmware.Name = "grpFirmware";
            this.grpFirmware.Size = new System.Drawing.Size(282, 94);
            this.grpFirmware.TabIndex = 17;
            this.grpFirmware.TabStop = false;
            this.grpFirmware.Text = "$<title>";
            // 
            // txtVersion
            // 
            this.txtVersion.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtVersion.Location = new System.Drawing.Point(127, 55);
            this.txtVersion.Name = "txtVersion";
            this.txtVersion.Size = new System.Drawing.Size(120, 24);
            this.txtVersion.TabIndex = 33;
            // 
            // cmbPolicy
            // 
            this.cmbPolicy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPolicy.Font = new System.Drawing.Font("Tahoma", 9.267326F);
            this.cmbPolicy.FormattingEnabled = true;
            this.cmbPolicy.Location = new System.Drawing.Point(127, 25);
            this.cmbPolicy.Name = "cmbPolicy";
            this.cmbPolicy.Size = new System.Drawing.Size(138, 24);
            this.cmbPolicy.TabIndex = 32;
            // 
            // lblPolicy
            // 
            this.lblPolicy.AutoSize = false;
            this.lblPolicy.Font = new System.Drawing.Font("Tahoma", 9.267326F);
            this.lblPolicy.Location = new System.Drawing.Point(14, 25);
            this.lblPolicy.Name = "lblPolicy";
            this.lblPolicy.Size = new System.Drawing.Size(102, 24);
            this.lblPolicy.TabIndex = 31;
            this.lblPolicy.TabStop = false;
            this.lblPolicy.Text = "$Policy";
            this.lblPolicy.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblVersion
            // 
            this.lblVersion.AutoSize = false;
            this.lblVersion.Font = new System.Drawing.Font("Tahoma", 9.267326F);
            this.lblVersion.Location = new System.Drawing.Point(1, 55);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(115, 24);
            this.lblVersion.TabIndex = 18;
            this.lblVersion.TabStop = false;
            this.lblVersion.Text = "$Version";
            this.lblVersion.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbVersion
            // 
            this.cmbVersion.Font = new System.Drawing.Font("Tahoma", 9.267326F);
            this.cmbVersion.FormattingEnabled = true;
            this.cmbVersion.Location = new System.Drawing.Point(165, 64);
            this.cmbVersion.Name = "cmbVersion";
            this.cmbVersion.Size = new System.Drawing.Size(120, 24);
            this.cmbVersion.TabIndex = 34;
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // FirmwareConstraintEditor
            // 
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.Controls.Add(this.grpFirmware);
            this.Font = new System.Drawing.Font("Tahoma", 9.267326F, System.Drawing.FontStyle.Bold);
            this.ForeColor = System.Drawing.Color.DarkBlue;
            this.Name = "FirmwareConstraintEditor";
            this.Size = new System.Drawing.Size(282, 94);
            this.grpFirmware.ResumeLayout(false);
            this.grpFirmware.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        #region Private Event Handlers

        /// <summary>
        /// Enter validates the text in place, adds it to the history only for the combo, and is
        /// suppressed so the key goes no further.
        /// </summary>
        private void Version_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (CheckVersion() && sender == cmbVersion)
                    AddToVersionsList(cmbVersion.Text);
                e.SuppressKeyPress = true;
            }
        }

        private void Version_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Lets through control characters such as Backspace, digits and dots, so typing "1.2a"
            // beeps and drops the 'a'. Pasted text skips this check and is still parsed by
            // CheckVersion.
            if (char.IsControl(e.KeyChar) || char.IsDigit(e.KeyChar) || (e.KeyChar == '.'))
                e.Handled = false;
            else
            {
                e.Handled = true;
                System.Media.SystemSounds.Beep.Play();
            }
        }

        private void cmbVersion_Validating(object sender, CancelEventArgs e)
        {
            // Valid combo text also joins the history. Invalid text cancels validation, which
            // keeps the focus in the combo.
            if (CheckVersion())
                AddToVersionsList(cmbVersion.Text);

            else
                e.Cancel = true;
        }

        private void txtVersion_Validating(object sender, CancelEventArgs e)
        {
            // Keeps the focus in the text box until its text parses or the policy is Any.
            e.Cancel = !CheckVersion();
        }

        private void cmbPolicy_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The policy value is written to the constraint before UpdateVersionDisplay, which
            // blanks and disables the version inputs when the policy is Any.
            if (m_bIgnoreEvents) return;

            cmbVersion.Enabled = txtVersion.Enabled = Policy != EVersionPolicy.Any;

            m_oConstraint.FWVersionPolicy = (EVersionPolicy)cmbPolicy.SelectedValue;
            UpdateVersionDisplay();

            // notify value has changed
            if (ValueChanged != null)
                ValueChanged(this, new EventArgs());
        }

        private void version_Changed(object sender, EventArgs args)
        {
            if (m_bIgnoreEvents) return;

            // Runs on every edit, so partial input such as "1" fails to parse and shows the error
            // until "1.2" is typed.
            CheckVersion();
        }

        #endregion // Private Event Handlers

        #region Private implementation

        private EVersionPolicy Policy
        {
            // Read from the drop-down, which can differ from the constraint's policy while the
            // guard is on.
            get { return (EVersionPolicy)cmbPolicy.SelectedValue; }
        }

        private string Version
        {
            get
            {
                // Used only for the blank check; the combo's selected item wins over its typed
                // text.
                if (m_bIsAdminContext)
                    return cmbVersion.SelectedValue == null ? cmbVersion.Text : (string)cmbVersion.SelectedValue;
                return txtVersion.Text;
            }
        }

        private bool CheckVersion()
        {
            Version oVersion;
            bool bIsValid = System.Version.TryParse(m_bIsAdminContext ? cmbVersion.Text : txtVersion.Text, out oVersion);

            // Any accepts every text and clears the error mark, yet a text that parses is still
            // stored as the version.
            if ((Policy == EVersionPolicy.Any) || bIsValid)
            {
                errorProvider1.Clear();

                if (bIsValid)        
                {
                    m_oConstraint.FwVersion = oVersion;
                    UpdateVersionDisplay();

                    // notify value has changed
                    if (ValueChanged != null)
                        ValueChanged(this, new EventArgs());
                }
                return true;
            }
            // Blank input gets the no-blank message, and any other failure gets the major.minor
            // message.
            string sError = string.IsNullOrWhiteSpace(Version) ?
                                                    SR.VersionError_NoBlank :
                                                    SR.VersionError_MajMin;

            errorProvider1.SetError(m_bIsAdminContext ? (Control)cmbVersion : txtVersion, sError);
            System.Media.SystemSounds.Beep.Play();
            return false;
        }

        private void UpdateVersionDisplay()
        {
            var bIsAnyPolicy = m_oConstraint.FWVersionPolicy == EVersionPolicy.Any;

            cmbVersion.Enabled = txtVersion.Enabled = !bIsAnyPolicy;

            // Shows an empty string when there is no version or the policy is Any, without
            // touching the stored version.
            var sFwVersion = ((m_oConstraint.FwVersion == null) || bIsAnyPolicy) ? string.Empty : m_oConstraint.FwVersion.ToString();

            cmbVersion.Text = sFwVersion;
            txtVersion.Text = sFwVersion;

            // Ends any guard a caller set, so it must run last in a guarded sequence.
            m_bIgnoreEvents = false;
        }

        private void InitializeLiterals()
        {
            // The group title comes from the firmware type and replaces the "$<title>" set at
            // design time.
            this.grpFirmware.Text = F6Shared.Localizer.EnumString(typeof(EFirmwareType), m_oConstraint.FwType);
            this.lblVersion.Text = SR.FWCtrl_FwVersion;
            this.lblPolicy.Text = SR.FWCtrl_FwPolicy;
        }

        #endregion // Private implementation
    }
}
