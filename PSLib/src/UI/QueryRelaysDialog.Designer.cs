using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Obsaro.PSLib.UI
{
    partial class QueryRelaysDialog
    {
        private Container components;
        private Obsaro.UI.Shared.HintPanelButton btnOK;
        private Obsaro.UI.Shared.HintPanelButton btnCancel;
        private Panel panel1;
        private Label lblHeader;
        private Obsaro.PSLib.UI.QueryControl queryControl1;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.btnOK = new Obsaro.UI.Shared.HintPanelButton(this.components);
            this.btnCancel = new Obsaro.UI.Shared.HintPanelButton(this.components);
            this.queryControl1 = new QueryControl();
            this.panel1 = new Panel();
            this.lblHeader = new Label();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.BackColor = Color.FromArgb(212, 228, 250);
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnOK.ForeColor = Color.DarkBlue;
            this.btnOK.Location = new Point(306, 250);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(117, 35);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "$OK";
            this.btnOK.UseVisualStyleBackColor = false;
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = Color.FromArgb(212, 228, 250);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.ForeColor = Color.DarkBlue;
            this.btnCancel.Location = new Point(440, 250);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(117, 35);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "$Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            // 
            // panel1
            // 
            this.panel1.AutoSize = true;
            this.panel1.BackColor = Color.FromArgb(255, 240, 225);
            this.panel1.BorderStyle = BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.queryControl1);
            this.panel1.Font = new Font("Tahoma", 11.25F);
            this.panel1.ForeColor = Color.DarkRed;
            this.panel1.Location = new Point(33, 36);
            this.panel1.Name = "panel1";
            this.panel1.TabIndex = 1;
            // 
            // lblHeader
            // 
            this.lblHeader.AutoSize = true;
            this.lblHeader.Font = new Font("Tahoma", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblHeader.ForeColor = Color.FromArgb(0, 0, 192);
            this.lblHeader.Location = new Point(30, 9);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new Size(295, 18);
            this.lblHeader.TabIndex = 5;
            this.lblHeader.Text = "$Query Relays - blah blah blah";
            // 
            // QueryRelaysDialog
            // 
            this.AcceptButton = this.btnOK;

            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.AliceBlue;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(800, 330);
            this.Controls.Add(this.lblHeader);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.panel1);
            this.Font = new Font("Tahoma", 8.930233F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "QueryRelaysDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "$Query Relays";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
