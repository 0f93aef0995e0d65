/*
 * Declares a private delegate type inside the dialog form whose signature matches a standard
 * sender-and-event-arguments handler.
 */
using System;
using System.Windows.Forms;
using System.Security.Cryptography.X509Certificates;
using log4net;
using Obsaro;
using Obsaro.F6.Calibration;
using O2S.Components.PDFView4NET;
namespace Obsaro.F6.Calibration
{
    public partial class F6080CalibrationWizardDialog : Form
    {
        /// <summary>
        /// Being private and nested, this type is accessible only from within this dialog class.
        /// </summary>
        private delegate void PdfApp_FinishedDelegate(object oSender, EventArgs e);
    }
}
