using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Obsaro.Util
{
	/// <summary>
	/// Saves and restores a form's placement (bounds and window state) as text.
	/// </summary>
	public static class WinAPIHelper
	{
		public static bool Is64BitOperatingSystem()
		{
			return Environment.Is64BitOperatingSystem;
		}

		/// <summary>
		/// Holds back the control's layout and drawing while it is changed in several steps; pair
		/// each call with ResumeDrawing.
		/// </summary>
		public static void SuspendDrawing(Control oControl)
		{
			oControl.SuspendLayout();
		}

		/// <summary>
		/// Lays out and draws the control anew after SuspendDrawing.
		/// </summary>
		public static void ResumeDrawing(Control oControl)
		{
			oControl.ResumeLayout(true);
			oControl.Refresh();
		}

		/// <summary>
		/// "left,top,width,height,state" of the form's normal bounds.
		/// </summary>
		public static string GetPlacement(Form oForm)
		{
			Rectangle r = oForm.WindowState == FormWindowState.Normal ? oForm.Bounds : oForm.RestoreBounds;
			return string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3},{4}", r.Left, r.Top, r.Width, r.Height, (int) oForm.WindowState);
		}

		/// <summary>
		/// Puts the form back where GetPlacement found it, when the text is a placement that lies on
		/// a screen; a minimized form comes back normal, and with bAllowMaximized false so does a
		/// maximized one.
		/// </summary>
		public static void SetPlacement(Form oForm, string sPlacement, bool bAllowMaximized)
		{
			if(string.IsNullOrEmpty(sPlacement))
				return;
			string[] asParts = sPlacement.Split(',');
			int[] ai = new int[5];
			if(asParts.Length != 5)
				return;
			for(int ix = 0; ix < 5; ix++)
				if(!int.TryParse(asParts[ix], NumberStyles.Integer, CultureInfo.InvariantCulture, out ai[ix]))
					return;
			Rectangle r = new Rectangle(ai[0], ai[1], ai[2], ai[3]);
			if(r.Width <= 0 || r.Height <= 0 || !Screen.GetWorkingArea(r).IntersectsWith(r))
				return;
			oForm.StartPosition = FormStartPosition.Manual;
			oForm.Bounds = r;
			FormWindowState eState = (FormWindowState) ai[4];
			oForm.WindowState = eState == FormWindowState.Maximized && bAllowMaximized ? FormWindowState.Maximized : FormWindowState.Normal;
		}
	}
}
