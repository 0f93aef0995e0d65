using System.Drawing;
using System.Xml.Serialization;
using Obsaro.Interfaces;

namespace Obsaro.F6.Model
{
	/// <summary>
	/// The displayed colour is the custom colour or the default colour, chosen by UseCustomColor.
	/// The event fires only when the colour actually shown changes.
	/// </summary>
	public abstract class ColorizableBusinessBase : BusinessBase, IColorizable
	{
		// Member Variables  /////////////////////////////////////////////////////
		protected Color m_oCustomColor = Color.Black;
		protected Color m_oDefaultColor = Color.Black;
		private bool m_bUseCustomColor = true;

		// Events /////////////////////////////////////////////////////////////
		public event ColorChangedEventHandler DisplayColorChanged;
		protected void OnDisplayColorChanged(Color oNewColor)
		{
			if (DisplayColorChanged != null)
				DisplayColorChanged(this, oNewColor);
		}

		[XmlIgnore]
		public System.Drawing.Color CustomColor
		{
			get
			{
				return m_oCustomColor;
			}
			set
			{
				// Don't mess with an unchanged value
				if (m_oCustomColor != value)
				{
					m_oCustomColor = value;
					// Changing the colour that is not shown updates the stored value without
					// raising the event.
					if (m_bUseCustomColor)
						OnDisplayColorChanged(value);
				}
			}
		}

		[XmlIgnore]
		public System.Drawing.Color DefaultColor
		{
			get
			{
				return m_oDefaultColor;
			}
			set
			{
				// Don't mess with an unchanged value
				if (m_oDefaultColor != value)
				{
					m_oDefaultColor = value;
					if (!m_bUseCustomColor)
						OnDisplayColorChanged(value);
				}
			}
		}

		[XmlIgnore]
		public bool UseCustomColor
		{
			get
			{
				return m_bUseCustomColor;
			}
			set
			{
				// Don't mess with an unchanged value
				if (m_bUseCustomColor != value)
				{
					m_bUseCustomColor = value;
					// Switching modes always raises the event, even if both colours are equal.
					OnDisplayColorChanged(m_bUseCustomColor ? m_oCustomColor : m_oDefaultColor);
				}
			}
		}

		/// <summary>
		/// returns either the default or the custom color depending on
		/// the 'UseCustomColor' flag
		/// </summary>
		public System.Drawing.Color DisplayColor
		{
			get
			{
				return UseCustomColor ? CustomColor : DefaultColor;
			}
		}

		/// <summary>
		/// Used for serializing the custom color to xml
		/// </summary>
		[XmlAttribute("custom-color")]
		public int CustomColorArgb
		{
			get
			{
				// The XML setters below write the fields directly, so loading a file never raises
				// DisplayColorChanged.
				return m_oCustomColor.ToArgb();
			}
			set
			{
				// FromArgb keeps the ARGB value but not any named-colour identity, so a loaded
				// colour may not compare equal to a named Color with the same ARGB.
				m_oCustomColor = Color.FromArgb(value);
			}
		}

		/// <summary>
		/// Used for serializing the default color to xml
		/// </summary>
		[XmlAttribute("default-color")]
		public int DefaultColorArgb
		{
			get
			{
				return m_oDefaultColor.ToArgb();
			}
			set
			{
				m_oDefaultColor = Color.FromArgb(value);
			}
		}
	} // End ColorizableBusinessBase Class
} // End Obsaro.F6.Model namespace
