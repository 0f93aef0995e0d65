using System.Windows.Forms;
using Obsaro.F6.UI;
using Obsaro.Util;

namespace Obsaro.PSLib.UI.psm
{
    public class TransmissionOuterHistoryPanel : TransPlaybackHistoryPanel
    {
        #region Member Variables

        private System.ComponentModel.IContainer components;

        #endregion

        #region Startup / Shutdown

        public TransmissionOuterHistoryPanel()
        {
        }

        #endregion

        #region Overrides

        #endregion

        #region Component Designer Code

        #region Method Declarations
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }



        #endregion

        #endregion

        #endregion
    }
}
