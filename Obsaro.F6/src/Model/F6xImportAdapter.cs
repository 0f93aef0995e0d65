/*
 * Builds a control-panel test step for a relay from an f6x file by calling cdecl entry points of
 * the native f6xImport.dll. CreateTestFromFile has the library read the file and then queries it
 * in a fixed order. Sources come first and fix the step's configuration, then the ramp type and
 * auto-sense input. After that come triggers, then timers that refer back to those triggers and
 * sources, then input types and output polarity, and FreeAll is called last. ListOfBitIndices
 * splits each trigger mask into wired-input indices. If the read fails, the method returns null
 * and makes no other library call.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;

namespace Obsaro.F6.Model
{
    public class F6xImportAdapter
    {
        [DllImport("f6xImport.dll", EntryPoint = "ReadF6xFile", CallingConvention = CallingConvention.Cdecl)]
        public static extern Boolean ReadF6xFile(string sFilenName);

        [DllImport("f6xImport.dll", EntryPoint = "FreeAll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void FreeAll();

        [DllImport("f6xImport.dll", EntryPoint = "GetSourceCount", CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetSourceCount(bool bIsVoltage);

        /// <summary>
        /// The interop layer passes the StringBuilder as a writable native buffer, and iMaxL gives
        /// its size; the name for source slot ixSrc is read back from it.
        /// </summary>
        [DllImport("f6xImport.dll", EntryPoint = "GetSourceName", CallingConvention = CallingConvention.Cdecl)]
        public static extern void GetSourceName(int ixSrc, int iMaxL, StringBuilder sBldr);

        [DllImport("f6xImport.dll", EntryPoint = "GetSourceAmplitude", CallingConvention = CallingConvention.Cdecl)]
        public static extern double GetSourceAmplitude(int ixSrc);

        [DllImport("f6xImport.dll", EntryPoint = "GetSourcePhase", CallingConvention = CallingConvention.Cdecl)]
        public static extern double GetSourcePhase(int ixSrc);

        [DllImport("f6xImport.dll", EntryPoint = "GetSourceFrequency", CallingConvention = CallingConvention.Cdecl)]
        public static extern double GetSourceFrequency(int ixSrc);

        [DllImport("f6xImport.dll", EntryPoint = "IsSrcRampEnabled", CallingConvention = CallingConvention.Cdecl)]
        public static extern Boolean IsSrcRampEnabled(int ixSrc);

        [DllImport("f6xImport.dll", EntryPoint = "GetBaseFrequency", CallingConvention = CallingConvention.Cdecl)]
        public static extern double GetBaseFrequency();

        [DllImport("f6xImport.dll", EntryPoint = "GetRampAppliesTo", CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetRampAppliesTo();

        [DllImport("f6xImport.dll", EntryPoint = "IsHighThreshold", CallingConvention = CallingConvention.Cdecl)]
        public static extern Boolean IsHighThreshold();

        [DllImport("f6xImport.dll", EntryPoint = "GetInputType", CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetInputType(int ixSrc);

        [DllImport("f6xImport.dll", EntryPoint = "GetInputCondition", CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetInputCondition(int ixSrc);

        [DllImport("f6xImport.dll", EntryPoint = "GetTriggerName", CallingConvention = CallingConvention.Cdecl)]
        public static extern void GetTriggerName(int ixTrigger, int iMaxL, StringBuilder sBldr);

        /// <summary>
        /// WARNING idx uses 0-index as opposited to f01 numbering which starts at 1
        /// </summary>
        [DllImport("f6xImport.dll", EntryPoint = "GetTriggerOpState", CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetTriggerOpState(int ixTrigger);

        [DllImport("f6xImport.dll", EntryPoint = "GetTriggerMask", CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetTriggerMask(int ixTrigger, bool bIsMask1);

        [DllImport("f6xImport.dll", EntryPoint = "GetTimerControl", CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetTimerControl(int ixTimer, bool bIsStart);

        [DllImport("f6xImport.dll", EntryPoint = "GetTimerIndex", CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetTimerIndex(int ixTimer, bool bIsStart);

        [DllImport("f6xImport.dll", EntryPoint = "GetAutoSenseIndex", CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetAutoSenseIndex();

        [DllImport("f6xImport.dll", EntryPoint = "IsAutoSenseOff", CallingConvention = CallingConvention.Cdecl)]
        public static extern Boolean IsAutoSenseOff();

        [DllImport("f6xImport.dll", EntryPoint = "IsOutputNO", CallingConvention = CallingConvention.Cdecl)]
        public static extern Boolean IsOutputNO(int ixOutput);

        /// <summary>
        /// Takes an f6x file path and returns a Relay test for 6150 on success, null otherwise.
        /// </summary>
        public static ControlPanelStep CreateTestFromFile(Relay oRelay, string sFile)
        {
            Boolean bStat = ReadF6xFile(sFile);
            // Returns before any step is created.
            if (!bStat) return null;            

            ControlPanelStep oStep = ControlPanelStep.CreateNewTest(oRelay);
            oStep.InitializeNewTest(oRelay);
            oStep.ClearSources();
            // A new step has no wired inputs or outputs; the file's eight of each, which the
            // triggers, input types and outputs below index, are added first.
            for (int ix = 0; ix < 8; ix++)
            {
                oStep.AddNewWiredInput();
                oStep.AddNewWiredOutput();
            }
            // One six-character buffer is reused for all twelve source slots, which matches the 6
            // passed as the maximum length.
            StringBuilder sBldr = new StringBuilder(6);
            int ixV = 0;
            int ixI = 0;
            string sLastChNm = "";
            // Counts, per channel name, how many slots were merged into one source; it is passed
            // to BuildFromSources.
            Hashtable hshChCounts = new Hashtable();

            //create sources
            for (int ix = 0; ix < 12; ix++)
            {
                GetSourceName(ix, 6, sBldr);
                string sName = sBldr.ToString().ToUpper();
                // Empty names and names starting with '-' are skipped without creating a source or
                // touching the counters.
                if (string.IsNullOrEmpty(sName) || sName.StartsWith("-")) continue;
                // A repeat of the last created name adds no source and only raises its count. For
                // example, slots V1, V1, I1 give a V1 source with count 2 and an I1 source with
                // count 1. Skipped slots in between do not break the match. A name that comes back
                // after a different name is reset to 1 and gets a second source.
                if (sName == sLastChNm)
                {
                    hshChCounts[sName] = 1 + (int)hshChCounts[sName];
                    continue;
                }
                hshChCounts[sName] = 1;
                // Only a name starting with V makes a voltage source; any other name makes a
                // current source.
                Boolean bIsV = sName.StartsWith("V");
                // This is the position in SourceInfos: the voltage count so far for a voltage, or
                // voltages plus currents so far for a current. For example, V1, V2, I1 give 0, 1,
                // 2.
                int ixFltr = ixV + (bIsV ? 0 : ixI);

                Source oSrcNew = oStep.AddNewSource(bIsV ? ESource.Voltage : ESource.Current, ix, ixFltr);
                ControlPanelSourceStateInfo oSSI = oStep.SourceInfos[ixFltr];
                // Amplitude, phase, frequency and the ramp flag are read from slot ixV for the
                // n-th voltage and from slot 6 + ixI for the n-th current. So the second current
                // reads slot 7, whatever its position ix.
                int ixGet = bIsV ? ixV : (6 + ixI);

                oSSI.Amplitude.CurrentValue = GetSourceAmplitude(ixGet);
                oSSI.Phase.CurrentValue = GetSourcePhase(ixGet);
                oSSI.Frequency.CurrentValue = GetSourceFrequency(ixGet);
                oSSI.IncludeInRampSet = IsSrcRampEnabled(ixGet);

                // sLastChNm changes only when a source is created, and the repeat check above
                // compares against it.
                oSrcNew.ChannelID = sLastChNm = sName;
                if (bIsV) ixV++;
                else ixI++;
            }
            // With no usable names the step falls back to the default configuration. Otherwise the
            // configuration is built from the created sources and channel counts, its ranges are
            // set up, and then each source's range is selected.
            if (oStep.Sources.Count == 0)
                oStep.InitializeSources(InstrumentConfiguration.Default6150Configuration);
            else
            {
                oStep.Configuration = InstrumentConfiguration.BuildFromSources(oStep.Sources, 3, false,
                    hshChCounts);
                oStep.Configuration.SetupRangesAndRatings(oStep);
                for (int ix = 0; ix < oStep.Sources.Count; ix++)
                    oStep.SetSelectedSourceRange(ix);
            }

            double dfFreqBase = GetBaseFrequency();
            // Code 9195 selects magnitude and 9197 selects both; 9196 and any unlisted code fall
            // through to angle.
            switch (GetRampAppliesTo())
            {
                case 9195: oStep.StepRampType = Protocol.EFpApplyChangeTo.Magnitude; break;
                case 9196:
                default:   oStep.StepRampType = Protocol.EFpApplyChangeTo.Angle; break;
                case 9197: oStep.StepRampType = Protocol.EFpApplyChangeTo.Both; break;
            }

            // 0 means auto-sense is off. Otherwise the library's 0-based index is shifted up by
            // one, so index 2 gives input 3.
            oStep.AutoSenseInput = IsAutoSenseOff() ? 0 : 1 + GetAutoSenseIndex();

            //create trigs
            // Maps each file trigger index to its position in oStep.Triggers; -1 if skipped.
            int[] arTrigIx = { -1, -1, -1, -1, -1, -1, -1, -1 };
            for (int ix = 0; ix < 8; ix++)
            {
                int ixWir = 0;
                StringBuilder sbTrig = new StringBuilder(25);
                GetTriggerName(ix, 25, sbTrig);

                int iStartMsk = GetTriggerMask(ix, true);
                int iNoStartMsk = GetTriggerMask(ix, false);

                // A zero first mask skips the trigger whatever its second mask holds, and its
                // arTrigIx entry stays -1.
                if (iStartMsk == 0) continue; //nothing enabled for this trig
                // Records the index the trigger will get, since every path past this point appends
                // exactly one trigger.
                arTrigIx[ix] = oStep.Triggers.Count;

                List<int> arStI = ListOfBitIndices(iStartMsk);

                //if AND of 1 element
                if (iNoStartMsk == 0 && arStI.Count == 1)
                {
                    // Bits 0-7 select wired inputs 0-7 directly, and bits 8-15 select the same
                    // inputs negated. For example, bit 10 gives input 2 with Negate set.
                    ixWir = arStI[0];
                    Boolean bNot = ixWir > 7;
                    if (ixWir > 7) ixWir -= 8;
                    CPSimpleTrigger oST = oStep.AddNewSimpleTrigger(oStep.WiredInputs[ixWir]);
                    oST.Label = sbTrig.ToString();

                    if (bNot) oST.Trigger.Negate = true;
                    continue;
                }
                {//complex trig
                    // Any other mask pair becomes a complex trigger, with the first mask's inputs
                    // in LogicGroup1 and the second mask's in LogicGroup2. For example, masks
                    // 0x0003 and 0x0100 give inputs 0 and 1 in group 1 and negated input 0 in
                    // group 2.
                    CPComplexTrigger oCT = oStep.AddNewComplexTrigger();
                    oCT.Label = sbTrig.ToString();

                    for (int jx = 0; jx < 2; jx++)
                    {
                        List<CPInputTrigger> oL = jx == 0 ? oCT.LogicGroup1 : oCT.LogicGroup2;
                        // On the first pass arStI still holds the first mask's bits; it is
                        // replaced before the second pass.
                        if (jx == 1) arStI = ListOfBitIndices(iNoStartMsk);

                        foreach (int i in arStI)
                        {
                            ixWir = i;
                            Boolean bNot = ixWir > 7;
                            if (ixWir > 7) ixWir -= 8;
                            oL.Add(new CPInputTrigger(oStep.WiredInputs[ixWir]));
                            // Negation applies to the entry just added.
                            if (bNot) oL[oL.Count - 1].Negate = true;
                        }
                    }
                }
            }
            //create timers
            for (int ix = 0; ix < 8; ix++)
            {
                Protocol.EFpTimerControl eSTy = (Protocol.EFpTimerControl)GetTimerControl(ix, true);
                Protocol.EFpTimerControl eNST = (Protocol.EFpTimerControl)GetTimerControl(ix, false);
                int ixSTr = GetTimerIndex(ix, true);
                int ixNSTr = GetTimerIndex(ix, false);

                // A timer with neither control set is skipped, so positions in Timers need not
                // match file timer indices.
                if (eSTy == Protocol.EFpTimerControl.NONE && eNST == Protocol.EFpTimerControl.NONE) continue;
                CPTimer oCPT = new CPTimer();
                oStep.Timers.Add(oCPT);

                // A file trigger index goes through arTrigIx to the step's trigger; a skipped
                // trigger gives no event. A source index indexes Sources as built above.
                if (eSTy == Protocol.EFpTimerControl.TRIGGER)
                    oCPT.StartEvent = arTrigIx[ixSTr] < 0 ? null : new CPTriggerEvent(oStep.Triggers[arTrigIx[ixSTr]]);
                else if (eSTy != Protocol.EFpTimerControl.NONE)
                    oCPT.StartEvent = new CPSourceEvent(oStep.Sources[ixSTr]);

                if (eNST == Protocol.EFpTimerControl.TRIGGER)//STOP
                    oCPT.StopEvent = arTrigIx[ixNSTr] < 0 ? null : new CPTriggerEvent(oStep.Triggers[arTrigIx[ixNSTr]]);
                else if (eNST != Protocol.EFpTimerControl.NONE)
                    oCPT.StopEvent = new CPSourceEvent(oStep.Sources[ixNSTr]);

                oCPT.Expected.Operation = EResultExpected.None;
            }

            // The threshold flag is read once and applies to every input that is not a contact.
            Boolean bHighThres = IsHighThreshold();
            for (int ix = 0; ix < 8; ix++)
            {
                int iTyp = GetInputType(ix);
                // Type 1 is a contact; every other value becomes a potential input whose level
                // follows the threshold flag.
                if (iTyp == 1)
                    oStep.WiredInputs[ix].InputType = EWiredInput.Contact;
                else//analog
                    oStep.WiredInputs[ix].InputType = bHighThres ? EWiredInput.Potential15 : EWiredInput.Potential1dot5;
            }

            // An output that is not normally open is stored as inverted.
            for (int ix = 0; ix < 8; ix++)
                oStep.DefaultWiredOutputs[ix].IsInvert = !IsOutputNO(ix);

            // FreeAll is the last library call, made after every getter.
            FreeAll();

            return oStep;
        }

        /// <summary>
        /// Given a 16-bit int, returns list of bit indices set to 1 in ascending order.
        /// </summary>
        static List<int> ListOfBitIndices(int iMask)
        {
            List<int> oL = new List<int>();
            // The loop stops after 16 bits or once the remaining mask is no longer positive, so a
            // zero or negative mask yields an empty list. For example, 0x0105 gives 0, 2, 8.
            for (int ix = 0; ix < 16 && iMask > 0; iMask >>= 1, ix++)
                if ((iMask & 1) > 0)
                    oL.Add(ix);
            return oL;
        }
    }
}
