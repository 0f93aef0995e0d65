using Obsaro.F6.Model;
using Obsaro.F6.Model.Wizard;
using Syncfusion.Windows.Forms.Tools;
using System.Windows.Forms;

namespace Obsaro.PSLib.UI.Wizard
{
  /// <summary>
  /// The overvoltage page with a tab per element whose timing test is single-point.
  /// </summary>
  public class OvWizardPageTabControlSinglepoint : WizardPageTabControlAdv
  {
    public override bool PreparePage(WizardModel oModel)
    {
      ClearAndDisposeAll();
      foreach (EWizGroup key in WizardModel.OverVoltageGroups)
      {
        WizOvGroup ovGroup = oModel.OvGroups[key];
        // Groups that combine their timing tests get no tab per element.
        if (ovGroup.Enabled && !ovGroup.IsTimeTestsCombined)
        {
          foreach (WizOvElement element in ovGroup.Elements)
          {
            if (element.TimedInfo.RawTest == EWizardTest.TIMEV)
            {
              OvElementDetailsPanelSinglepoint panel = new OvElementDetailsPanelSinglepoint(element.TimedInfo);
              panel.Title = element.TimingLabelOrId;
              panel.Dock = DockStyle.Fill;
              TabPageAdv tab = new TabPageAdv(element.TimingLabelOrId);
              tab.Controls.Add(panel);
              TabPages.Add(tab);
            }
          }
        }
      }
      return TabPages.Count > 0;
    }
  }
}
