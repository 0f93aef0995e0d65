using System;
using Obsaro.Communications;
using System.ComponentModel;
using Obsaro.F6.LocalizedStrings;
using Obsaro.Infrastructure;

namespace Obsaro.F6.Calibration
{
	
	/// <summary>
	/// Class for performing frequency calibration on F6 instrument.
	/// </summary>
	internal class FrequencyCalibration : CalibrationTest
    {
      #region Constant Fields

      /// <summary>
      /// Scale from a ppm error to EEPROM correction counts. Each 1 ppm of error moves the stored
      /// value by 1333 counts in the opposite direction.
      /// </summary>
      private const int ciBitAdjustment = 1333; 
      /// <summary>
      /// The first read is discarded, so the average uses ciReadIterations - 1 reads. This must
      /// stay at 2 or more, or the average divides by zero.
      /// </summary>
      private const int ciReadIterations = 10;
      
      #endregion

      #region Constructors

      /// <summary>
		/// Default constructor of FrequencyCalibration class.
		/// </summary>
      public FrequencyCalibration( FChannel oF6150Channel, F6080IO oF6080Channel, CalWorkbook oWorkbook, CalibrationOptions oCalOptions,
                                   CalibrationLog oCalLog )
         : base( oF6150Channel, oF6080Channel, oWorkbook, oCalOptions, oCalLog )
		{
		}
      #endregion

      #region Methods 

      /// <summary>
      /// Method for insuring that only calibration with the ability to run was created instance.
      /// Virtual method indicating assembly has been finished, but more checking is 
      /// necessary before an instance of the test is added to list of tests to run.
      /// Is used as an override to the base class if further tests need to be considered
      /// before test execution is authorized.
      /// </summary>
      /// <returns>Returns the list of test groups to run; empty if frequency calibration is not selected.</returns>
      public override System.Collections.Generic.List<TestGroup> AssembleTests()
      {
         // An empty list means no frequency test runs when the option is off.
         System.Collections.Generic.List<TestGroup> testGroupList = new System.Collections.Generic.List<TestGroup>();
         if( m_oCalOptions.bEvalAndCalFrequency )
            testGroupList.Add( this.InitTestGroup( true ) );
         return testGroupList;
      }

      // Private method that initializes a group instance
      TestGroup InitTestGroup( bool bRunTest )
      {
         TestGroup oTestGroup = new TestGroup();
         // The group points back to this test so the runner can call its Prepare and Continue
         // methods.
         oTestGroup.oCalibrationTest = this;
         oTestGroup.oTestParams = new FrequencyTestParams( bRunTest );
         return oTestGroup;
      }

      /// <summary>
      /// Setup the CalibrationResult instance to be passed up
      /// the stack.
      /// </summary>
      protected override void SetupCalibrationResult()
      {
         // frequency
         CalibrationResultsCount = 1;
         InitializeCalibrationResult();
      }

      /// <summary>
      /// Method to perform any initialization that is needed to be performed before the execute methods
      /// are called.
      /// </summary>
      /// <param name="oBackgroundWorker">BackgroundWorker object for reporting changes in progress.</param>
      public override void PrepareCalibration( BackgroundWorker oBackgroundWorker, TestGroup oTestGroup )
      {
         // Kept so later progress updates can be reported through the worker.
         m_oBackgroundWorker = oBackgroundWorker;

         m_oCalibUtil.Configure6150Freq();
         string sConfigImage = "Obsaro.F6.image.calibration.ConnectFilterV-VA.png";
         string sType = SR.Cal_Frequency;
         PromptUser( SR.Cal_Frequency_TestPrompt, sConfigImage, sType, true );
      }

      /// <summary>
		/// Continues the frequency calibration after the configuration has been chosen.
      /// </summary>
      /// <param name="sender">BackgroundWorker sending message.</param>
      /// <param name="e">DoWorkEventArgs with arguments as key value pair.</param>
      public override bool ContinueCalibration( object sender, DoWorkEventArgs e, TestGroup oTestGroup )
      {

			// the current position of the last value written is 9,14
			int iInitialFrqDataRow = 9;
			// The as-calibrated results go five rows below the as-found results. History for each
			// set is saved three rows above it (rows 6 and 11).
			int iFinalFrqDataRow = 14;
			int iTestResultCol = 1;
			// Despite its name, this is the column for the ppm value. The pass/fail cell is read
			// two columns further on, in column 6.
			int iTestResultRow = 4;
			string sInputFormat = "0.00000";

         //Setup the BackgroundWorker object
			BackgroundWorker oWorker = sender as BackgroundWorker;

         m_oTestGroup = oTestGroup;
         SetCurrentTestProgressBar( 15 );

         // Variables
         double dFreqAve = 0.0;
			double dPpmAve = 0.0;

			NotifyUser( SR.Cal_Frequency_InfoConfig, false );
         m_oCalibUtil.Configure6150Freq();

         // measured test results
			if( !ReadTestValues( ref dFreqAve, ref dPpmAve, oWorker, e ) )
				return false;

			// record frequency measurement results
			UpdateProgressBars();
			NotifyUser( SR.Cal_Frequency_CapturingResults, false );

			// save as found frequency results
			SaveFrequencyHistory( iInitialFrqDataRow - 3 );

			// record output frequency
			m_oWorkbook.WriteCell( dFreqAve, 9, iInitialFrqDataRow, iTestResultCol, ECellOptions.Bold, sInputFormat );

			// record frequency error in ppm
			m_oWorkbook.WriteCell( dPpmAve, 9, iInitialFrqDataRow, iTestResultRow, ECellOptions.Bold, sInputFormat );

			// saved as found status
			bool bTestFail = !IsDataPass( m_oWorkbook.ReadCell( 9, iInitialFrqDataRow, iTestResultRow + 2 ) );

         // count pass/fail results
         if( bTestFail )
            IncrementFailedTestCount();
         else
            IncrementPassedTestCount();
         
         // create calibration result
         m_oCalibrationResultItem[0].AsFound = ( bTestFail ) ? EPassFail.Fail : EPassFail.Pass;
			// The as-found result is logged before the cancel check, so a cancel still leaves it
			// recorded.
			m_oCalLog.LogInfoTestResults( ECalibrationTestType.Frequency, SR.Cal_Frequency_FrequencyAsFound,
			                              String.Format( SR.Cal_Frequency_Log, dFreqAve.ToString( sInputFormat ), dPpmAve.ToString( sInputFormat ) ),
			                              ( bTestFail ) ? EPassFail.Fail : EPassFail.Pass );

			// test for cancel
			if( GetCancelState( oWorker ) != ECancelState.Continue )
			{
				// A cancel here returns before anything is written to the EEPROM.
				e.Cancel = true;
				return false;
			}

			// calibrate unless the user selected to calibrate only out of spec and the test passed
         if( !m_oCalOptions.bCalFrequencyOutOfSpec | bTestFail )
         {
            //Calibrate frequency
            ExtendAndUpdateProgressBars();
            // The correction is written before the reboot, so the measurement after the reboot
            // reflects the new value.
            WriteFrequencyCalibration( dPpmAve );
				SaveCalibrationDateTime( EF6SeriesAssembly.CPU, DateTime.Now );

	         // Must Reboot F6151e after writing EEPROM values so that the new values are loaded
				NotifyUser( SR.Cal_RebootingInstrument, false );
				m_oCalibUtil.RebootInstrument();
				// The instrument gets one second after the reboot before its outputs are
				// reconfigured.
				Delay( 1000 );

				// reconfigure outputs
				m_oCalibUtil.Configure6150Freq();

				// measure test results again
				if( !ReadTestValues( ref dFreqAve, ref dPpmAve, oWorker, e ) )
					return false;

				// record frequency measurement results
				SaveFrequencyHistory( iFinalFrqDataRow - 3 );

				// record output frequency
				m_oWorkbook.WriteCell( dFreqAve, 9, iFinalFrqDataRow, iTestResultCol, ECellOptions.Bold, sInputFormat );

				// record frequency error in ppm
				m_oWorkbook.WriteCell( dPpmAve, 9, iFinalFrqDataRow, iTestResultRow, ECellOptions.Bold, sInputFormat );

				// return cal status pass/fail
				bTestFail = !IsDataPass( m_oWorkbook.ReadCell( 9, iFinalFrqDataRow, iTestResultRow + 2 ) );

				// count pass/fail results
				if( bTestFail )
					IncrementFailedTestCount();
				else
					IncrementPassedTestCount();

				// set calibration result data
            m_oCalibrationResultItem[ 0 ].IsCalibrated = true;
            // These results replace the as-found counts and pass/fail only in this branch. If
            // calibration was skipped, IsCalibrated stays unset.
            m_oCalibrationResultItem[ 0 ].AsCalibrated = ( bTestFail ) ? EPassFail.Fail : EPassFail.Pass;
				m_oCalLog.LogInfoTestResults( ECalibrationTestType.Frequency, SR.Cal_Frequency_FrequencyAsCalibrated,
				                              String.Format( SR.Cal_Frequency_Log, dFreqAve.ToString( sInputFormat ), dPpmAve.ToString( sInputFormat ) ),
				                              ( bTestFail ) ? EPassFail.Fail : EPassFail.Pass );

         } // bCalFrequencyOutOfSpec & bTestFail

			// Make sure all progress bars are updated to 100%
			UpdateProgressBars();
         NotifyUser( SR.Cal_TestComplete, false );

         return true;
      }

		/// <summary>
		/// Reads frequency and ppm values from the configured F6150e and F6080
		/// </summary>
		/// <param name="FreqAve">Frequency in Hz</param>
		/// <param name="Ppm">Error in PPMs</param>
		/// <param name="oWorker">Current background worker</param>
		/// <param name="e">Background event args</param>
		/// <returns>True if the values were read, otherwise false</returns>
		private bool ReadTestValues( ref double FreqAve, ref double Ppm, BackgroundWorker oWorker, DoWorkEventArgs e )
		{
			double dFrequency = 0;
			int iValidReads = 0;

			UpdateProgressBars();
			NotifyUser( SR.Cal_TurningOnVoltageSources, false );
			// If the sources fail to turn on, this returns false without setting e.Cancel.
			if( !TurnSourcesOn( 0 ) )
			{
				NotifyUser( SR.Cal_Error_VAFailedOn, false );
				return false;
			}

			UpdateProgressBars();
			for( int iTry = 0; iTry < ciReadIterations; ++iTry )
			{
				NotifyUser( String.Format( SR.Cal_Frequency_ReadingFrequencyNofM, iTry + 1, ciReadIterations ), false );

				// Frequency = FreqCount / (GateCount + DribCount) * OscFreq. For example, 600 /
				// 10,000,000 * 1,000,000 = 60 Hz.
				FrequencyResponse oFrqMsg = m_oF6080Channel.GetFrequencyMeasurementV();

				if( GetCancelState( oWorker ) != ECancelState.Continue )
				{
					TurnSourcesOff( 0 );
					e.Cancel = true;
					return false;
				}

				// A zero OscFreq aborts the whole read. The sources are turned off first.
				if( oFrqMsg.OscFreq == 0 )
				{
					TurnSourcesOff( 0 );
					NotifyUser( SR.Cal_Frequency_ErrorFrequencyRead, true );
					return false;
				}
				else if( iTry > 0 )
				{
					// first read is discarded
					if( oFrqMsg.GateCount + oFrqMsg.DribCount != 0 )
					{
						dFrequency += ( ( (double)oFrqMsg.FreqCount / (double)( oFrqMsg.GateCount + oFrqMsg.DribCount ) ) * (double)oFrqMsg.OscFreq );
						++iValidReads;
					}
				}

				UpdateProgressBars();
			}

			// check to see if turn sources off went ok
			if( !TurnSourcesOff( 0 ) )
			{
				NotifyUser( SR.Cal_Error_VAFailedOff, false );
				return false;
			}

			UpdateProgressBars();

			// average of the readings after the discarded first one
			FreqAve = ( iValidReads > 0 ) ? (double)( dFrequency / iValidReads ) : 0.0;

			// A configured frequency of 0 leaves Ppm unchanged, so it keeps the caller's value.
			// Example: 60.0003 Hz against 60 Hz gives 0.0003 / 60 * 1,000,000 = 5 ppm.
			if( m_oCalOptions.iFrequency != 0 )
			{
				// PPM = (Freq - Config) / Config * 1000000
				Ppm = ( FreqAve - m_oCalOptions.iFrequency ) / m_oCalOptions.iFrequency * 1000000;
			}

			return true;
		}

		/// <summary>
      /// This method writes the frequency calibration to the instrument.
      /// </summary>
      /// <param name="Ppm">PPM as input</param>
      /// <returns>True if the calibration was written, false if a the writes failed.</returns>
		private bool WriteFrequencyCalibration( double Ppm )
      {
			// The correction is a 16-bit value. The new value is the old value minus Ppm * 1333,
			// truncated toward zero and masked to 16 bits. For example, old 1000 and 2.5 ppm give
			// 1000 - 3332.5 = -2332.5, which becomes -2332 and then wraps to 63204.
			long lAddrFreq = 0xC00000F0;
			int iLenFreq = 51;
         int iFreq, iPrevFreq;

         //Read current frequency calibration
			iPrevFreq = (int)m_oEEPROMDev.ReadEEPROM( (uint)lAddrFreq, (ushort)iLenFreq );
         
         //Reverse sign of sight in RTOS to match bit direction
         iFreq = (int)(long)( iPrevFreq - Ppm * ciBitAdjustment ) & 0xFFFF;
         
         //Write new calibration
			if( !m_oEEPROMDev.WriteEEProm( EF6SeriesAssembly.CPU, (uint)lAddrFreq, (ushort)iLenFreq, iFreq ) )
            return false;

         return true;
      }

      /// <summary>
      /// This method is used to perform any final steps that may be necessary for a 
      /// calibration test. 
      /// </summary>
      public override void FinalizeCalibration( TestGroup oTestGroup )
      {
      }

		/// <summary>
      /// This method causes an error, used for debugging purposes.
      /// </summary>
      /// <param name="oTestGroup">Test group to introduce error in.</param>
      public override void IntroduceError( TestGroup oTestGroup )
      {
      }

      /// <summary>
      /// Update the Worksheet
      /// </summary>
      /// <param name="iStartRow">Worksheet row to save data</param>
      private void SaveFrequencyHistory( int iStartRow )
      {
         // History is saved to the same sheet and the same columns as the results: 1 for
         // frequency, 4 for ppm and 6 for pass/fail.
         SaveWorksheetTestHistory( 9, iStartRow, 1, 4, 6 );
         m_oWorkbook.WriteCell( DateTime.Now, 9, iStartRow, 1, ECellOptions.Normal, m_sDateFormat );
      }
      #endregion

      #region Test Parameter Classes

      /// <summary>
      /// Carries only the run flag. AssembleTests always creates it with true.
      /// </summary>
      public class FrequencyTestParams : TestParams
      {
         public bool RunTest;

         public FrequencyTestParams( bool bRunTest )
         {
            RunTest = bRunTest;
         }
      }

      #endregion
	}
}
