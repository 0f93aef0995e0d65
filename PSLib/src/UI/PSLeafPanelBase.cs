using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Obsaro.F6.Model;
using Obsaro.F6.UI;
using Obsaro.Infrastructure;
using Obsaro.UI.Grid;
using Obsaro.Util;
using Syncfusion.Windows.Forms.Tools.XPMenus;

namespace Obsaro.PSLib.UI
{
	/// <summary>
	/// Common base of the ProtectionSuite leaf panels: an F6 leaf panel whose dispatcher is the
	/// suite's PSDispatcher.
	/// </summary>
	public class PSLeafPanelBase : F6LeafPanelBase
	{
		/// <summary>
		/// The relay the panel shows; panels set it from the dispatcher when they resync.
		/// </summary>
		protected Relay m_oRelay;

		private Point m_oPreferredLocation = Point.Empty;

		/// <summary>
		/// Where the panel places itself in the tab page that holds it, when it is not docked.
		/// </summary>
		public Point PreferredLocation
		{
			get { return m_oPreferredLocation; }
			set
			{
				m_oPreferredLocation = value;
				if (Parent != null && Dock == System.Windows.Forms.DockStyle.None)
					Location = value;
			}
		}

		protected override void OnParentChanged(EventArgs e)
		{
			base.OnParentChanged(e);
			if (Parent != null && Dock == System.Windows.Forms.DockStyle.None && !m_oPreferredLocation.IsEmpty)
				Location = m_oPreferredLocation;
		}

		/// <summary>
		/// Cast of the shared dispatcher; it throws if the panel was given a dispatcher of any
		/// other type. A panel not yet placed in its main form (its constructor) gets the
		/// dispatcher last made.
		/// </summary>
		public PSDispatcher PSDispatcher
		{
			get { return (PSDispatcher)(Dispatcher ?? s_oDispatcher); }
		}

		/// <summary>
		/// Tells the application the user changed the model, the showing panel resynced.
		/// </summary>
		public void NotifyModelChanged()
		{
			NotifyModelChanged(true);
		}

		/// <summary>
		/// Shows when an item was created: the date (with the time when bWithTime) in the cell, the
		/// time to the second and who created it in the cell's tip.
		/// </summary>
		protected void SetCreateInfoCell(StyledGrid oGrid, int ixRow, int ixCol, DateTime dtUtc, string sUser, bool bWithTime)
		{
			SetChangeInfoCell(oGrid, ixRow, ixCol, dtUtc, sUser, bWithTime);
		}

		/// <summary>
		/// Shows when an item was last changed, as SetCreateInfoCell does for its creation.
		/// </summary>
		protected void SetModInfoCell(StyledGrid oGrid, int ixRow, int ixCol, DateTime dtUtc, string sUser, bool bWithTime)
		{
			SetChangeInfoCell(oGrid, ixRow, ixCol, dtUtc, sUser, bWithTime);
		}

		/// <summary>
		/// The menu of the battery makes and models the metadata holds, a submenu per maker; each
		/// item's tag is its BatteryInfo. Null when the metadata holds none.
		/// </summary>
		protected PopupMenu BuildBelravelBatteryMakeModelMenu(EventHandler oClickHandler)
		{
			List<BatteryInfo> cInfos = ProtSuite.SessionF6Preferences.F6Metadata.BatteryInfos;
			if (cInfos == null || cInfos.Count == 0)
				return null;
			ParentBarItem oRoot = new ParentBarItem();
			foreach (IGrouping<string, BatteryInfo> oMaker in cInfos.OrderBy(o => o.Manufacturer).ThenBy(o => o.Model).GroupBy(o => o.Manufacturer))
			{
				ParentBarItem oMakerItem = MenuHelper.CreateParentItem(oMaker.Key);
				foreach (BatteryInfo oInfo in oMaker)
					oMakerItem.Items.Add(MenuHelper.CreateItem(oInfo.Model, oClickHandler, oInfo));
				oRoot.Items.Add(oMakerItem);
			}
			return new PopupMenu() { ParentBarItem = oRoot };
		}

		private static void SetChangeInfoCell(StyledGrid oGrid, int ixRow, int ixCol, DateTime dtUtc, string sUser, bool bWithTime)
		{
			DateTime dtLocal = dtUtc.ToLocalTime();
			oGrid.SetCellValue(ixRow, ixCol, DateHelper.GetTimestampString(dtLocal, bWithTime ? ETimestampFormat.DateTimeMinutes : ETimestampFormat.DateOnly));
			oGrid.SetCellTipText(ixRow, ixCol, DateHelper.GetTimestampString(dtLocal, ETimestampFormat.DateTimeSeconds) + " " + sUser);
		}

		/// <summary>
		/// Clears the undo/redo stacks of the other panels on the test's Details tab, whose
		/// actions an inserted or removed item (output, timer) would leave pointing at wrong rows.
		/// </summary>
		protected void ClearSimDetailsStack(TestBase oTest)
		{
			object oInner = (oTest is StateSimulationTest) ? (object)ESSimTabs.Details : ECommonInnerTabs.States;
			Dispatcher.MainForm.ClearOtherPanelStacks(EPSMainTabs.Details, oInner);
		}

		/// <summary>
		/// A reading for a grid cell: double.MinValue marks a missing reading, shown blank.
		/// </summary>
		protected static object DoubleCellValue(double dValue)
		{
			return dValue == double.MinValue ? (object)string.Empty : dValue;
		}

		/// <summary>
		/// The resume-previous-data-entry button is offered while a stored run is shown and the
		/// test has a run that entry can go on with.
		/// </summary>
		protected bool CanEnableResumePreviousDataEntryButton(HistorizedTestBase oTest, bool bShowingStoredRun)
		{
			return bShowingStoredRun && oTest != null && oTest.CurrentTestRun != null;
		}

		/// <summary>
		/// Tips a jar's swap cell with the date the jar was last replaced between the two times;
		/// no replacement there leaves the cell without a tip.
		/// </summary>
		protected void SetJarReplacementToolTip(StyledGrid oGrid, int ixRow, int ixCol, StationBatteryInfo oInfo, int ixJar, DateTime dtFrom, DateTime dtTo)
		{
			JarReplacement oReplacement = oInfo.LastJarReplacement(ixJar, dtFrom, dtTo);
			oGrid.SetCellTipText(ixRow, ixCol, oReplacement == null ? string.Empty :
				DateHelper.GetTimestampString(oReplacement.ReplacementDate_utc.ToLocalTime(), ETimestampFormat.DateOnly));
		}

		/// <summary>
		/// Shows on the phasor the sources of a transducer test at one of its points, as the test
		/// drives them there: the hookup amplitude and phase, with the point's action applied to
		/// the sources it varies. No point selected clears the phasor.
		/// </summary>
		protected void ResyncPhasor(TransducerTestBase oTest, Phasor oPhasor, int ixSelectedTestPoint)
		{
			if (oTest == null || ixSelectedTestPoint < 0 || ixSelectedTestPoint >= oTest.TestPoints.Count)
			{
				oPhasor.ClearSignals();
				return;
			}
			double dActionValue = oTest.GetActionValue(ixSelectedTestPoint);
			List<SourceStateInfo> cSourceStateInfos = new List<SourceStateInfo>();
			for (int ixSrc = 0; ixSrc < oTest.Sources.Count; ixSrc++)
			{
				double dAmplitude = oTest.GetSourceAmplitude(ixSrc);
				double dPhase = oTest.GetSourcePhase(ixSrc) + oTest.Sources[ixSrc].PhaseComp;
				if (oTest.IsAction(EVaryType.Amplitude, ixSrc))
					dAmplitude = oTest.GetActionAmplitude(dActionValue, ref dPhase);
				if (oTest.IsAction(EVaryType.Phase, ixSrc))
					dPhase += oTest.GetActionPhaseDelta(dActionValue, oTest.Sources[ixSrc].IsVoltageSource);
				SourceStateInfo oInfo = new SourceStateInfo();
				oInfo.Amplitude.CurrentValue = dAmplitude;
				oInfo.Phase.CurrentValue = oTest.NormalizeAngleAroundZero(dPhase);
				oInfo.Frequency.CurrentValue = oTest.IsAction(EVaryType.Freq, ixSrc) ? dActionValue : oTest.RelayNominalFrequency;
				cSourceStateInfos.Add(oInfo);
			}
			oPhasor.SetSourcesAndStateInfo(ixSelectedTestPoint, oTest.Sources, cSourceStateInfos);
		}

		/// <summary>
		/// Fills a transducer plot type selector and selects the type the dispatcher remembers.
		/// bIgnoreSelectionEvent is set while the list changes, so the panel's selection handler
		/// does not take the filling for a user choice.
		/// </summary>
		protected void SetupPlotTypeSelector(TransducerTestBase oTest, System.Windows.Forms.ComboBox cmbPlotType, ref bool bIgnoreSelectionEvent)
		{
			bIgnoreSelectionEvent = true;
			F6.F6Shared.Localizer.FillFromEnum(cmbPlotType, typeof(ETransducerPlot));
			cmbPlotType.SelectedValue = F6Dispatcher.TransducerPlotType;
			bIgnoreSelectionEvent = false;
		}

		private static readonly Color s_oBatteryOutOfLimitsBackColor = Color.FromArgb(255, 199, 206);

		/// <summary>
		/// Highlights the readings of one battery row that lie outside the test's tolerances: the
		/// cell voltage against the nominal voltage, the corrected specific gravity against its
		/// limits, the corrected conductance when it fell below its baseline by more than allowed,
		/// and the strap resistance against the battery's strap baseline. Readings that cannot
		/// be taken at this row, or are missing, are left as they are.
		/// </summary>
		protected void BatteryColorizeRow(StyledGrid oGrid, int ixRow, int ixColVoltage, int ixColGravity, int ixColConductance, int ixColStrap,
			BatteryResult oReading, ResultInfoStationBattery oResult, StationBatteryInfo oInfo, StationBatteryTest oTest,
			bool bNoVoltage, bool bNoStraps)
		{
			if (!bNoVoltage)
				ColorizeBatteryCell(oGrid, ixRow, ixColVoltage, oReading.Voltage, oTest.VoltageTolerances, oResult.NominalCellVoltage, false);

			if (oInfo.CanMeasureSpecificGravity)
				ColorizeBatteryCell(oGrid, ixRow, ixColGravity, oReading.CorrectedSpecificGravity, oTest.SpecificGravityTolerances, 0.0, false);

			if (oInfo.CanMeasureCellConductance && !bNoVoltage)
				ColorizeBatteryCell(oGrid, ixRow, ixColConductance, Obsaro.Units.ResistanceUnitsConverter.MicroOhmsToMhos(oReading.CorrectedInternalResistance_microOhms),
					oTest.CellConductanceBaselineTolerances, oReading.BaselineInternalConductance_Mhos, true);

			if (!bNoStraps && oResult.BaselineStrapRes_microOhms > 0.0)
			{
				ColorizeBatteryCell(oGrid, ixRow, ixColStrap, oReading.StrapResistance1_microOhms, oTest.StrapResistanceTolerances, oResult.BaselineStrapRes_microOhms, false);
				if (oInfo.HasDoubleStraps)
					ColorizeBatteryCell(oGrid, ixRow, ixColStrap + 1, oReading.StrapResistance2_microOhms, oTest.StrapResistanceTolerances, oResult.BaselineStrapRes_microOhms, false);
			}
		}

		private static void ColorizeBatteryCell(StyledGrid oGrid, int ixRow, int ixCol, double dValue, Tolerances oTolerances, double dExpected, bool bLowOnly)
		{
			// A missing (MinValue) or unread (0) value is not judged.
			bool bOut = dValue != 0.0 && dValue != double.MinValue && oTolerances.Evaluate(dValue, dExpected) == EPassFail.Fail
				&& (!bLowOnly || dValue < dExpected);
			oGrid.SetCellBackColor(ixRow, ixCol, bOut ? s_oBatteryOutOfLimitsBackColor : Obsaro.Preferences.StylePreferences.GridNormalCellBackColor);
		}
	}
}
