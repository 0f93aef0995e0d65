/*
 * Holds XML-serializable settings for plot ticks, title text and per-axis range and scale, plus a
 * small three-slot group of sources. The tick classes only pass a default tick length to their
 * base constructor and set one extra value. PlotTextInfo keeps one color field that is read and
 * written both as a Color and as an ARGB integer for XML, and copies its font and color onto an
 * Iocomp plot title. LocalPlotSettings owns two LocalPlotAxisInfo objects, and Initialize sets
 * their log-scale flags together with the aspect-ratio flags for a given function type.
 * RotationGroup keeps up to three sources in fixed slots, where null marks an empty slot, and
 * reports which slots are gaps.
 */
using System.Xml.Serialization;
using Obsaro.F6.Util;
using System.Drawing;

namespace Obsaro.F6.Model
{
    public class PlotMajorTickInfo : PlotTickElementInfo
    {
        [XmlAttribute("font-size")]
        public float FontSize { get; set; }

        /// <summary>
        /// The parameterless constructor gives a tick length of 10 and a 6-point font.
        /// XmlSerializer needs it.
        /// </summary>
        public PlotMajorTickInfo() : base(10)
        {
            FontSize = 6f;
        }

        public PlotMajorTickInfo(int iTickLength, float fPointSize)
            : base(iTickLength)
        {
            FontSize = fPointSize;
        }
    }

    public class PlotMinorTickInfo : PlotTickElementInfo
    {
        /// <summary>
        /// Has no XML attribute, so XmlSerializer writes it as a child element named TickCount.
        /// </summary>
        public int TickCount { get; set; }

        /// <summary>
        /// The defaults are a tick length of 3 and 4 minor ticks.
        /// </summary>
        public PlotMinorTickInfo()
            : base(3)
        {
            TickCount = 4;
        }

        public PlotMinorTickInfo(int iTickLength, int icTicks)
            : base(iTickLength)
        {
            TickCount = icTicks;
        }
    }

    public class PlotTextInfo
    {
        /// <summary>
        /// TitleColor and TitleColorArgb both use this field, so the two views cannot get out of
        /// step.
        /// </summary>
        private Color m_oTextColor = Color.Black;

        [XmlAttribute("font-name")]
        public string FontName { get; set; }

        [XmlAttribute("font-size")]
        public float TitleFontSize { get; set; }

        public PlotTextInfo()
        {
            FontName = "Tahoma";
            TitleFontSize = 7f;
        }

        public PlotTextInfo(Color oColor, string sFontName, float fFontsize)
        {
            m_oTextColor = oColor;
            FontName = sFontName;
            TitleFontSize = fFontsize;
        }

        /// <summary>
        /// Left out of XML; the color is stored through TitleColorArgb instead.
        /// </summary>
        [XmlIgnore]
        public Color TitleColor
        {
            get { return m_oTextColor; }
            set { m_oTextColor = value; }
        }

        /// <summary>
        /// Stores the color as a 32-bit ARGB integer that round-trips through Color.FromArgb; the
        /// default black is written as -16777216.
        /// </summary>
        [XmlAttribute("title-color")]
        public int TitleColorArgb
        {
            get { return m_oTextColor.ToArgb(); }
            set { m_oTextColor = Color.FromArgb(value); }
        }

        public void ApplyToTitle(Iocomp.Classes.PlotTitle oTitle)
        {
            // Each call builds a new Font from the stored name and size, which defaults to Tahoma
            // at 7 points.
            oTitle.Font = new Font(FontName, TitleFontSize);
            oTitle.ForeColor = TitleColor;
        }
    }

    public class LocalPlotSettings
    {
        [XmlAttribute("fix-aspect-ratio")]
        public bool FixAspectRatio { get; set; }

        /// <summary>
        /// Not serialized, and set only by the constructor and Initialize, so after XML loading it
        /// stays true until Initialize is called.
        /// </summary>
        [XmlIgnore]
        public bool EnableFixedAspectRatio { get; private set; }

        [XmlElement("x-axis-info")]
        public LocalPlotAxisInfo XAxisInfo { get; set;  }

        [XmlElement("y-axis-info")]
        public LocalPlotAxisInfo YAxisInfo { get; set; }

        public LocalPlotSettings()
        {
            EnableFixedAspectRatio = true;
            FixAspectRatio = true;
            XAxisInfo = new LocalPlotAxisInfo();
            YAxisInfo = new LocalPlotAxisInfo();
        }

        /// <summary>
        /// Overwrites both the enable flags and the current choices. Current, Voltage, Frequency
        /// and VperHz switch to log-log with a free aspect ratio. Impedance switches to linear axes
        /// with a fixed aspect ratio. Differential allows log axes but starts linear. Directional,
        /// Synch and Generic leave every setting unchanged.
        /// </summary>
        public void Initialize(EFunctionType eType)
        {
            switch (eType)
            {
                case EFunctionType.Current:
                case EFunctionType.Voltage:
                case EFunctionType.Frequency:
                case EFunctionType.VperHz:
                    {
                        EnableFixedAspectRatio = false;
                        XAxisInfo.EnableLogAxis = true;
                        YAxisInfo.EnableLogAxis = true;
                        FixAspectRatio = false;
                        XAxisInfo.IsLogScale = true;
                        YAxisInfo.IsLogScale = true;
                    }
                    break;
                case EFunctionType.Impedance:
                    {
                        EnableFixedAspectRatio = true;
                        XAxisInfo.EnableLogAxis = false;
                        YAxisInfo.EnableLogAxis = false;
                        FixAspectRatio = true;
                        XAxisInfo.IsLogScale = false;
                        YAxisInfo.IsLogScale = false;
                    }
                    break;
                case EFunctionType.Differential:
                    {
                        EnableFixedAspectRatio = false;
                        XAxisInfo.EnableLogAxis = true;
                        YAxisInfo.EnableLogAxis = true;
                        FixAspectRatio = false;
                        XAxisInfo.IsLogScale = false;
                        YAxisInfo.IsLogScale = false;
                    }
                    break;
                case EFunctionType.Directional:
                case EFunctionType.Synch:
                case EFunctionType.Generic:
                    break;
            }
        }

    }

    public class LocalPlotAxisInfo
    {
        [XmlAttribute("auto-range")]
        public bool IsAutoRange { get; set; }

        [XmlAttribute("log-scale")]
        public bool IsLogScale { get; set; }

        /// <summary>
        /// Not serialized; a newly built axis info always starts with this set to true.
        /// </summary>
        [XmlIgnore]
        public bool EnableLogAxis { get; set; }

        /// <summary>
        /// Min and Max stay at 0 until GoManual or XML sets them.
        /// </summary>
        [XmlAttribute("min")]
        public double Min { get; set; }

        [XmlAttribute("max")]
        public double Max { get; set; }

        public LocalPlotAxisInfo()
        {
            IsAutoRange = true;
            EnableLogAxis = true;
        }

        /// <summary>
        /// Copies the axis's current range and switches auto-ranging off, so the range shown now is
        /// kept.
        /// </summary>
        public void GoManual(Iocomp.Classes.PlotAxis oAxis)
        {
            Min = oAxis.Min;
            Max = oAxis.Max;
            IsAutoRange = false;
        }
    }

    public class RotationGroup
    {
        public string Names { get; set; }

        /// <summary>
        /// True only when all three slots hold a source.
        /// </summary>
        public bool CanRotate { get { return (m_aoSource[0] != null && m_aoSource[1] != null && m_aoSource[2] != null); } }

        public bool Contains(Source oSource)
        {
            foreach (Source oC in m_aoSource)
            {
                if (oSource == oC) return true;
            }
            return false;
        }

        /// <summary>
        /// Walks the slots in order and remembers the latest empty index. It returns at the first
        /// filled slot that comes after a gap, with that source as oNext. For [A, null, C] it
        /// returns 1 and oNext is C. For [null, null, C] it returns 1, because the gap index moved
        /// to 1 before C was found. For [A, B, null] no filled slot follows the gap, so it returns
        /// 2 when bUseFour is set and -1 otherwise, with oNext null. A full group always returns
        /// -1.
        /// </summary>
        public int FindGap(bool bUseFour, out Source oNext)
        {
            int ixIndexOfGap = -1;
            oNext = null;
            for (int ixSource = 0; ixSource < 3; ixSource++)
            {
                Source oSource = m_aoSource[ixSource];
                if (oSource != null && ixIndexOfGap >= 0)
                {
                    oNext = oSource;
                    return ixIndexOfGap;
                }
                if (oSource == null) ixIndexOfGap = ixSource;
            }
            return bUseFour ? ixIndexOfGap : -1;
        }

        /// <summary>
        /// The index is not checked here; any value outside 0 to 2 throws IndexOutOfRangeException.
        /// </summary>
        public void InsertSourceAt(Source oSource, int ixSource)
        {
            m_aoSource[ixSource] = oSource;
        }

        /// <summary>
        /// Exactly three slots, where null means an empty slot.
        /// </summary>
        private Source[] m_aoSource = new Source[3];

        public Source this[int index]
        {
            get { return m_aoSource[index]; }
        } 

        /// <summary>
        /// Counts only the filled slots, from 0 to 3.
        /// </summary>
        internal int Size
        {
            get
            {
                int c = 0;
                foreach (Source oC in m_aoSource)
                {
                    if (oC != null) c++;
                }
                return c;
            }
        }
    }
}
