            using Obsaro.F2K.Driver.Enumerations;

            namespace Obsaro.F2K.Driver.Model
            {
                /// <summary>
                /// Timer for one source; it is enabled exactly when a stop event is set.
                /// </summary>
                internal struct TimerSettings
                {
                    internal bool TimerEnabled { get { return EventToStopTimer != null; } }
                    /// <summary>
                    /// If null the timer is off
                    /// </summary>
                    internal EExternalEvents? EventToStopTimer;
                    /// <summary>
                    /// Index in the timer data structure. Maintains array positions when multiple sources have
                    /// a timer defined
                    /// </summary>
                    internal int? StartIndex;
                }
            }
