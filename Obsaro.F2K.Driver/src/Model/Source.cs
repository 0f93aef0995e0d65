/*
 * Models one named source inside a state. It owns separate offset and main SourceSettings, plus
 * search, ramp and transient settings, logical outputs, a timer and an action mode. Each settings
 * object is built with this source as its parent, so it can walk up to the state and the test. The
 * navigation properties climb through State and Test to find the source with the same name in the
 * preceding, offset or prefault state. The change checks compare the current Settings against the
 * one found by PreviousState.
 */
using System;
using System.Linq;
using Obsaro.F2K.Driver.Enumerations;
using Obsaro.F2K.Driver.Helpers;

namespace Obsaro.F2K.Driver.Model
{
    internal class Source
    {
        /// <summary>
        /// SteadyState and Amplitude are aliases of System, so they share its value and compare
        /// equal to it.
        /// </summary>
        internal enum ESourceAction { System, SystemMultiplier, Action, ActionMultiplier, SteadyState = System, Amplitude = System }

        internal class SourceAction
        {
            internal ESourceAction Type { get; set; }
            internal double Multiplier { get; set; }
        }

        private State _parent;

        internal Source(State parent)
        {
            _parent = parent;
            Offset = new SourceSettings(this);
            Settings = new SourceSettings(this);
            Search = new SearchSettings(this);
            Ramp = new RampSettings(this);
            Transient = new TransientSettings(this);
            // A new source starts on System action with a zero multiplier, and it is neither
            // direct current nor a phase action source.
            Action = new SourceAction() { Type = ESourceAction.System, Multiplier = 0.0D };
            IsDirectCurrent = false;
            IsPhaseActionSource = false;
        }

        internal State Parent { get { return _parent; } }
        internal ELogicalNames Name { get; set; }

        /// <summary>
        /// Chooses the preceding state. The first state in the list has none. An action state in a
        /// test with more than one action state uses the offset state. Any other state uses the
        /// entry just before it. Zero-duration states are then skipped backwards through
        /// State.PreviousState. The result is the same-named source in the state found, or null if
        /// that state lacks one.
        /// </summary>
        internal Source PreviousState
        {
            get
            {
                State parentState = Parent;
                Test test = parentState.Parent;
                int currentStateIndex = test.States.IndexOf(parentState);

                if (currentStateIndex == 0)
                    return null;

                State state = null;

                if (parentState.IsActionState && test.GetActionStates().Count() > 1)
                    state = test.GetOffsetState();
                else
                    state = test.States[currentStateIndex - 1];

                // To avoid false "incongruent phases detected" warning, skip state if its duration is 0
                while (state != null && state.Duration == 0)
                    state = state.PreviousState;

                if (state == null)
                    return null;
                return state.GetSource(Name);
            }
        }


        internal Source OffsetState
        {
            get
            {
                State offsetState = Parent.Parent.GetOffsetState();
                if (offsetState == null)
                    return null;
                // Returns the first source in the offset state with this name, or null when the
                // test has no offset state.
                return offsetState.Sources.Find(s => s.Name == Name);
            }
        }

        internal Source PrefaultState
        {
            get
            {
                State prefaultState = Parent.Parent.GetPrefaultState();
                if (prefaultState == null)
                    return null;
                return prefaultState.Sources.Find(s => s.Name == Name);
            }
        }

        internal bool PhaseHasChangedSincePreviousState()
        {
            int? phase1;
            int? phase2;

            // With no previous state, a phase other than 0 counts as a change. A null phase is
            // also unequal to 0 under lifted comparison, so it counts too.
            if (PreviousState == null && Settings.Phase != 0)
                return true;

            if (PreviousState != null)
            {
                phase1 = PreviousState.Settings.Phase;
                phase2 = Settings.Phase;

                // Two null phases count as unchanged, and a null phase against any value counts as
                // changed.
                return phase1 != phase2 || ((phase1 == null && phase2 != null) || (phase1 != null && phase2 == null));
            }

            return false;
        }

        internal bool AmplitudeHasChangedSincePreviousState()
        {
            // With no previous state only a non-zero amplitude counts as a change; otherwise the
            // two amplitudes are compared directly.
            return (PreviousState == null && Settings.Amplitude != 0) || (PreviousState != null && PreviousState.Settings.Amplitude != Settings.Amplitude);
        }

        internal bool FrequencyHasChangedSincePreviousState()
        {
            // Frequency always counts as changed for a source with no previous state. Each
            // PreviousState access walks the state list again.
            return PreviousState == null || (PreviousState != null && PreviousState.Settings.Frequency != Settings.Frequency);
        }

        internal bool IsCurrent { get { return Settings.IsCurrent; } }
        internal bool IsVoltage { get { return Settings.IsVoltage; } }
        internal SourceSettings Offset { get; set; }
        internal SourceSettings Settings { get; set; }
        internal RampSettings Ramp { get; set; }
        internal SearchSettings Search { get; set; }
        internal TransientSettings Transient { get; set; }
        /// <summary>
        /// LogicalOutput and Timer are struct fields rather than properties, so callers can assign
        /// their members directly on the source instead of on a copy.
        /// </summary>
        internal LogicalOutputSettings LogicalOutput;
        internal TimerSettings Timer;
        internal bool IsPrimarySource { get; set; } // If false is a secondary source
        internal bool IsActionSource { get; set; } // If false this source is not used in Action state (should be OFF during primary states)
        internal bool IsPhaseActionSource { get; set; }
        internal bool IsDirectCurrent { get; set; }
        internal SourceAction Action { get; set; }
    }
}
