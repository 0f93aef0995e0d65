/*
 * Builds one tab per under-voltage element whose timed test is TIMEV, taken from groups that are
 * enabled and do not combine time tests. Each tab holds a panel for that element's timed info.
 */
using Obsaro.F6.Model;
using Obsaro.F6.Model.Wizard;
using Obsaro.PSLib.UI.Wizard;
using Syncfusion.Windows.Forms.Tools;
using System.Windows.Forms;

namespace Obsaro.PSLib.UI.Wizard
{
  public class UvWizardPageTabControlSinglepoint : WizardPageTabControlAdv
  {
    public override bool PreparePage(WizardModel oModel)
    {
      ClearAndDisposeAll();
      foreach (EWizGroup key in WizardModel.UnderVoltageGroups)
      {
        WizUvGroup uvGroup = oModel.UvGroups[key];
        // Groups that combine time tests get no tabs from this page.
        if (uvGroup.Enabled && !uvGroup.IsTimeTestsCombined)
        {
          foreach (WizUvElement element in uvGroup.Elements)
          {
            if (element.TimedInfo.RawTest == EWizardTest.TIMEV)
            {

            UvElementDetailsPanelSinglepoint panel = new UvElementDetailsPanelSinglepoint(element.TimedInfo);
            panel.Title = element.TimingLabelOrId;
            panel.Dock = DockStyle.Fill;
            // The tab caption and the panel title use the same label.
            TabPageAdv tab = new TabPageAdv(element.TimingLabelOrId);
            tab.Controls.Add(panel);
            TabPages.Add(tab);
            }
          }
        }
      }

      // Returns false when no element qualified, for example when every group is disabled.
      return TabPages.Count > 0;
    }


    public UvWizardPageTabControlSinglepoint()
    {

    }
  }
}
