using Obsaro.Infrastructure;
using CysaRo;
using System;
using System.Windows.Forms;

namespace Obsaro.F6.UI
{
    public partial class TestProgressAddInExtern : UserControl
    {
        #region Properties

        public EPassFail Status
        {
            // Throws if no item is selected, because a null SelectedValue cannot be unboxed to the
            // enum.
            get { return (EPassFail)cmbStatus.SelectedValue; }
            set { cmbStatus.SelectedValue = value; }
        }

        #endregion

        #region CTORs

        public TestProgressAddInExtern()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Only this constructor fills the status list; the parameterless one leaves it empty, so
        /// Status has nothing to read.
        /// </summary>
        public TestProgressAddInExtern( EventHandler evtClickHandler ) : this()
        {
            btnOK.Click += evtClickHandler;

            //Obsaro.IO.EPassFail is excluded as is meant to be used in test details progress
            CysaRo.CysaRo.Localizer.FillFromEnum( cmbStatus, typeof( EPassFail ),
                new object[] { EPassFail.Pass, EPassFail.Warning } );

            this.Cursor = Cursors.Default; //need to do this to remove any cursor previously set on externals such as hourglass
        }

        #endregion
    }
}
