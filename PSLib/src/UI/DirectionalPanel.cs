/*
 * Builds a test details outer panel out of eight inner tabs, with the hint taken from the
 * directional hint string. The constructor only sets layout scaling and the control name. The tabs
 * are created when the overridden BuildUI runs: it registers each inner panel, lets the base class
 * finish building, and then sets the hint text. Dispose releases the components container, if one
 * exists, before handing off to the base class.
 */
using System.Windows.Forms;

using Obsaro.F6.UI;
using Obsaro.Util;

namespace Obsaro.PSLib.UI {
  public class DirectionalPanel : TestDetailsOuterPanelBase {
    private System.ComponentModel.IContainer components;

    #region [ Constructors ]
    public DirectionalPanel() {
      InitializeComponent();
    }
    #endregion [ Constructors ]

    #region [ Methods ]
    /// <summary>
    /// Load all inner panels.
    /// </summary>
    protected override void BuildUI() {
      // The sources panel is created in the locked test context, with its three remaining
      // arguments left null.
      SourcesPanel oSourcesPanel = new SourcesPanel(ETestContext.Locked, null, null, null);
      WorksheetPanel oWorksheetPanel = new WorksheetPanel(EUIContext.Test);

      // Tabs are added in display order, each pairing a panel with a caption and a tab identifier.
      // The configuration caption is a literal string rather than a localized one. HintText is
      // assigned only after base.BuildUI returns.
      AddInnerTabPanel(new TestOverviewPanel(), LocalizedStrings.SR.F6CharTab_Overview, ECommonInnerTabs.Overview);
      AddInnerTabPanel(new TestPointsPanel(), LocalizedStrings.SR.F6CharTab_Points, ECommonInnerTabs.TestPoints);
      AddInnerTabPanel(new TestConfigPanel(), "$Configuration", EF6TestTabs.Configuration);
      AddInnerTabPanel(new TestElementsPanel(), LocalizedStrings.SR.F6CharTab_Elements, EF6TestTabs.TestElements);
      AddInnerTabPanel(oSourcesPanel, LocalizedStrings.SR.CommonTab_Sources, ECommonInnerTabs.Sources);
      AddInnerTabPanel(oWorksheetPanel, LocalizedStrings.SR.CommonTab_Worksheet, ECommonInnerTabs.Worksheet);
      AddInnerTabPanel(new TestResultsPanel(), LocalizedStrings.SR.F6CharTab_Results, ECommonInnerTabs.Results);
      AddInnerTabPanel(new PSDualNotesPanel(EUIContext.Test), LocalizedStrings.SR.CommonTab_Notes, ECommonInnerTabs.Notes);

      base.BuildUI();
      HintText = LocalizedStrings.SR.Directional_Hint;
    }

    protected override void Dispose(bool disposing) {
      if (disposing && components != null) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent() {
      SuspendLayout();
      AutoScaleMode = AutoScaleMode.Inherit;
      Name = "DirectionalPanel";
      ResumeLayout(false);
    }
    #endregion [ Methods ]
  }
}
