using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

using Syncfusion.Windows.Forms.Grid;
using Iocomp.Instrumentation.Plotting;

using AppStartup;
using Obsaro.Preferences;

namespace Obsaro.Reports
{
	/// <summary>
	/// Prints the grids, plots and notes chosen in a report designer, one item to a page: a heading
	/// with the file name and the time of the last run, the item's caption (its Tag) and the item
	/// scaled to the page. StartPage and StopPage (1-based, 0 for no limit) keep the pages printed.
	/// </summary>
	public class PrintDocument : System.Drawing.Printing.PrintDocument
	{
		private readonly string m_sFileName;
		private readonly string m_sTestDateTime;
		private readonly List<Control> m_cItems = new List<Control>();
		private readonly bool m_bReserved;
		private readonly SessionPreferences m_oPrefs;
		private int m_ixNextItem;
		private int m_iPage;

		/// <summary>
		/// bReserved is kept as given; every item is printed the same way.
		/// </summary>
		public PrintDocument(string sFileName, string sTestDateTime, GridControl[] aoGrids, Plot[] aoPlots, RtfEditor[] aoNotes,
			bool bReserved, SessionPreferences oPrefs)
		{
			m_sFileName = sFileName;
			m_sTestDateTime = sTestDateTime;
			m_bReserved = bReserved;
			m_oPrefs = oPrefs;
			if(aoGrids != null)
				m_cItems.AddRange(aoGrids);
			if(aoPlots != null)
				m_cItems.AddRange(aoPlots);
			if(aoNotes != null)
				m_cItems.AddRange(aoNotes);
		}

		public int StartPage { get; set; }
		public int StopPage { get; set; }

		/// <summary>The number of pages the document prints without a page range.</summary>
		public int PageCount
		{
			get { return m_cItems.Count; }
		}

		protected override void OnBeginPrint(PrintEventArgs e)
		{
			base.OnBeginPrint(e);
			m_iPage = StartPage > 0 ? StartPage : 1;
			m_ixNextItem = m_iPage - 1;
		}

		protected override void OnPrintPage(PrintPageEventArgs e)
		{
			base.OnPrintPage(e);
			int iLastPage = (StopPage > 0) ? Math.Min(StopPage, m_cItems.Count) : m_cItems.Count;
			if(m_ixNextItem >= iLastPage)
			{
				e.HasMorePages = false;
				return;
			}

			Rectangle rMargins = e.MarginBounds;
			Graphics g = e.Graphics;
			using(Font oHeadFont = new Font("Tahoma", 10f, FontStyle.Bold))
			using(Font oFont = new Font("Tahoma", 9f))
			{
				g.DrawString(m_sFileName, oHeadFont, Brushes.Black, rMargins.Left, rMargins.Top);
				SizeF szDate = g.MeasureString(m_sTestDateTime, oFont);
				g.DrawString(m_sTestDateTime, oFont, Brushes.Black, rMargins.Right - szDate.Width, rMargins.Top);
				int y = rMargins.Top + (int)Math.Ceiling(oHeadFont.GetHeight(g)) + 4;
				g.DrawLine(Pens.Black, rMargins.Left, y, rMargins.Right, y);
				y += 6;

				Control oItem = m_cItems[m_ixNextItem];
				string sCaption = oItem.Tag as string;
				if(!string.IsNullOrEmpty(sCaption))
				{
					g.DrawString(sCaption, oHeadFont, Brushes.Black, rMargins.Left, y);
					y += (int)Math.Ceiling(oHeadFont.GetHeight(g)) + 4;
				}

				string sPage = m_iPage.ToString();
				SizeF szPage = g.MeasureString(sPage, oFont);
				g.DrawString(sPage, oFont, Brushes.Black, rMargins.Left + (rMargins.Width - szPage.Width) / 2, rMargins.Bottom + 4);

				Rectangle rItem = new Rectangle(rMargins.Left, y, rMargins.Width, rMargins.Bottom - y);
				if(oItem is RtfEditor)
					g.DrawString(((RtfEditor)oItem).Text, oFont, Brushes.Black, rItem);
				else
					DrawControlImage(g, oItem, rItem);
			}

			m_ixNextItem++;
			m_iPage++;
			e.HasMorePages = m_ixNextItem < iLastPage;
		}

		/// <summary>
		/// Draws a grid or plot as it shows on the screen, scaled down (never up) to fit rItem.
		/// </summary>
		private static void DrawControlImage(Graphics g, Control oItem, Rectangle rItem)
		{
			if(oItem.Width <= 0 || oItem.Height <= 0 || rItem.Width <= 0 || rItem.Height <= 0)
				return;
			using(Bitmap oImage = new Bitmap(oItem.Width, oItem.Height))
			{
				oItem.DrawToBitmap(oImage, new Rectangle(0, 0, oItem.Width, oItem.Height));
				float fScale = Math.Min(1f, Math.Min((float)rItem.Width / oImage.Width, (float)rItem.Height / oImage.Height));
				g.DrawImage(oImage, rItem.Left, rItem.Top, oImage.Width * fScale, oImage.Height * fScale);
			}
		}
	}
}
