/*
 * Adds satellite-synchronised start handling to instrument tests. Two persisted flags choose
 * immediate, go-at or preset-until starting, and before a step runs, HandleSatelliteSync asks for
 * a start time on the first step or advances it by the configured cycle time on later steps, then
 * pushes that time to the runner and the current test run.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.Serialization;

using Obsaro.F6.Protocol;
using Obsaro.F6.Services;
using Obsaro.F6.UI;

namespace Obsaro.F6.Model
{
    public abstract class SatelliteSyncTestBase : InstrumentTestBase, ISatelliteSyncTest
    {
        [XmlAttribute("start-at-satellite-time")]
        public bool IsGoAt { get; set; }

        [XmlAttribute("run-preset-until")]
        public bool IsPresetUntil { get; set; }


        [XmlAttribute("run-mode")]
        [DefaultValue(ERunMode.Immediate)]
        public ERunMode RunMode { get { return SatelliteSyncTestBase.ERunMode.Immediate; } set { IsGoAt = value != ERunMode.Immediate; IsPresetUntil = value == ERunMode.PresetUntil; } }

        public enum ERunMode { Immediate, GoAt, PresetUntil }

        /// <summary>
        /// PresetUntil wins over GoAt when both flags are set. An Immediate test outside
        /// satellite-sync autorun returns true without touching the runner.
        /// </summary>
        public override bool HandleSatelliteSync(TestRunner oRunner)
        {
            // Prepare for satellite-sync logic
            EPtRunControl eRunCondition = IsPresetUntil ? 
                                            EPtRunControl.PresetUntil : 
                                            IsGoAt ? 
                                                EPtRunControl.GoAt : 
                                                EPtRunControl.Immediate;

            // Do satellite-sync manual mode
            if (eRunCondition != EPtRunControl.Immediate || oRunner.TestRunOptions == ETestRunOptions.AutorunSatelliteSync)
            {
                // Promote to GO-AT mode automatically for autorun satty test
                if (eRunCondition == EPtRunControl.Immediate) eRunCondition = EPtRunControl.GoAt;

                if (oRunner.IsFirstStepInRun)
                {
                    // The dialog's time is stored even when the user cancels; cancelling returns
                    // false so the step does not run.
                    using (GoAtDialog oDlg = new GoAtDialog(this, m_oInstrument))
                    {
                        DialogResult eResult = oDlg.ShowDialog();
                        oRunner.GoAtTime = oDlg.GoAtTime;
                        if (eResult == DialogResult.Cancel)
                        {
                            return false;
                        }
                    }
                }
                else
                {
                    // Example: a start time of 13:45:10 with a cycle time of 30 s becomes 13:45:40
                    // for the next step.
                    oRunner.GoAtTime = oRunner.GoAtTime.Add(TimeSpan.FromSeconds(TestPlanBase.SessionF6Preferences.SatSyncCycleTime_s));
                }

                m_oRunner.NotifyCountdownDisplay(m_oInstrument.InstrumentTime, oRunner.GoAtTime);

                // Copy settings into the F6t
                oRunner.WhenToRun = eRunCondition;
                CurrentTestRun.SetTimeStampFromGoAtTime(oRunner.GoAtTime);
                var t = DateTime.UtcNow;       // separate line to avoid .NET bug that waits for a day if midnight is crossed
                // Combines today's UTC date with the start time's hours, minutes and seconds; any
                // day part of that time is dropped.
                RunTime = new DateTime(t.Year, t.Month, t.Day, oRunner.GoAtTime.Hours, oRunner.GoAtTime.Minutes, oRunner.GoAtTime.Seconds);
            }

            return true;
        }
    }
}
