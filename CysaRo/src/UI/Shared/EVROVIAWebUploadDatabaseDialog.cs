/*
 * Lets the user pick an upload database from a tree that drops down under a combo box, and writes
 * the pick to the shared helper as SelectedUploadDB. The tree is filled through the helper only
 * when it reports a connection, and the combo, OK button and repeat checkbox are enabled only in
 * that state. The helper's selections are saved each time the form is activated and restored on
 * Cancel, so picks made while the form is open are undone. IsReuseSameDB then tells the caller
 * whether to apply the choice to the rest of a group.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Obsaro.Preferences;
using Obsaro.IO;

namespace Obsaro.UI.Shared
{
  public partial class EVROVIAWebUploadDatabaseDialog : Form
  {
    private bool m_bShowRepeatOption;
    private CheckBox chkRepeat;
    private HintPanelButton btnOK;
    private Label lblDatabase;
    private HintPanelButton btnCancel;
    private Syncfusion.Windows.Forms.Tools.TreeViewAdv treeDatabases;
    private Syncfusion.Windows.Forms.Tools.ComboDropDown cmbDatabases;
    private EVROVIAWebHelper m_oHelper;
    private Obsaro.Preferences.SessionPreferences m_oPreferences;
    private Label lblLoggedIn;
    private Syncfusion.Windows.Forms.BannerTextProvider bannerTextProvider1;
    private Button btnDatabase;

    public bool IsReuseSameDB
    {
      get
      {
        // True when the shown repeat box is enabled and ticked, or when the helper has an upload
        // database list with fewer than two entries; for example, with no repeat option and one
        // database it is still true.
        return ((m_bShowRepeatOption && chkRepeat.Enabled && chkRepeat.Checked) || (( m_oHelper.UploadDbInfos != null )&&( m_oHelper.HasUploadDB ) && ( m_oHelper.UploadDbInfos.Length < 2 )));
      }
    }

    public EVROVIAWebUploadDatabaseDialog(EVROVIAWebHelper oHelper, SessionPreferences oPreferences)
        : this(oHelper, oPreferences, false)
    {
    }

    public EVROVIAWebUploadDatabaseDialog(EVROVIAWebHelper oHelper, SessionPreferences oPreferences, bool bShowRepeatOption)
    {
      InitializeComponent();
      InitializeLiterals();

      m_oHelper = oHelper;
      m_oPreferences = oPreferences;
      m_bShowRepeatOption = bShowRepeatOption;

      EnableSelectors();

      btnOK.Click += new EventHandler(btnOK_Click);
      btnCancel.Click += new EventHandler(btnCancel_Click);
      btnDatabase.Click += new EventHandler(btnDatabase_Click);

      treeDatabases.AfterSelect += new EventHandler(treeDatabases_AfterSelect);

      if (m_oHelper.IsConnected)
      {
        m_oHelper.FillDatabaseTree(treeDatabases, false);
        btnOK.Focus();
      }
      else
      {
        btnDatabase.Focus();
      }
      // Runs again after the tree is filled so the enabled and visible states reflect the helper
      // at that point.
      EnableSelectors();
    }

    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);
      btnDatabase.Image = (Image)new Bitmap(this.GetType().Assembly.GetManifestResourceStream("CysaRo.Images.Database.gif"));
    }

    protected override void OnActivated(EventArgs e)
    {
      base.OnActivated(e);
      m_oHelper.SaveSelections();
    }

    private void btnCancel_Click(object sender, EventArgs e)
    {
      m_oHelper.RestoreSelections();
    }

    private void btnOK_Click(object sender, EventArgs e)
    {
      // The selected node's Tag is stored again here so the result matches the tree even without
      // an AfterSelect; with no node selected, the earlier SelectedUploadDB is kept.
      DialogResult = DialogResult.OK;
      if (treeDatabases.SelectedNode != null)
        m_oHelper.SelectedUploadDB = treeDatabases.SelectedNode.Tag;
      this.Hide();
    }

    private void btnDatabase_Click(object sender, EventArgs e)
    {
      MessageBox.Show("tbd - login again to change username");
    }

    private void treeDatabases_AfterSelect(object sender, System.EventArgs e)
    {
      if (treeDatabases.SelectedNode != null)
      {
        cmbDatabases.PopupContainer.HidePopup(Syncfusion.Windows.Forms.PopupCloseType.Done);
        cmbDatabases.Text = treeDatabases.SelectedNode.Text;
        m_oHelper.SelectedUploadDB = treeDatabases.SelectedNode.Tag;
        btnOK.Focus();
      }
    }

    private void EnableSelectors()
    {
      bool bConnectedToWeb = m_oHelper.IsConnected;

      cmbDatabases.Enabled = chkRepeat.Enabled = btnOK.Enabled = bConnectedToWeb;
      // Shown only when there is more than one database to choose from; with one, IsReuseSameDB is
      // already true through its second branch.
      chkRepeat.Visible = (m_bShowRepeatOption && chkRepeat.Enabled && m_oHelper.HasUploadDB && m_oHelper.UploadDbInfos.Length > 1);
    }

    private void InitializeLiterals()
    {
      btnOK.Text = CysaRo.LocalizedStrings.SR.BtnOK;
      btnCancel.Text = CysaRo.LocalizedStrings.SR.BtnCancel;
      chkRepeat.Text = CysaRo.LocalizedStrings.SR.EvroviaWebUploadDB_UseSame;
    }
  }
}
