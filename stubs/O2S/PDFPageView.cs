// Stand-in for the O2S PDFView4NET page view: a scrolling control that draws the document's pages
// (one column, through PDFium) with their form field widgets (background, border, value, check
// mark, list items), lets the user fill fields (text box, list and combo overlays, check box and
// radio clicks), and in the design modes select, move, resize and add fields.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using O2S.Components.PDFView4NET.Annotations;
using O2S.Components.PDFView4NET.Forms;
using PdfSharp.Pdf;

namespace O2S.Components.PDFView4NET
{
    public class PDFPageView : Panel
    {
        private const int c_iMargin = 10;
        private const int c_iHandle = 6;

        private PDFDocument m_oDocument;
        private double m_dZoom = 100;
        private UserInteractiveWorkMode m_eWorkMode = UserInteractiveWorkMode.PanAndScan;
        private int m_iContentUpdates;

        private PDFFieldWidget m_oSelectedWidget;
        private PDFFieldWidget m_oEditedWidget;
        private Control m_oEditor;
        private Point m_oMouseDown;
        private Point m_oScrollAtMouseDown;
        private bool m_bMouseIsDown;
        private bool m_bResizing;
        private PdfRectangle m_oRectAtMouseDown;
        /// <summary>The drawn pages at the current scale, by page index; emptied when file or zoom change.</summary>
        private Dictionary<int, Bitmap> m_cPageImages = new Dictionary<int, Bitmap>();

        public PDFPageView()
        {
            DoubleBuffered = true;
            AllowFormFill = true;
            VerticalPageSpacing = 5;
        }

        public event EventHandler<EventArgs> WorkModeChanged;
        public event EventHandler<FieldContextMenuEventArgs> FieldContextMenu;
        public event EventHandler<BeforeFieldAddEventArgs> BeforeFieldAdd;
        public event EventHandler<AfterFieldAddEventArgs> AfterFieldAdd;
        public event EventHandler<FieldEditEventArgs> FieldBeginEdit;
        public event EventHandler<FieldEditEventArgs> FieldEndEdit;
        public event EventHandler<FieldClickEventArgs> FieldClick;
        public event EventHandler<AfterAnnotationResizeEventArgs> AfterAnnotationResize;

        #region Properties

        public PDFDocument Document
        {
            get { return m_oDocument; }
            set
            {
                EndFieldEdit();
                if (m_oDocument != null)
                {
                    m_oDocument.Loaded -= Document_Loaded;
                    m_oDocument.Changed -= Document_Changed;
                }
                m_oDocument = value;
                if (m_oDocument != null)
                {
                    m_oDocument.Loaded += Document_Loaded;
                    m_oDocument.Changed += Document_Changed;
                }
                m_oSelectedWidget = null;
                ClearPageImages();
                UpdateScrollSize();
            }
        }

        /// <summary>The zoom in percent; 100 shows a point as 1/72 inch on a 96 dpi screen.</summary>
        public double Zoom
        {
            get { return m_dZoom; }
            set
            {
                EndFieldEdit();
                m_dZoom = value;
                ClearPageImages();
                UpdateScrollSize();
            }
        }

        public UserInteractiveWorkMode WorkMode
        {
            get { return m_eWorkMode; }
            set
            {
                if (m_eWorkMode == value)
                    return;
                EndFieldEdit();
                m_eWorkMode = value;
                m_oSelectedWidget = null;
                Cursor = value == UserInteractiveWorkMode.PanAndScan ? Cursors.Hand :
                    value >= UserInteractiveWorkMode.AddTextBoxField ? Cursors.Cross : Cursors.Default;
                Invalidate();
                if (WorkModeChanged != null)
                    WorkModeChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>Whether the user may fill the fields (outside the design modes).</summary>
        public bool AllowFormFill { get; set; }

        public Point ScrollPosition
        {
            get { return new Point(-AutoScrollPosition.X, -AutoScrollPosition.Y); }
            set { AutoScrollPosition = value; }
        }

        public int VerticalPageSpacing { get; set; }

        /// <summary>
        /// Stored only: PageBounds always lays the pages out in one column, whatever this is set
        /// to.
        /// </summary>
        public PDFPageDisplayLayout PageDisplayLayout { get; set; }

        /// <summary>
        /// Stored only: setting it does not scroll to that page, and scrolling does not change it.
        /// </summary>
        public int PageNumber { get; set; }

        /// <summary>
        /// These settings, from here down to UseWinFormsControlsForFormFields, are only stored in
        /// this stub and never read, so they change nothing in its drawing or editing. For example,
        /// text and list fields are always filled through WinForms overlays, whatever
        /// UseWinFormsControlsForFormFields says.
        /// </summary>
        public double DefaultEllipseAnnotationBorderWidth { get; set; }

        public double DefaultInkAnnotationWidth { get; set; }

        public double DefaultRectangleAnnotationBorderWidth { get; set; }

        public bool DownscaleLargeImages { get; set; }

        public bool EnableRepeatedKeys { get; set; }

        public Color FormFieldHighlightColor { get; set; }

        public Color RequiredFormFieldHighlightColor { get; set; }

        public Color RenderingProgressColor { get; set; }

        public object SubstituteFonts { get; set; }

        public bool UseWinFormsControlsForFormFields { get; set; }

        #endregion

        /// <summary>Holds back repainting until the matching EndContentUpdate.</summary>
        public void BeginContentUpdate()
        {
            m_iContentUpdates++;
        }

        public void EndContentUpdate()
        {
            if (m_iContentUpdates > 0)
                m_iContentUpdates--;
            if (m_iContentUpdates == 0)
                Invalidate();
        }

        #region Layout

        private double Scale
        {
            get { return m_dZoom / 100.0 * 96.0 / 72.0; }
        }

        private int PageCount
        {
            get { return m_oDocument != null ? m_oDocument.Pdf.PageCount : 0; }
        }

        /// <summary>The page's sheet in client coordinates (scrolling included).</summary>
        private Rectangle PageBounds(int iPage)
        {
            int iTop = c_iMargin;
            int iWidth = 0;
            for (int i = 0; i < PageCount; i++)
            {
                PdfRectangle oBox = m_oDocument.Pdf.Pages[i].MediaBox;
                int iPageWidth = (int)(oBox.Width * Scale);
                int iPageHeight = (int)(oBox.Height * Scale);
                if (i == iPage)
                {
                    int iLeft = Math.Max(c_iMargin, (ClientSize.Width - iPageWidth) / 2);
                    return new Rectangle(iLeft + AutoScrollPosition.X, iTop + AutoScrollPosition.Y, iPageWidth, iPageHeight);
                }
                iTop += iPageHeight + VerticalPageSpacing;
                iWidth = Math.Max(iWidth, iPageWidth);
            }
            return Rectangle.Empty;
        }

        private void UpdateScrollSize()
        {
            int iHeight = c_iMargin, iWidth = 0;
            for (int i = 0; i < PageCount; i++)
            {
                PdfRectangle oBox = m_oDocument.Pdf.Pages[i].MediaBox;
                iHeight += (int)(oBox.Height * Scale) + VerticalPageSpacing;
                iWidth = Math.Max(iWidth, (int)(oBox.Width * Scale));
            }
            AutoScrollMinSize = new Size(iWidth + 2 * c_iMargin, iHeight + c_iMargin);
            Invalidate();
        }

        private int PageIndex(PdfPage oPage)
        {
            for (int i = 0; i < PageCount; i++)
            {
                if (m_oDocument.Pdf.Pages[i] == oPage)
                    return i;
            }
            return -1;
        }

        /// <summary>A rectangle in page space (points, origin bottom left) in client coordinates.</summary>
        private Rectangle ToClient(int iPage, PdfRectangle oRect)
        {
            Rectangle oPageBounds = PageBounds(iPage);
            PdfRectangle oBox = m_oDocument.Pdf.Pages[iPage].MediaBox;
            return new Rectangle(
                oPageBounds.Left + (int)((oRect.X1 - oBox.X1) * Scale),
                oPageBounds.Top + (int)((oBox.Y2 - oRect.Y2) * Scale),
                (int)(oRect.Width * Scale),
                (int)(oRect.Height * Scale));
        }

        private PointF ToPage(int iPage, Point oClient)
        {
            Rectangle oPageBounds = PageBounds(iPage);
            PdfRectangle oBox = m_oDocument.Pdf.Pages[iPage].MediaBox;
            return new PointF(
                (float)(oBox.X1 + (oClient.X - oPageBounds.Left) / Scale),
                (float)(oBox.Y2 - (oClient.Y - oPageBounds.Top) / Scale));
        }

        private int PageAt(Point oClient)
        {
            for (int i = 0; i < PageCount; i++)
            {
                if (PageBounds(i).Contains(oClient))
                    return i;
            }
            return -1;
        }

        /// <summary>The widgets with their pages and client rectangles, in drawing order.</summary>
        private List<KeyValuePair<PDFFieldWidget, Rectangle>> VisibleWidgets()
        {
            List<KeyValuePair<PDFFieldWidget, Rectangle>> cWidgets = new List<KeyValuePair<PDFFieldWidget, Rectangle>>();
            if (m_oDocument == null || m_oDocument.Form == null)
                return cWidgets;
            foreach (PDFField oField in m_oDocument.Form.Fields)
            {
                foreach (PDFFieldWidget oWidget in oField.Widgets)
                {
                    int iPage = PageIndex(oWidget.Page);
                    if (iPage >= 0)
                        cWidgets.Add(new KeyValuePair<PDFFieldWidget, Rectangle>(oWidget, ToClient(iPage, oWidget.Rectangle)));
                }
            }
            return cWidgets;
        }

        private PDFFieldWidget WidgetAt(Point oClient, out Rectangle oBounds)
        {
            List<KeyValuePair<PDFFieldWidget, Rectangle>> cWidgets = VisibleWidgets();
            for (int i = cWidgets.Count - 1; i >= 0; i--)
            {
                if (cWidgets[i].Value.Contains(oClient))
                {
                    oBounds = cWidgets[i].Value;
                    return cWidgets[i].Key;
                }
            }
            oBounds = Rectangle.Empty;
            return null;
        }

        #endregion

        #region Drawing

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (m_iContentUpdates > 0 || m_oDocument == null)
                return;
            System.Drawing.Graphics oGraphics = e.Graphics;
            oGraphics.Clear(SystemColors.AppWorkspace);
            for (int i = 0; i < PageCount; i++)
            {
                Rectangle oPage = PageBounds(i);
                oGraphics.FillRectangle(Brushes.White, oPage);
                if (m_oDocument.File != null && oPage.IntersectsWith(e.ClipRectangle))
                    oGraphics.DrawImageUnscaled(PageImage(i), oPage.Location);
                oGraphics.DrawRectangle(Pens.DimGray, oPage);
            }
            foreach (KeyValuePair<PDFFieldWidget, Rectangle> oEntry in VisibleWidgets())
                DrawWidget(oGraphics, oEntry.Key, oEntry.Value);
        }

        private void DrawWidget(System.Drawing.Graphics oGraphics, PDFFieldWidget oWidget, Rectangle oBounds)
        {
            Color oBack = oWidget.BackColor.ToGdiColor();
            if (oBack.A != 0)
            {
                using (SolidBrush oBrush = new SolidBrush(oBack))
                    oGraphics.FillRectangle(oBrush, oBounds);
            }
            Color oBorder = oWidget.BorderColor.ToGdiColor();
            float fBorderWidth = (float)(oWidget.BorderWidth * Scale);
            if (oBorder.A != 0 && fBorderWidth > 0)
            {
                using (Pen oPen = new Pen(oBorder, fBorderWidth))
                {
                    if (oWidget.BorderStyle == PDFBorderStyle.Dashed)
                        oPen.DashStyle = DashStyle.Dash;
                    if (oWidget.BorderStyle == PDFBorderStyle.Underline)
                        oGraphics.DrawLine(oPen, oBounds.Left, oBounds.Bottom - 1, oBounds.Right, oBounds.Bottom - 1);
                    else
                        oGraphics.DrawRectangle(oPen, oBounds.X, oBounds.Y, oBounds.Width - 1, oBounds.Height - 1);
                }
            }
            else if (m_eWorkMode == UserInteractiveWorkMode.Edit)
            {
                using (Pen oPen = new Pen(Color.Gray) { DashStyle = DashStyle.Dot })
                    oGraphics.DrawRectangle(oPen, oBounds.X, oBounds.Y, oBounds.Width - 1, oBounds.Height - 1);
            }

            if (oWidget != m_oEditedWidget)
                DrawValue(oGraphics, oWidget, oBounds);

            if (oWidget == m_oSelectedWidget)
            {
                using (Pen oPen = new Pen(Color.Blue) { DashStyle = DashStyle.Dash })
                    oGraphics.DrawRectangle(oPen, oBounds.X - 1, oBounds.Y - 1, oBounds.Width + 1, oBounds.Height + 1);
                oGraphics.FillRectangle(Brushes.Blue, oBounds.Right - c_iHandle / 2, oBounds.Bottom - c_iHandle / 2, c_iHandle, c_iHandle);
            }
        }

        private void DrawValue(System.Drawing.Graphics oGraphics, PDFFieldWidget oWidget, Rectangle oBounds)
        {
            PDFField oField = oWidget.Field;
            Color oTextColor = oWidget.TextColor.ToGdiColor();
            switch (oField.Type)
            {
                case PDFFieldType.CheckBox:
                case PDFFieldType.RadioButton:
                    string sOn = PDFField.OnStateName(oWidget.Dictionary);
                    if (sOn != null && oField.Value.ToString() == sOn)
                    {
                        Rectangle oMark = Rectangle.Inflate(oBounds, -Math.Max(2, oBounds.Width / 5), -Math.Max(2, oBounds.Height / 5));
                        using (Pen oPen = new Pen(oTextColor, Math.Max(1.5f, oBounds.Height / 10f)))
                        {
                            if (oField.Type == PDFFieldType.RadioButton)
                            {
                                using (SolidBrush oBrush = new SolidBrush(oTextColor))
                                    oGraphics.FillEllipse(oBrush, oMark);
                            }
                            else
                            {
                                oGraphics.DrawLine(oPen, oMark.Left, oMark.Top, oMark.Right, oMark.Bottom);
                                oGraphics.DrawLine(oPen, oMark.Left, oMark.Bottom, oMark.Right, oMark.Top);
                            }
                        }
                    }
                    break;
                case PDFFieldType.ListBox:
                    using (Font oFont = GdiFont(oWidget, oBounds))
                    {
                        int iTop = oBounds.Top + 1;
                        foreach (PDFListItem oItem in ((PDFListField)oField).Items)
                        {
                            Rectangle oLine = new Rectangle(oBounds.Left + 1, iTop, oBounds.Width - 2, oFont.Height);
                            if (oLine.Bottom > oBounds.Bottom)
                                break;
                            bool bSelected = ItemValue(oItem) == oField.Value.ToString() && oField.Value.ToString().Length > 0;
                            if (bSelected)
                                oGraphics.FillRectangle(SystemBrushes.Highlight, oLine);
                            TextRenderer.DrawText(oGraphics, oItem.Name, oFont, oLine, bSelected ? SystemColors.HighlightText : oTextColor,
                                TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
                            iTop += oFont.Height;
                        }
                    }
                    break;
                case PDFFieldType.DropDownList:
                case PDFFieldType.TextBox:
                    string sText = oField.Value.ToString();
                    TextFormatFlags eFlags = TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis;
                    Rectangle oTextBounds = Rectangle.Inflate(oBounds, -2, 0);
                    if (oField.Type == PDFFieldType.DropDownList)
                    {
                        sText = ItemName((PDFListField)oField, sText);
                        int iArrow = Math.Min(oBounds.Height, 16);
                        Rectangle oArrow = new Rectangle(oBounds.Right - iArrow - 1, oBounds.Top + 1, iArrow, oBounds.Height - 2);
                        ControlPaint.DrawComboButton(oGraphics, oArrow, ButtonState.Flat);
                        oTextBounds.Width -= iArrow;
                    }
                    else
                    {
                        PDFFieldTextAlign eAlign = ((PDFTextBoxWidget)oWidget).Align;
                        eFlags |= eAlign == PDFFieldTextAlign.Center ? TextFormatFlags.HorizontalCenter :
                            eAlign == PDFFieldTextAlign.Right ? TextFormatFlags.Right : TextFormatFlags.Left;
                    }
                    using (Font oFont = GdiFont(oWidget, oBounds))
                        TextRenderer.DrawText(oGraphics, sText, oFont, oTextBounds, oTextColor, eFlags);
                    break;
            }
        }

        /// <summary>The widget's font at the view's scale; size 0 (auto) fits the widget's height.</summary>
        private Font GdiFont(PDFFieldWidget oWidget, Rectangle oBounds)
        {
            Graphics.Fonts.PDFFontBase oPdfFont = oWidget.Font;
            Graphics.Fonts.PDFFont oStandard = oPdfFont as Graphics.Fonts.PDFFont;
            string sFamily = "Arial";
            if (oStandard != null && oStandard.Face == Graphics.Fonts.PDFFontFace.CourierNew)
                sFamily = "Courier New";
            else if (oStandard != null && oStandard.Face == Graphics.Fonts.PDFFontFace.TimesRoman)
                sFamily = "Times New Roman";
            FontStyle eStyle = (oPdfFont.Bold ? FontStyle.Bold : FontStyle.Regular) | (oPdfFont.Italic ? FontStyle.Italic : FontStyle.Regular);
            float fPixels = oPdfFont.Size > 0 ? (float)(oPdfFont.Size * Scale) : Math.Min(oBounds.Height * 0.7f, (float)(12 * Scale));
            return new Font(sFamily, Math.Max(fPixels, 4f), eStyle, GraphicsUnit.Pixel);
        }

        private static string ItemValue(PDFListItem oItem)
        {
            return string.IsNullOrEmpty(oItem.Value) ? oItem.Name : oItem.Value;
        }

        private static string ItemName(PDFListField oField, string sValue)
        {
            foreach (PDFListItem oItem in oField.Items)
            {
                if (ItemValue(oItem) == sValue)
                    return oItem.Name;
            }
            return sValue;
        }

        #endregion

        #region Mouse

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Focus();
            if (m_oDocument == null)
                return;
            Rectangle oBounds;
            PDFFieldWidget oWidget = WidgetAt(e.Location, out oBounds);
            m_oMouseDown = e.Location;
            m_oScrollAtMouseDown = ScrollPosition;
            m_bMouseIsDown = e.Button == MouseButtons.Left;

            if (m_eWorkMode == UserInteractiveWorkMode.Edit)
            {
                m_oSelectedWidget = oWidget;
                Invalidate();
                if (oWidget == null)
                    return;
                m_oRectAtMouseDown = oWidget.Rectangle;
                m_bResizing = new Rectangle(oBounds.Right - c_iHandle, oBounds.Bottom - c_iHandle, 2 * c_iHandle, 2 * c_iHandle).Contains(e.Location);
                if (e.Button == MouseButtons.Right && FieldContextMenu != null)
                    FieldContextMenu(this, new FieldContextMenuEventArgs(oWidget, e.Location));
                return;
            }

            if (m_eWorkMode >= UserInteractiveWorkMode.AddTextBoxField || e.Button != MouseButtons.Left)
                return;
            if (oWidget != null && AllowFormFill && !oWidget.Field.ReadOnly)
            {
                m_bMouseIsDown = false;
                FillField(oWidget, oBounds);
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (!m_bMouseIsDown)
                return;
            int iDx = e.X - m_oMouseDown.X, iDy = e.Y - m_oMouseDown.Y;
            if (m_eWorkMode == UserInteractiveWorkMode.Edit && m_oSelectedWidget != null)
            {
                double dDx = iDx / Scale, dDy = iDy / Scale;
                PdfRectangle oRect = m_oRectAtMouseDown;
                if (m_bResizing)
                    m_oSelectedWidget.Rectangle = new PdfRectangle(new PdfSharp.Drawing.XRect(oRect.X1, Math.Min(oRect.Y2 - 4, oRect.Y1 - dDy),
                        Math.Max(4, oRect.Width + dDx), Math.Max(4, oRect.Height + dDy)));
                else
                    m_oSelectedWidget.Rectangle = new PdfRectangle(new PdfSharp.Drawing.XRect(oRect.X1 + dDx, oRect.Y1 - dDy, oRect.Width, oRect.Height));
                Invalidate();
            }
            else if (m_eWorkMode == UserInteractiveWorkMode.PanAndScan)
            {
                ScrollPosition = new Point(m_oScrollAtMouseDown.X - iDx, m_oScrollAtMouseDown.Y - iDy);
                Invalidate();
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (!m_bMouseIsDown)
                return;
            m_bMouseIsDown = false;
            if (m_eWorkMode == UserInteractiveWorkMode.Edit && m_oSelectedWidget != null && m_bResizing && e.Location != m_oMouseDown)
            {
                if (AfterAnnotationResize != null)
                    AfterAnnotationResize(this, new AfterAnnotationResizeEventArgs());
            }
            else if (m_eWorkMode >= UserInteractiveWorkMode.AddTextBoxField)
            {
                AddField(e.Location);
            }
        }

        /// <summary>
        /// Adds a field of the work mode's kind where the mouse was dragged, or of a default size
        /// where it was clicked.
        /// </summary>
        private void AddField(Point oMouseUp)
        {
            int iPage = PageAt(m_oMouseDown);
            if (iPage < 0)
                return;
            PointF oStart = ToPage(iPage, m_oMouseDown);
            PointF oEnd = ToPage(iPage, oMouseUp);
            PDFFieldType eType = m_eWorkMode == UserInteractiveWorkMode.AddCheckBoxField ? PDFFieldType.CheckBox :
                m_eWorkMode == UserInteractiveWorkMode.AddListBoxField ? PDFFieldType.ListBox :
                m_eWorkMode == UserInteractiveWorkMode.AddDropDownListField ? PDFFieldType.DropDownList : PDFFieldType.TextBox;
            double dWidth = Math.Abs(oEnd.X - oStart.X), dHeight = Math.Abs(oEnd.Y - oStart.Y);
            if (dWidth < 5 || dHeight < 5)
            {
                dWidth = eType == PDFFieldType.CheckBox ? 14 : 150;
                dHeight = eType == PDFFieldType.CheckBox ? 14 : eType == PDFFieldType.ListBox ? 60 : 20;
                oEnd = new PointF((float)(oStart.X + dWidth), (float)(oStart.Y - dHeight));
            }
            if (BeforeFieldAdd != null)
                BeforeFieldAdd(this, new BeforeFieldAddEventArgs());
            PDFField oField = m_oDocument.AddField(eType, iPage, new PdfRectangle(new PdfSharp.Drawing.XRect(
                Math.Min(oStart.X, oEnd.X), Math.Min(oStart.Y, oEnd.Y), dWidth, dHeight)));
            Invalidate();
            if (AfterFieldAdd != null)
                AfterFieldAdd(this, new AfterFieldAddEventArgs(oField));
        }

        #endregion

        #region Filling

        private void FillField(PDFFieldWidget oWidget, Rectangle oBounds)
        {
            EndFieldEdit();
            PDFField oField = oWidget.Field;
            switch (oField.Type)
            {
                case PDFFieldType.CheckBox:
                    string sOn = PDFField.OnStateName(oWidget.Dictionary) ?? "Yes";
                    oField.Value = oField.Value.ToString() == sOn ? "Off" : sOn;
                    break;
                case PDFFieldType.RadioButton:
                    string sButton = PDFField.OnStateName(oWidget.Dictionary);
                    if (sButton != null)
                        ((PDFRadioButtonListField)oField).SelectedValue = sButton;
                    break;
                case PDFFieldType.TextBox:
                    TextBox oTextBox = new TextBox();
                    oTextBox.Text = oField.Value.ToString();
                    oTextBox.KeyDown += Editor_KeyDown;
                    BeginFieldEdit(oWidget, oTextBox, oBounds);
                    break;
                case PDFFieldType.ListBox:
                case PDFFieldType.DropDownList:
                    ListControl oList;
                    if (oField.Type == PDFFieldType.ListBox)
                        oList = new ListBox { IntegralHeight = false };
                    else
                        oList = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
                    foreach (PDFListItem oItem in ((PDFListField)oField).Items)
                    {
                        int iIndex = oList is ListBox ? ((ListBox)oList).Items.Add(oItem.Name) : ((ComboBox)oList).Items.Add(oItem.Name);
                        if (ItemValue(oItem) == oField.Value.ToString())
                            oList.SelectedIndex = iIndex;
                    }
                    oList.KeyDown += Editor_KeyDown;
                    if (oList is ComboBox)
                        ((ComboBox)oList).SelectionChangeCommitted += delegate { EndFieldEdit(); };
                    else
                        oList.Click += delegate { EndFieldEdit(); };
                    BeginFieldEdit(oWidget, oList, oBounds);
                    break;
            }
            if (FieldClick != null)
                FieldClick(this, new FieldClickEventArgs(oField));
            Invalidate();
        }

        private void BeginFieldEdit(PDFFieldWidget oWidget, Control oEditor, Rectangle oBounds)
        {
            m_oEditedWidget = oWidget;
            m_oEditor = oEditor;
            if (FieldBeginEdit != null)
                FieldBeginEdit(this, new FieldEditEventArgs(oWidget.Field));
            oEditor.Bounds = oBounds;
            oEditor.Font = GdiFont(oWidget, oBounds);
            oEditor.Leave += delegate { EndFieldEdit(); };
            Controls.Add(oEditor);
            oEditor.Focus();
        }

        private void Editor_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Escape)
            {
                if (e.KeyCode == Keys.Escape)
                    m_oEditor.Tag = "cancel";
                e.Handled = true;
                EndFieldEdit();
            }
        }

        /// <summary>Writes the overlay's value into the field and takes the overlay away.</summary>
        private void EndFieldEdit()
        {
            if (m_oEditor == null)
                return;
            Control oEditor = m_oEditor;
            PDFFieldWidget oWidget = m_oEditedWidget;
            m_oEditor = null;
            m_oEditedWidget = null;
            if (oEditor.Tag == null)
            {
                if (oEditor is TextBox)
                    oWidget.Field.Value = oEditor.Text;
                else if (((ListControl)oEditor).SelectedIndex >= 0)
                    oWidget.Field.Value = ItemValue(((PDFListField)oWidget.Field).Items[((ListControl)oEditor).SelectedIndex]);
            }
            Controls.Remove(oEditor);
            oEditor.Dispose();
            Invalidate();
            if (FieldEndEdit != null)
                FieldEndEdit(this, new FieldEditEventArgs(oWidget.Field));
        }

        #endregion

        private Bitmap PageImage(int iPage)
        {
            Bitmap oImage;
            if (!m_cPageImages.TryGetValue(iPage, out oImage))
            {
                // The page image comes from File, the bytes last loaded or saved, and not from the
                // document as it stands. It is cached and kept until a load, a zoom change or a
                // new Document clears the cache, so changes made since then do not reach it. Field
                // widgets are drawn over it separately from the live form.
                oImage = PageRenderer.Render(m_oDocument.File, iPage, Scale);
                m_cPageImages[iPage] = oImage;
            }
            return oImage;
        }

        private void ClearPageImages()
        {
            foreach (Bitmap oImage in m_cPageImages.Values)
                oImage.Dispose();
            m_cPageImages.Clear();
        }

        private void Document_Loaded(object sender, EventArgs e)
        {
            ClearPageImages();
            Document_Changed(sender, e);
        }

        private void Document_Changed(object sender, EventArgs e)
        {
            if (sender == m_oDocument && m_oEditor == null)
                UpdateScrollSize();
        }

        protected override void OnResize(EventArgs eventargs)
        {
            base.OnResize(eventargs);
            Invalidate();
        }
    }
}
