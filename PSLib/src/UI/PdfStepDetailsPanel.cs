using System;

namespace Obsaro.PSLib.UI {
  /// <summary>
  /// Represents the whole panel for the PDF step test type.
  /// </summary>
  public class PdfStepDetailsPanel : TestDetailsOuterPanelBase {
    private System.ComponentModel.IContainer components;

    #region [ Constructors ]
    public PdfStepDetailsPanel() {
      InitializeComponent();
    }
    #endregion [ Constructors ]

    #region [ Methods ]
    /// <summary>
    /// Raised before any UI elements are loaded.
    /// </summary>
    protected override void BuildUI() {

      // The PDF viewer is registered under the overview key, so selecting the overview opens the
      // form.
      AddInnerTabPanel(new PdfStepFormViewerPanel(), LocalizedStrings.SR.CommonTab_Pdf, ECommonInnerTabs.Overview);
      AddInnerTabPanel(new PdfStepTabularDataPanel(), LocalizedStrings.SR.PdfForm_Field, EDataEntryTabs.TabularData);

      base.BuildUI();
      // This test type shows no hint, so an empty string is set after the base build.
      HintText = String.Empty;
    }

    protected override void Dispose(bool disposing) {
      if (disposing && components != null) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent() {
      components = new System.ComponentModel.Container();
    }
    #endregion [ Methods ]
  }
}
