// Stand-in for Syncfusion.Pdf.Parsing.PdfLoadedTextBoxField (Essential PDF): a text field of a loaded form:
// its value (/V), alignment (/Q) and maximum length (/MaxLen). Flattened, its value is written into the page
// in the font size of its default appearance, in the standard Helvetica font.
using System.Globalization;
using System.Text;
using PdfSharp.Pdf;
using PdfSharp.Pdf.AcroForms;
using Syncfusion.Pdf.Graphics;

namespace Syncfusion.Pdf.Parsing
{
	public class PdfLoadedTextBoxField : PdfLoadedField
	{
		private const string c_sFontName = "/SfHelv";

		// Helvetica's advance widths (1/1000 em) of the characters 32 to 126.
		private static readonly int[] s_aWidths =
		{
			278, 278, 355, 556, 556, 889, 667, 191, 333, 333, 389, 584, 278, 333, 278, 278,
			556, 556, 556, 556, 556, 556, 556, 556, 556, 556, 278, 278, 584, 584, 584, 556,
			1015, 667, 667, 722, 722, 667, 611, 778, 722, 278, 500, 667, 556, 833, 722, 778,
			667, 778, 722, 667, 611, 722, 667, 944, 667, 667, 611, 278, 278, 278, 469, 556,
			333, 556, 556, 500, 556, 556, 278, 556, 556, 222, 222, 500, 222, 833, 556, 556,
			556, 556, 333, 500, 278, 556, 500, 722, 500, 500, 500, 334, 260, 334, 584
		};

		internal PdfLoadedTextBoxField(PdfAcroForm oAcroForm, PdfDictionary oField, PdfArray aParent)
			: base(oAcroForm, oField, aParent)
		{
		}

		public string Text
		{
			get
			{
				PdfString oValue = Item(m_oField, "/V") as PdfString;
				return oValue != null ? oValue.Value : string.Empty;
			}
			set
			{
				m_oField.Elements.SetString("/V", value ?? string.Empty);
				// Viewers redraw the fields still in the form from their values.
				m_oAcroForm.Elements.SetBoolean("/NeedAppearances", true);
			}
		}

		public PdfTextAlignment TextAlignment
		{
			get { return (PdfTextAlignment)m_oField.Elements.GetInteger("/Q"); }
			set { m_oField.Elements.SetInteger("/Q", (int)value); }
		}

		public int MaxLength
		{
			get { return m_oField.Elements.GetInteger("/MaxLen"); }
			set { m_oField.Elements.SetInteger("/MaxLen", value); }
		}

		internal override void DrawValue(PdfPage oPage, PdfDictionary oWidget)
		{
			string sText = Text;
			PdfArray aRect = Item(oWidget, "/Rect") as PdfArray;
			if (string.IsNullOrEmpty(sText) || aRect == null || aRect.Elements.Count < 4)
				return;
			double dLeft = Number(aRect, 0), dBottom = Number(aRect, 1), dRight = Number(aRect, 2), dTop = Number(aRect, 3);
			if (dLeft > dRight)
			{
				double dSwap = dLeft; dLeft = dRight; dRight = dSwap;
			}
			if (dBottom > dTop)
			{
				double dSwap = dBottom; dBottom = dTop; dTop = dSwap;
			}
			double dHeight = dTop - dBottom;
			double dSize = FontSize(oWidget);
			if (dSize <= 0)
				dSize = System.Math.Min(12.0, dHeight * 0.7);
			double dWidth = 0;
			foreach (char c in sText)
				dWidth += (c >= 32 && c <= 126 ? s_aWidths[c - 32] : 556) * dSize / 1000.0;
			double dX = dLeft + 2;
			PdfTextAlignment eAlign = oWidget.Elements.ContainsKey("/Q") ? (PdfTextAlignment)oWidget.Elements.GetInteger("/Q") : TextAlignment;
			if (eAlign == PdfTextAlignment.Center)
				dX = dLeft + (dRight - dLeft - dWidth) / 2;
			else if (eAlign == PdfTextAlignment.Right)
				dX = dRight - 2 - dWidth;
			double dY = dBottom + (dHeight - dSize * 0.72) / 2;

			AddFont(oPage);
			StringBuilder oContent = new StringBuilder();
			// This stub writes the value as one black line in Helvetica at the appearance's size,
			// without wrapping, and turns characters past 255 into ?; Syncfusion flattens the
			// field with its own appearance, font and colour.
			oContent.AppendFormat(CultureInfo.InvariantCulture, "q BT {0} {1:0.##} Tf 0 g {2:0.##} {3:0.##} Td (", c_sFontName, dSize, dX, dY);
			foreach (char c in sText)
			{
				if (c == '(' || c == ')' || c == '\\')
					oContent.Append('\\');
				oContent.Append(c <= 255 ? c : '?');
			}
			oContent.Append(") Tj ET Q\n");
			PdfSharp.Pdf.Advanced.PdfContent oAdded = oPage.Contents.AppendContent();
			oAdded.CreateStream(Encoding.GetEncoding(28591).GetBytes(oContent.ToString()));
		}

		private double FontSize(PdfDictionary oWidget)
		{
			PdfString oAppearance = (Item(oWidget, "/DA") ?? Item(m_oField, "/DA") ?? Item(m_oAcroForm, "/DA")) as PdfString;
			if (oAppearance == null)
				return 0;
			string[] aTokens = oAppearance.Value.Split(new[] { ' ', '\n', '\r', '\t' }, System.StringSplitOptions.RemoveEmptyEntries);
			for (int i = 1; i < aTokens.Length; i++)
			{
				double dSize;
				if (aTokens[i] == "Tf" && double.TryParse(aTokens[i - 1], NumberStyles.Float, CultureInfo.InvariantCulture, out dSize))
					return dSize;
			}
			return 0;
		}

		private void AddFont(PdfPage oPage)
		{
			PdfDocument oDocument = oPage.Owner;
			PdfDictionary oFonts = oPage.Resources.Elements.GetDictionary("/Font");
			if (oFonts == null)
			{
				oFonts = new PdfDictionary(oDocument);
				oPage.Resources.Elements["/Font"] = oFonts;
			}
			if (oFonts.Elements.ContainsKey(c_sFontName))
				return;
			PdfDictionary oFont = new PdfDictionary(oDocument);
			oFont.Elements.SetName("/Type", "/Font");
			oFont.Elements.SetName("/Subtype", "/Type1");
			oFont.Elements.SetName("/BaseFont", "/Helvetica");
			oFont.Elements.SetName("/Encoding", "/WinAnsiEncoding");
			oDocument.Internals.AddObject(oFont);
			oFonts.Elements[c_sFontName] = oFont.Reference;
		}

		private static double Number(PdfArray aArray, int iIndex)
		{
			PdfItem oItem = Follow(aArray.Elements[iIndex]);
			PdfInteger oInteger = oItem as PdfInteger;
			if (oInteger != null)
				return oInteger.Value;
			PdfReal oReal = oItem as PdfReal;
			return oReal != null ? oReal.Value : 0;
		}
	}
}
