using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text;
using System.Linq;
using System.Windows.Forms;
using O2S.Components.PDFView4NET;
using O2S.Components.PDFView4NET.Forms;
using Obsaro.F6.Model;
using Obsaro.Pdf.UI;
using Obsaro.Tests.UI;
using PdfSharp.Pdf;
using Xunit;

namespace Obsaro.Tests.Pdf
{
    public class PdfFormViewerControlTests
    {
        /// <summary>
        /// A one-page form made with PDFsharp: a text box "Volts" with a red background and a
        /// check box "Ok" (appearances "Yes" and "Off"), both unfilled.
        /// </summary>
        private static string MakeForm()
        {
            PdfDocument oDocument = new PdfDocument();
            PdfPage oPage = oDocument.AddPage();
            PdfArray aFields = new PdfArray(oDocument);
            PdfArray aAnnots = new PdfArray(oDocument);
            PdfDictionary oText = Widget(oDocument, oPage, "/Tx", "Volts", 100, 700, 250, 720);
            oText.Elements.SetString("/V", string.Empty);
            PdfDictionary oCharacteristics = new PdfDictionary(oDocument);
            oCharacteristics.Elements["/BG"] = new PdfArray(oDocument, new PdfReal(1), new PdfReal(0), new PdfReal(0));
            oText.Elements["/MK"] = oCharacteristics;
            PdfDictionary oCheck = Widget(oDocument, oPage, "/Btn", "Ok", 100, 650, 114, 664);
            PdfDictionary oNormal = new PdfDictionary(oDocument);
            oNormal.Elements["/Yes"] = Stream(oDocument, "0 g 2 2 m 12 12 l S").Reference;
            oNormal.Elements["/Off"] = Stream(oDocument, string.Empty).Reference;
            PdfDictionary oAppearances = new PdfDictionary(oDocument);
            oAppearances.Elements["/N"] = oNormal;
            oCheck.Elements["/AP"] = oAppearances;
            oCheck.Elements.SetName("/V", "/Off");
            foreach (PdfDictionary oField in new[] { oText, oCheck })
            {
                aFields.Elements.Add(oField.Reference);
                aAnnots.Elements.Add(oField.Reference);
            }
            oPage.Elements["/Annots"] = aAnnots;
            PdfDictionary oAcroForm = new PdfDictionary(oDocument);
            oAcroForm.Elements["/Fields"] = aFields;
            oDocument.Internals.AddObject(oAcroForm);
            oDocument.Internals.Catalog.Elements["/AcroForm"] = oAcroForm.Reference;
            string sPath = Path.Combine(Path.GetTempPath(), "form-" + Guid.NewGuid().ToString("N") + ".pdf");
            oDocument.Save(sPath);
            return sPath;
        }

        private static PdfDictionary Widget(PdfDocument oDocument, PdfPage oPage, string sType, string sName, double x1, double y1, double x2, double y2)
        {
            PdfDictionary oWidget = new PdfDictionary(oDocument);
            oDocument.Internals.AddObject(oWidget);
            oWidget.Elements.SetName("/Type", "/Annot");
            oWidget.Elements.SetName("/Subtype", "/Widget");
            oWidget.Elements.SetName("/FT", sType);
            oWidget.Elements.SetString("/T", sName);
            oWidget.Elements["/P"] = oPage.Reference;
            oWidget.Elements["/Rect"] = new PdfArray(oDocument, new PdfReal(x1), new PdfReal(y1), new PdfReal(x2), new PdfReal(y2));
            return oWidget;
        }

        private static PdfDictionary Stream(PdfDocument oDocument, string sContent)
        {
            PdfDictionary oStream = new PdfDictionary(oDocument);
            oStream.Elements.SetName("/Type", "/XObject");
            oStream.Elements.SetName("/Subtype", "/Form");
            oStream.Elements["/BBox"] = new PdfArray(oDocument, new PdfReal(0), new PdfReal(0), new PdfReal(14), new PdfReal(14));
            oStream.CreateStream(Encoding.ASCII.GetBytes(sContent));
            oDocument.Internals.AddObject(oStream);
            return oStream;
        }

        /// <summary>Clicks the page view of the control at a point of page space (points).</summary>
        private static void ClickPage(PdfFormViewerControl oControl, double x, double y, MouseButtons eButton)
        {
            PDFPageView oView = oControl.PageView;
            PdfPage oPage = ((PdfSharp.Pdf.PdfDocument)typeof(PDFDocument).GetProperty("Pdf", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(oControl.Document)).Pages[0];
            double dScale = oView.Zoom / 100.0 * 96.0 / 72.0;
            int iLeft = Math.Max(10, (oView.ClientSize.Width - (int)(oPage.MediaBox.Width * dScale)) / 2) + oView.AutoScrollPosition.X;
            int iTop = 10 + oView.AutoScrollPosition.Y;
            MouseEventArgs e = new MouseEventArgs(eButton, 1, iLeft + (int)(x * dScale), iTop + (int)((oPage.MediaBox.Height - y) * dScale), 0);
            foreach (string sHandler in new[] { "OnMouseDown", "OnMouseUp" })
                typeof(Control).GetMethod(sHandler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(oView, new object[] { e });
        }

        [Fact]
        public void AFieldFilledInTheViewIsSavedWithTheForm()
        {
            string sPath = MakeForm();
            string sSaved = sPath + ".saved.pdf";
            PdfFormViewerControl oControl = new PdfFormViewerControl();
            Form oHost = UiHost.Host(oControl, "PDF form", new Size(900, 700));
            try
            {
                oHost.Show();
                oControl.PdfStep = new PdfStep();
                oControl.SetTestRunning(false, true);
                oControl.Document.Load(sPath);
                oControl.RefreshHighlighting();
                UiHost.Pump(200);

                // A click on the check box checks it and marks the form changed; a click on the
                // text box opens an editor whose text goes into the field when editing ends.
                oControl.PageView.WorkMode = UserInteractiveWorkMode.None;
                ClickPage(oControl, 107, 657, MouseButtons.Left);
                Assert.True(oControl.NeedsSave);
                ClickPage(oControl, 150, 710, MouseButtons.Left);
                TextBox oEditor = Assert.IsType<TextBox>(Assert.Single(oControl.PageView.Controls.Cast<Control>()));
                oEditor.Text = "12.5";
                oControl.PageView.WorkMode = UserInteractiveWorkMode.PanAndScan;
                UiHost.Shot("pdf-form-filled");

                oControl.Document.Save(sSaved);
                PDFDocument oReopened = new PDFDocument();
                oReopened.Load(sSaved);
                Assert.Equal("12.5", oReopened.Form.Fields[0].Value);
                Assert.Equal("Yes", oReopened.Form.Fields[1].Value);

                // The form can be changed and saved again.
                ClickPage(oControl, 107, 657, MouseButtons.Left);
                oControl.Document.Save(sSaved);
                oReopened.Load(sSaved);
                Assert.Equal("Off", oReopened.Form.Fields[1].Value);
            }
            finally
            {
                oHost.Dispose();
                File.Delete(sPath);
                File.Delete(sSaved);
            }
        }
    
        [Fact]
        public void HighlightingColoursTheFieldsAndTurningItOffGivesBackTheirOwnColours()
        {
            string sPath = MakeForm();
            PdfFormViewerControl oControl = new PdfFormViewerControl();
            try
            {
                // The fields' own colours are kept when highlighting goes from off to on.
                oControl.HighlightFormFields = false;
                oControl.Document.Load(sPath);
                oControl.HighlightFormFields = true;
                Assert.Equal(Color.Turquoise.ToArgb(), oControl.Document.Form.Fields[0].Widgets[0].BackColor.ToGdiColor().ToArgb());

                oControl.HighlightFormFields = false;
                Assert.Equal(Color.Red.ToArgb(), oControl.Document.Form.Fields[0].Widgets[0].BackColor.ToGdiColor().ToArgb());
                // The check box had no background, and gets none back.
                Assert.Equal(0, oControl.Document.Form.Fields[1].Widgets[0].BackColor.ToGdiColor().A);
            }
            finally
            {
                oControl.Dispose();
                File.Delete(sPath);
            }
        }

        [Fact]
        public void AddedFieldsGetFreeNamesAndDataItemsAndALabelIsReadOnlyWithoutBorder()
        {
            string sPath = MakeForm();
            PdfFormViewerControl oControl = new PdfFormViewerControl();
            Form oHost = UiHost.Host(oControl, "PDF form", new Size(900, 700));
            Timer oTimer = new Timer { Interval = 100 };
            try
            {
                new TestDispatcher(null);
                oHost.Show();
                PdfStep oStep = new PdfStep();
                oStep.AddItem(new DataEntryItem { Label = "Volts", DataType = EDataEntryData.String });
                oStep.AddItem(new DataEntryItem { Label = "Ok", DataType = EDataEntryData.Checkbox });
                oControl.PdfStep = oStep;
                oControl.Document.Load(sPath);
                UiHost.Pump(200);

                // The property dialog each new field opens is accepted as it comes up; a label's
                // needs its text first.
                oTimer.Tick += delegate
                {
                    foreach (Form oForm in Application.OpenForms)
                    {
                        if (oForm is PdfLabelPropertiesForm)
                            ((TextBox)typeof(PdfLabelPropertiesForm).GetField("m_tbLabel", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(oForm)).Text = "Remarks";
                        if (oForm is IPdfWidgetPropertyDialog && oForm.Visible)
                        {
                            UiHost.Shot("pdf-field-properties");
                            ((Button)oForm.AcceptButton).PerformClick();
                            return;
                        }
                    }
                };
                oTimer.Start();
                foreach (string sButton in new[] { "tsbFieldLabel", "tsbFieldTextBox", "tsbFieldTextBox" })
                {
                    ((ToolStripButton)typeof(PdfFormViewerControl).GetField(sButton, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(oControl)).PerformClick();
                    ClickPage(oControl, 300, 500 - 40 * oStep.Items.Count, MouseButtons.Left);
                    Assert.Equal(UserInteractiveWorkMode.Edit, oControl.PageView.WorkMode);
                }

                Assert.Equal(new[] { "Volts", "Ok", "NewLabel_1", "NewTextBox_1", "NewTextBox_2" }, oStep.Items.Select(o => o.Label));
                Assert.Equal(new[] { "Volts", "Ok", "NewLabel_1", "NewTextBox_1", "NewTextBox_2" }, oControl.Document.Form.Fields.Select(o => o.Name));
                Assert.Equal(EDataEntryData.Label, oStep.Items[2].DataType);
                Assert.Equal(EDataEntryData.String, oStep.Items[3].DataType);
                PDFField oLabel = oControl.Document.Form.Fields[2];
                Assert.True(oLabel.ReadOnly);
                Assert.Equal(0, oLabel.Widgets[0].BorderWidth);
                Assert.Equal("Remarks", oLabel.Value);
                Assert.False(oControl.Document.Form.Fields[3].ReadOnly);
                Assert.True(oControl.NeedsSave);
            }
            finally
            {
                oTimer.Dispose();
                oHost.Dispose();
                File.Delete(sPath);
            }
        }
}
}
