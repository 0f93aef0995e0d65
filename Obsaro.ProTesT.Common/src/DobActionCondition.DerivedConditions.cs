/*
 * Defines action conditions that keep their settings as strings and, when asked, hand them to the
 * inherited AddItemToActionConditions as label, value and unit entries. Each CreateActionCondition
 * override acts only when ActionString is non-null and otherwise adds nothing. Some classes list
 * every entry themselves, while others first call the base CreateActionCondition and then append
 * their own, so the base entries come first. Constructors and setters store values as given, with
 * no parsing or checking, so any text, including empty or null, passes through unchanged.
 */
using System;
using Obsaro.ProTesT.Common;


namespace Obsaro.ProTesT.Common
{
    /// <summary>  Indpu Action condition.
	/// </summary>
	public class DobIndpuActionCondition : DobActionCondition
	{
		private string _tapValue = string.Empty;
		private string _initialValue = string.Empty;
		private string _maxTimeOfInitialValue = string.Empty;
		private string _rampStartValue = string.Empty;
		private string _deltaValue1 = string.Empty;
		private string _deltaTime1 = string.Empty;
		private string _deltaValue2 = string.Empty;
		private string _deltaTime2 = string.Empty;

		/// <summary>
		/// Copies each argument into its field in order, and type goes to the base constructor. The
		/// eight strings are positional and share one type, so swapping two of them still compiles
		/// but shows the values under the wrong labels.
		/// </summary>
		public DobIndpuActionCondition(EnumActionType type, string tapValue, string initialValue, string maxTimeOfInitialValue, string rampStartValue, 
            string deltaValue1, string deltaTime1, string deltaValue2, string deltaTime2) : base(type)
		{
			_tapValue = tapValue;
			_initialValue = initialValue;
			_maxTimeOfInitialValue = maxTimeOfInitialValue;
			_rampStartValue = rampStartValue;
			_deltaValue1 = deltaValue1;
			_deltaTime1 = deltaTime1;
			_deltaValue2 = deltaValue2;
			_deltaTime2 = deltaTime2;
		}


		public string TapValue
		{
			get { return _tapValue; }
			set { _tapValue = value; }
		}
		public string InitialValue
		{
			get { return _initialValue; }
			set { _initialValue = value; }
		}
		public string MaxTimeOfInitialValue
		{
			get { return _maxTimeOfInitialValue; }
			set { _maxTimeOfInitialValue = value; }
		}
		public string RampStartValue
		{
			get { return _rampStartValue; }
			set { _rampStartValue = value; }
		}
		public string DeltaValue1
		{
			get { return _deltaValue1; }
			set { _deltaValue1 = value; }
		}
		public string DeltaTime1
		{
			get { return _deltaTime1; }
			set { _deltaTime1 = value; }
		}
		public string DeltaValue2
		{
			get { return _deltaValue2; }
			set { _deltaValue2 = value; }
		}
		public string DeltaTime2
		{
			get { return _deltaTime2; }
			set { _deltaTime2 = value; }
		}


		/// <summary>
		/// Create the action condition.
		/// </summary>
		public override void CreateActionCondition()
		{
			// A null ActionString skips all eight entries: nothing is added and no error is
			// raised.
			if (ActionString != null)
			{
				// Entries are added in the order written here, and each pairs an ActionString
				// label with a value and a unit; for example, InitialValue is paired with
				// AcUnitsXTap and RampStartValue with AcUnitsPercTap.
				AddItemToActionConditions(ActionString.AcLblTapValue, TapValue, ActionString.AcUnitsValue);
				AddItemToActionConditions(ActionString.AcLblInitialValue, InitialValue, ActionString.AcUnitsXTap);
				AddItemToActionConditions(ActionString.AcLblMaxTimeOfInitialValue, MaxTimeOfInitialValue, ActionString.AcUnitsSec);
				AddItemToActionConditions(ActionString.AcLblRampStartValue, RampStartValue, ActionString.AcUnitsPercTap);
				AddItemToActionConditions(ActionString.AcLblDeltaValue1, DeltaValue1, ActionString.AcUnitsValue);
				AddItemToActionConditions(ActionString.AcLblDeltaTime1, DeltaTime1, ActionString.AcUnitsCycles);
				AddItemToActionConditions(ActionString.AcLblDeltaValue2, DeltaValue2, ActionString.AcUnitsValue);
				AddItemToActionConditions(ActionString.AcLblDeltaTime2, DeltaTime2, ActionString.AcUnitsCycles);
			}
		}
	}


	/// <summary>  Max Torque Angle Action condition.
	/// </summary>
	public class DobMaxtacloseaActionCondition : DobActionCondition
	{
		private string _lineAngle = string.Empty;
		private string _durationOfLineAngle = string.Empty;
		private string _deltaAngle = string.Empty;
		private string _deltaTime = string.Empty;
		private string _angleLimit = string.Empty;

		/// <summary>
		/// Stores the five angle and time settings as passed; type goes to the base constructor.
		/// </summary>
		public DobMaxtacloseaActionCondition(EnumActionType type, string lineAngle, string durationOfLineAngle, string deltaAngle, string deltaTime, string angleLimit) : base(type)	
		{
			_lineAngle = lineAngle;
			_durationOfLineAngle = durationOfLineAngle;
			_deltaAngle = deltaAngle;
			_deltaTime = deltaTime;
			_angleLimit = angleLimit;
		}


		public string LineAngle
		{
			get { return _lineAngle; }
			set { _lineAngle = value; }
		}
		public string DurationOfLineAngle
		{
			get { return _durationOfLineAngle; }
			set { _durationOfLineAngle = value; }
		}
		public string DeltaAngle
		{
			get { return _deltaAngle; }
			set { _deltaAngle = value; }
		}
		public string DeltaTime
		{
			get { return _deltaTime; }
			set { _deltaTime = value; }
		}
		public string AngleLimit
		{
			get { return _angleLimit; }
			set { _angleLimit = value; }
		}


		/// <summary>
		/// Create the action condition.
		/// </summary>
		public override void CreateActionCondition()
		{
			if (ActionString != null)
			{
				// The line angle, delta angle and angle limit are paired with AcUnitsDeg, and the
				// two durations with AcUnitsCycles.
				AddItemToActionConditions(ActionString.AcLblLineAngle, LineAngle, ActionString.AcUnitsDeg);
				AddItemToActionConditions(ActionString.AcLblDurationOfLineAngle, DurationOfLineAngle, ActionString.AcUnitsCycles);
				AddItemToActionConditions(ActionString.AcLblDeltaAngle, DeltaAngle, ActionString.AcUnitsDeg);
				AddItemToActionConditions(ActionString.AcLblDeltaTime, DeltaTime, ActionString.AcUnitsCycles);
				AddItemToActionConditions(ActionString.AcLblAngleLimit, AngleLimit, ActionString.AcUnitsDeg);
			}
		}
	}


	/// <summary>  PLOT action condition.
	/// </summary>
	public class DobPlotActionCondition : DobActionCondition
	{
		private string _actionOffset = string.Empty;
		private string _offsetDuration = string.Empty;
		private string _actionLimit = string.Empty;
		private string _pulseDuration = string.Empty;
		private string _wait = string.Empty;
		private string _plusMinusDeltaValue = string.Empty;
		private string _deltaTime = string.Empty;
		private string _resetTime = string.Empty;

		/// <summary>
		/// Copies the eight positional strings as given, in the same order in which
		/// CreateActionCondition later adds them.
		/// </summary>
		public DobPlotActionCondition (EnumActionType type, string actionOffset, string offsetDuration, string actionLimit, string pulseDuration,
			string wait, string plusMinusDeltaValue, string deltaTime, string resetTime) : base(type)
		{
			_actionOffset = actionOffset;
			_offsetDuration = offsetDuration;
			_actionLimit = actionLimit;
			_pulseDuration = pulseDuration;
			_wait = wait;
			_plusMinusDeltaValue = plusMinusDeltaValue;
			_deltaTime = deltaTime;
			_resetTime = resetTime;
		}


		public string ActionOffset
		{
			get { return _actionOffset; }
			set { _actionOffset = value; }
		}
		public string OffsetDuration
		{
			get { return _offsetDuration; }
			set { _offsetDuration = value; }
		}
		public string ActionLimit
		{
			get { return _actionLimit; }
			set { _actionLimit = value; }
		}
		public string PulseDuration
		{
			get { return _pulseDuration; }
			set { _pulseDuration = value; }
		}
		public string Wait
		{
			get { return _wait; }
			set { _wait = value; }
		}
		public string PlusMinusDeltaValue
		{
			get { return _plusMinusDeltaValue; }
			set { _plusMinusDeltaValue = value; }
		}
		public string DeltaTime
		{
			get { return _deltaTime; }
			set { _deltaTime = value; }
		}
		public string ResetTime
		{
			get { return _resetTime; }
			set { _resetTime = value; }
		}

		/// <summary>
		/// Create the action condition.
		/// </summary>
		public override void CreateActionCondition()
		{
			if (ActionString != null)
			{
				// ActionOffset is the only entry here measured in AcUnitsPercPreset and ResetTime
				// the only one in seconds; the others use value or cycle units.
				AddItemToActionConditions(ActionString.AcLblActionOffset, ActionOffset, ActionString.AcUnitsPercPreset);
				AddItemToActionConditions(ActionString.AcLblOffsetDuration, OffsetDuration, ActionString.AcUnitsCycles);
				AddItemToActionConditions(ActionString.AcLblActionLimit, ActionLimit, ActionString.AcUnitsValue);
				AddItemToActionConditions(ActionString.AcLblPulseDuration, PulseDuration, ActionString.AcUnitsCycles);
				AddItemToActionConditions(ActionString.AcLblWait, Wait, ActionString.AcUnitsCycles);
				AddItemToActionConditions(ActionString.AcLblPlusMinusDeltaValue, PlusMinusDeltaValue, ActionString.AcUnitsValue);
				AddItemToActionConditions(ActionString.AcLblDeltaTime, DeltaTime, ActionString.AcUnitsCycles);
				AddItemToActionConditions(ActionString.AcLblResetTime, ResetTime, ActionString.AcUnitsSec);
			}
		}
	}


	/// <summary>  Time Plot Action condition.
	/// </summary>
	public class DobTimePlotActionCondition : DobSimpleActionCondition
	{
		private string _maxOnTime = string.Empty;
		private string _resetTime = string.Empty;
		private string _timeDial = string.Empty;
		private string _settingValue = string.Empty;

		/// <summary>
		/// offsetValue and offsetDuration go to the DobSimpleActionCondition constructor; only the
		/// remaining four settings are kept in this class.
		/// </summary>
		public DobTimePlotActionCondition (EnumActionType type, string offsetValue, string offsetDuration, string maxOnTime, string resetTime,
			string timeDial, string settingValue) : base(type, offsetValue, offsetDuration)
		{
			_maxOnTime = maxOnTime;
			_resetTime = resetTime;
			_timeDial = timeDial;
			_settingValue = settingValue;
		}


		/// <summary>
		/// These four properties are protected, so outside code can set them only through the
		/// constructor.
		/// </summary>
		protected string MaxOnTime
		{
			get { return _maxOnTime; }
			set { _maxOnTime = value; }
		}
		protected string ResetTime
		{
			get { return _resetTime; }
			set { _resetTime = value; }
		}
		protected string TimeDial
		{
			get { return _timeDial; }
			set { _timeDial = value; }
		}
		protected string SettingValue
		{
			get { return _settingValue; }
			set { _settingValue = value; }
		}

		/// <summary>
		/// Create the action condition.
		/// </summary>
		public override void CreateActionCondition()
		{
			if (ActionString != null)
			{
				// Calling the base first puts the entries built by DobSimpleActionCondition ahead
				// of the four added here; because of the null check above, the base is not called
				// at all when ActionString is null.
				base.CreateActionCondition();
				AddItemToActionConditions(ActionString.AcLblMaxOnTime, MaxOnTime, ActionString.AcUnitsSec);
				AddItemToActionConditions(ActionString.AcLblResetTime, ResetTime, ActionString.AcUnitsSec);
				// TimeDial and SettingValue get String.Empty as their unit, so they carry no unit
				// text.
				AddItemToActionConditions(ActionString.AcLblTimeDial, TimeDial, String.Empty);
				AddItemToActionConditions(ActionString.AcLblSettingValue, SettingValue, String.Empty);
			}
		}
	}


	/// <summary>
	/// Zero Cross Pulse with LR Action Condition
	/// </summary>
	public class DobZpxActionCondition : DobBinarySearchRampActionCondition
	{
		/// <summary>
		/// Protected, unlike the public properties of DobIndpuActionCondition, so only this class
		/// and its subclasses can change the angle after construction.
		/// </summary>
		protected string PhaseCompensationAngle
		{
			get { return _phaseCompensationAngle; }
			set { _phaseCompensationAngle = value; }
		}

		private string _phaseCompensationAngle = string.Empty;

		/// <summary>
		/// Every argument except phaseCompensationAngle goes to DobBinarySearchRampActionCondition,
		/// with lrTimeConstant placed last; only the phase compensation angle is stored here.
		/// </summary>
		public DobZpxActionCondition(EnumActionType type, string offsetValue, string offsetDuration, string valueLimit, string pulseDuration,
                                     string wait, string plusMinusDeltaValue, string deltaTime, string phaseCompensationAngle, string lrTimeConstant) :
			base(type, offsetValue, offsetDuration, valueLimit, pulseDuration, wait, plusMinusDeltaValue, deltaTime, lrTimeConstant)
		{
			_phaseCompensationAngle = phaseCompensationAngle;
		}

		public override void CreateActionCondition()
		{
			// This override does not call the base CreateActionCondition and lists all nine
			// entries itself, so a change to the base class's entries does not appear here and has
			// to be repeated by hand.
			if (ActionString != null)
			{
				AddItemToActionConditions(ActionString.AcLblOffsetValue, OffsetValue, ActionString.AcUnitsValue);
				AddItemToActionConditions(ActionString.AcLblOffsetDuration, OffsetDuration, ActionString.AcUnitsCycles);
				AddItemToActionConditions(ActionString.AcLblValueLimit, ValueLimit, ActionString.AcUnitsValue);
				AddItemToActionConditions(ActionString.AcLblPulseDuration, PulseDuration, ActionString.AcUnitsCycles);
				AddItemToActionConditions(ActionString.AcLblWait, Wait, ActionString.AcUnitsCycles);
				AddItemToActionConditions(ActionString.AcLblPlusMinusDeltaValue, PlusMinusDeltaValue, ActionString.AcUnitsValue);
				AddItemToActionConditions(ActionString.AcLblDeltaTime, DeltaTime, ActionString.AcUnitsCycles);
				AddItemToActionConditions(ActionString.AcLblPhaseCompensationAngle, PhaseCompensationAngle, ActionString.AcUnitsDeg);
				// LRTime is an inherited property; this class keeps no LR time field of its own,
				// because lrTimeConstant went only to the base constructor.
				AddItemToActionConditions(ActionString.AcLblLrTimeConstant, LRTime, ActionString.AcUnitsMSecs);
			}
		}
	}


	/// <summary>
	/// Zero Cross Pulse with LR Action Condition
	/// </summary>
	public class DobZpllrActionCondition : DobLrampActionCondition
	{
		protected string PhaseCompensationAngle
		{
			get { return _phaseCompensationAngle; }
			set { _phaseCompensationAngle = value; }
		}

		protected string LrTimeConstant
		{
			get { return _lrTimeConstant; }
			set { _lrTimeConstant = value; }
		}

		private string _phaseCompensationAngle = string.Empty;
		private string _lrTimeConstant = string.Empty;

		/// <summary>
		/// offsetValue, offsetDuration, plusMinusDeltaValue, deltaTime and valueLimit go to
		/// DobLrampActionCondition in that order; the phase angle and LR time constant stay in this
		/// class.
		/// </summary>
		public DobZpllrActionCondition(EnumActionType type, string offsetValue, string offsetDuration, string plusMinusDeltaValue, string deltaTime,
                                       string valueLimit, string phaseCompensationAngle, string lrTimeConstant) :
			base(type, offsetValue, offsetDuration, plusMinusDeltaValue, deltaTime, valueLimit)
		{
			_phaseCompensationAngle = phaseCompensationAngle;
			_lrTimeConstant = lrTimeConstant;
		}

		public override void CreateActionCondition()
		{
			if (ActionString != null)
			{
				// The base entries come first, followed by the phase compensation angle in degrees
				// and the LR time constant in milliseconds.
				base.CreateActionCondition();
				AddItemToActionConditions(ActionString.AcLblPhaseCompensationAngle, PhaseCompensationAngle, ActionString.AcUnitsDeg);
				AddItemToActionConditions(ActionString.AcLblLrTimeConstant, LrTimeConstant, ActionString.AcUnitsMSecs);
			}
		}
	}


	/// <summary>
	/// Zero Cross Pulse Ramp Action Condition
	/// </summary>
	public class DobZplprActionCondition : DobPulseRampActionCondition
	{
		protected string PhaseCompensationAngle
		{
			get { return _phaseCompensationAngle; }
			set { _phaseCompensationAngle = value; }
		}

		protected string LrTimeConstant
		{
			get { return _lrTimeConstant; }
			set { _lrTimeConstant = value; }
		}

		private string _phaseCompensationAngle = string.Empty;
		private string _lrTimeConstant = string.Empty;

		/// <summary>
		/// Arguments go to DobPulseRampActionCondition with initialValue fourth and valueLimit
		/// last, an order unlike this constructor's own parameter list; callers follow this
		/// signature, and the base receives the values rearranged.
		/// </summary>
		public DobZplprActionCondition(EnumActionType type, string offsetValue, string offsetDuration, string valueLimit, string pulseDuration,
			string wait, string plusMinusDeltaValue, string initialValue, string phaseCompensationAngle, string lrTimeConstant) :
			base(type, offsetValue, offsetDuration, initialValue, pulseDuration, wait, plusMinusDeltaValue, valueLimit)
		{
			_phaseCompensationAngle = phaseCompensationAngle;
			_lrTimeConstant = lrTimeConstant;
		}

		public override void CreateActionCondition()
		{
			if (ActionString != null)
			{
				// As in DobZpllrActionCondition, the base entries come before the two added here,
				// and the null check skips all of them together.
				base.CreateActionCondition();
				AddItemToActionConditions(ActionString.AcLblPhaseCompensationAngle, PhaseCompensationAngle, ActionString.AcUnitsDeg);
				AddItemToActionConditions(ActionString.AcLblLrTimeConstant, LrTimeConstant, ActionString.AcUnitsMSecs);
			}
		}
	}
}
