namespace Obsaro.Reporting.Services
{
    using System;
    using System.Runtime.CompilerServices;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.IO;
    using CysaRo.LocalizedStrings;
    using Syncfusion.Windows.Forms;
    using Syncfusion.Windows.Forms.PdfViewer;
    using Syncfusion.Windows.PdfViewer;

    public class PdfReportPreviewDialog : System.Windows.Forms.Form
    {
        System.ComponentModel.IContainer components = null;
        private Syncfusion.Windows.Forms.PdfViewer.PdfViewerControl pdfViewerControl;
        private Panel panel1;

        public PdfReportPreviewDialog(String sTitle)
            : base()
        {
            InitializeComponent();

            InitializeLiterals(sTitle);

            pdfViewerControl.IsBookmarkEnabled = false;
            pdfViewerControl.ToolbarSettings.OpenButton.IsVisible = false;
            AutoScaleMode = AutoScaleMode.None;
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            this.BringToFront();
        }

        private void InitializeLiterals(String sTitle)
        {
            Text = SR.Reports_PreviewTitle(sTitle);
        }

        internal void Preview(Stream oPdfStream)
        {
            pdfViewerControl.Load(oPdfStream);
        }

        // Overrides
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        // Component Designer generated code
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PdfReportPreviewDialog));
            this.pdfViewerControl = new Syncfusion.Windows.Forms.PdfViewer.PdfViewerControl();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            this.pdfViewerControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pdfViewerControl.EnableNotificationBar = false;
            this.pdfViewerControl.IsBookmarkEnabled = true;
            this.pdfViewerControl.Location = new System.Drawing.Point(0, 0);
            this.pdfViewerControl.Name = "pdfViewerControl";
            this.pdfViewerControl.PageBorderThickness = 1;
            Syncfusion.Windows.PdfViewer.PdfViewerPrinterSettings pdfViewerPrinterSettings1 = new Syncfusion.Windows.PdfViewer.PdfViewerPrinterSettings();
            pdfViewerPrinterSettings1.PrintLocation = ((System.Drawing.PointF)(resources.GetObject("pdfViewerPrinterSettings1.PrintLocation")));
            this.pdfViewerControl.PrinterSettings = pdfViewerPrinterSettings1;
            this.pdfViewerControl.ScrollDisplacementValue = 0;
            this.pdfViewerControl.ShowHorizontalScrollBar = true;
            this.pdfViewerControl.ShowToolBar = true;
            this.pdfViewerControl.ShowVerticalScrollBar = true;
            this.pdfViewerControl.Size = new System.Drawing.Size(903, 946);
            this.pdfViewerControl.TabIndex = 1;
            this.pdfViewerControl.Text = "pdfViewerControl1";
            this.pdfViewerControl.ZoomMode = Syncfusion.Windows.Forms.PdfViewer.ZoomMode.Default;
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.Controls.Add(this.pdfViewerControl);
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(903, 946);
            this.panel1.TabIndex = 2;
            // 
            // PdfReportPreviewDialog
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(227)))), ((int)(((byte)(239)))));
            this.ClientSize = new System.Drawing.Size(903, 845);
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.FromArgb(0, 0, 192);
            this.KeyPreview = true;
            this.Name = "PdfReportPreviewDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "<$Title>";
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
