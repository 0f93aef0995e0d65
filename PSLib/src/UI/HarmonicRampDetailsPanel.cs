/*
 * Builds a test details outer panel of seven inner tabs whose tab strip uses a checkmark image
 * list. BuildUI sets that image list and then constructs the sources, worksheet and wired-inputs
 * panels. It registers every tab in display order and lets the base class finish before setting
 * the hint text. InitializeComponent creates the components container, so Dispose always has a
 * container to release.
 */
using Syncfusion.Windows.Forms.Tools;

using Obsaro.F6.UI;
using Obsaro.PSLib.LocalizedStrings;
using Obsaro.Util;

namespace Obsaro.PSLib.UI {
  /// <summary>
  /// This class represents the details panel for harmonics restraint tests. It is a sub-tab within the Test Details outer panel 
  /// </summary>
  public class HarmonicRampDetailsPanel : TestDetailsOuterPanelBase {
    private System.ComponentModel.IContainer components;

    #region [ Constructors ]

    public HarmonicRampDetailsPanel() {
      InitializeComponent();
    }

    #endregion [ Constructors ]
    #region [ Methods ]

    /// <summary>
    /// Raised before any UI elements are loaded. Changes outer tab specific settings
    /// </summary>
    protected override void BuildUI() {
      // The image list is in place before any tab is added below.
      m_oInnerTabControl.ImageList = GeneralImagesHelper.IkkaCheckmarkImageList;

      // Unlike the directional panel's sources tab, this one uses the transient context and
      // receives tab identifiers from the main and transient tab groups, with one argument null.
      SourcesPanel oSourcesPanel = new SourcesPanel(ETestContext.Transient, EPSMainTabs.Details, null, ETransTabs.Comtrade);
      WorksheetPanel oWorksheetPanel = new WorksheetPanel(EUIContext.Test);
      // The leading true and the five tab arguments, one of them null, go straight to the inputs
      // panel.
      WiredInputsPanel oWiredInputsPanel = new WiredInputsPanel(true, EPSMainTabs.Details, null, ESSimTabs.Details, ETransTabs.States,ECommonInnerTabs.Recording);

      AddInnerTabPanel(new HarmonicRampOverviewPanel(false), SR.CommonTab_Overview, ECommonInnerTabs.Overview);
      AddInnerTabPanel(oSourcesPanel, SR.CommonTab_Sources, ECommonInnerTabs.Sources);
      AddInnerTabPanel(oWorksheetPanel, SR.CommonTab_Worksheet, ECommonInnerTabs.Worksheet);
      AddInnerTabPanel(oWiredInputsPanel, SR.CommonTab_Inputs, ECommonInnerTabs.Inputs);
      AddInnerTabPanel(new PlanSignals(), SR.CommonTab_Plots, ETransTabs.ComtradePlots);
      AddInnerTabPanel(new PSDualNotesPanel(EUIContext.Test), SR.CommonTab_Notes, ECommonInnerTabs.Notes);
      AddInnerTabPanel(new RecordingPanel(false), SR.CommonTab_Recording, ECommonInnerTabs.Recording);

      base.BuildUI();
      HintText = SR.HarmonicsHistoryOuterTab_Hint;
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
