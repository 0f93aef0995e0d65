using System;
using System.Windows.Forms;
using Obsaro.UI.Shared;
using Syncfusion.Windows.Forms.Tools;
using System.Media;

namespace Obsaro.F6.UI
{
    public partial class TestProgressAddInCP : UserControl, IKeyDownHandler
    {
        /// <summary>
        /// Default constructor, shouldn't be invoked directly
        /// </summary>
        public TestProgressAddInCP()
        {
            // The designer builds every child control here; the other constructor chains to this
            // one so the controls exist first.
            InitializeComponent();
        }

        /// <summary>
        /// Initialize a new instance of the test progress add-in control
        /// </summary>
        public TestProgressAddInCP(EventHandler evtClickHandler)
            : this()
        {
            // The panel's buttons report their clicks to the host's handler, the sender telling
            // which button it was.
            btnSystemOut.Click += evtClickHandler;
            btnPulse.Click += evtClickHandler;
            btnStopAll.Click += evtClickHandler;

            // Runs after the default constructor, so the cursor applies to a fully built panel.
            this.Cursor = Cursors.Default;
        }
        public void HandleKeyDown(KeyEventArgs e)
        {
     
        }
    }
}
