using System;
using System.Windows.Forms;
using Obsaro.F6;
using Obsaro.F6.Model.Wizard;
using Obsaro.Util;
using Obsaro.F6.Model;
using Syncfusion.Windows.Forms.Tools;

namespace Obsaro.PSLib.UI.Wizard
{
	/// <summary>
	/// Implements the page of the Test Assistant that presents a tab for each inverse time
	/// undervoltage element of the enabled groups along with its parameters.
	/// </summary>
	public class UvWizardPageTabControlInverseTuv : WizardPageTabControlAdv
	{
		#region member functions

		/// <inheritdoc />
		public override bool PreparePage(WizardModel oModel)
		{
			// Tabs are rebuilt from scratch on every visit, so panels from an earlier visit are
			// disposed rather than reused.
			ClearAndDisposeAll();

			// create each tab
			foreach (EWizGroup ixGrp in WizardModel.UnderVoltageGroups)
			{
				// get group's object
				WizUvGroup	oGrp = oModel.UvGroups[ixGrp];

				// if the group is enabled
				if (oGrp.Enabled)
				{
					// create the single element panels
					foreach (WizUvElement oElm in oGrp.Elements)
					{
						// Only inverse-time elements get a tab on this page; definite-time ones
						// appear on the definite-time page.
						if (oElm.ElementType == EWizElementType.InverseTime)
						{                                            
							// initialize the target setting once
							if (!oElm.IsInitialized)
							{
								// The default is applied once per element, so values the user
								// changed survive leaving and re-entering the page.
								oElm.TestInfo.TargetSetting.Value = 
									WizardHelper.GetDefaultTargetSetting(oGrp, oElm.ElementType, EWizProtectionFunction.Timing, oModel);
								oElm.IsInitialized = true;
							}

							UvElementDetailsPanelInverseTuv	oPanel = new UvElementDetailsPanelInverseTuv(oElm);
							TabPageAdv oTab = new TabPageAdv(oElm.PickupLabelOrId);

							// set the title of the panel
							oPanel.Title = F6Shared.Localizer.EnumString(typeof(EWizGroup), ixGrp, "UV") +
								String.Format(" - {0}  {1}", oElm.ElementID, oElm.PickupInfo.Label);
							oPanel.Dock = DockStyle.Fill;

							oTab.Controls.Add(oPanel);
							TabPages.Add(oTab);
						} // end if inverse time element
					} // end for each element in the group
				} // end if the group is enabled
			} // end foreach group
			
			// Returns false when no enabled group has an inverse-time element, so the page has
			// nothing to show.
			return TabPages.Count > 0;
		} // end PreparePage

		#endregion member functions
	}

	/// <summary>
	/// Implements the page of the Test Assistant that presents a tab for each definite time
	/// undervoltage element of the enabled groups along with its parameters.
	/// </summary>
	public class UvWizardPageTabControlDefiniteTuv : WizardPageTabControlAdv
	{
		#region member functions

		/// <inheritdoc />
		public override bool PreparePage(WizardModel oModel)
		{
			ClearAndDisposeAll();

			// create each tab
			foreach (EWizGroup ixGrp in WizardModel.UnderVoltageGroups)
			{
				// get group's object
				WizUvGroup	oGrp = oModel.UvGroups[ixGrp];

				// if the group is enabled
				if (oGrp.Enabled)
				{
					// create the single element panels
					foreach (WizUvElement oElm in oGrp.Elements)
					{
						// Only definite-time elements are shown here; inverse-time ones have their
						// own page.
						if (oElm.ElementType == EWizElementType.DefiniteTime)
						{
							// initialize the target setting once
							if (!oElm.IsInitialized)
							{
								// Set once so later visits keep any target setting the user
								// entered.
								oElm.TestInfo.TargetSetting.Value = 
									WizardHelper.GetDefaultTargetSetting(oGrp, oElm.ElementType, EWizProtectionFunction.Timing, oModel);
								oElm.IsInitialized = true;
							}

							UvElementDetailsPanelDefinteTuv	oPanel = new UvElementDetailsPanelDefinteTuv(oElm);

							oPanel.Title = F6Shared.Localizer.EnumString(typeof(EWizGroup), ixGrp, "UV") +
								String.Format(" - {0}  {1}", oElm.ElementID, oElm.PickupInfo.Label);
							oPanel.Dock = DockStyle.Fill;
							TabPageAdv oTab = new TabPageAdv(oElm.PickupLabelOrId);

							oTab.Controls.Add(oPanel);
							TabPages.Add(oTab);
						} // end if definite time element
					} // end for each element in the group
				} // end if the group is enabled
			} // end foreach group
			
			// False means no enabled group has a definite-time element.
			return TabPages.Count > 0;
		} // end PreparePage

		#endregion member functions
	}

	/// <summary>
	/// Implements the page of the Test Assistant that presents a tab for each multipoint
	/// timing test of the enabled undervoltage groups along with its parameters.
	/// </summary>
	public class UvWizardPageTabControlMultipoint : WizardPageTabControlAdv
	{
		#region member functions

		/// <inheritdoc />
		public override bool PreparePage(WizardModel oModel)
		{
			ClearAndDisposeAll();

			// create each tab
			foreach (EWizGroup ixGrp in WizardModel.UnderVoltageGroups)
			{
				// get group's object
				WizUvGroup	oGrp = oModel.UvGroups[ixGrp];

				// if the group is enabled
				if (oGrp.Enabled)
				{
					// Combined groups get one tab for the whole group; otherwise each UV_Z element
					// gets its own tab.
					if (oGrp.IsTimeTestsCombined)
					{
						UvElementDetailsPanelMultipoint	oPanel = new UvElementDetailsPanelMultipoint(oGrp.CombinedTimedInfo, true);
						oPanel.Title = oGrp.CombinedTimeTestLabel;
						oPanel.Dock = DockStyle.Fill;
						TabPageAdv oTab = new TabPageAdv(F6Shared.Localizer.EnumString(typeof(EWizGroup), ixGrp, "TIM"));

						oTab.Controls.Add(oPanel);
						TabPages.Add(oTab);
					}
					else
					{
						// create the multipoint panels
						foreach (WizUvElement oElm in oGrp.Elements)
						{
							// Only elements whose raw test is UV_Z get a multipoint tab; others
							// are skipped.
							if (oElm.TimedInfo.RawTest == EWizardTest.TOVPLT)
							{
								UvElementDetailsPanelMultipoint	oPanel = new UvElementDetailsPanelMultipoint(
									oElm.TimedInfo, false
									);
								oPanel.Title = oElm.TimingLabelOrId;
								oPanel.Dock = DockStyle.Fill;
								TabPageAdv oTab = new TabPageAdv(oElm.TimingLabelOrId);

								oTab.Controls.Add(oPanel);
								TabPages.Add(oTab);
							}
						} // end for each element in the group
					}
				} // end if the group is enabled
			} // end foreach group
			
			// False when no enabled group yields a multipoint tab.
			return TabPages.Count > 0;
		} // end PreparePage

		#endregion member functions
	}
}
