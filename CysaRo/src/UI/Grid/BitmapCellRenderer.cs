using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;

namespace Obsaro.UI.Grid
{
	/// <summary>
	/// Draws a cell's text with its bitmap buttons at the right, one per image name; the images
	/// are the assembly's resources "CysaRo.Images.&lt;name&gt;".
	/// </summary>
	public class BitmapCellRenderer : GridCellRendererBase
	{
		private static readonly Dictionary<string, Bitmap> s_cImages = new Dictionary<string, Bitmap>();
		private readonly Bitmap[] m_aoImages;

		public BitmapCellRenderer(GridControlBase control, GridCellModelBase cellModel, string[] asImageNames)
			: base(control, cellModel)
		{
			m_aoImages = new Bitmap[asImageNames.Length];
			for(int ix = 0; ix < asImageNames.Length; ix++)
				m_aoImages[ix] = LoadImage(asImageNames[ix]);
		}

		private static Bitmap LoadImage(string sName)
		{
			lock(s_cImages)
			{
				Bitmap oImage;
				if(!s_cImages.TryGetValue(sName, out oImage))
				{
					Stream oStream = typeof(BitmapCellRenderer).Assembly.GetManifestResourceStream("CysaRo.Images." + sName);
					if(oStream != null)
					{
						oImage = new Bitmap(oStream);
						oImage.MakeTransparent(Color.Cyan);
					}
					s_cImages[sName] = oImage;
				}
				return oImage;
			}
		}

		protected override int ButtonCount
		{
			get { return m_aoImages.Length; }
		}

		protected override int ButtonWidth
		{
			get { return StylePreferencesButtonWidth; }
		}

		private static int StylePreferencesButtonWidth
		{
			get { return Obsaro.Preferences.StylePreferences.GridButtonCellWidth; }
		}

		protected override void OnDrawButton(Graphics g, Rectangle r, int ixButton, GridStyleInfo style)
		{
			ControlPaint.DrawButton(g, r, style.Enabled ? ButtonState.Normal : ButtonState.Inactive);
			Bitmap oImage = m_aoImages[ixButton];
			if(oImage != null)
			{
				Rectangle rImage = new Rectangle(r.Left + (r.Width - oImage.Width) / 2, r.Top + (r.Height - oImage.Height) / 2, oImage.Width, oImage.Height);
				if(style.Enabled)
					g.DrawImage(oImage, rImage);
				else
					ControlPaint.DrawImageDisabled(g, oImage, rImage.Left, rImage.Top, Color.Transparent);
			}
		}
	}
}
