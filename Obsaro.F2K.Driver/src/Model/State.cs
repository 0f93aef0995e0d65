/*
 * Models one timed step of a test. It owns the sources output during the step and a sense
 * condition. Its Name gives its role (prefault, offset, action, extended or reset), and both the
 * Is...State properties here and the Test lookups compare that name with the constants. A state's
 * role is only as correct as its name. Durations become cycles using the parent test's reference
 * or common base frequency. PreviousState is found by the state's position in the parent's list,
 * so the order in which states are added matters.
 */
using System.Collections.Generic;
using System.Linq;
using Obsaro.F2K.Driver.Enumerations;
using Obsaro.F2K.Driver.Helpers;
using Obsaro.F6.Model;
using EActionType = Obsaro.F2K.Driver.Enumerations.EActionType;

namespace Obsaro.F2K.Driver.Model
{
    /// <summary>
    /// Corresponds to a line in the Test Template where time > 0
    /// </summary>
    internal class State
    {
        /// <summary>
        /// Role names are matched by exact string comparison; a state with any other name has no
        /// role.
        /// </summary>
        internal const string cPrefaultState = "Prefault State";
        internal const string cOffsetState = "Offset State";
        internal const string cActionState = "Action State";
        internal const string cExtendendState = "Extended State";
        internal const string cResetState = "Reset State";

        internal State(Test parent)
        {
            Parent = parent;
            Sense = new Sense();
            Sources = new List<Source>();
            Enabled = true;
        }

        internal Test Parent { get; set; }
        /// <summary>
        /// Returns the entry before this one in the parent's list, or null for the first entry. A
        /// state missing from the list gets index -1, whose lookup throws. That exception, like one
        /// from a null parent, is swallowed and also yields null.
        /// </summary>
        internal State PreviousState
        {
            get
            {
                try
                {
                    int currentStateIndex = Parent.States.IndexOf(this);

                    if (currentStateIndex == 0)
                        return null;
                    return Parent.States[currentStateIndex - 1];
                }
                catch
                {
                    // To avoid bubbling up an exception when the state parent is ill defined (like it is in the case of a unit test)
                }
                return null;
            }
        }
        public bool UsesLogicalOutputs
        {
            // True when any source marks either logical output as used, meaning the output holds a
            // value, ON or OFF.
            get { return Sources.Where(s => s.LogicalOutput.OutputOneIsUsed || s.LogicalOutput.OutputTwoIsUsed).Any(); }
        }
        internal int CommonBaseFrequency { get { return Parent.CommonBaseFrequency; } }
        internal bool Enabled { get; set; }
        internal EActionType Action { get; set; }
        internal string Name { get; set; }
        internal int Duration { get; set; }
        /// <summary>
        /// DurationInCycles uses the reference frequency and TestDurationInCycles uses the common
        /// base frequency; both need Parent set.
        /// </summary>
        internal int DurationInCycles { get { return Duration.ToF2KCycles(Parent.ReferenceFrequency); } }
        internal int TestDurationInCycles { get { return Duration.ToF2KCycles(CommonBaseFrequency); } }
        internal int OffsetDuration { get; set; }
        internal short? ExtendedDuration { get; set; }
        internal short? ResetDuration { get; set; }

        /// <summary>
        /// The offset counts as defined when its duration is positive. For the macro kinds in the
        /// list below, it also counts as defined at zero duration.
        /// </summary>
        internal bool OffsetDefined
        { get { return OffsetDuration > 0 || OffsetIsRelevantEvenIfDurationIsZero; } }

        private bool OffsetIsRelevantEvenIfDurationIsZero
        {
            get
            {
                // This applies only when the test's Source is a GenericResponseTest whose macro
                // kind is in the list; any other or null source gives false.
                var grtMacro = Parent.Source as GenericResponseTest;
                if (grtMacro != null && MacrosWhereOffsetIsRelevantEvenIfDurationIsZero.Contains(grtMacro.ProtestMacro))
                    return true;
                return false;
            }
        }

        internal List<Source> Sources { get; set; }
        internal Sense Sense { get; set; }

        /// <summary>
        /// Creates a source parented to this state and appends it. Duplicate names are not checked,
        /// and GetSource then returns the first match.
        /// </summary>
        internal Source AddNewSource(ELogicalNames name)
        {
            Source newSource = new Source(this);
            newSource.Name = name;
            Sources.Add(newSource);
            return newSource;
        }

        internal Source GetPrimarySource()
        {
            // Returns the first source flagged primary, or null when none is.
            return Sources.Where(s => s.IsPrimarySource).FirstOrDefault();
        }

        internal IEnumerable<Source> GetSecondarySources()
        {
            return Sources.Where(s => !s.IsPrimarySource);
        }

        internal IEnumerable<Source> GetActionSources()
        {
            return Sources.Where(s => s.IsActionSource);
        }

        internal IEnumerable<Source> GetNonActionSources()
        {
            return Sources.Where(s => !s.IsActionSource);
        }

        internal bool IsExtendedState { get { return Name == cExtendendState; } }
        internal bool IsActionState { get { return Name == cActionState; } }
        internal bool IsOffsetState { get { return Name == cOffsetState; } }
        internal bool IsPrefaultState { get { return Name == cPrefaultState; } }
        internal bool IsResetState { get { return Name == cResetState; } }

        internal Source GetSource(ELogicalNames name)
        {
            return Sources.Find(s => s.Name == name);
        }

        /// <summary>
        /// Macro kinds for which an offset state counts as defined even when its OffsetDuration is
        /// 0.
        /// </summary>
        internal static readonly List<EProtestGRT> MacrosWhereOffsetIsRelevantEvenIfDurationIsZero =
            new List<EProtestGRT>()
            {
                EProtestGRT.BISMapping,
                EProtestGRT.Pickup,
                EProtestGRT.Dropout,
                EProtestGRT.RampToTrip,
                EProtestGRT.Timer,
                EProtestGRT.BagTESTCT,
                EProtestGRT.SecondHarmonicRestraint,
                EProtestGRT.CTSupervision,
                EProtestGRT.RampToTripTwo,
            };
    }
}
