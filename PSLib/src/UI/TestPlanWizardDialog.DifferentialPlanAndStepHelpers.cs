using System;
using System.ComponentModel;
using System.Windows.Forms;
using Syncfusion.Windows.Forms;
using Obsaro.PSLib.LocalizedStrings;
using Syncfusion.Windows.Forms.Tools;
using Obsaro.F6.IO;
using Obsaro.F6.Model;

namespace Obsaro.PSLib.UI
{
    public partial class TestPlanWizardDialog : System.Windows.Forms.Form
    {

        #region Test Plan Builders

	    /// <summary>
	    /// GE Differential Minimum Pickup (87T) (example PL-51 p. 32) Minimum Pickup Test.
	    /// Generates a test plan for fault-type currents (all phases). Generates a plan for each pair of phases.
	    /// For each exciting current for the pair of phases being tested,
	    /// operating current and restraining currents need to be applied for the specific phases.
	    /// </summary>
	    private void BuildDifferential()
        {
      // This is inserted before any test, so the documents step always comes first in the
      // generated block.
      BuildDocumentsStep(SR.QTW_DocDiff);
    
      // determine how many permutatons of paired currents to set up
      int cPairs  = rbDiff2.Checked? 1: 3;
        
      for (int ixPair = 0; ixPair < cPairs; ++ixPair)
        {
          string sName = m_asPairNames[ixPair];
                     
          // ramp tests
          for (int ixPhase = 0; ixPhase < m_icPhases; ++ixPhase)
          {
            // Unselected phases add nothing, so with no phase selected a pair gets only the
            // harmonic tests.
            if (m_abIsPhaseSelected[ixPhase])
            {
              string sPhase = m_asPhaseNames[ixPhase]; // "A", "B", or "C"

              // Establish the label and measurement options to use for the exciting phase.
              string sLabel = SR.QTW_DiffMinPickupPair(
																	        sName     // "AB", "BC", or "CA"
																	      , sPhase
																	      );

				  // create an operating current step; 
				  //   we only ramp on the operating currents
              ResponseTestRampStepped oStepped =
                (ResponseTestRampStepped)BuildProtestMacro( m_oPlan
                                                					    , EProtestGRT.LRAMPI
                                                        , sLabel
                                                        , 3
                                                        , 3
                                                        , cmbDiffSense
                                                      ).ResponseTest;
              oStepped.DeltaTime.CurrentValue = 15;

				  // create a restraining current step
              sPhase = m_asPhaseNames[ixPhase];	// "A", "B", or "C"

              sLabel = SR.QTW_DiffMinPickupPair(
																    sName     // "AB", "BC", or "CA"
                                                  , sPhase
                                                  );
              oStepped = (ResponseTestRampStepped)BuildProtestMacro( m_oPlan
                                                					         , EProtestGRT.LRAMPI
                                                                   , sLabel
                                                                   , 3
                                                                   , 3
                                                                   , cmbDiffSense
                                                                 ).ResponseTest;
              oStepped.DeltaTime.CurrentValue = 15;
                
              // create a pulses test
              sPhase = m_asPhaseNames[ixPhase];	// "A", "B", or "C"
              sLabel = SR.QTW_DiffMinPickupPair(
                                                      sName		// "AB", "BC", or "CA"
																  , sPhase
															    );
              ResponseTestRampPulsed oPulsed =
                (ResponseTestRampPulsed)BuildProtestMacro( m_oPlan
                                                 					   , EProtestGRT.PRAMPI
                                                           , sLabel
                                                           , 3
                                                           , 3
                                                           , cmbDiffSense
                                                         ).ResponseTest;

              oPulsed.OffsetValue.CurrentValue = 0;
						  oPulsed.InitialValue.CurrentValue =
              oPulsed.PulseDuration.CurrentValue = 5;
              oPulsed.Wait.CurrentValue = 20;
            }
          }

          // This sits inside the pair loop, so it is added once per pair: three times, all with
          // the same label, when three pairs are built.
          if (chkDiff2nd.Checked)
          {
            ResponseTestRampStepped oStepped =
              (ResponseTestRampStepped)BuildProtestMacro( m_oPlan
                                                							, EProtestGRT.LRAMPI
                                                							, SR.QTW_Harmonic2nd
																	          , 3
																	          , 3
																	          , cmbDiffSense
																          	).ResponseTest;
          }

          if (chkDiff5th.Checked)
          {
            ResponseTestRampStepped oStepped =
              (ResponseTestRampStepped)BuildProtestMacro( m_oPlan
                                                							, EProtestGRT.LRAMPI
                                                							, SR.QTW_Harmonic5th
																	          , 3
																	          , 3
																	          , cmbDiffSense
																          	).ResponseTest;
          }
				}   //	end of "process one pair" iterator
			}


    	 /// <summary>
		 /// Construct a generic test configured as a specific ProTesT macro.
		 /// </summary>
		 private GenericResponseTest BuildProtestMacro(ProtectionSuiteTestPlan oPlan, EProtestGRT eMacro, string sLabel, int icVoltages, int icCurrents, ComboBox oSenseInput)
		 {
			 GenericResponseTest oTest = new GenericResponseTest();
			 oTest.ProtestMacro = eMacro;
			 // Each insert advances m_ixTargetPosition, so tests appear in the order the builders
			 // call this method.
			 oPlan.InsertNewTest(oTest, m_ixTargetPosition++);
			 oTest.Label = sLabel;
			 // Creator and modifier, and both timestamps, start out equal.
			 oTest.ChangeInfo.CreatedBy = oTest.ChangeInfo.ModifiedBy = ProtSuite.UserName;
			 oTest.ChangeInfo.DateCreated_utc = oTest.ChangeInfo.DateModified_utc = DateTime.UtcNow; 
        
			 int[] icPhases = oPlan.Relay.PhaseArray;	// voltages first, then currents

			 // Make sure we have enough sources to meet the customized definition.
			 oTest.ApplyCustomConfiguration(icVoltages, icCurrents);

			 // general settings and prefault state. We match the prefault item for item with the action state.
			 for (int ic = 0; ic < icVoltages; ++ic)
				 {
					 // Magnitude and frequency will be the same for all voltages.
					 SourceStateInfo oInfo = oTest.SourceInfo[ic].ActionInfo;
					 oInfo.Amplitude.CurrentValue = oPlan.Relay.NominalLineNeutralVoltage;
					 oInfo.Phase.CurrentValue = icPhases[ic];
					 oInfo.Frequency.CurrentValue = oPlan.Relay.NominalFrequency.CurrentValue;        
				 }
         
			 // currents can have unequal magnitude, but frequency should all match
			 for (int ic = icVoltages; ic < icVoltages + icCurrents; ++ic)
				 {
					 SourceStateInfo oInfo = oTest.SourceInfo[ic].ActionInfo;
					 oInfo.Amplitude.CurrentValue = oPlan.Relay.NominalCurrent.CurrentValue;
					 // Currents reuse the phase angles by position, so with three voltages and
					 // three currents, source 3 gets icPhases[0]. PhaseArray must hold at least
					 // max(icVoltages, icCurrents) entries.
					 oInfo.Phase.CurrentValue = icPhases[ic - icVoltages];
					 oInfo.Frequency.CurrentValue = oPlan.Relay.NominalFrequency.CurrentValue;        
				 }

			 // Customize the prefault state to internal default. Test engine will use it if needed.
			 for (int ic = 0; ic < icVoltages + icCurrents; ++ic)
				 {
					 SourceInfo oInfo = oTest.SourceInfo[ic];
					 oInfo.PrefaultInfo.Amplitude.CurrentValue = oInfo.ActionInfo.Amplitude.CurrentValue;
					 oInfo.PrefaultInfo.Phase.CurrentValue = oInfo.ActionInfo.Phase.CurrentValue;
					 oInfo.PrefaultInfo.Frequency.CurrentValue = oInfo.ActionInfo.Frequency.CurrentValue;
				 }

			 // install our generic test's sense-input on the user's requested channel
			 SetSenseInput(oTest, oSenseInput.SelectedItem as string);
                  
			 // set units, prefault hold duration, ready indication threshold
			 oTest.SetupDefaultRecording();

			 return oTest;
		 }

		 /// <summary>
		/// Documents step as customized for wizards.
		/// </summary>
		/// <param name="sLabel">The s label.</param>
		private void BuildDocumentsStep(string sLabel)
		{
			 DocumentsStep oStep = new DocumentsStep();
			 m_oPlan.InsertNewTest(oStep, m_ixTargetPosition++);
			 oStep.Label = sLabel;
       // The documents step is left out of autorun.
       oStep.IncludeInAutorun.CurrentValue = false;
		}
   
		 /// <summary>
		 /// Percent minus/plus applied to given tolerance item.
		 /// </summary>
     /// <param name="oBase">The o base.</param>
     /// <param name="dPercent">The d percent.</param>
		 private void SetPercentTolerance(Tolerances oBase, double dPercent)
		 {
			 // The cast throws InvalidCastException when oBase is not a TolerancesPercent.
			 TolerancesPercent oPercent = (TolerancesPercent)oBase;
			 // The band is symmetric: 5 gives minus 5 and plus 5 percent.
			 oPercent.Minus.CurrentValue = dPercent;
			 oPercent.Plus.CurrentValue = dPercent;
		 }
   
		 private void SetAction(GenericResponseTest oGRT
                         , int ixStart
                         , int ixPhase
                         , EVaryType eVary
                         )
		 {
			 for (int ic = 0; ic < 3; ++ic)
				 {
					 // ixPhase 0 to 2 marks that one source, 3 marks all three, and 4 or more
					 // marks all but source (ixPhase - 2) % 3. So 4 gives sources 0 and 1, 5 gives
					 // 1 and 2, and 6 gives 0 and 2. A negative value marks none. Only the three
					 // sources from ixStart are touched.
					 if (  ic == ixPhase 
                 || ixPhase == 3 
                 || (ixPhase >= 4
                    && ic      != (ixPhase - 2) % 3
                    )
               )
					 {
						 SourceInfo oInfo = oGRT.SourceInfo[ixStart + ic];
						 switch (eVary)
						 {
							 case EVaryType.Amplitude:
								 oInfo.AmplitudeAction = EAmplitudeAction.Vary;
								 break;

							 case EVaryType.Phase:
								 oInfo.PhaseAction = EPhaseAction.Vary;
								 break;

							 case EVaryType.Freq:
								 oInfo.FrequencyAction = EFrequencyAction.Vary;
               break;

              // Any other vary type leaves the source unchanged.
              default:
                break;
            };       
					 }
				 }
		 }

		 /// <summary>
		 /// Some tests apply all possible currents, all nonaction must be off to prevent excessive heating. 
		 /// </summary>
     /// <param name="oGRT">The o GRT.</param>
		 private void ClearNonActionCurrents(GenericResponseTest oGRT)
		 {
			 for (int ix = 0; ix < oGRT.Sources.Count; ++ix)
				 {
					 Source oSourceCfg = oGRT.Sources[ix];
					 // This assumes SourceInfo has at least as many entries as Sources, matched by
					 // index.
					 SourceInfo oSourceInfo = oGRT.SourceInfo[ix];
					 // Only currents whose amplitude stays Constant are zeroed. Varied currents
					 // and all prefault values are left as they are, so AmplitudeAction must be
					 // set before this call.
					 if (  oSourceCfg.IsAnyCurrentSource
                 && oSourceInfo.AmplitudeAction == EAmplitudeAction.Constant
               )
					 {
						 oSourceInfo.ActionInfo.Amplitude.CurrentValue = 0;
					 }
				 }
		 }

		 /// <summary>
		 /// Replace existing wired input with the selected one to establish sense input.
		 /// </summary>
     /// <param name="oTest">The o test.</param>
     /// <param name="sInput">The s input.</param>
		 private void SetSenseInput(GenericResponseTest oTest, string sInput)
		 {
			 WiredInput oInput = oTest.AddNewWiredInput();
			 oTest.SenseInput1.Trigger = oInput;
			 oInput.ChannelID = sInput;
			 oInput.Label = sInput;
		 }

		#endregion

		#region Designer Code

		private void ctrlWizard_Load(object sender, EventArgs e)
		{

		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion
	}
}
