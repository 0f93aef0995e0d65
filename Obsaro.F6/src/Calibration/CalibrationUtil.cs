/*
 * Builds front-panel configuration commands for automated calibration, sends them over one shared
 * channel, and switches individual sources on and off. Each Configure method fills a new
 * FrontPanelConfiguration with input, logic-output, trigger, timer and per-model source settings,
 * executes it, then blocks for a fixed delay. The instrument model, CPU part number and firmware
 * build come from an EEPROMDev that uses the same channel. Turning a source on starts a keepalive
 * timer that sends status requests from a timer thread every three seconds; turning it off or
 * calling StopSources disables that timer. RebootInstrument chooses between a protocol reboot and
 * a user prompt from the CPU part number and firmware build, then waits for the instrument to
 * answer.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

using Obsaro.Communications;
using System.Net.NetworkInformation;
using System.Timers;
using System.Threading;
using Obsaro.Util;
using Obsaro.F6.Services;
using Obsaro.F6.Protocol;
using Obsaro.F6.LocalizedStrings;
using Obsaro.IO;


namespace Obsaro.F6.Calibration
{
    /// <summary>
    /// Instance state is the channel, the EEPROM reader, the calibration options, and the source-on
    /// flag with its timer. The Configure methods read only the first three and keep nothing
    /// between calls, while FpSetSrcOnOff, StopSources and the keepalive share the flag and the
    /// timer.
    /// </summary>
    public class CalibrationUtil
    {
        //************************************************************
        // Purpose: CalibrationUtil Class encapsulates front panel commands for automatic calibration
        //************************************************************
        private const int ciMaxLogicOutputs = 8;
        /// <summary>
        /// Triggers, timers and sources are all counted at eight, the same as the logic outputs, so
        /// every loop below walks indices 0 through 7.
        /// </summary>
        private const int ciMaxTriggers = 8;
        private const int ciMaxTimers = 8;
        private const int ciMaxSources = 8;
        private const int ciRebootMajorVers = 4;
        private const int ciRebootMinorVers = 30;

        /// <summary>
        /// Every command in this class runs on this one channel, including the status requests sent
        /// from the timer thread.
        /// </summary>
        private Obsaro.Communications.FChannel m_oChannel;
        private EEPROMDev m_oEEPROMDev;
        private CalibrationOptions m_oCalOptions;

        /// <summary>
        /// Records whether FpSetSrcOnOff last switched a source on. It is one flag for whichever
        /// index was passed, and StopSources clears it.
        /// </summary>
        private bool m_bVAOn;
        /// <summary>
        /// Holds the most recent keepalive timer. It is null until the first call to
        /// SourcesKeepalive(true).
        /// </summary>
        private System.Timers.Timer SourcesKeepaliveTimer;

        /// <summary>
        /// Twelve front-panel name slots for the F6150E, with empty strings marking slots that have
        /// no named source. Each Configure method copies it element by element into a fresh array,
        /// so the command never holds this field's array.
        /// </summary>
        private string[] sFpNames0 = new string[] {"VA", "VB", "VC", "I1", "I2", "I3", "", "", "VN", "", "", "IN"};
        /// <summary>
        /// The F6151E layout has the same twelve slots but other positions: VC moves from slot 2 to
        /// 7, VN from 8 to 6, I3 from 5 to 10 and IN from 11 to 9.
        /// </summary>
        private string[] sFpNames1 = new string[] {"VA", "VB", "", "I1", "I2", "", "VN", "VC", "", "IN", "I3", ""}; 

        /// <summary>
        /// Constructor
        /// </summary>
        public CalibrationUtil(Obsaro.Communications.FChannel oChannel, CalibrationOptions oCalOptions)
        {
            m_oChannel = oChannel;
            // The EEPROM reader is built on the same channel, so the model and firmware queries
            // travel over the same link as the configuration commands.
            m_oEEPROMDev = new EEPROMDev(m_oChannel);
            m_oCalOptions = oCalOptions;
        }


        /// <summary>
        /// This command Configures the F6000
        /// </summary>
        /// <param name="bInputSense">Input Sense</param>
        /// <returns>True if successful</returns>
        public bool ConfigureF6kLogicIn(bool bInputSense)
        {
            // A fresh command object is built on every call, so no setting carries over from an
            // earlier configuration. Anything not assigned below keeps whatever the constructor
            // provides.
            FrontPanelConfiguration oFpC = new FrontPanelConfiguration(ciMaxLogicOutputs);
            // BaseFrequency is the calibration frequency times one million; for example, an
            // iFrequency of 60 gives 60000000. The same scaling appears in every Configure method.
            oFpC.BaseFrequency = m_oCalOptions.iFrequency * 1000000;
            oFpC.AutoSense = 1; //autosense
            //inputs
            for (int i = 0; i < ciMaxLogicOutputs; i++)
            {
                // bInputSense switches all eight inputs between dry-contact and wet sensing at
                // once. Here they are low range and AC, whereas the 6150 logic methods use high
                // range.
                oFpC.Inputs[i].DryContact = bInputSense;
                oFpC.Inputs[i].HighRange = false;
                oFpC.Inputs[i].AcInput = true;
                oFpC.Inputs[i].InputSense = EFPInputSense.eINPUT_SENSE_NORMALLY_OPEN;
            }

            //outputs
            for (int i = 0; i < ciMaxLogicOutputs; i++ )
            {
                // All eight logic outputs are set not normally open.
                oFpC.LogicOutNormallyOpen[i] = false;

            }

        
            //triggers
            for (int i = 0; i < ciMaxTriggers; i++)
            {
                oFpC.Triggers[i].OpState = ELogicOperator.eLOGIC_OP_NONE;
                // Trigger i gets a mask with only bit i set, so trigger 3 gets 8 and each trigger
                // follows one input. The operator is none and the second mask is empty.
                oFpC.Triggers[i].Mask1 = (short)(1 << i);
                oFpC.Triggers[i].Mask2 = 0;
            }
        
            //timers
            short sStart, sEnd;
            for (int i = 0; i < ciMaxTimers; i++)
            {
                // Timers work in pairs: timer i starts on index i / 2 and stops on index i / 2 +
                // 4. For example, timers 4 and 5 both run from 2 to 6, giving four overlapping
                // windows across the eight indices.
                if (i <= 1)
                {
                    sStart = 0;
                    sEnd = 4;
                }
                else if (i <= 3)
                {
                    sStart = 1;
                    sEnd = 5;
                }
                else if (i <= 5)
                {
                    sStart = 2;
                    sEnd = 6;
                }
                else
                {
                    sStart = 3;
                    sEnd = 7;
                }

                // Start and stop both use timer-delay control, so only the indices differ from
                // pair to pair.
                oFpC.Timers[i].TimerStart = EFpTimerControl.eFP_TMR_XOR_TIMER_DELAY_CONTROL;
                oFpC.Timers[i].TimerStartIndex = sStart;
                oFpC.Timers[i].TimerStop = EFpTimerControl.eFP_TMR_XOR_TIMER_DELAY_CONTROL;
                oFpC.Timers[i].TimerStopIndex = sEnd;

            }
            //set number of sources to 8
            oFpC.NumberOfSources = ciMaxSources;
            // A hard reset flag is set on every configuration this class sends.
            oFpC.ResetFlag = EFpResetFlag.eFP_HARD_RESET;
            // InstrumentModel is called again for each comparison. A model that is neither F6150E
            // nor F6151E leaves SourceNames and SourceConfigurations as the constructor made them,
            // and the command is still executed.
            if (m_oEEPROMDev.InstrumentModel() == EModelId.F6150E)
            {
                // NumberOfSources is eight, yet twelve names and twelve source entries are sent,
                // one entry for each name slot.
                oFpC.SourceNames = new string[sFpNames0.Length];
                for (int i = 0; i < sFpNames0.Length; i++)
                    oFpC.SourceNames[i] = sFpNames0[i];

                oFpC.SourceConfigurations = new List<FpSrcCfg>();
                // SetConfig takes label, amplitude, phase, frequency, range and AC/DC. Voltage
                // channels get 10 in a 106 range and current channels 0.6 in a 5 range, each
                // multiplied by one million inside SetConfig.
                oFpC.SourceConfigurations.Add(SetConfig("VA",  10, 0, 0, 106, EFpRangeAcDc.eFP_AC));
                oFpC.SourceConfigurations.Add(SetConfig("VB",  10, 0, 0, 106, EFpRangeAcDc.eFP_AC));
                oFpC.SourceConfigurations.Add(SetConfig("VC",  10, 0, 0, 106, EFpRangeAcDc.eFP_AC));
                oFpC.SourceConfigurations.Add(SetConfig("VN",  10, 0, 0, 106, EFpRangeAcDc.eFP_AC));
                oFpC.SourceConfigurations.Add(SetConfig("I1", 0.6, 0, 0, 5, EFpRangeAcDc.eFP_AC));
                oFpC.SourceConfigurations.Add(SetConfig("I2", 0.6, 0, 0, 5, EFpRangeAcDc.eFP_AC));
                oFpC.SourceConfigurations.Add(SetConfig("I3", 0.6, 0, 0, 5, EFpRangeAcDc.eFP_AC));
                oFpC.SourceConfigurations.Add(SetConfig("IN", 0.6, 0, 0, 5, EFpRangeAcDc.eFP_AC));
                // The four unlabeled entries fill the remaining slots with zero amplitude in a 5
                // range.
                oFpC.SourceConfigurations.Add(SetConfig("", 0, 0, 0, 5, EFpRangeAcDc.eFP_AC));
                oFpC.SourceConfigurations.Add(SetConfig("", 0, 0, 0, 5, EFpRangeAcDc.eFP_AC));
                oFpC.SourceConfigurations.Add(SetConfig("", 0, 0, 0, 5, EFpRangeAcDc.eFP_AC));
                oFpC.SourceConfigurations.Add(SetConfig("", 0, 0, 60, 5, EFpRangeAcDc.eFP_AC));
            }
            else if (m_oEEPROMDev.InstrumentModel() == EModelId.F6151E)
            {
                oFpC.SourceNames = new string[sFpNames1.Length];
                for (int i = 0; i < sFpNames1.Length; i++)
                    oFpC.SourceNames[i] = sFpNames1[i];

                oFpC.SourceConfigurations = new List<FpSrcCfg>();
                oFpC.SourceConfigurations = new List<FpSrcCfg>();

                // The entry order here is VA, VB, VC, VN, I1, I2, I3, IN, the same as for the
                // F6150E, even though sFpNames1 places these labels in other slots.
                oFpC.SourceConfigurations.Add(SetConfig("VA", 10, 0, 0, 106, EFpRangeAcDc.eFP_AC));
                oFpC.SourceConfigurations.Add(SetConfig("VB", 10, 0, 0, 106, EFpRangeAcDc.eFP_AC));
                oFpC.SourceConfigurations.Add(SetConfig("VC", 10, 0, 0, 106, EFpRangeAcDc.eFP_AC));
                oFpC.SourceConfigurations.Add(SetConfig("VN", 10, 0, 0, 106, EFpRangeAcDc.eFP_AC));
                oFpC.SourceConfigurations.Add(SetConfig("I1", 0.6, 0, 0, 5, EFpRangeAcDc.eFP_AC));
                oFpC.SourceConfigurations.Add(SetConfig("I2", 0.6, 0, 0, 5, EFpRangeAcDc.eFP_AC));
                oFpC.SourceConfigurations.Add(SetConfig("I3", 0.6, 0, 0, 5, EFpRangeAcDc.eFP_AC));
                oFpC.SourceConfigurations.Add(SetConfig("IN", 0.6, 0, 0, 5, EFpRangeAcDc.eFP_AC));
                oFpC.SourceConfigurations.Add(SetConfig("", 0, 0, 0, 5, EFpRangeAcDc.eFP_AC));
                oFpC.SourceConfigurations.Add(SetConfig("", 0, 0, 0, 5, EFpRangeAcDc.eFP_AC));
                oFpC.SourceConfigurations.Add(SetConfig("", 0, 0, 0, 5, EFpRangeAcDc.eFP_AC));
                oFpC.SourceConfigurations.Add(SetConfig("", 0, 0, 60, 5, EFpRangeAcDc.eFP_AC));
            }
          

            // Execute sends the command, and the calling thread then blocks for one second. True
            // is returned whenever Execute does not throw, because no reply status is examined.
            oFpC.Execute(m_oChannel);
            SystemHelpers.Delay(1000);
            return true;
        }


        /// <summary>
        /// This command Configures the Performance test AIM
        /// </summary>
        /// <returns>True if successful</returns>
        public bool ConfigureAIM()
        {
            // Unlike the logic methods, this configuration uses manual sense, wet high-range DC
            // inputs, normally open outputs and empty trigger masks. All timers use time-signal
            // control with start and stop index 0.
            FrontPanelConfiguration oFpC = new FrontPanelConfiguration(ciMaxLogicOutputs);
            oFpC.BaseFrequency = m_oCalOptions.iFrequency * 1000000;
            oFpC.AutoSense = 0;//manual sense

            //inputs
            for (int i = 0; i < ciMaxLogicOutputs; i++)
            {
                oFpC.Inputs[i].DryContact = false;
                oFpC.Inputs[i].HighRange = true;
                oFpC.Inputs[i].AcInput = false;
                oFpC.Inputs[i].InputSense = EFPInputSense.eINPUT_SENSE_NORMALLY_OPEN;
            }

            //outputs
            for (int i = 0; i < ciMaxLogicOutputs; i++)
            {
                oFpC.LogicOutNormallyOpen[i] = true;

            }


            //triggers
            for (int i = 0; i < ciMaxTriggers; i++)
            {
                oFpC.Triggers[i].OpState = ELogicOperator.eLOGIC_OP_NONE;
                oFpC.Triggers[i].Mask1 = 0;
                oFpC.Triggers[i].Mask2 = 0;
            }


            //timers
            for (int i = 0; i < ciMaxTimers; i++)
            {
                oFpC.Timers[i].TimerStart = EFpTimerControl.eFP_TMR_XOR_TIME_SIGNAL_CONTROL;
                oFpC.Timers[i].TimerStartIndex = 0;
                oFpC.Timers[i].TimerStop = EFpTimerControl.eFP_TMR_XOR_TIME_SIGNAL_CONTROL;
                oFpC.Timers[i].TimerStopIndex = 0;

            }


            //set number of sources to 8
            oFpC.NumberOfSources = ciMaxSources;
            oFpC.ResetFlag = EFpResetFlag.eFP_HARD_RESET;
            if (m_oEEPROMDev.InstrumentModel() == EModelId.F6150E)
            {
                oFpC.SourceNames = new string[sFpNames0.Length];
                for (int i = 0; i < sFpNames0.Length; i++)
                    oFpC.SourceNames[i] = sFpNames0[i];

                oFpC.SourceConfigurations = new List<FpSrcCfg>();

                // VA goes out with zero amplitude in a 424 range, which SetConfig turns into
                // Amplitude 0 and Range 424000000. The remaining sources match
                // ConfigureF6kLogicIn.
                oFpC.SourceConfigurations.Add(SetConfig("VA", 0, 0, 0, 424, EFpRangeAcDc.eFP_AC));
                oFpC.SourceConfigurations.Add(SetConfig("VB", 10, 0, 0, 106, EFpRangeAcDc.eFP_AC));
                oFpC.SourceConfigurations.Add(SetConfig("VC", 10, 0, 0, 106, EFpRangeAcDc.eFP_AC));
                oFpC.SourceConfigurations.Add(SetConfig("VN", 10, 0, 0, 106, EFpRangeAcDc.eFP_AC));
                oFpC.SourceConfigurations.Add(SetConfig("I1", 0.6, 0, 0, 5, EFpRangeAcDc.eFP_AC));
                oFpC.SourceConfigurations.Add(SetConfig("I2", 0.6, 0, 0, 5, EFpRangeAcDc.eFP_AC));
                oFpC.SourceConfigurations.Add(SetConfig("I3", 0.6, 0, 0, 5, EFpRangeAcDc.eFP_AC));
                oFpC.SourceConfigurations.Add(SetConfig("IN", 0.6, 0, 0, 5, EFpRangeAcDc.eFP_AC));
                oFpC.SourceConfigurations.Add(SetConfig("", 0, 0, 0, 5, EFpRangeAcDc.eFP_AC));
                oFpC.SourceConfigurations.Add(SetConfig("", 0, 0, 0, 5, EFpRangeAcDc.eFP_AC));
                oFpC.SourceConfigurations.Add(SetConfig("", 0, 0, 0, 5, EFpRangeAcDc.eFP_AC));
                oFpC.SourceConfigurations.Add(SetConfig("", 0, 0, 60, 5, EFpRangeAcDc.eFP_AC));
            }
            else if (m_oEEPROMDev.InstrumentModel() == EModelId.F6151E)
            {
                oFpC.SourceNames = new string[sFpNames1.Length];
                for (int i = 0; i < sFpNames1.Length; i++)
                    oFpC.SourceNames[i] = sFpNames1[i];

                oFpC.SourceConfigurations = new List<FpSrcCfg>();
                oFpC.SourceConfigurations = new List<FpSrcCfg>();

                oFpC.SourceConfigurations.Add(SetConfig("VA", 0, 0, 0, 424, EFpRangeAcDc.eFP_AC));
                oFpC.SourceConfigurations.Add(SetConfig("VB", 10, 0, 0, 106, EFpRangeAcDc.eFP_AC));
                oFpC.SourceConfigurations.Add(SetConfig("VC", 10, 0, 0, 106, EFpRangeAcDc.eFP_AC));
                oFpC.SourceConfigurations.Add(SetConfig("VN", 10, 0, 0, 106, EFpRangeAcDc.eFP_AC));
                oFpC.SourceConfigurations.Add(SetConfig("I1", 0.6, 0, 0, 5, EFpRangeAcDc.eFP_AC));
                oFpC.SourceConfigurations.Add(SetConfig("I2", 0.6, 0, 0, 5, EFpRangeAcDc.eFP_AC));
                oFpC.SourceConfigurations.Add(SetConfig("I3", 0.6, 0, 0, 5, EFpRangeAcDc.eFP_AC));
                oFpC.SourceConfigurations.Add(SetConfig("IN", 0.6, 0, 0, 5, EFpRangeAcDc.eFP_AC));
                oFpC.SourceConfigurations.Add(SetConfig("", 0, 0, 0, 5, EFpRangeAcDc.eFP_AC));
                oFpC.SourceConfigurations.Add(SetConfig("", 0, 0, 0, 5, EFpRangeAcDc.eFP_AC));
                oFpC.SourceConfigurations.Add(SetConfig("", 0, 0, 0, 5, EFpRangeAcDc.eFP_AC));
                oFpC.SourceConfigurations.Add(SetConfig("", 0, 0, 60, 5, EFpRangeAcDc.eFP_AC));
            }
           
            oFpC.Execute(m_oChannel);
            SystemHelpers.Delay(1000);

            return true;
        }

        /// <summary>
        /// This command Configures the F6150 group1 & group2 logic outputs
        /// </summary>
        public bool Configure6150LogicOut(bool bInputSense, int iChannel)
        {
            // Inputs are high range and AC with autosense, and bInputSense again picks dry-contact
            // sensing for all eight.
            FrontPanelConfiguration oFpC = new FrontPanelConfiguration(ciMaxLogicOutputs);
            oFpC.BaseFrequency = m_oCalOptions.iFrequency * 1000000;
            oFpC.AutoSense = 1; //autosense
            //inputs
            for (int i = 0; i < ciMaxLogicOutputs; i++)
            {
                oFpC.Inputs[i].DryContact = bInputSense;
                oFpC.Inputs[i].HighRange = true;
                oFpC.Inputs[i].AcInput = true;
                oFpC.Inputs[i].InputSense = EFPInputSense.eINPUT_SENSE_NORMALLY_OPEN;
            }

            //outputs
            for (int i = 0; i < ciMaxLogicOutputs; i++)
            {
                oFpC.LogicOutNormallyOpen[i] = true;

            }
            // All outputs start normally open, then the one picked by iChannel is cleared.
            // iChannel is one-based, so 3 clears index 2 and 0 would give index -1.
            oFpC.LogicOutNormallyOpen[iChannel-1] = false;
        
            //triggers
            for (int i = 0; i < ciMaxTriggers; i++)
            {
                oFpC.Triggers[i].OpState = ELogicOperator.eLOGIC_OP_NONE;
                oFpC.Triggers[i].Mask1 = (short)(1 << i);
                oFpC.Triggers[i].Mask2 = 0;
            }
        
            //timers
            short sStart, sEnd;
            // All eight timers share a single window from index 0 to 7, not the paired windows
            // used in ConfigureF6kLogicIn.
            sStart = 0;
            sEnd = 7;
            for (int i = 0; i < ciMaxTimers; i++)
            {
                oFpC.Timers[i].TimerStart = EFpTimerControl.eFP_TMR_XOR_TIMER_DELAY_CONTROL;
                oFpC.Timers[i].TimerStartIndex = sStart;
                oFpC.Timers[i].TimerStop = EFpTimerControl.eFP_TMR_XOR_TIMER_DELAY_CONTROL;
                oFpC.Timers[i].TimerStopIndex = sEnd;

            }
            //set number of sources to 8
            oFpC.NumberOfSources = ciMaxSources;
            oFpC.ResetFlag = EFpResetFlag.eFP_HARD_RESET;
            
            if (m_oEEPROMDev.InstrumentModel() == EModelId.F6150E)
            {
                oFpC.SourceNames = new string[sFpNames0.Length];
                for (int i = 0; i < sFpNames0.Length; i++)
                    oFpC.SourceNames[i] = sFpNames0[i];

                oFpC.SourceConfigurations = new List<FpSrcCfg>();

                // On the F6150E, VA becomes a DC source of 10 in a 75 range. The F6151E branch
                // keeps VA on AC at 10 in a 106 range.
                oFpC.SourceConfigurations.Add(SetConfig("VA", 10, 0, 60, 75, EFpRangeAcDc.eFP_DC));
                oFpC.SourceConfigurations.Add(SetConfig("VB", 10, 0, 0, 106, EFpRangeAcDc.eFP_AC));
                oFpC.SourceConfigurations.Add(SetConfig("VC", 10, 0, 0, 106, EFpRangeAcDc.eFP_AC));
                oFpC.SourceConfigurations.Add(SetConfig("VN", 10, 0, 0, 106, EFpRangeAcDc.eFP_AC));
                oFpC.SourceConfigurations.Add(SetConfig("I1", 0.6, 0, 0, 5, EFpRangeAcDc.eFP_AC));
                oFpC.SourceConfigurations.Add(SetConfig("I2", 0.6, 0, 0, 5, EFpRangeAcDc.eFP_AC));
                oFpC.SourceConfigurations.Add(SetConfig("I3", 0.6, 0, 0, 5, EFpRangeAcDc.eFP_AC));
                oFpC.SourceConfigurations.Add(SetConfig("IN", 0.6, 0, 0, 5, EFpRangeAcDc.eFP_AC));
                oFpC.SourceConfigurations.Add(SetConfig("", 0, 0, 0, 5, EFpRangeAcDc.eFP_AC));
                oFpC.SourceConfigurations.Add(SetConfig("", 0, 0, 0, 5, EFpRangeAcDc.eFP_AC));
                oFpC.SourceConfigurations.Add(SetConfig("", 0, 0, 0, 5, EFpRangeAcDc.eFP_AC));
                oFpC.SourceConfigurations.Add(SetConfig("", 0, 0, 60, 5, EFpRangeAcDc.eFP_AC));
            }
            else if (m_oEEPROMDev.InstrumentModel() == EModelId.F6151E)
            {
                oFpC.SourceNames = new string[sFpNames1.Length];
                for (int i = 0; i < sFpNames1.Length; i++)
                    oFpC.SourceNames[i] = sFpNames1[i];

                oFpC.SourceConfigurations = new List<FpSrcCfg>();
                oFpC.SourceConfigurations = new List<FpSrcCfg>();

                oFpC.SourceConfigurations.Add(SetConfig("VA", 10, 0, 0, 106, EFpRangeAcDc.eFP_AC));
                oFpC.SourceConfigurations.Add(SetConfig("VB", 10, 0, 0, 106, EFpRangeAcDc.eFP_AC));
                oFpC.SourceConfigurations.Add(SetConfig("VC", 10, 0, 0, 106, EFpRangeAcDc.eFP_AC));
                oFpC.SourceConfigurations.Add(SetConfig("VN", 10, 0, 0, 106, EFpRangeAcDc.eFP_AC));
                oFpC.SourceConfigurations.Add(SetConfig("I1", 0.6, 0, 0, 5, EFpRangeAcDc.eFP_AC));
                oFpC.SourceConfigurations.Add(SetConfig("I2", 0.6, 0, 0, 5, EFpRangeAcDc.eFP_AC));
                oFpC.SourceConfigurations.Add(SetConfig("I3", 0.6, 0, 0, 5, EFpRangeAcDc.eFP_AC));
                oFpC.SourceConfigurations.Add(SetConfig("IN", 0.6, 0, 0, 5, EFpRangeAcDc.eFP_AC));
                oFpC.SourceConfigurations.Add(SetConfig("", 0, 0, 0, 5, EFpRangeAcDc.eFP_AC));
                oFpC.SourceConfigurations.Add(SetConfig("", 0, 0, 0, 5, EFpRangeAcDc.eFP_AC));
                oFpC.SourceConfigurations.Add(SetConfig("", 0, 0, 0, 5, EFpRangeAcDc.eFP_AC));
                oFpC.SourceConfigurations.Add(SetConfig("", 0, 0, 60, 5, EFpRangeAcDc.eFP_AC));
            }


            oFpC.Execute(m_oChannel);
            SystemHelpers.Delay(1000);
            return true;
        }


       /// <summary>
        /// This command Configures the F6150 logic Input and Output tests
       /// </summary>
        public bool Configure6150LogicIO(bool bInputSense)
        {
           // Matches Configure6150LogicOut except that every logic output is set not normally open
           // and no channel argument is taken.
           FrontPanelConfiguration oFpC = new FrontPanelConfiguration(ciMaxLogicOutputs);
           oFpC.BaseFrequency = m_oCalOptions.iFrequency * 1000000;
           oFpC.AutoSense = 1; //autosense

           //inputs
           for (int i = 0; i < ciMaxLogicOutputs; i++)
           {
               oFpC.Inputs[i].DryContact = bInputSense;
               oFpC.Inputs[i].HighRange = true;
               oFpC.Inputs[i].AcInput = true;
               oFpC.Inputs[i].InputSense = EFPInputSense.eINPUT_SENSE_NORMALLY_OPEN;
           }

           //outputs
           for (int i = 0; i < ciMaxLogicOutputs; i++)
           {
               oFpC.LogicOutNormallyOpen[i] = false;

           }


           //triggers
           for (int i = 0; i < ciMaxTriggers; i++)
           {
               oFpC.Triggers[i].OpState = ELogicOperator.eLOGIC_OP_NONE;
               oFpC.Triggers[i].Mask1 = (short)(1 << i);
               oFpC.Triggers[i].Mask2 = 0;
           }


           //timers
           short sStart, sEnd;
           sStart = 0;
           sEnd = 7;
           for (int i = 0; i < ciMaxTimers; i++)
           {
               oFpC.Timers[i].TimerStart = EFpTimerControl.eFP_TMR_XOR_TIMER_DELAY_CONTROL;
               oFpC.Timers[i].TimerStartIndex = sStart;
               oFpC.Timers[i].TimerStop = EFpTimerControl.eFP_TMR_XOR_TIMER_DELAY_CONTROL;
               oFpC.Timers[i].TimerStopIndex = sEnd;

           }


           //set number of sources to 8
           oFpC.NumberOfSources = ciMaxSources;
           oFpC.ResetFlag = EFpResetFlag.eFP_HARD_RESET;
           
           if (m_oEEPROMDev.InstrumentModel() == EModelId.F6150E)
           {
               oFpC.SourceNames = new string[sFpNames0.Length];
               for (int i = 0; i < sFpNames0.Length; i++)
                   oFpC.SourceNames[i] = sFpNames0[i];

               oFpC.SourceConfigurations = new List<FpSrcCfg>();
               oFpC.SourceConfigurations.Add(SetConfig("VA", 10, 0, 60, 75, EFpRangeAcDc.eFP_DC));
               oFpC.SourceConfigurations.Add(SetConfig("VB", 10, 0, 0, 106, EFpRangeAcDc.eFP_AC));
               oFpC.SourceConfigurations.Add(SetConfig("VC", 10, 0, 0, 106, EFpRangeAcDc.eFP_AC));
               oFpC.SourceConfigurations.Add(SetConfig("VN", 10, 0, 0, 106, EFpRangeAcDc.eFP_AC));
               oFpC.SourceConfigurations.Add(SetConfig("I1", 0.6, 0, 0, 5, EFpRangeAcDc.eFP_AC));
               oFpC.SourceConfigurations.Add(SetConfig("I2", 0.6, 0, 0, 5, EFpRangeAcDc.eFP_AC));
               oFpC.SourceConfigurations.Add(SetConfig("I3", 0.6, 0, 0, 5, EFpRangeAcDc.eFP_AC));
               oFpC.SourceConfigurations.Add(SetConfig("IN", 0.6, 0, 0, 5, EFpRangeAcDc.eFP_AC));
               oFpC.SourceConfigurations.Add(SetConfig("", 0, 0, 0, 5, EFpRangeAcDc.eFP_AC));
               oFpC.SourceConfigurations.Add(SetConfig("", 0, 0, 0, 5, EFpRangeAcDc.eFP_AC));
               oFpC.SourceConfigurations.Add(SetConfig("", 0, 0, 0, 5, EFpRangeAcDc.eFP_AC));
               oFpC.SourceConfigurations.Add(SetConfig("", 0, 0, 60, 5, EFpRangeAcDc.eFP_AC));
           }
           else if (m_oEEPROMDev.InstrumentModel() == EModelId.F6151E)
           {
               oFpC.SourceNames = new string[sFpNames1.Length];
               for (int i = 0; i < sFpNames1.Length; i++)
                   oFpC.SourceNames[i] = sFpNames1[i];

               oFpC.SourceConfigurations = new List<FpSrcCfg>();
               oFpC.SourceConfigurations = new List<FpSrcCfg>();

               oFpC.SourceConfigurations.Add(SetConfig("VA", 10, 0, 0, 106, EFpRangeAcDc.eFP_AC));
               oFpC.SourceConfigurations.Add(SetConfig("VB", 10, 0, 0, 106, EFpRangeAcDc.eFP_AC));
               oFpC.SourceConfigurations.Add(SetConfig("VC", 10, 0, 0, 106, EFpRangeAcDc.eFP_AC));
               oFpC.SourceConfigurations.Add(SetConfig("VN", 10, 0, 0, 106, EFpRangeAcDc.eFP_AC));
               oFpC.SourceConfigurations.Add(SetConfig("I1", 0.6, 0, 0, 5, EFpRangeAcDc.eFP_AC));
               oFpC.SourceConfigurations.Add(SetConfig("I2", 0.6, 0, 0, 5, EFpRangeAcDc.eFP_AC));
               oFpC.SourceConfigurations.Add(SetConfig("I3", 0.6, 0, 0, 5, EFpRangeAcDc.eFP_AC));
               oFpC.SourceConfigurations.Add(SetConfig("IN", 0.6, 0, 0, 5, EFpRangeAcDc.eFP_AC));
               oFpC.SourceConfigurations.Add(SetConfig("", 0, 0, 0, 5, EFpRangeAcDc.eFP_AC));
               oFpC.SourceConfigurations.Add(SetConfig("", 0, 0, 0, 5, EFpRangeAcDc.eFP_AC));
               oFpC.SourceConfigurations.Add(SetConfig("", 0, 0, 0, 5, EFpRangeAcDc.eFP_AC));
               oFpC.SourceConfigurations.Add(SetConfig("", 0, 0, 60, 5, EFpRangeAcDc.eFP_AC));

           }


           oFpC.Execute(m_oChannel);
           SystemHelpers.Delay(1000);
            return true;
        }


        public bool Configure6150Freq()
        {
            // Inputs are wet, high range and AC with manual sense. Outputs, triggers and timers
            // match ConfigureAIM.
            FrontPanelConfiguration oFpC = new FrontPanelConfiguration(ciMaxLogicOutputs);
            oFpC.BaseFrequency = m_oCalOptions.iFrequency * 1000000;
            oFpC.AutoSense = 0;//manual sense

            //inputs
            for (int i = 0; i < ciMaxLogicOutputs; i++)
            {
                oFpC.Inputs[i].DryContact = false;
                oFpC.Inputs[i].HighRange = true;
                oFpC.Inputs[i].AcInput = true;
                oFpC.Inputs[i].InputSense = EFPInputSense.eINPUT_SENSE_NORMALLY_OPEN;
            }

            //outputs
            for (int i = 0; i < ciMaxLogicOutputs; i++)
            {
                oFpC.LogicOutNormallyOpen[i] = true;

            }


            //triggers
            for (int i = 0; i < ciMaxTriggers; i++)
            {
                oFpC.Triggers[i].OpState = ELogicOperator.eLOGIC_OP_NONE;
                oFpC.Triggers[i].Mask1 = 0;
                oFpC.Triggers[i].Mask2 = 0;
            }


            //timers
            for (int i = 0; i < ciMaxTimers; i++)
            {
                oFpC.Timers[i].TimerStart = EFpTimerControl.eFP_TMR_XOR_TIME_SIGNAL_CONTROL;
                oFpC.Timers[i].TimerStartIndex = 0;
                oFpC.Timers[i].TimerStop = EFpTimerControl.eFP_TMR_XOR_TIME_SIGNAL_CONTROL;
                oFpC.Timers[i].TimerStopIndex = 0;

            }


            //set number of sources to 8
            oFpC.NumberOfSources = ciMaxSources;
            oFpC.ResetFlag = EFpResetFlag.eFP_HARD_RESET;
            if (m_oEEPROMDev.InstrumentModel() == EModelId.F6150E)
            {
                oFpC.SourceNames = new string[sFpNames0.Length];
                for (int i = 0; i < sFpNames0.Length; i++)
                    oFpC.SourceNames[i] = sFpNames0[i];

                oFpC.SourceConfigurations = new List<FpSrcCfg>();

                // Every named source is DC here. The F6150E drives VA at 250 in a 300 range, I1 at
                // 5, and the other currents at 0.6 in a 7.5 range, which SetConfig turns into a
                // Range of 7500000.
                oFpC.SourceConfigurations.Add(SetConfig("VA", 250, 0, 0, 300, EFpRangeAcDc.eFP_DC)); 
                oFpC.SourceConfigurations.Add(SetConfig("VB", 10, 0, 0, 75, EFpRangeAcDc.eFP_DC)); 
                oFpC.SourceConfigurations.Add(SetConfig("VC", 10, 0, 0, 75, EFpRangeAcDc.eFP_DC)); 
                oFpC.SourceConfigurations.Add(SetConfig("VN", 10, 0, 0, 75, EFpRangeAcDc.eFP_DC));
                oFpC.SourceConfigurations.Add(SetConfig("I1", 5, 0, 0, 7.5, EFpRangeAcDc.eFP_DC));
                oFpC.SourceConfigurations.Add(SetConfig("I2", 0.6, 0, 0, 7.5, EFpRangeAcDc.eFP_DC));
                oFpC.SourceConfigurations.Add(SetConfig("I3", 0.6, 0, 0, 7.5, EFpRangeAcDc.eFP_DC));
                oFpC.SourceConfigurations.Add(SetConfig("IN", 0.6, 0, 0, 7.5, EFpRangeAcDc.eFP_DC));
                oFpC.SourceConfigurations.Add(SetConfig("", 0, 0, 0, 5, EFpRangeAcDc.eFP_AC));
                oFpC.SourceConfigurations.Add(SetConfig("", 0, 0, 0, 5, EFpRangeAcDc.eFP_AC));
                oFpC.SourceConfigurations.Add(SetConfig("", 0, 0, 0, 5, EFpRangeAcDc.eFP_AC));
                oFpC.SourceConfigurations.Add(SetConfig("", 0, 0, 60, 5, EFpRangeAcDc.eFP_AC));
            }
            else if (m_oEEPROMDev.InstrumentModel() == EModelId.F6151E)
            {
                oFpC.SourceNames = new string[sFpNames1.Length];
                for (int i = 0; i < sFpNames1.Length; i++)
                    oFpC.SourceNames[i] = sFpNames1[i];

                oFpC.SourceConfigurations = new List<FpSrcCfg>();
                oFpC.SourceConfigurations = new List<FpSrcCfg>();
                // The F6151E drives only VA, at 150 in a 150 range, and I1, at 5. The other named
                // sources get zero amplitude.
                oFpC.SourceConfigurations.Add(SetConfig("VA", 150, 0, 0, 150, EFpRangeAcDc.eFP_DC));
                oFpC.SourceConfigurations.Add(SetConfig("VB", 0, 0, 0, 75, EFpRangeAcDc.eFP_DC));
                oFpC.SourceConfigurations.Add(SetConfig("VC", 0, 0, 0, 75, EFpRangeAcDc.eFP_DC));
                oFpC.SourceConfigurations.Add(SetConfig("VN", 0, 0, 0, 75, EFpRangeAcDc.eFP_DC));
                oFpC.SourceConfigurations.Add(SetConfig("I1", 5, 0, 0, 7.5, EFpRangeAcDc.eFP_DC));
                oFpC.SourceConfigurations.Add(SetConfig("I2",0, 0, 0, 7.5, EFpRangeAcDc.eFP_DC));
                oFpC.SourceConfigurations.Add(SetConfig("I3", 0, 0, 0, 7.5, EFpRangeAcDc.eFP_DC));
                oFpC.SourceConfigurations.Add(SetConfig("IN", 0, 0, 0, 7.5, EFpRangeAcDc.eFP_DC));
                oFpC.SourceConfigurations.Add(SetConfig("", 0, 0, 0, 5, EFpRangeAcDc.eFP_AC));
                oFpC.SourceConfigurations.Add(SetConfig("", 0, 0, 0, 5, EFpRangeAcDc.eFP_AC));
                oFpC.SourceConfigurations.Add(SetConfig("", 0, 0, 0, 5, EFpRangeAcDc.eFP_AC));
                oFpC.SourceConfigurations.Add(SetConfig("", 0, 0, 60, 5, EFpRangeAcDc.eFP_AC));
            }
            

            oFpC.Execute(m_oChannel);
            SystemHelpers.Delay(1000);
            return true;
        }

        /// <summary>
        /// This command Configures the 6150 Ranges
        /// </summary>
        private FpSrcCfg SetConfig(string sLabel, double dAmplitude, double dPhase, double dFrequency, double dRange, EFpRangeAcDc fpRad)
        {
            FpSrcCfg oFpSrc = new FpSrcCfg();
            oFpSrc.FrontPanelLabel = sLabel;
            // Amplitude, phase and range are multiplied by one million and truncated to int, so
            // 0.6 gives 600000 and 7.5 gives 7500000. Magnitudes above 2147.483647 no longer fit
            // in an int after scaling; the largest value used here, 424, gives 424000000.
            oFpSrc.Amplitude = (int)(dAmplitude * 1000000);
            oFpSrc.Phase = (int)(dPhase * 1000000);
            // Frequency is the calibration frequency times eight for every entry whatever its
            // label, so 60 gives 480.
            oFpSrc.Frequency = m_oCalOptions.iFrequency * 8;
            oFpSrc.Range = (int)(dRange * 1000000);
            oFpSrc.RangeAcDc = fpRad;

            return oFpSrc;
        }

        /// <summary>
        /// This command Configures the 6150 Amps
        /// </summary>
        public void Configure6150Amps(string[] sSrcNames, double dAmplitude, double dRange, short iSrcCount, string[] sSrcCfg)
        {
            // Inputs here are dry contacts, low range, DC and normally closed, with manual sense.
            // All outputs are not normally open, and triggers follow one input each as in
            // ConfigureF6kLogicIn.
            FrontPanelConfiguration oFpC = new FrontPanelConfiguration(ciMaxLogicOutputs);
            oFpC.BaseFrequency = m_oCalOptions.iFrequency * 1000000;
            oFpC.AutoSense = 0; //manual sense
            //inputs
            for (int i = 0; i < ciMaxLogicOutputs; i++)
            {
                oFpC.Inputs[i].DryContact = true;
                oFpC.Inputs[i].HighRange = false;
                oFpC.Inputs[i].AcInput = false;
                oFpC.Inputs[i].InputSense = EFPInputSense.eINPUT_SENSE_NORMALLY_CLOSED;
            }

            //outputs
            for (int i = 0; i < ciMaxLogicOutputs; i++)
            {
                oFpC.LogicOutNormallyOpen[i] = false;

            }


            //triggers
            for (int i = 0; i < ciMaxTriggers; i++)
            {
                oFpC.Triggers[i].OpState = ELogicOperator.eLOGIC_OP_NONE;
                oFpC.Triggers[i].Mask1 = (short)(1 << i);
                oFpC.Triggers[i].Mask2 = 0;
            }


            //timers
            short sStart=0, sEnd=0;
            for (int i = 0; i < ciMaxTimers; i++)
            {

                // Timer windows follow the same pairs as ConfigureF6kLogicIn. For i = 7 no case
                // matches, so the default keeps sStart 3 and sEnd 7 from i = 6, because both
                // variables live outside the loop.
                switch (i)
                {
                    case 0:
                    case 1:
                        sStart = 0;
                        sEnd = 4;
                        break;
                    case 2:
                    case 3:
                        sStart = 1;
                        sEnd = 5;
                        break;
                    case 4:
                    case 5:
                        sStart = 2;
                        sEnd = 6;
                        break;
                    case 6:
                    case 8:
                        sStart = 3;
                        sEnd = 7;
                        break;
                    default:
                        break;
                }

                oFpC.Timers[i].TimerStart = EFpTimerControl.eFP_TMR_XOR_TIMER_DELAY_CONTROL;
                oFpC.Timers[i].TimerStartIndex = sStart;
                oFpC.Timers[i].TimerStop = EFpTimerControl.eFP_TMR_XOR_TIMER_DELAY_CONTROL;
                oFpC.Timers[i].TimerStopIndex = sEnd;

            }


            // NumberOfSources comes from iSrcCount rather than ciMaxSources. The caller therefore
            // sets the source count independently of the lengths of sSrcNames and sSrcCfg.
            oFpC.NumberOfSources = iSrcCount;
            oFpC.ResetFlag = EFpResetFlag.eFP_HARD_RESET;
            // Names are copied from sSrcNames, so a null array throws when Length is read.
            oFpC.SourceNames = new string[sSrcNames.Length];
            for (int i = 0; i < sSrcNames.Length; i++)
                oFpC.SourceNames[i] = sSrcNames[i];

            oFpC.SourceConfigurations = new List<FpSrcCfg>();
            // One entry is added per label in sSrcCfg, each with the same scaled amplitude and
            // range, zero phase and frequency, and AC. For example, dAmplitude 2.5 and dRange 5
            // give 2500000 and 5000000.
            for (int i = 0; i < sSrcCfg.Length; i++)
            {
                FpSrcCfg oFpSrc = new FpSrcCfg();
                oFpSrc.FrontPanelLabel = sSrcCfg[i];
                oFpSrc.Amplitude = (int)(dAmplitude * 1000000);
                oFpSrc.Phase = 0;
                oFpSrc.Frequency = 0;
                oFpSrc.Range = (int)(dRange * 1000000);
                oFpSrc.RangeAcDc = EFpRangeAcDc.eFP_AC;
                oFpC.SourceConfigurations.Add(oFpSrc);

            }

            oFpC.Execute(m_oChannel);
            // This method waits two seconds instead of one and returns nothing, so a caller learns
            // of a failure only through an exception from Execute.
            SystemHelpers.Delay(2000);
        }

        /// <summary>
        /// Turns magnitude specified source on
        /// </summary>
        public bool FpSetSrcOnOff(int iSrcIndex)
        {
            // The branch depends on m_bVAOn, not on iSrcIndex. Calling with a different index
            // while the flag is set therefore takes the turn-off path for that other index.
            bool bOK = true;
            FrontPanelSourceOnOff oFpOnOff = new FrontPanelSourceOnOff();

            //see if the VA is on
            if (m_bVAOn)
            {
                //turn off magnitude VA
                SourcesKeepalive(false);

                // The keepalive is stopped and the flag cleared before the instrument is checked,
                // so an early false return still leaves the class in the off state.
                m_bVAOn = false;

                // If the queried source is not on, nothing is sent and the method returns false.
                if (!IsSourceOn(iSrcIndex))	return false;

                oFpOnOff.SourceIndex = (short)iSrcIndex;
                // TurnOn takes the flag, which is now false, so this sends an off command.
                oFpOnOff.TurnOn = m_bVAOn;
                oFpOnOff.Execute(m_oChannel);
                SystemHelpers.Delay(1000);
                // After the one-second wait the reply must read off; otherwise the result is
                // false, although the flag stays cleared.
                if (oFpOnOff.SourceStatus.SourceState != EFpSourceState.eFP_SOURCE_IS_OFF) bOK = false;
            }
            else
            {
                //turn on the VA
                if (IsSourceOn(iSrcIndex)) 
                {
                    SourcesKeepalive(false);
                    return false;
                }
                // The keepalive starts before the on command is sent, so status requests can begin
                // while this method is still waiting.
                SourcesKeepalive(true);

                m_bVAOn = true;

                oFpOnOff.SourceIndex = (short)iSrcIndex;
                oFpOnOff.TurnOn = m_bVAOn;
                oFpOnOff.Execute(m_oChannel);
                // The 3.5-second wait is longer than the 3000 ms keepalive interval, so a status
                // request can fire during it.
                SystemHelpers.Delay(3500);
                if (oFpOnOff.SourceStatus.SourceState != EFpSourceState.eFP_SOURCE_IS_ON)
                {
                    // If the source did not report on, the keepalive stops and false is returned,
                    // but m_bVAOn stays true. The next call therefore takes the turn-off branch.
                    SourcesKeepalive(false);
                    bOK = false;
                }
            }

            return bOK;
        }

        /// <summary>
        /// Seperate check on if the magnitude source is on
        /// </summary>
        private bool IsSourceOn(int iSrcIndex)
        {
            // Sends one source query for the index and returns true only for the on state; every
            // other state counts as off. No delay follows Execute, unlike the on/off commands.
            bool bOn = false;

            FrontPanelSourceRequest oFpSrcQuery = new FrontPanelSourceRequest();
            oFpSrcQuery.SourceIndex = (short)iSrcIndex;
            oFpSrcQuery.Execute(m_oChannel);

            if (oFpSrcQuery.SourceStatus.SourceState == EFpSourceState.eFP_SOURCE_IS_ON)
                bOn = true;

            return bOn;
        }

        /// <summary>
        /// This command Stops the sources
        /// </summary>
        public void StopSources()
        {
            // The keepalive is disabled first, so the timer stops raising new status requests
            // during the shutdown sequence.
            SourcesKeepalive(false);

            FrontPanelStatusRequest oFpStatus = new FrontPanelStatusRequest();
            oFpStatus.Execute(m_oChannel);
            // The source count comes from the instrument, not from ciMaxSources. A reported count
            // of zero or less skips the loop entirely.
            short sNumSources = oFpStatus.NumberOfSources;
            
            FrontPanelSourceRequest oFpSrcQuery = new FrontPanelSourceRequest();
            FrontPanelSourceOnOff oFpOnOff = new FrontPanelSourceOnOff();
            oFpOnOff.TurnOn = false;
            // The same query and on/off objects are reused with a new index on each pass. Only
            // sources that report on receive the off command, with no delay between sources.
            for (short i = 0; i < sNumSources; i++)
            {
                oFpSrcQuery.SourceIndex = i;
                oFpSrcQuery.Execute(m_oChannel);
                if (oFpSrcQuery.SourceStatus.SourceState == EFpSourceState.eFP_SOURCE_IS_ON)
                {
                    oFpOnOff.SourceIndex = i;
                    oFpOnOff.Execute(m_oChannel);
                }
            }

            //turn off battery
            FrontPanelBatteryOnOff oFpBatOnOff = new FrontPanelBatteryOnOff();
            // The battery is switched off whether or not any source was on. The flag is cleared
            // last, so a later FpSetSrcOnOff takes the turn-on branch.
            oFpBatOnOff.TurnOn = false;
            oFpBatOnOff.Execute(m_oChannel);
            m_bVAOn = false;
        }


        /// <summary>
        /// This command Rang UP/Down the source
        /// </summary>
        public double RangeUpDown(short iSrcIndex, ERangeDirection oDir)
        {

            FrontPanelSourceRangeUpDown oFpSrcRngUpDwn = new FrontPanelSourceRangeUpDown();
            // UP presses the up button; any other ERangeDirection value presses down.
            oFpSrcRngUpDwn.UpButton = oDir==ERangeDirection.UP ? true : false;
            oFpSrcRngUpDwn.SourceIndex = iSrcIndex;
            oFpSrcRngUpDwn.Execute(m_oChannel);
            SystemHelpers.Delay(2000);
            // The range reported after the two-second wait is divided by one million, back into
            // the units SetConfig takes; 106000000 becomes 106.0. Dividing by 1000000.0 keeps any
            // fraction.
            return oFpSrcRngUpDwn.SourceStatus.Range / 1000000.0;
        }


        /// <summary>
        /// This command Frequency UP/Down the source
        /// </summary>
        public int FrequencyUpDown(short iSrcIndex, EFrequencyDirection oDir)
        {

            FrontPanelSourceFrequencyUpDown oFpSrcRngUpDwn = new FrontPanelSourceFrequencyUpDown();
            // UP presses the up button; any other EFrequencyDirection value presses down.
            oFpSrcRngUpDwn.UpButton = oDir == EFrequencyDirection.UP ? true : false;
            oFpSrcRngUpDwn.SourceIndex = iSrcIndex;
            oFpSrcRngUpDwn.Execute(m_oChannel);

            SystemHelpers.Delay(2000);
            // Unlike RangeUpDown, this returns the raw status frequency with no scaling.
            return oFpSrcRngUpDwn.SourceStatus.Frequency;
        }


        /// <summary>
        /// Reboot instrument for relay version update.
        /// </summary>
        public bool RebootInstrument()
        {
            // Protocol sends the reboot command, Manual blocks on a message box until the user
            // dismisses it, and Refresh sends nothing. Whichever method is chosen, the result is
            // what WaitForInstrumentToRespond returns.
            switch (GetInstrumentRebootMethod())
            {
                case ERebootMethod.Protocol:
                    FInstrument6000.RebootInstrument(m_oChannel);
                    break;
                case ERebootMethod.Manual:
                    MessageBox.Show(Obsaro.F6.LocalizedStrings.SR.Cal_ManualRebootPrompt);
                break;
                case ERebootMethod.Refresh:
                break;
            }
	
	        // Wait for Instrument To Respond.
	        return FInstrument6000.WaitForInstrumentToRespond(m_oChannel);

        }

        /// <summary>
        /// This command retrieves the current reboot methods
        /// </summary>
        private ERebootMethod GetInstrumentRebootMethod()
        {
            // The first ten characters of the CPU assembly part number set the code: a match gives
            // 2 and anything else gives 3. A part number shorter than ten characters makes
            // Substring throw ArgumentOutOfRangeException.
            int iCpuCode = m_oEEPROMDev.GetAssemblyInfo(EF6SeriesAssembly.CPU).PartNo.Substring(0, 10) == "04S-0799-0" ? 2 : 3;     // CPU Code 2 = CPU500; 3 = CPU 400
            int iFWBuild = m_oEEPROMDev.FirmwareBuild();
            // Each CPU code has its own firmware build threshold for a protocol reboot: 917 for
            // code 2 and 53 for code 3. For example, code 3 with build 60 returns Protocol, while
            // code 2 with build 900 returns Manual.
            if (iCpuCode == 2)
            {
                if (iFWBuild >= 917)
                {
                    return ERebootMethod.Protocol;
                }
                else
                {
                    return ERebootMethod.Manual;
                }
            }
            else if (iCpuCode == 3)
            {
                if (iFWBuild >= 53)
                {
                    return ERebootMethod.Protocol;
                }
                else
                {
                    return ERebootMethod.Manual;
                }
            }
            else
            {
                return ERebootMethod.Manual;
            }

        }

        private bool PingInstrument(string sIpAddress)
        {
            Ping p1 = new Ping();
            PingOptions opt = new PingOptions();
            opt.DontFragment = true;
            // The payload is the first 32 characters of a fixed text encoded as ASCII, so 32 bytes
            // are sent with fragmentation disabled and a 120 ms timeout.
            string data = "Obsaro Protection Suite Application".Substring(0, 32);
            byte[] buffer = System.Text.Encoding.ASCII.GetBytes(data);
            int timeout = 120;

	        // Use the default Ttl value which is 128,
	        // but change the fragmentation behavior.

            try
            {
                // Success gives true, and every other reply status, such as a timeout, gives
                // false. Any exception from Send, including a null or invalid address, also gives
                // false.
                PingReply reply = p1.Send(sIpAddress, timeout, buffer, opt);
                if (reply.Status == IPStatus.Success)
                    return true;
                else
                    return false;
            }
            catch //if the Send function cannot connect/return, an exception is thrown
            {
                return false;
            }
	        

        }

        /// <summary>
        /// This command activates the source keep alive timer
        /// </summary>
        private void SourcesKeepalive(bool bOn)
        {
            if (bOn)
            {
                // Each true call builds a new timer with a 3000 ms interval and attaches
                // OnTimedEvent. Elapsed is raised repeatedly on a thread-pool thread, because
                // AutoReset defaults to true.
                SourcesKeepaliveTimer = new System.Timers.Timer();
                SourcesKeepaliveTimer.Elapsed += new ElapsedEventHandler(OnTimedEvent);
                SourcesKeepaliveTimer.Interval = 3000;
                SourcesKeepaliveTimer.Enabled = true;
            }
            else if (SourcesKeepaliveTimer != null)
            {
                // A false call disables only the timer currently held in the field and does
                // nothing when no timer has been created yet.
                SourcesKeepaliveTimer.Enabled = false;
            }
        }

        /// <summary>
        /// This command sends keepalive status requests to instrument
        /// </summary>
        private void OnTimedEvent(object source, ElapsedEventArgs e)
        {
            try
            {
                // The lock on this instance stops overlapping ticks from sending status requests
                // at the same time. No other method here takes this lock, so it does not serialise
                // them against the timer.
                lock (this)
                {
                    FrontPanelStatusRequest oFpStatusRequest = new FrontPanelStatusRequest();
                    oFpStatusRequest.Execute(m_oChannel);
                }
            }
            catch
            {
                // Any failure of the status request disables the keepalive, so the ticks stop,
                // without telling the caller or changing m_bVAOn.
                SourcesKeepalive(false);
            }
        }

    }
}
