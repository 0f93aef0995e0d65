using System;
using System.Windows.Forms;
using O2S.Components.PDFView4NET;
using Obsaro.F6.Model;
using Obsaro.Pdf.UI;
using Obsaro.PSLib.Util;

namespace Obsaro.PSLib.UI
{
	/// <summary>
	/// The form of a PDF step in the PDF form viewer: a template opened there is attached to the
	/// step and its fields become the step's data items; outside a run its fields are designed,
	/// while the step runs they are filled in.
	/// </summary>
	public class PdfStepFormViewerPanel : PSLeafPanelBase
	{
		private PdfFormViewerControl ctrlPdfFormViewer;
		private PdfStep m_oShownStep;

		public PdfStepFormViewerPanel()
		{
			this.ctrlPdfFormViewer = new PdfFormViewerControl();
			this.ctrlPdfFormViewer.Dock = DockStyle.Fill;
			this.ctrlPdfFormViewer.FileOpening += new PdfFileOpeningEventHandler(ctrlPdfFormViewer_FileOpening);
			this.Controls.Add(this.ctrlPdfFormViewer);
			this.Dock = DockStyle.Fill;
		}

		private PdfStep PdfStep
		{
			get { return m_oTest as PdfStep; }
		}

		protected override void ResyncToModel()
		{
			m_oTest = PSDispatcher.Test;
			PdfStep oStep = PdfStep;
			ctrlPdfFormViewer.PdfStep = oStep;
			if (oStep == null)
				return;

			if (oStep != m_oShownStep)
			{
				// The step left keeps the changes made to its form.
				SaveDesignChanges();
				m_oShownStep = oStep;
				if (oStep.AttachedFile != null)
				{
					PDFHelper.LoadPDFDocument(oStep, ctrlPdfFormViewer);
					PDFHelper.SetItems(oStep);
				}
				else
				{
					ctrlPdfFormViewer.Document = new PDFDocument();
					oStep.Document = ctrlPdfFormViewer.Document;
				}
				ctrlPdfFormViewer.NeedsSave = false;
			}
			ShowRunState();
		}

		public override void HandleTestProgressChanged(object oStatus)
		{
			base.HandleTestProgressChanged(oStatus);
			if (InvokeRequired)
				BeginInvoke(new MethodInvoker(ShowRunState));
			else
				ShowRunState();
		}

		public override void OnDeactivated()
		{
			SaveDesignChanges();
			base.OnDeactivated();
		}

		/// <summary>
		/// Fields are filled while the step runs and designed while nothing runs.
		/// </summary>
		private void ShowRunState()
		{
			if (PdfStep != null)
				ctrlPdfFormViewer.SetTestRunning(PdfStep.TestRunning, !PSDispatcher.IsTestRunning);
		}

		/// <summary>
		/// A form whose fields were designed goes back into the step's attached template.
		/// </summary>
		private void SaveDesignChanges()
		{
			if (m_oShownStep == null || !ctrlPdfFormViewer.NeedsSave || m_oShownStep.TestRunning || m_oShownStep.AttachedFile == null)
				return;
			m_oShownStep.UpdateAttachedDocument(ctrlPdfFormViewer.Document);
			ctrlPdfFormViewer.NeedsSave = false;
			NotifyModelChanged();
		}

		/// <summary>
		/// The file chosen becomes the step's template; the step's items are made anew from its
		/// fields.
		/// </summary>
		private void ctrlPdfFormViewer_FileOpening(object oSender, PdfOpeningCancelEventArgs e)
		{
			PdfStep oStep = PdfStep;
			if (oStep == null)
			{
				e.Cancel = true;
				return;
			}
			oStep.AttachFile(e.FileName);
			oStep.Items.Clear();
			PDFHelper.LoadPDFDocument(oStep, ctrlPdfFormViewer);
			PDFHelper.SetItems(oStep);
			ctrlPdfFormViewer.NeedsSave = false;
			NotifyModelChanged();
		}
	}
}
