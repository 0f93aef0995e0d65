// Stand-in for the suite's vector calculator (Vectors.exe), a separate program the Tools tab's
// Vector button starts from the addins folder beside the suite. Two phasors typed as magnitude and
// angle in degrees give their sum, difference, product and quotient, in polar and rectangular form.
using System;
using System.Drawing;
using System.Globalization;
using System.Numerics;
using System.Windows.Forms;

namespace Vectors
{
    public class VectorsForm : Form
    {
        private readonly TextBox[] m_aoInputs = new TextBox[4];
        private readonly Label m_oResults;

        public VectorsForm()
        {
            Text = "Vector Calculator";
            ClientSize = new Size(460, 230);
            string[] asNames = { "A magnitude", "A angle (°)", "B magnitude", "B angle (°)" };
            string[] asValues = { "1", "0", "1", "120" };
            for (int i = 0; i < 4; i++)
            {
                Controls.Add(new Label { Text = asNames[i], Location = new Point(12 + 220 * (i / 2), 14 + 28 * (i % 2)), AutoSize = true });
                m_aoInputs[i] = new TextBox { Name = "txtInput" + i, Text = asValues[i], Location = new Point(110 + 220 * (i / 2), 10 + 28 * (i % 2)), Width = 90 };
                m_aoInputs[i].TextChanged += delegate { Calculate(); };
                Controls.Add(m_aoInputs[i]);
            }
            m_oResults = new Label { Name = "lblResults", Location = new Point(12, 74), Size = new Size(436, 146), Font = new Font(FontFamily.GenericMonospace, 9f) };
            Controls.Add(m_oResults);
            Calculate();
        }

        private void Calculate()
        {
            double[] adValues = new double[4];
            for (int i = 0; i < 4; i++)
            {
                if (!double.TryParse(m_aoInputs[i].Text, NumberStyles.Float, CultureInfo.CurrentCulture, out adValues[i]))
                {
                    m_oResults.Text = "Not a number: " + m_aoInputs[i].Text;
                    return;
                }
            }
            Complex a = Complex.FromPolarCoordinates(adValues[0], adValues[1] * Math.PI / 180);
            Complex b = Complex.FromPolarCoordinates(adValues[2], adValues[3] * Math.PI / 180);
            m_oResults.Text = Line("A + B", a + b) + Line("A - B", a - b) + Line("A × B", a * b)
                + (b == Complex.Zero ? "A ÷ B  (B is zero)" : Line("A ÷ B", a / b));
        }

        private static string Line(string sName, Complex c)
        {
            return string.Format(CultureInfo.CurrentCulture, "{0}  {1,10:0.####} ∠ {2,9:0.##}°   {3,10:0.####} {4} j{5:0.####}{6}",
                sName, c.Magnitude, c.Phase * 180 / Math.PI, c.Real, c.Imaginary < 0 ? "-" : "+", Math.Abs(c.Imaginary), Environment.NewLine);
        }

        [STAThread]
        public static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.Run(new VectorsForm());
        }
    }
}
