using System.Drawing;
using System.Windows.Forms;

namespace Obsaro.UI.Shared
{
	/// <summary>
	/// Helpers for the titles of tab pages.
	/// </summary>
	public static class TabPageBase
	{
		/// <summary>
		/// The selected tab shows its title in bold, so a title is padded with spaces until its
		/// regular width leaves room for the bold text; otherwise the bold title gets clipped.
		/// </summary>
		public static string AdjustedTabTitle(string sTitle, Font oFont)
		{
			if(string.IsNullOrEmpty(sTitle) || oFont == null)
				return sTitle;
			string sTrimmed = sTitle.Trim();
			using(Font oBold = new Font(oFont, FontStyle.Bold))
			{
				int iBoldWidth = TextRenderer.MeasureText(sTrimmed, oBold).Width;
				string sPadded = sTrimmed;
				while(TextRenderer.MeasureText(sPadded, oFont).Width < iBoldWidth)
					sPadded = " " + sPadded + " ";
				return sPadded;
			}
		}
	}
}
