using System;
using System.ComponentModel;
using Obsaro.F6.Protocol;
using System.Xml.Serialization;
using Obsaro.Units;
using Obsaro.Infrastructure;
using Obsaro.F6.LocalizedStrings;
using System.Linq;
using Obsaro.FormulaEngine;

namespace Obsaro.F6.Model
{
	//***************************************************************************************
	/// <summary>
	/// Base class for all tests that deal with Timers.
	/// </summary>
	//***************************************************************************************
	public abstract class ResponseTestTimedBase : ResponseTestBase
	{
		//***********************************************************************************
		/// <summary>
		/// Default Constructor
		/// </summary>
		//***********************************************************************************
		protected ResponseTestTimedBase()
		{ }

		/// <summary>Holds the MaxOnTime</summary>
		protected FormulaHolderTime m_oMaxOnTime = new FormulaHolderTime(SR.Action_MaxOnTime, EDisplayUnitsTime.Seconds);

		/// <summary>
		/// Return the appropriate test value for the given point.
		/// </summary>
		/// <param name="ixPoint">Point index</param>
		protected abstract double GetTestValue(int ixPoint);

		//***********************************************************************************
		/// <summary>
		/// Max act time formula object.
		/// </summary>
		//***********************************************************************************
		[XmlElement("max-on-time")]
		public FormulaHolderTime MaxOnTime
		{
			get { return m_oMaxOnTime; }
			// The setter copies the incoming values into the existing holder instead of replacing
			// it, so the field keeps its own instance and its display unit of seconds.
			set { m_oMaxOnTime.CopyFrom(value); }
		}

		//***********************************************************************************
		/// <summary>
		/// Gets the name of the function to test
		/// </summary>
		//***********************************************************************************
		[XmlAttribute("relay-function-name")]
		public string RelayFunctionName_OBS
		{
			// These _OBS properties only read older plan attributes and pass them into
			// TestTimeCharacteristicInfo. Their getters return fixed values, so the serializer
			// writes them out as those values rather than the current settings.
			get { return null; }
			set { TestTimeCharacteristicInfo.RelayFunctionName = value; }
		}

		//***********************************************************************************
		/// <summary>
		/// Gets/sets the fault to use for the test
		/// </summary>
		//***********************************************************************************
		// Per our agreement this will remain a simple string value so older F6 plans can be upgraded
		public string SourceFaultType
		{
			get;
			set;
		}

		//***********************************************************************************
		/// <summary>
		/// The name of the measured parameteres for test actions
		/// </summary>
		//***********************************************************************************
		[XmlAttribute("measurement-name")]
		public string MeasurementName
		{
			get;
			set;
		}


		//***********************************************************************************
		/// <summary>
		/// The name of the distance element to test
		/// </summary>
		//***********************************************************************************
		[XmlAttribute("fault-name")]
		public string FaultName_OBS
		{
			// Same pattern as RelayFunctionName_OBS: the value read is stored only in
			// TestTimeCharacteristicInfo.
			get { return null; }
			set { TestTimeCharacteristicInfo.FaultName = value; }
		}

		//***********************************************************************************
		/// <summary>
		/// Index of the element to test within the function to test (-1 if not applicable)
		/// </summary>
		//***********************************************************************************
		[XmlAttribute("element-index"), DefaultValue(-1)]
		public int ElementIndex_OBS
		{
			// A getter that returns -1 matches DefaultValue(-1), so this attribute is not written
			// back on save.
			get { return -1; }
			set { TestTimeCharacteristicInfo.ElementIndex = value; }
		}

		//***********************************************************************************
		/// <summary>
		/// Indicates if an underelement is being tested.
		/// </summary>
		//***********************************************************************************
		[XmlAttribute("under-characteristic")]
		public bool IsUnder_OBS
		{
			get { return false; }
			set { TestTimeCharacteristicInfo.IsUnder = value; }
		}

		//***********************************************************************************
		/// <summary>
		/// Time Characteristic Information
		/// </summary>
		//***********************************************************************************
		[XmlElement("test-time-characteristic-info")]
		public override ResponseTestTimeCharacteristicInfo TestTimeCharacteristicInfo { get; set; } = new ResponseTestTimeCharacteristicInfo();

		//***********************************************************************************
		/// <summary>
		/// Characteristic name
		/// </summary>
		//***********************************************************************************
		[XmlAttribute("source-fault-type"),XmlIgnore]
		public override string CharacteristicName 
		{ 
			get 
				{
				// Returns null when no characteristic info is set.
				return TestTimeCharacteristicInfo?.CharacteristicName;
				} 
		}

		//***********************************************************************************
		/// <summary>
		/// Copy all parameters that are common for both timed and target test class
		/// </summary>
		//***********************************************************************************
		public override void CopyCharacteristic(ResponseTestBase oTest)
		{
			// Copy the function name and fault
			ResponseTestTimeCharacteristicInfo oTestNew	= oTest.TestTimeCharacteristicInfo;
			// The copy runs from this test into the other test's info. Nothing is copied when the
			// other test has no info.
			oTestNew?.CopyCharacteristic(this.TestTimeCharacteristicInfo);
		}

		//***********************************************************************************
		/// <summary>
		/// Indicates whether this is a timer test.
		/// </summary>
		//***********************************************************************************
		public override bool IsTimerTest
		{
			get
			{
				return true;
			}
		}

		//***********************************************************************************
		/// <summary>
		/// This test needs to know about the relay functions.
		/// </summary>
		//***********************************************************************************
		internal override void ReconcileRelayFunction()
		{
			// Call Base version
			base.ReconcileRelayFunction();

			// The function is looked up by name and id. When a match is found, both are refreshed
			// from it so renamed functions stay linked. When none is found, the stored values are
			// left as they are.
			RelayFunctionBase oFunc = ParentTest.ParentPSPlan.Relay.FindRelayFunction(TestTimeCharacteristicInfo.RelayFunctionName, TestTimeCharacteristicInfo.RelayFunctionId);
			if ( oFunc != null )
			{
				TestTimeCharacteristicInfo.RelayFunctionName = oFunc.Label;
				TestTimeCharacteristicInfo.RelayFunctionId = oFunc.Id;
			}
		}

		public override double GetActionAmplitude(int ixPoint)
		{
			// Only voltage and current tests carry an amplitude from the test value; every other
			// action type reports 0.
			if (ActionType == EActionType.Voltage || ActionType == EActionType.Current)
			{
				return GetTestValue(ixPoint);
			}

			return 0.0;

		}

		public override double GetActionPhaseAngle(int ixPoint, bool bIncludeDeltaAngeIfPresent)
		{
			// Only phase tests carry an angle from the test value. The delta-angle flag is not
			// used here.
			if (ActionType == EActionType.Phase)
			{
				return GetTestValue(ixPoint);
			}

			return 0.0;
		}

		//***********************************************************************************
		/// <summary>
		/// Returns Time
		/// </summary>
		//***********************************************************************************
		[XmlIgnore]
		public override ETestPointType ResultType
		{
			get
			{
				return ETestPointType.Time;
			}
		}

		// Maps Timer Tests to Characteristic Types
		//***********************************************************************************
		/// <summary>
		/// Get the function type.
		/// </summary>
		//***********************************************************************************
		[XmlIgnore]
		public override EFunctionType CharacteristicType
		{
			get
			{
				// IsTimerTest is always true here, so this only has an effect when a derived class
				// overrides IsTimerTest.
				if (!IsTimerTest)
				{
					return EFunctionType.None;
				}

				switch (ActionType)
				{
					case EActionType.Current:
						return EFunctionType.Current;

					case EActionType.Voltage:
						return EFunctionType.Voltage;

					case EActionType.Freq:
						return EFunctionType.Frequency;

					case EActionType.VoltageFreq:
						return EFunctionType.VperHz;

					default:
						return EFunctionType.None;
				}
			}
		}

		public override bool AllowsSenseType(ESenseType eType)
		{
			switch (eType)
			{
				// Timed tests don't allow manual sense inputs
				case ESenseType.Manual:
					// Timing needs a hardware sense event, so manual sense is rejected.
					return false;

				default:
					return true;
			}
		}

		//***********************************************************************************
		/// <summary>
		/// Gets the SenseInput being used by the test
		/// </summary>
		//***********************************************************************************
		protected SenseInput ActionSenseInput
		{
			get
			{
				// Any value other than Primary selects SenseInput2.
				return ParentTest.SenseInputType == ESenseType.Single ? ParentTest.SenseInput1 : ParentTest.SenseInput2;
			}
		}

		//***********************************************************************************
		/// <summary>
		/// Sets up the test's specific portion of a Detailed Configuration message
		/// </summary>
		/// <param name="oConfig">Output config message</param>
		//***********************************************************************************
		public override void SetupDetailedConfig(ProtestDetailedConfiguration oConfig)
		{
			SenseInput oActionIn = this.ActionSenseInput;
			WiredInput oIn = oActionIn.Trigger;
			oConfig.IsTimerMacro = true;
			// The sense contact depends on both the trigger input and the configured event, so the
			// choice of the primary or secondary sense input decides both.
			oConfig.SenseContact = oIn.DetermineSenseContact(oActionIn.Event);
			oConfig.SenseSource = oIn.F6LogicIOChannelID;

			// Get the sense parameters
			oConfig.SenseDuration = (Int64)System.Math.Round(ParentTest.SenseDuration.CurrentValue * HardwareConstants.CONV_S_TO_US);
			oConfig.SenseDelay = (Int64)System.Math.Round(ParentTest.SenseDelay.CurrentValue * HardwareConstants.CONV_S_TO_US);
		}

		//***********************************************************************************
		/// <summary>
		/// Configure the action portion of the message
		/// </summary>
		//***********************************************************************************
		protected override void ConfigureAction(ProtestInputReportState oStateMsg, EResponseTestState eState, bool bInherit, int ixPoint)
		{
			// Get the parameters
			double dPreFault = m_oOffsetValue.CurrentValue;
			double dActionValue = GetTestValue(ixPoint);

			// Set depending on the test state
			switch (eState)
			{
				case EResponseTestState.Offset:
					switch (this.ActionType)
					{
						case EActionType.Phase:
							// Phase tests put the prefault offset into the angle argument and
							// leave the amplitude at zero; every other action type does the
							// reverse.
							this.SetActionValues(oStateMsg, false, 0.0, dPreFault);
							break;

						default:
							this.SetActionValues(oStateMsg, false, dPreFault, 0.0);
							break;
					}
					break;

				//***************
				// Action point
				//***************
				case EResponseTestState.Action:
					// Max on-time bounds how long the action state is held. The cast truncates
					// toward zero, so 0.0000015 s gives 1 us. A negative current value has no
					// defined result when cast to ulong.
					ulong duration = (ulong)(m_oMaxOnTime.CurrentValue * HardwareConstants.CONV_S_TO_US);
					oStateMsg.Duration = duration;
					switch (this.ActionType)
					{
						case EActionType.Phase:
							// Only the action state passes bInherit through; the offset state
							// always passes false.
							this.SetActionValues(oStateMsg, bInherit, 0.0, dActionValue);
							break;

						case EActionType.Freq:
							// Frequency steps go into the base frequency in micro-hertz rather
							// than through SetActionValues, so amplitude and phase are left
							// untouched in this state. 50.5 Hz becomes 50500000 uHz, which must
							// fit in an int.
							oStateMsg.BaseFrequency.Set((int)System.Math.Round(dActionValue * HardwareConstants.CONV_HZ_TO_UHZ));
							break;

						default:
							this.SetActionValues(oStateMsg, bInherit, dActionValue, 0.0);
							break;
					}
					break;
			}
		}

		//***********************************************************************************
		/// <summary>
		/// Process the results of the tests.
		/// </summary>
		//***********************************************************************************
		public override ResultInfoBase ProcessResults(int ixPoint, TestPointResult oResult, ProtestGetTimers oTimers, ProtestGetMeasurements oMeas, short iFinalState, bool bHasSourceError, double dAbsMinTolerance)
		{
			// Get the primary timer
			int ixIRT = this.ParentTest.Timers.Count(t => (t.Trigger != null));
			// The primary timer sits right after the timers that have a trigger: with two
			// triggered timers, the primary result is TimerResults[2].
			PtTimerResult oRes = oTimers.TimerResults[ixIRT];

			// Make sure it shows a completion
			EResultOperation eOperation;
			// A source error takes precedence over whatever the timer status reports, so a point
			// with a source error is never judged from its timer.
			if (bHasSourceError)
			{
				eOperation = EResultOperation.SourceError;
			}
			else
			{
				eOperation = this.ParentTest.TimerOperation(oRes.TimerStatus, iFinalState);
			}

			return this.CreatePrimaryResultForPoint(ixPoint, this.GetPrimaryTimerValue(oRes), eOperation, dAbsMinTolerance);
		}

		protected virtual double GetPrimaryTimerValue(PtTimerResult oPrimaryTimerResult)
		{
			// Hardware timers report microseconds; a raw value of 125000 gives 0.125 s. Derived
			// tests may override this to read the timer differently.
			return oPrimaryTimerResult.TimerValue / HardwareConstants.CONV_S_TO_US;
		}
	}//*** end of class ResponseTestTimedBase


}//*** end of namespace Obsaro.F6.Model
