/*
 * Asks the user, in a modal confirmation dialog, to pick one EResultExpected value from a combo
 * box. The caller shows the dialog and then reads the choice through DefaultOperation.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.ComponentModel;
using System.Windows.Forms;
using Obsaro.UI.Shared;
using Obsaro.PSLib;
using Obsaro.F6.Model;
using CysaRo.LocalizedStrings;
using Obsaro.PSLib.LocalizedStrings;
using Obsaro.Util;
using static Obsaro.F6.F6Shared;

namespace Obsaro.PSLib.UI
{
    public class QuerySSimTimerTypeDialog : System.Windows.Forms.Form
    {
        #region Fields
        private System.ComponentModel.IContainer components = null;
        private Obsaro.UI.Shared.HintPanelButton btnOK;
        private System.Windows.Forms.GroupBox grpDefault;
        private System.Windows.Forms.ComboBox cmbOperation;
        #endregion Fields

        #region Properties
        /// <summary>
        /// Unboxes SelectedValue directly, so it relies on the combo box holding EResultExpected
        /// values and having a selection. A null SelectedValue makes the cast throw.
        /// </summary>
        public EResultExpected DefaultOperation
        {
            get
            {
                return (EResultExpected)cmbOperation.SelectedValue;
            }
        }
        #endregion Properties

        #region C-tor
        public QuerySSimTimerTypeDialog()
        {
            InitializeComponent();
            IntializeLiterals();
            // Must follow InitializeComponent, which creates cmbOperation. SkipAllUnExecuted is
            // passed along with the enum type used to fill it.
            Localizer.FillFromEnum(cmbOperation, typeof(EResultExpected), EResultExpected.SkipAllUnExecuted);
            
        }
        #endregion C-tor

        #region Overridden Methods
        #endregion Overridden Methods

        #region Public Methods
        #endregion Public Methods

        #region Private Methods
        private void IntializeLiterals()
        {
            // Localized texts replace the "$"-prefixed placeholders that InitializeComponent
            // assigns to the button, the title and the group box.
            btnOK.Text = CysaRo.LocalizedStrings.SR.BtnOK;
            this.Text = CysaRo.LocalizedStrings.SR.Confirm;
            grpDefault.Text = LocalizedStrings.SR.QuerySSimTimerTypeDialog_grpLabel;
        }
        protected override void Dispose( bool disposing )
        {
            if( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnOK = new Obsaro.UI.Shared.HintPanelButton(this.components);
            this.grpDefault = new System.Windows.Forms.GroupBox();
            this.cmbOperation = new System.Windows.Forms.ComboBox();
            this.grpDefault.SuspendLayout();
            this.SuspendLayout();
            this.btnOK.BackColor = System.Drawing.Color.FromArgb(212, 228, 250);
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Font = new System.Drawing.Font("Arial", 9.75F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Bold)), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOK.ForeColor = System.Drawing.Color.DarkBlue;
            this.btnOK.Location = new System.Drawing.Point(351, 135);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(100, 30);
            this.btnOK.TabIndex = 9;
            this.btnOK.Text = "$OK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // grpDefault
            // 
            this.grpDefault.BackColor = System.Drawing.Color.FromArgb(255, 240, 225);
            this.grpDefault.Controls.Add(this.cmbOperation);
            this.grpDefault.Location = new System.Drawing.Point(31, 21);
            this.grpDefault.Name = "grpDefault";
            this.grpDefault.Size = new System.Drawing.Size(440, 94);
            this.grpDefault.TabIndex = 10;
            this.grpDefault.TabStop = false;
            this.grpDefault.Text = "$Select Default Timer Operation for Imported Tests";
            // 
            // cmbOperation
            // 
            this.cmbOperation.FormattingEnabled = true;
            this.cmbOperation.Location = new System.Drawing.Point(98, 39);
            this.cmbOperation.Name = "cmbOperation";
            this.cmbOperation.Size = new System.Drawing.Size(256, 25);
            this.cmbOperation.TabIndex = 0;
            // 
            // QuerySSimTimerTypeDialog
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(223, 227, 239);
            this.ClientSize = new System.Drawing.Size(503, 182);
            this.Controls.Add(this.grpDefault);
            this.Controls.Add(this.btnOK);
            this.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "QuerySSimTimerTypeDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "$Confirm";
            this.grpDefault.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion Private Methods
    }
}
