            /*
             * Models a whole test: an ordered list of states, each holding its sources, plus start
             * timing options, timer mode, the reference and common base frequencies, and the
             * runnable test it came from. The Add methods create states parented to this test and
             * append them in call order. PreviousState and GetFirstState depend on that order. The
             * Get methods find states by role name, and the query properties flatten every state's
             * sources to answer test-wide questions such as direct-current use, timers and
             * harmonics. The Has...State properties count a role only when it is present with
             * positive duration.
             */
            using System;
            using System.Collections.Generic;
            using System.Linq;
            using Obsaro.F2K.Driver.Enumerations;
            using Obsaro.F2K.Driver.Helpers;
            using Obsaro.F2K.Driver.Model.Instrument;
            using Obsaro.F6.Model;

            namespace Obsaro.F2K.Driver.Model
            {
                internal class Test
                {
                    internal BatterySettings Battery;

                    internal Test(Configuration configuration)
                    {
                        CurrentConfiguration = configuration;
                        States = new List<State>();
                        // Defaults: the timer mode starts at TripStop and the frequency-varying
                        // flag is off until a caller sets them.
                        TimerMode = ETimerModes.TripStop;
                        IsFrequencyVaryingTest = false;
                    }

                    public Configuration CurrentConfiguration { get; set; }
                    public ETimerModes TimerMode { get; set; }
                    public RunnableTestBase Source { get; set; }
                    public bool IsFrequencyVaryingTest { get; set; }

                    /// <summary>
                    /// False unless the test varies frequency. Otherwise it is true when some
                    /// source not used in the first action state follows the System or
                    /// SystemMultiplier action. This path needs an action state to exist, because
                    /// the call is made on what GetActionState returns.
                    /// </summary>
                    public bool UsesFX
                    {
                        get
                        {
                            if (IsFrequencyVaryingTest == false)
                                return false;

                            return GetActionState().GetNonActionSources().Where(s => (s.Action.Type == Model.Source.ESourceAction.System || s.Action.Type == Model.Source.ESourceAction.SystemMultiplier)).Any();
                        }
                    }

                    /// <summary>
                    /// True when any state holds a source with this name flagged as direct current.
                    /// SourceSettings.Frequency relies on this to report 0 for such sources. A null
                    /// state list gives false.
                    /// </summary>
                    public bool IsDirectCurrentSource(ELogicalNames name)
                    {
                        if (States == null)
                            return false;

                        return States.SelectMany(state => state.Sources, (state, source) => new { state = state, source = source })
                                     .Where(a => a.source.IsDirectCurrent && a.source.Name == name)
                                     .Select(a => a.source).Any();
                    }

                    public bool HasExtendedOrResetState
                    {
                        get
                        {
                            return HasExtendedState || HasResetState;
                        }
                    }

                    public bool HasPrefaultExtendedOrResetState
                    {
                        get
                        {
                            return HasPrefaultState || HasExtendedState || HasResetState;
                        }
                    }

                    /// <summary>
                    /// Each property looks its state up twice, finding the first state with that
                    /// role name, and a role whose duration is 0 counts as absent.
                    /// </summary>
                    public bool HasOffsetState { get { return GetOffsetState() != null && GetOffsetState().Duration > 0; } }
                    public bool HasPrefaultState { get { return GetPrefaultState() != null && GetPrefaultState().Duration > 0; } }
                    public bool HasResetState { get { return GetResetState() != null && GetResetState().Duration > 0; } }
                    public bool HasExtendedState { get { return GetExtendedState() != null && GetExtendedState().Duration > 0; } }

                    public IEnumerable<ELogicalNames> SourcesUsedInTest
                    {
                        get
                        {
                            // Names of sources in states with positive duration, each name once.
                            // The query is lazy, so it is evaluated again on every enumeration.
                            return States.Where(state => state.Duration > 0).SelectMany(state => state.Sources, (state, source) => source.Name).Distinct();
                        }
                    }

                    public List<ELogicalNames> AllSourceNamesUsedInTest
                    {
                        get
                        {
                            // Unlike SourcesUsedInTest, this includes zero-duration states and is
                            // built into a list at once.
                            return States.SelectMany(state => state.Sources, (state, source) => source.Name).Distinct().ToList();
                        }
                    }

                    public List<Source> AllSourcesWithTimers
                    {
                        get
                        {
                            // Sources in any state whose timer has a stop event set. A source name
                            // present in several states appears once per state.
                            return States.SelectMany(state => state.Sources, (state, source) => new { state = state, source = source })
                                         .Select(a => new { a = a, t = a.source.Timer }).Where(a => a.t.TimerEnabled == true).Select(a => a.a.source).ToList();
                        }
                    }

                    public List<Source> AllSourcesAcrossStates
                    {
                        get
                        {
                            return States.SelectMany(state => state.Sources, (state, source) => source).ToList();
                        }
                    }

                    public bool IsDirectCurrentTest
                    {
                        get
                        {
                            if (States == null)
                                return false;

                            return States.SelectMany(state => state.Sources, (state, source) => new { state = state, source = source })
                                         .Where(a => a.source.IsDirectCurrent).Select(a => a.source).Any();
                        }
                    }
                    /// <summary>
                    /// The test starts immediately only when neither a go-at time nor preset-until
                    /// is set.
                    /// </summary>
                    internal bool StartImmediately { get { return !IsGoAt && !IsPresetUntil; } }
                    internal bool IsGoAt { get; set; }
                    internal bool IsPresetUntil { get; set; }
                    internal bool CanUseSatelliteClock { get; set; }
                    internal DateTime? RunTime { get; set; }
                    internal List<State> States { get; set; }

                    private int _commonBaseFrequence;
                    /// <summary>
                    /// Setting -1 stores the current ReferenceFrequency instead, so
                    /// ReferenceFrequency must be set first. A later change to ReferenceFrequency
                    /// does not update the stored value. Any other value, including 0, is stored as
                    /// given.
                    /// </summary>
                    internal int CommonBaseFrequency
                    {
                        get { return _commonBaseFrequence; }
                        set
                        {
                            if (value == -1)
                                _commonBaseFrequence = ReferenceFrequency;
                            else
                                _commonBaseFrequence = value;
                        }
                    }

                    internal bool HasInvalidHarmonics
                    {
                        get
                        {
                            // True if any non-direct-current source in any state has Harmonic
                            // above 20. States whose source list is null are skipped.
                            return States.Where(state => state.Sources != null)
                                         .SelectMany(state => state.Sources, (state, source) => new { state = state, source = source })
                                         .Where(a => !a.source.IsDirectCurrent && a.source.Settings.Harmonic > 20)
                                         .Select(a => a.source).Any();
                        }
                    }

                    private int _referenceFrequency;
                    internal int ReferenceFrequency
                    {
                        get
                        {
                            return _referenceFrequency;
                        }
                        set
                        {
                            _referenceFrequency = value;
                        }
                    }

                    // Derivation should produce a baseFrequency which is the greatest common divisor of test frequencies
                    private int CalculateBaseFrequency(List<int> oFreqs)
                    {
                        // The method sorts and edits the caller's list in place, and an empty list
                        // gives 1. Example with 50 and 60: sorting gives [50,60]; 60 is removed
                        // and 60 % 50 = 10 is added, giving [50,10]. Sorting gives [10,50]; 50 is
                        // removed and 50 % 10 = 0 is not added, leaving [10]. The result is 10.
                        if (oFreqs.Count == 0)
                            return 1;

                        // Each pass either drops a zero from the front or replaces the largest
                        // value with its non-zero remainder, when that remainder is new.
                        // Duplicates collapse: [50,50] loses one 50, adds nothing, and yields 50.
                        while (oFreqs.Count > 1)
                        {
                            // Sort the list from lowest to highest. Remove the largest one, 
                            // then take the remainder of the largest one over the smallest one. 
                            // Put this back into list if it is not already there. 
                            // Iterate until list contains only one value. 
                            // If that value is 0, substitute a 1.

                            oFreqs.Sort();

                            int greatestFreq = oFreqs[(oFreqs.Count - 1)];
                            int lowestFreq = oFreqs[0];

                            // There shouldn't be frequencies of 0
                            if (lowestFreq == 0)
                                oFreqs.RemoveAt(0);
                            else
                            {
                                oFreqs.Remove(greatestFreq);

                                double remainder = Math.Round((double)(greatestFreq % lowestFreq), 3);

                                if (remainder != 0 && !oFreqs.Contains((int)remainder))
                                    oFreqs.Add((int)remainder);
                            }
                        }

                        int baseFreq = oFreqs[0];

                        // A single leftover 0, as from an input of [0], becomes 1.
                        if (baseFreq == 0)
                            baseFreq = 1;

                        return baseFreq;
                    }

                    /// <summary>
                    /// Each role lookup returns the first state whose name matches, or null when
                    /// there is none.
                    /// </summary>
                    internal State GetPrefaultState()
                    {
                        return States.Find(s => s.Name == State.cPrefaultState);
                    }

                    internal State GetActionState()
                    {
                        return States.Find(s => s.Name == State.cActionState);
                    }

                    /// <summary>
                    /// All action states in list order. A test may hold several, and this changes
                    /// how Source.PreviousState picks its predecessor.
                    /// </summary>
                    internal IEnumerable<State> GetActionStates()
                    {
                        return States.Where(s => s.Name == State.cActionState);
                    }

                    internal State GetOffsetState()
                    {
                        return States.Find(s => s.Name == State.cOffsetState);
                    }

                    internal State GetExtendedState()
                    {
                        return States.Find(s => s.Name == State.cExtendendState);
                    }

                    internal State GetResetState()
                    {
                        return States.Find(s => s.Name == State.cResetState);
                    }

                    /// <summary>
                    /// Takes the first state with positive duration unless it is the extended or
                    /// reset state. Otherwise it takes the offset state when that is defined, and
                    /// otherwise the first action state. First throws when there is none. Example:
                    /// if only the extended state has positive duration, the result falls through
                    /// to the offset or action state.
                    /// </summary>
                    internal State GetFirstState()
                    {
                        var fState = States.Where(s => s.Duration > 0).FirstOrDefault();

                        if (fState != null && fState != GetExtendedState() && fState != GetResetState())
                            return fState;

                        if (GetOffsetState() != null && GetOffsetState().OffsetDefined)
                            return GetOffsetState();

                        return GetActionStates().First();
                    }

                    /// <summary>
                    /// Each Add method creates a state parented to this test, names it and appends
                    /// it. List order is call order, and duplicate roles are not prevented; the
                    /// role lookups then return the first one.
                    /// </summary>
                    internal State AddNewState(string name)
                    {
                        State newState = new State(this);
                        newState.Name = name;
                        States.Add(newState);
                        return newState;
                    }

                    internal State AddPrefaultState()
                    {
                        State newState = new State(this);
                        newState.Name = State.cPrefaultState;
                        States.Add(newState);
                        return newState;
                    }

                    internal State AddOffsetState()
                    {
                        State newState = new State(this);
                        newState.Name = State.cOffsetState;
                        States.Add(newState);
                        return newState;
                    }

                    internal State AddExtendedState()
                    {
                        State newState = new State(this);
                        newState.Name = State.cExtendendState;
                        States.Add(newState);
                        return newState;
                    }

                    internal State AddActionState()
                    {
                        State newState = new State(this);
                        newState.Name = State.cActionState;
                        States.Add(newState);
                        return newState;
                    }

                    internal State AddResetState()
                    {
                        State newState = new State(this);
                        newState.Name = State.cResetState;
                        States.Add(newState);
                        return newState;
                    }
                }
            }
