/*
 * Builds a history outer panel that holds a single browser tab. At design time the inner tab area
 * is sized to 1034 by 734 pixels, and a maximum inner tab size of 1000 by 750 is set before
 * base.BuildUI runs.
 */
using System.Drawing;

namespace Obsaro.PSLib.UI {
  /// <summary>
  /// Represents the whole panel for the Pdf Step History test type.
  /// </summary>
  public class PdfStepHistoryPanel : TestDetailsOuterPanelBase {
    private System.ComponentModel.IContainer components;

    #region [ Constructors ]
    public PdfStepHistoryPanel() {
      InitializeComponent();
    }
    #endregion [ Constructors ]

    #region [ Methods ]
    /// <summary>
    /// Raised before any UI elements are loaded.
    /// </summary>
    protected override void BuildUI() {

      MaxInnerTabControlSize = new Size(1000, 750);
      base.BuildUI();
      HintText = LocalizedStrings.SR.Hint_GRTHistory;

      // Unlike the other details panels, this tab is added after base.BuildUI and HintText have
      // both run.
      AddInnerTabPanel(new StepHistoryBrowser(false), LocalizedStrings.SR.CommonTab_Browser, EResultsTabs.Tabulation);
    }

    protected override void Dispose(bool disposing) {
      if (disposing && components != null) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent() {
      ((System.ComponentModel.ISupportInitialize)(m_oHintPanel)).BeginInit();
      m_oInnerTabForm.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(m_oInnerTabControl)).BeginInit();
      SuspendLayout();
      m_oInnerTabForm.ClientSize = new Size(1034, 734);
      m_oInnerTabForm.Controls.SetChildIndex(m_oInnerTabControl, 0);
      m_oInnerTabControl.Size = new Size(1034, 734);
      Name = "DocumentStepHistoryPanel";
      ((System.ComponentModel.ISupportInitialize)(m_oHintPanel)).EndInit();
      m_oInnerTabForm.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(m_oInnerTabControl)).EndInit();
      ResumeLayout(false);
    }
    #endregion [ Methods ]
  }
}
