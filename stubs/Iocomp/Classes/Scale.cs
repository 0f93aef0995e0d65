// Stand-in for the Iocomp plot library's scale objects: range, tick generators, ticks and the scale display.
using System;
using System.Collections.Generic;
using System.Drawing;
using Iocomp.Types;

namespace Iocomp.Classes
{
    public class ScaleRange
    {
        private double m_dfMin = 0;
        private double m_dfSpan = 10;

        internal event EventHandler Changed;

        /// <summary>Raised after Min or Span changes, with the name of the one that changed.</summary>
        public event Iocomp.Delegates.PropertyChangeEventHandler PropertyChanged;

        public double Min
        {
            get { return m_dfMin; }
            set { m_dfMin = value; OnChanged("Min", value); }
        }

        public double Span
        {
            get { return m_dfSpan; }
            set { m_dfSpan = value; OnChanged("Span", value); }
        }

        public double Max
        {
            get { return m_dfMin + m_dfSpan; }
            set { m_dfSpan = value - m_dfMin; OnChanged("Span", m_dfSpan); }
        }

        public void SetMinMax(double dfMin, double dfMax)
        {
            m_dfMin = dfMin;
            OnChanged("Min", dfMin);
            m_dfSpan = dfMax - dfMin;
            OnChanged("Span", m_dfSpan);
        }

        private void OnChanged(string sName, double dfValue)
        {
            if (Changed != null)
                Changed(this, EventArgs.Empty);
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(sName, dfValue));
        }
    }

    public class ScaleGeneratorAuto
    {
        public int MinorCount { get; set; } = 1;
        public double DesiredIncrement { get; set; }
        public bool FixedMinMaxMajors { get; set; }
        public double MinTextSpacing { get; set; } = 0.5;
    }

    public class ScaleGeneratorFixed
    {
        public int MajorCount { get; set; } = 5;
        public int MinorCount { get; set; } = 1;
    }

    /// <summary>A tick mark; as an item of a tick list, a minor tick at Value.</summary>
    public class ScaleTickBase
    {
        public double Value { get; set; }
        public bool Visible { get; set; } = true;
        public Color Color { get; set; } = Color.Black;
        public int Length { get; set; } = 3;
        public double Thickness { get; set; } = 1;
    }

    /// <summary>A tick mark with text; as an item of a tick list, a major tick at Value.</summary>
    public class ScaleTickLabel : ScaleTickBase
    {
        public string Text { get; set; }
        public Color ForeColor { get; set; } = Color.Black;
        public Font Font { get; set; } = new Font("Tahoma", 8.25F);
        public bool TextVisible { get; set; } = true;
    }

    public class ScaleDisplay
    {
        /// <summary>
        /// The least room kept for the tick labels: a sample text, or a number of characters.
        /// </summary>
        public object TextWidthMinValue { get; set; } = string.Empty;
    }

    public class ScaleDisplayLinear : ScaleDisplay
    {
        public bool Visible { get; set; } = true;
        public double Margin { get; set; } = 0.25;
        public ScaleGeneratorStyle GeneratorStyle { get; set; } = ScaleGeneratorStyle.Auto;
        public ScaleGeneratorAuto GeneratorAuto { get; } = new ScaleGeneratorAuto();
        public ScaleGeneratorFixed GeneratorFixed { get; } = new ScaleGeneratorFixed();
        public TextFormatDouble TextFormatting { get; set; } = new TextFormatDouble();
        public ScaleTickLabel TickMajor { get; } = new ScaleTickLabel { Length = 5 };
        public ScaleTickLabel TickMid { get; } = new ScaleTickLabel { Length = 4 };
        public ScaleTickBase TickMinor { get; } = new ScaleTickBase { Length = 3 };
        public TextRotation TextRotation { get; set; } = TextRotation.Fixed0;
        public StringAlignment TextAlignment { get; set; } = StringAlignment.Center;
        public List<ScaleTickBase> TickList { get; } = new List<ScaleTickBase>();

        public void AddTickMajor(double dValue, string sText, bool bVisible)
        {
            TickList.Add(new ScaleTickLabel { Value = dValue, Text = sText, Visible = bVisible });
        }

        public void AddTickMinor(double dValue, bool bVisible)
        {
            TickList.Add(new ScaleTickBase { Value = dValue, Visible = bVisible });
        }

        /// <summary>
        /// The ticks to draw for a range: the custom list, or nice steps chosen to fit the pixel
        /// length (about one major tick per 50 pixels).
        /// </summary>
        internal List<ScaleTickBase> GenerateTicks(double dfMin, double dfMax, ScaleType eType, float fPixels)
        {
            if (GeneratorStyle == ScaleGeneratorStyle.Custom || GeneratorStyle == ScaleGeneratorStyle.Manual || GeneratorStyle == ScaleGeneratorStyle.List)
                return TickList;

            List<ScaleTickBase> cTicks = new List<ScaleTickBase>();
            if (!(dfMax > dfMin) || double.IsInfinity(dfMax - dfMin))
                return cTicks;

            if (eType == ScaleType.Logarithmic && dfMin > 0)
            {
                for (double d = Math.Pow(10, Math.Floor(Math.Log10(dfMin))); d <= dfMax * 1.0000001; d *= 10)
                {
                    if (d >= dfMin * 0.9999999)
                        cTicks.Add(new ScaleTickLabel { Value = d, Text = TextFormatting.Format(d) });
                }
                return cTicks;
            }

            double dfStep;
            int icMinor;
            if (GeneratorStyle == ScaleGeneratorStyle.Fixed)
            {
                dfStep = (dfMax - dfMin) / Math.Max(1, GeneratorFixed.MajorCount - 1);
                icMinor = GeneratorFixed.MinorCount;
            }
            else
            {
                if (GeneratorAuto.DesiredIncrement > 0)
                    dfStep = GeneratorAuto.DesiredIncrement;
                else
                    dfStep = NiceStep((dfMax - dfMin) / Math.Max(2, fPixels / 50));
                icMinor = GeneratorAuto.MinorCount;
            }
            if (!(dfStep > 0))
                return cTicks;
            while ((dfMax - dfMin) / dfStep > 200)
                dfStep *= 10;

            double dfFirst = Math.Ceiling(dfMin / dfStep - 1e-9) * dfStep;
            for (double d = dfFirst; d <= dfMax + dfStep * 1e-9; d += dfStep)
            {
                double dfValue = Math.Abs(d) < dfStep * 1e-9 ? 0 : d;
                cTicks.Add(new ScaleTickLabel { Value = dfValue, Text = TextFormatting.Format(dfValue) });
                for (int i = 1; i <= icMinor; i++)
                {
                    double dfMinor = dfValue + i * dfStep / (icMinor + 1);
                    if (dfMinor <= dfMax)
                        cTicks.Add(new ScaleTickBase { Value = dfMinor });
                }
            }
            return cTicks;
        }

        private static double NiceStep(double dfRough)
        {
            double dfPow = Math.Pow(10, Math.Floor(Math.Log10(dfRough)));
            double dfNorm = dfRough / dfPow;
            double dfNice = dfNorm <= 1 ? 1 : dfNorm <= 2 ? 2 : dfNorm <= 5 ? 5 : 10;
            return dfNice * dfPow;
        }
    }
}
