/*
 * Lists upload outcomes per file in two non-selectable list boxes, with successes above failures.
 * Each add call puts the file name on one row and each message on its own tab-indented row with
 * newlines removed, so ("a.dat", ["done\n"]) gives "a.dat" then "\tdone".
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;

namespace Obsaro.UI.Shared
{
  public partial class EVROVIAWebUploadResultsDlg : Form
  {
    #region Constructors
    public EVROVIAWebUploadResultsDlg()
    {
      InitializeComponent();
      InitializeLiterals();
    }
    #endregion

    public void AddSuccess(string fileName, List<string> cMsgs)
    {
      lbSuccess.Items.Add(fileName);
      foreach (string sMsg in cMsgs)
        lbSuccess.Items.Add("\t" + sMsg.Replace("\n", String.Empty));
    }

    public void AddFailure(string fileName, List<string> cMsgs)
    {
      lbFailure.Items.Add(fileName);
      foreach (string sMsg in cMsgs)
        lbFailure.Items.Add("\t" + sMsg.Replace("\n", String.Empty));
    }

    #region Private Methods
    private void InitializeLiterals()
    {      
      this.Text = CysaRo.LocalizedStrings.SR.EVROVIAWebUploadResultsDlg_Title;
      this.lblSuccesses.Text = CysaRo.LocalizedStrings.SR.EVROVIAWebUploadResultsDlg_Successes;
      this.lblFailures.Text = CysaRo.LocalizedStrings.SR.EVROVIAWebUploadResultsDlg_Failures;
      this.btnOK.Text = CysaRo.LocalizedStrings.SR.BtnOK;
    }
    #endregion
  }
}
