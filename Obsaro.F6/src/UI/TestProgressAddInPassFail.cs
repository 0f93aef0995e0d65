using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Obsaro.Infrastructure;
using Obsaro.UI.Shared;

namespace Obsaro.F6.UI
{
    /// <summary>
    /// The progress add-in of a pass/fail step: the operator picks Pass or Fail and confirms it
    /// with OK, whose click the given handler gets.
    /// </summary>
    public class TestProgressAddInPassFail : UserControl
    {
        private ComboBox cmbStatus;
        private HintPanelButton btnOK;

        public TestProgressAddInPassFail(EventHandler evtClickHandler)
        {
            cmbStatus = new ComboBox();
            cmbStatus.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbStatus.SetBounds(8, 10, 186, 24);
            btnOK = new HintPanelButton(CysaRo.LocalizedStrings.SR.BtnOK, evtClickHandler);
            btnOK.SetBounds(56, 50, 86, 28);
            Controls.Add(cmbStatus);
            Controls.Add(btnOK);
            Size = new Size(202, 90);

            // Only the two verdicts are offered.
            object[] aoOthers = Enum.GetValues(typeof(EPassFail)).Cast<object>()
                .Where(o => (EPassFail)o != EPassFail.Pass && (EPassFail)o != EPassFail.Fail).ToArray();
            CysaRo.CysaRo.Localizer.FillFromEnum(cmbStatus, typeof(EPassFail), aoOthers);

            this.Cursor = Cursors.Default;
        }

        /// <summary>The verdict picked.</summary>
        public EPassFail Status
        {
            get { return (EPassFail)cmbStatus.SelectedValue; }
        }
    }
}
