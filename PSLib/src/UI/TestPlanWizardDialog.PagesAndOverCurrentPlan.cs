using System;
using DB = Obsaro.PSLib.LocalizedStrings.SR;
using DFI = Obsaro.F6.IO;
using DFM = Obsaro.F6.Model;
using DFP = Obsaro.F6.Preferences;
using DI = Obsaro.Infrastructure;
using DIO = Obsaro.IO;
using DMP = Obsaro.F6.UI;
using DPS = Obsaro.PSLib;
using DS = CysaRo;

namespace Obsaro.PSLib.UI
{
	/// <summary>
	/// Wizard dialog that builds a protection test plan for a relay.
	/// </summary>
	public partial class TestPlanWizardDialog : System.Windows.Forms.Form
	{
		#region Literals

		/// <summary>
		///	Initialize literals during construction.
		/// </summary>
		private void InitializeLiterals()
		{
			// class properties
			Text = DB.TestPlanBuilder_Title;

			// wizard buttons
			ctrlWizard.CancelButton.Text = DS.LocalizedStrings.SR.BtnCancel;	
			ctrlWizard.BackButton.Text = DB.QTW_BtnBack;
			ctrlWizard.NextButton.Text = DB.QTW_BtnNext;
			ctrlWizard.FinishButton.Text = DB.QTW_BtnFinish;

			// wizard page titles
			wpIntro.Title = DB.TestPlanBuilder_Title;
			wpDefaults.Title = DB.TestPlanBuilder_RelayTitle;
			wpElements.Title = DB.TestPlanBuilder_ProtEl;
			wpTime.Title = DB.TestPlanBuilder_50Title;
			wpCurrent.Title = DB.TestPlanBuilder_51Title;
			wpVoltage.Title = DB.TestPlanBuilder_59Title;
			wpFrequency.Title = DB.TestPlanBuilder_81Title;
			wpDistance.Title = DB.TestPlanBuilder_21Title;
			wpFinish.Title = DB.TestPlanBuilder_GenerateTitle;

			// wizard page descriptions
			wpIntro.Description = DB.TestPlanBuilder_Intro;
			wpDefaults.Description = string.Empty;
			wpElements.Description = string.Empty;
			wpTime.Description = DB.TestPlanBuilder_Details;
			wpCurrent.Description = DB.TestPlanBuilder_Details;
			wpVoltage.Description = DB.TestPlanBuilder_Details;
			wpFrequency.Description = DB.TestPlanBuilder_Details;
			wpDistance.Description = DB.TestPlanBuilder_Details;

			// wpIntro
			//
			// header panel
			lblTitle.Text = DB.TestPlanBuilder_Title;

			// description panel
			lblMarketBlurb.Text = DB.TestPlanBuilder_Blurb;


			// wpDefaults
			//
			lblSystemDefaults.Text = DB.TestPlanBuilder_PSDef;
			lblNomVoltage.Text = DB.TestPlanBuilder_NomV;
			lblNomCurrent.Text = DB.TestPlanBuilder_NomI;
			lblDefaultPhases.Text = DB.TestPlanBuilder_Phas;
			rbDefault3Ph.Text = DB.TestPlanBuilder_3Pha;
			rbDefault1Ph.Text = DB.TestPlanBuilder_1Pha;

			lblTestPhases.Text = DB.TestPlanBuilder_TestPha;
			lblRelayTolerance.Text = DB.TestPlanBuilder_Tol;


			// wpElements
			//
			lblTestElements.Text = DB.TestPlanBuilder_ProtEl;
			chkEnblCurrent.Text = DB.TestPlanBuilder_50; 
			chkEnblTime.Text =  DB.TestPlanBuilder_51;
			chkEnblVoltage.Text = DB.TestPlanBuilder_59_27;
			chkEnblFreq.Text = DB.TestPlanBuilder_81;
			chkEnblDistance.Text = DB.TestPlanBuilder_21_G;
			chkEnblSync.Text = DB.TestPlanBuilder_25;
			chkEnblDifferential.Text = DB.TestPlanBuilder_87;

			// wpCurrPage
			//
			lblCurrentDetails.Text = DB.TestPlanBuilder_50Det;
			lblCurrPickup.Text = DB.TestPlanBuilder_Pkup;
			lblCurrSense.Text = DB.TestPlanBuilder_Sens;
			lblCurrDefTime.Text = DB.TestPlanBuilder_DefDelay;
			lblCurrSense2.Text = DB.TestPlanBuilder_DefSens;
			lblCurrTolerance.Text = DB.TestPlanBuilder_Tol;

			// wpTimePage
			//
			lblTimeDetails.Text = DB.TestPlanBuilder_51Det;
			lblTapValue.Text = DB.TestPlanBuilder_Tval;
			lblTimeDial.Text = DB.TestPlanBuilder_TDial;
			lblCharacteristic.Text = DB.TestPlanBuilder_Char;
			lblTimePoints.Text = DB.TestPlanBuilder_TestPointCount;
			lblTimeFirstPt.Text = DB.TestPlanBuilder_xTap;
			lblTimeStep.Text = DB.TestPlanBuilder_Step;
			lblTimeTolerance.Text = DB.TestPlanBuilder_Tol;
			lblTimeSense.Text = DB.TestPlanBuilder_PUSens;
			lblTimeSense2.Text = DB.TestPlanBuilder_Tsens;
			chkTimeEmulateReset.Text = DB.TestPlanBuilder_emu;

			// wpVoltagePage
			//
			lblVoltageDetails.Text = DB.TestPlanBuilder_59Det;
			chkVoltageOver.Text = DB.TestPlanBuilder_TestOV;
			lblVoltageOver.Text = DB.TestPlanBuilder_OVSet;
			lblOverVoltageSense.Text = DB.TestPlanBuilder_Sens;
			chkVoltageUnder.Text = DB.TestPlanBuilder_TestUV;
			lblVoltageUnder.Text = DB.TestPlanBuilder_UVSet;
			lblUnderVoltageSense.Text = DB.TestPlanBuilder_Sens;
			lblVoltageTolerance.Text = DB.TestPlanBuilder_Tol;

			// wpFrequencyPage
			//
			lblFrequencyDetails.Text = DB.TestPlanBuilder_81Det;
			chkFreqOver.Text = DB.TestPlanBuilder_TestOF;
			lblFreqOver.Text = DB.TestPlanBuilder_OFSet;
			lblOverFreqSense.Text = DB.TestPlanBuilder_Sens;
			chkFreqUnder.Text = DB.TestPlanBuilder_TestUF;
			lblFreqUnder.Text = DB.TestPlanBuilder_UFSet;
			lblUnderFreqSense.Text = DB.TestPlanBuilder_Sens;
			lblFreqTolerance.Text = DB.TestPlanBuilder_Tol;

			// wpDistancePage
			//
			lblDistanceDetails.Text = DB.TestPlanBuilder_21Det;
			lblDistanceCharac.Text = DB.TestPlanBuilder_Char;
			lblDistanceZones.Text = DB.TestPlanBuilder_ZoneCount;
			lblDistanceVary.Text = DB.TestPlanBuilder_Vary;
			rbDistanceCurrent.Text = DB.TestPlanBuilder_Current;
			rbDistanceVoltage.Text = DB.TestPlanBuilder_Voltage; 
			lblDistanceFaults.Text = DB.TestPlanBuilder_Which;
			chkDistancePG.Text = DB.TestPlanBuilder_PG;
			chkDistancePP.Text = DB.TestPlanBuilder_PP;
			chkDistance3P.Text = DB.TestPlanBuilder_3Pha;
			lblDistanceTolerance.Text = DB.TestPlanBuilder_Tol;
			lblDistanceSense.Text = DB.TestPlanBuilder_Sens;
			gridDistance[1, 1].Text = DB.TestPlanBuilder_ZFDet;
			gridDistance[2, 2].Text = DB.TestPlanBuilder_Rea;
			gridDistance[2, 3].Text = DB.TestPlanBuilder_MxTA;
			gridDistance[2, 4].Text = DB.TestPlanBuilder_TmDelay;
			gridDistance[2, 5].Text = DB.TestPlanBuilder_KF;

		}

		#endregion Literals

		#region Pages

		/// <summary>
		/// Initialize the <see cref="TestPlanWizardDialog.wpFinish"/>.
		/// </summary>
		private void InitializeFinishPage()
		{
		}

		/// <summary>
		/// Initialize the <see cref="TestPlanWizardDialog.wpDifferential"/>.
		/// </summary>
		private void InitializeDiffPage()
		{
		}

		/// <summary>
		/// Initialize the <see cref="TestPlanWizardDialog.wpSync"/>.
		/// </summary>
		private void InitializeSyncPage()
		{
			// ensure default is applied for sync page
			txtSyncTolerance.DoubleValue = txtDefaultTolerance.DoubleValue;
		}

		/// <summary>
		/// Initialize the <see cref="TestPlanWizardDialog.wpDistance"/>.
		/// </summary>
		private void InitializeDistancePage()
		{
			// ensure default tolerance is taken for forward distance tolerance
			txtDistanceTolerance.DoubleValue = txtDefaultTolerance.DoubleValue;

			// determine if available phases are present (A,B,C)
			chkDistancePG.Checked = chkDistancePG.Enabled = chkDefaultA.Checked || chkDefaultB.Checked || chkDefaultC.Checked;

			// determine if available phases are present (AB, BC, CA)
			chkDistancePP.Checked = chkDistancePP.Enabled = chkDefaultAB.Checked || chkDefaultBC.Checked || chkDefaultCA.Checked; 

			// determine if available phases are present (ABC)
			chkDistance3P.Checked = chkDefaultABC.Checked; 
		}

		/// <summary>
		/// Initialize the rows of the distance zone grid.
		/// </summary>
		private void InitializeDistanceGrid()
		{
			// BeginUpdate and EndUpdate bracket all cell changes, so the grid repaints once.
			gridDistance.BeginUpdate();

			// one row per zone of each selected fault type
			int iRow = -1;
			int icZoneRows = 
				(chkDistance3P.Checked ? (int)txtDistanceZones.IntegerValue : 0) +
				(chkDistancePP.Checked ? (int)txtDistanceZones.IntegerValue : 0) +
				(chkDistancePG.Checked ? (int)txtDistanceZones.IntegerValue : 0);
			// Rows 0 to 2 hold the grid headers, so zone rows run from 3 to 2 + icZoneRows. With 3
			// zones and two fault types, the grid has 3 + 6 - 1 = 8 rows.
			gridDistance.RowCount = 3 + icZoneRows - 1;

			// style the row headers
			for(int iIndex = -1; iIndex < icZoneRows; iIndex++)
			{
				// Starting at -1 also styles row 2, the header row just above the first zone.
				iRow = 3 + iIndex;
				gridDistance[iRow, 1].BaseStyle = "RowHeader2";
				gridDistance[iRow, 1].BackColor = System.Drawing.Color.FromArgb(255, 240, 225);
			}

			// fill in the zones of each selected fault type
			bool bFirstFault = true;
			iRow = 3;
			for(int iFault = 0; iFault < 3; iFault++)
			{
				// DISTANCE_CHECKB and DISTANCE_FAULTS are indexed by the same iFault, so their
				// orders must agree. The row count above depends only on which boxes are checked.
				if(DISTANCE_CHECKB[iFault].Checked)
				{
					for(int iZone = 0; iZone < txtDistanceZones.IntegerValue; iZone++)
					{
						gridDistance[iRow, 1].Text = DB.TestPlanBuilder_BlapZone(DISTANCE_FAULTS[iFault], iZone + 1);
						gridDistance[iRow, 2].CellValueType = typeof(double);
						gridDistance[iRow, 3].CellValueType = typeof(double);
						gridDistance[iRow, 4].CellValueType = typeof(double);
						gridDistance[iRow, 5].CellValueType = typeof(double);
						// The factor column (5) is editable and defaults to 1.0 only for rows
						// written while bFirstFault is true. All later fault types get a disabled,
						// empty cell.
						gridDistance.SetCellDisabled(iRow, 5, !bFirstFault);

						// default reach and angle (zones beyond the second look reverse)
						double dfReach = iZone + 1;
						double dfAngle = 78.0;
						// From the third zone on, 180° is added, so the angle becomes 258°.
						if(iZone >= 2)
							dfAngle += 180.0;

						gridDistance.SetCellValue(iRow, 2, dfReach);
						gridDistance.SetCellValue(iRow, 3, dfAngle);
						gridDistance.SetCellValue(iRow, 4, 0.0);
						if(bFirstFault)
							gridDistance.SetCellValue(iRow, 5, 1.0);
						else
							gridDistance.SetCellValue(iRow, 5, null);
						iRow++;
					}
				}
				bFirstFault = false;
			}

			gridDistance.EndUpdate();
			// Width follows the grid's computed content width, and height is fixed at 250.
			gridDistance.Size = new System.Drawing.Size(gridDistance.ExactWidth, 250);
		}

		/// <summary>
		/// Initialize the <see cref="TestPlanWizardDialog.wpFrequency"/>.
		/// </summary>
		private void InitializeFreqPage()
		{
			// set nominal frequency
			txtFreqOver.DoubleValue = txtFreqUnder.DoubleValue =
				ProtSuite.SessionF6Preferences.CyclesReferenceFrequency;

			// default frequency tolerance
			txtFreqTolerance.DoubleValue = 1.0;
		}

		/// <summary>
		/// Initialize the <see cref="TestPlanWizardDialog.wpVoltage"/>.
		/// </summary>
		private void InitializeVoltagePage()
		{
			// Thresholds default to ±5% of nominal. For example, 120 V gives 126 V over and 114 V
			// under.
			txtVoltageOver.DoubleValue = 1.05 * txtNomVoltage.DoubleValue;
			txtVoltageUnder.DoubleValue = 0.95* txtNomVoltage.DoubleValue;
			txtVoltageTolerance.DoubleValue = txtDefaultTolerance.DoubleValue;
		}

		/// <summary>
		/// Initialize the <see cref="TestPlanWizardDialog.wpTime"/>.
		/// </summary>
		private void InitializeTimePage()
		{
			// ensure default tolerance is taken for time tolerance
			txtTimeTolerance.DoubleValue = txtDefaultTolerance.DoubleValue;
		}

		/// <summary>
		/// Initialize the <see cref="TestPlanWizardDialog.wpCurrent"/>.
		/// </summary>
		private void InitializeCurrentPage()
		{
			// ensure default tolerance is taken for current tolerance
			txtCurrTolerance.DoubleValue = txtDefaultTolerance.DoubleValue;
		}

		/// <summary>
		/// Initialize the <see cref="TestPlanWizardDialog.wpElements"/>.
		/// </summary>
		private void InitializeElementsPage()
		{
		}

		/// <summary>
		/// Initialize the <see cref="TestPlanWizardDialog.wpDefaults"/>.
		/// </summary>
		private void InitializeDefaultsPage()
		{
		}

		/// <summary>
		/// Initialize the <see cref="TestPlanWizardDialog.wpIntro"/>.
		/// </summary>
		private void InitializeIntroPage()
		{
		}

		#endregion Pages

		#region Private

		/// <summary>
		/// Move to either the next page (if <paramref name="bForward"/> is <c>true</c>) or the 
		/// previous page (if <paramref name="bForward"/> is false).
		/// </summary>
		/// <param name="bForward">The direction to move.</param>
		/// <returns><c>True</c> if there was a next element; <c>false</c> otherwise.</returns>
		private bool PickNextPage(bool bForward)
		{
			// take direction into account
			int iMove = bForward ? +1 : -1;

			// old and new indices
			int iIndex = System.Array.IndexOf(ctrlWizard.WizardPages, ctrlWizard.SelectedPage);
			// Pages from wpCurrent to wpDifferential must stay in the same order as
			// m_aChkEnblElement. The element index is the page index minus iFirst.
			int iFirst = System.Array.IndexOf(ctrlWizard.WizardPages, wpCurrent);
			int iLast = System.Array.IndexOf(ctrlWizard.WizardPages, wpDifferential);

			// shortcut if within range
			if(bForward && iIndex >= iFirst -1 || !bForward && iIndex > iFirst)
			{
				int iTarget = iIndex + iMove;

				// continue while within target range
				while(iTarget <= iLast && iTarget >= iFirst)
				{
					// Pages whose element is unchecked are skipped in the travel direction.
					if(m_aChkEnblElement[iTarget - iFirst].Checked)
					{
						ctrlWizard.SelectedPage = ctrlWizard.WizardPages[iTarget];
						return true;
					}
					iTarget += iMove;
				}

				// no remaining elements
				ctrlWizard.SelectedPage = bForward ? wpFinish : wpElements;
				return true;
			}
			return false;
		}

		#endregion Private

		#region Methods

		#region Build the test plan

		/// <summary>
		/// Build the requested test plan.
		/// </summary>
		private void BuildTestPlan()
		{
			// track important variables
			DFP.SessionF6Preferences oSession = 
				DFM.TestPlanBase.SessionF6Preferences;
			// These two arrays are parallel and must keep the same order: A, B, C, ABC, AB, BC,
			// CA. m_icPhases is taken from the flag array's length.
			m_abIsPhaseSelected = new [] 
			{
				chkDefaultA.Checked, 
				chkDefaultB.Checked, 
				chkDefaultC.Checked,
				chkDefaultABC.Checked, 
				chkDefaultAB.Checked,
				chkDefaultBC.Checked, 
				chkDefaultCA.Checked
			};
			m_asPhaseNames = new [] 
			{
				oSession.PhaseSymbol_A, 
				oSession.PhaseSymbol_B, 
				oSession.PhaseSymbol_C,
				oSession.PhaseSymbol_A + oSession.PhaseSymbol_B + oSession.PhaseSymbol_C,
				oSession.PhaseSymbol_A + oSession.PhaseSymbol_B, 
				oSession.PhaseSymbol_B + oSession.PhaseSymbol_C,
				oSession.PhaseSymbol_C + oSession.PhaseSymbol_A
			};
			m_asPairNames = new [] 
			{
				"H/L", 
				"H/T",
				"L/T"
			};
			m_icPhases = m_abIsPhaseSelected.Length;

			// build the plan
			DFM.Relay oRelay = m_oDispatcher.Relay;

			// retrieve test plan
			if(m_eEditHint == DMP.ProtestEditHint.AtFirstURTPlan)
			{
				m_oPlan = new DFM.ProtectionSuiteTestPlan();
				m_oPlan.Relay = oRelay;

				// set battery voltage
				m_oPlan.DefaultBatteryVoltage.Formula = "DefaultRelayBatteryVoltage";

				// name it appropriately
				m_oPlan.Label = oRelay.UniqueTestBuilderPlanName;
			}
			else
			{
				// use new (or existing) test plan
				m_oPlan = m_oDispatcher.TestPlan;
			}

			// ensure required fields are complete
			m_oPlan.ChangeInfo.ModifiedBy = m_oPlan.ChangeInfo.CreatedBy =
				ProtSuite.UserName;
			// Created and modified stamps are both set to now, even when an existing plan is
			// reused.
			m_oPlan.ChangeInfo.DateModified_utc = m_oPlan.ChangeInfo.DateCreated_utc =
				DateTime.UtcNow;

			// scheme values
			if(oRelay.NominalCurrent.CurrentValue != txtNomCurrent.DoubleValue)
				oRelay.NominalCurrent.SetCurrentValueAndClearFormula(txtNomCurrent.DoubleValue);
			// A nominal value is written, and its formula cleared, only when the entered value
			// differs. This leaves an unchanged value's formula intact.
			if(oRelay.NominalVoltage.CurrentValue != txtNomVoltage.DoubleValue)
				oRelay.NominalVoltage.SetCurrentValueAndClearFormula(txtNomVoltage.DoubleValue);
			// The first combo entry means line-to-neutral, and any other selection means
			// line-to-line.
			oRelay.VoltOrientation = 
				(Obsaro.F6.Model.EVoltOrientation)
				(cmbNomVoltage.SelectedIndex == 0 ?
					Obsaro.F6.Model.EVoltOrientation.LineNeutral :
					Obsaro.F6.Model.EVoltOrientation.LineLine);
			if(oRelay.NominalFrequency.CurrentValue != oSession.CyclesReferenceFrequency)
				oRelay.NominalFrequency.SetCurrentValueAndClearFormula(oSession.CyclesReferenceFrequency);
			// This frequency is cached for the cycle and second conversions in the build methods.
			m_dfReferenceFrequency = oSession.CyclesReferenceFrequency;

			// 50 page
			if(chkEnblCurrent.Checked)
				BuildOverCurrent();

			// 51 page
			if(chkEnblTime.Checked)
				BuildTime();

			// 59 page
			if(chkEnblVoltage.Checked)
				BuildVoltage();

			// 81 page
			if(chkEnblFreq.Checked)
				BuildFrequency();

			// 21P/21G page
			if(chkEnblDistance.Checked)
				BuildDistance();

			// 25 page
			if(chkEnblSync.Checked)
				BuildSync();

			// 87 page
			if(chkEnblDifferential.Checked)
				BuildDifferential();

			// prepare for plan insert
			System.Collections.Generic.List<DFI.TestPlanDescriptor> alOldPlans = oRelay.IOHelper.GetTestPlanDescriptors();
			// The new plan is inserted and opened only when editing at AtFirstURTPlan. Otherwise
			// the dispatcher's existing plan was edited in place.
			bool bTestPlanHasBeenSaved = (m_eEditHint == DMP.ProtestEditHint.AtFirstURTPlan);
			// The relay's old plan is removed only if it was the single plan, it had no tests, and
			// a new plan was just inserted. The descriptor list is read before the insert, so it
			// holds only the earlier plans.
			bool bShouldRemoveRelayTestPlan = (alOldPlans.Count == 1 && 
				alOldPlans[0].TestDescriptors.Count == 0 && bTestPlanHasBeenSaved);

			// load the plan if it hasn't been saved already
			if(bTestPlanHasBeenSaved)
			{
				// add new plan to front of available plans
				DFI.TestPlanDescriptor oDescriptor = oRelay.IOHelper.InsertTestPlan(m_oPlan, -1);	//inserts the plan and associates it with the relay

				// display it
				m_oDispatcher.OpenFile(oDescriptor,  DIO.EFileOpenType.ExistentFile, true);
			}

			// remove the old empty template file
			if(bShouldRemoveRelayTestPlan)
				m_oDispatcher.RemoveTestplan(alOldPlans[0]);

			// notify dispatcher that plan was changed
			m_oDispatcher.UpdateTestNavigator();
			// The navigator is refreshed before observers hear that the model changed.
			m_oDispatcher.NotifyModelChanged(true);
		}

		#region 50/51 test plans

		/// <summary>
		/// Build <see cref="DFM.ProtectionSuiteTestPlan"/> overcurrent phase 
		/// tests.
		/// </summary>
		private void BuildOverCurrent()
		{
			DFM.GenericResponseTest oTest = null;

			// docs
			BuildDocumentsStep(DPS.LocalizedStrings.SR.QTW_DocCurrent);

			// content
			for(int iPhase = 0; iPhase < m_icPhases; iPhase++)
			{
				if(m_abIsPhaseSelected[iPhase])
				{
					// record default time in cycles
					double dfTimeCy = txtCurrDefTime.DoubleValue;
					// SelectedItem must be a string, or ToLower throws on null.
					string sTimeUnits = cmbCurrTimeUnits.SelectedItem as string;
					// The delay is converted to cycles: any unit other than "cy" is multiplied by
					// the reference frequency, and "ms" is then divided by 1000. For example, 100
					// ms at 60 Hz gives 100 × 60 / 1000 = 6 cycles. The "cy" test ignores case,
					// but the "ms" test does not, so "MS" is treated like seconds.
					if(sTimeUnits.ToLower() != "cy")
						dfTimeCy *= m_dfReferenceFrequency;
					if(sTimeUnits == "ms")
						dfTimeCy /= 1000.0;

					// fundamental 50 measurement test
					oTest = BuildProtestMacro(
						m_oPlan,
						DFM.EProtestGRT.BSRHOI,
						DPS.LocalizedStrings.SR.QTW_CurrentBsrch(m_asPhaseNames[iPhase]),
						(short)DFM.ETestPointQuantityIndex.Fundamental,
						(short)DFM.EGRTPickupSearchMethod.GreaterThanForPickup,
						cmbCurrSense
						);

					// set action
					SetAction(oTest, (int)DFM.EProtestDefaultTests.Current, iPhase, DFM.EVaryType.Amplitude);

					// clear other currents
					ClearNonActionCurrents(oTest);

					// edit specific data
					DFM.ResponseTestBinarySearch oResult = (DFM.ResponseTestBinarySearch)oTest.ResponseTest;
					// Expected pickup carries the percentage tolerance entered on the current
					// page.
					oResult.ExpectedValue.Value.CurrentValue = txtCurrPickup.DoubleValue;
					SetPercentTolerance(oResult.ExpectedValue.Tolerance, txtCurrTolerance.DoubleValue);
					oResult.OffsetDuration.CurrentValue = 0;
					oResult.OffsetValue.CurrentValue = 0;
					// The binary search ranges up to 125% of pickup and steps by 1% of it, rounded
					// to two decimals. A 5 A pickup searches to 6.25 A in 0.05 A steps. A pickup
					// below 0.5 keeps the unrounded 1% step, since rounding would give 0.
					oResult.LimitValue.CurrentValue = 1.25 * txtCurrPickup.DoubleValue;
					// Each search pulse lasts 5 cycles longer than the definite delay, so a
					// delayed trip can still be seen within it.
					oResult.PulseDuration.CurrentValue = dfTimeCy + 5;
					oResult.Wait.CurrentValue = 30;
					// Round to two decimals is applied only to the step, not to the limit.
					double dfStep = System.Math.Round(0.01 * txtCurrPickup.DoubleValue, 2);
					oResult.DeltaValue.CurrentValue = dfStep > 0 ? dfStep : 0.01 * txtCurrPickup.DoubleValue;
					oResult.DeltaTime.CurrentValue = 0;

					// add a fundamental 51 measurement test, if time is present
					if(dfTimeCy > 0)
					{
						oTest = BuildProtestMacro(
							m_oPlan,
							DFM.EProtestGRT.TIMEI,
							DPS.LocalizedStrings.SR.QTW_CurrentTimeI(m_asPhaseNames[iPhase]),
							(short)DFM.ETestPointQuantityIndex.Fundamental,
							(short)DFM.EGRTPickupSearchMethod.GreaterThanForPickup,
							cmbCurrSense2
							);

						// set action
						SetAction(oTest, (int)DFM.EProtestDefaultTests.Current, iPhase, DFM.EVaryType.Amplitude);

						// clear other currents
						ClearNonActionCurrents(oTest);

						// edit specific data
						DFM.ResponseTestSingle oResult2 = (DFM.ResponseTestSingle)oTest.ResponseTest;
						// Expected and maximum times are turned back into seconds. For example, 6
						// cy at 60 Hz expects 0.1 s and allows at most (6 + 30) / 60 = 0.6 s.
						oResult2.TestPoint.Expected.Value.CurrentValue = dfTimeCy / m_dfReferenceFrequency;
						oResult2.MaxOnTime.CurrentValue = (dfTimeCy + 30) / m_dfReferenceFrequency;
						// Injecting 10% above pickup makes the definite-time element operate. A 5
						// A pickup is tested at 5.5 A.
						oResult2.TestPoint.Value.CurrentValue = 1.1 * txtCurrPickup.DoubleValue;
					}
				}
			}
		}

		#endregion 50/51 test plans
		#endregion Build the test plan
		#endregion Methods
	}
}
