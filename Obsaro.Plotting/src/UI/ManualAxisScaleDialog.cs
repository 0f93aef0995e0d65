using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using Obsaro.Plotting.LocalizedStrings;

namespace Obsaro.Plotting.UI
{
    /// <summary>
    /// Asks for the minimum and maximum of an axis. OK is taken only with two numbers and a
    /// maximum above the minimum.
    /// </summary>
    public class ManualAxisScaleDialog : Form
    {
        private Label lblMin;
        private Label lblMax;
        private TextBox txtMin;
        private TextBox txtMax;
        private Button btnOK;
        private Button btnCancel;
        private double m_dfAxisMin;
        private double m_dfAxisMax;

        public ManualAxisScaleDialog(bool bIsXAxis)
        {
            InitializeComponent();
            Text = bIsXAxis ? SR.AxisScale_TitleX : SR.AxisScale_TitleY;
        }

        public double AxisMin
        {
            get { return m_dfAxisMin; }
            set { m_dfAxisMin = value; txtMin.Text = value.ToString("G6", CultureInfo.CurrentCulture); }
        }

        public double AxisMax
        {
            get { return m_dfAxisMax; }
            set { m_dfAxisMax = value; txtMax.Text = value.ToString("G6", CultureInfo.CurrentCulture); }
        }

        private void InitializeComponent()
        {
            lblMin = new Label();
            lblMax = new Label();
            txtMin = new TextBox();
            txtMax = new TextBox();
            btnOK = new Button();
            btnCancel = new Button();
            SuspendLayout();

            lblMin.Location = new Point(12, 15);
            lblMin.Size = new Size(70, 20);
            lblMin.Text = SR.AxisScale_Minimum;
            txtMin.Location = new Point(90, 12);
            txtMin.Size = new Size(110, 20);
            txtMin.Name = "txtMin";

            lblMax.Location = new Point(12, 45);
            lblMax.Size = new Size(70, 20);
            lblMax.Text = SR.AxisScale_Maximum;
            txtMax.Location = new Point(90, 42);
            txtMax.Size = new Size(110, 20);
            txtMax.Name = "txtMax";

            btnOK.Location = new Point(44, 78);
            btnOK.Size = new Size(75, 23);
            btnOK.Text = SR.Button_OK;
            btnOK.Name = "btnOK";
            btnOK.Click += new EventHandler(btnOK_Click);

            btnCancel.Location = new Point(125, 78);
            btnCancel.Size = new Size(75, 23);
            btnCancel.Text = SR.Button_Cancel;
            btnCancel.DialogResult = DialogResult.Cancel;

            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new Size(214, 112);
            Controls.AddRange(new Control[] { lblMin, txtMin, lblMax, txtMax, btnOK, btnCancel });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            ResumeLayout(false);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            double dfMin, dfMax;
            if (!double.TryParse(txtMin.Text, NumberStyles.Float, CultureInfo.CurrentCulture, out dfMin) ||
                !double.TryParse(txtMax.Text, NumberStyles.Float, CultureInfo.CurrentCulture, out dfMax) ||
                dfMax <= dfMin)
            {
                MessageBox.Show(this, SR.AxisScale_Invalid, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            m_dfAxisMin = dfMin;
            m_dfAxisMax = dfMax;
            DialogResult = DialogResult.OK;
        }
    }
}
