// Stand-in for the Iocomp plot library's text layout and axis-title objects.
using System.Drawing;
using Iocomp.Types;

namespace Iocomp.Classes
{
    public class PlotAlignment
    {
        public StringAlignment Style { get; set; } = StringAlignment.Center;
        public double Margin { get; set; }
    }

    public class TextLayoutBase
    {
        public PlotAlignment AlignmentHorizontal { get; } = new PlotAlignment();
        public PlotAlignment AlignmentVertical { get; } = new PlotAlignment();
    }

    public class PlotTextLayout : TextLayoutBase
    {
    }

    public class PlotTitle
    {
        public string Text { get; set; } = string.Empty;
        public Font Font { get; set; } = new Font("Tahoma", 8.25F);
        public Color ForeColor { get; set; } = Color.Black;
        public bool Visible { get; set; } = true;
        public double MarginSpacing { get; set; } = 0.25;
        public double MarginOuter { get; set; }
        public PlotTextLayout TextLayout { get; } = new PlotTextLayout();
        public PlotAutoRotation TextRotation { get; set; } = PlotAutoRotation.Auto;
    }

    /// <summary>Number formatting of the scale's tick labels.</summary>
    public class TextFormatDouble
    {
        public TextFormatDoubleStyle Style { get; set; } = TextFormatDoubleStyle.Number;
        public int Precision { get; set; } = 2;
        public PrecisionStyle PrecisionStyle { get; set; } = PrecisionStyle.ZeroStrip;
        public string UnitsText { get; set; } = string.Empty;

        public string Format(double dValue)
        {
            string sText;
            if (Style == TextFormatDoubleStyle.Number)
            {
                sText = dValue.ToString("F" + System.Math.Max(0, Precision));
                if (PrecisionStyle == PrecisionStyle.ZeroStrip && sText.Contains("."))
                    sText = sText.TrimEnd('0').TrimEnd('.');
                if (sText == "-0")
                    sText = "0";
            }
            else
                sText = dValue.ToString("E" + System.Math.Max(0, Precision));
            return sText + UnitsText;
        }
    }
}
