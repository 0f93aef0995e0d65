/*
 * Static helpers that subclasses use to turn text and number fields read from test files into
 * model objects on a TestBase: wired inputs, logic outputs, trigger events, result kinds and
 * channel or timer labels. Wired inputs are found by label or created, so a label used more than
 * once shares one input and each new one gets the next "LN" channel ID. A trigger string that
 * starts with ON, OFF, On or Off counts as a potential input and is mapped by GetPotentialEvent;
 * any other string counts as a contact input and is mapped by GetContactEvent. FixupSSimLabels
 * rewrites timer labels after the timers have been added to the test.
 */
using System;

using Obsaro.Infrastructure;
using Obsaro.Util;

using Obsaro.F6.LocalizedStrings;

namespace Obsaro.F6.Model
{
    public class FileIOBase
    {
        /// <summary>
        /// Only sType1 picks the input type: "C" gives Contact and any other value gives
        /// Potential15.
        /// </summary>
        protected static WiredInput GetBasicWiredInput(TestBase oTest, string sLabel, string sType1, string sType2, string sType3)
        {
            // sType3 = E(event) or T (Timkng)
            EWiredInput eType = (sType1 == "C") ? EWiredInput.Contact : EWiredInput.Potential15;
            return BasicGetWiredInput(oTest, sLabel, eType);
        }

        protected static WiredInput GetBasicWiredInput(TestBase oTest, string sLabel, string sTriggerType)
        {
            // This prefix test matches the one in GetTriggerEvent, so an input's type and its
            // event agree. It is case-sensitive: "Off-On" gives Potential15, but "off-on" and
            // "C->O" give Contact.
            EWiredInput eType = (sTriggerType.StartsWith("ON") || sTriggerType.StartsWith("OFF") || sTriggerType.StartsWith("On") || sTriggerType.StartsWith("Off")) ? EWiredInput.Potential15 : EWiredInput.Contact;
            return BasicGetWiredInput(oTest, sLabel, eType);
        }

        /// <summary>
        /// An existing input is reused and keeps its first type; a different requested type only
        /// adds a warning. A new input is numbered from the current count, so with two inputs
        /// already present the new one is "LN3".
        /// </summary>
        protected static WiredInput BasicGetWiredInput(TestBase oTest, string sLabel, EWiredInput eType)
        {
            WiredInput oInput = FindExistingWiredInput(oTest, sLabel);
            if (oInput != null)
            {
                if (oInput.InputType != eType)
                {
                    oTest.TestMessages.AddWarningMessage(SR.ConflictingUsage(sLabel), oTest.Id, sLabel);
                }

                return oInput;
            }

            oInput = new WiredInput();
            oInput.InputType = eType;
            oInput.ParentTest = oTest;
            oInput.Label = sLabel;
            // Count is read before the Add below, so the first input on a test gets "LN1".
            oInput.ChannelID = string.Format("LN{0}", 1 + oTest.WiredInputs.Count);

            oTest.WiredInputs.Add(oInput);
            return oInput;
        }

        /// <summary>
        /// Ordinal, case-sensitive label match; the first match in list order wins.
        /// </summary>
        private static WiredInput FindExistingWiredInput(TestBase oTest, string sLabel)
        {
            foreach (WiredInput oInput in oTest.WiredInputs)
            {
                if (oInput.Label == sLabel) return oInput;
            }

            return null;
        }

        /// <summary>
        /// A string that neither helper recognises yields ETriggerEvent.Undefined.
        /// </summary>
        protected static ETriggerEvent GetTriggerEvent(string sTriggerType)
        {
            ETriggerEvent eEvent;

            if (sTriggerType.StartsWith("ON") || sTriggerType.StartsWith("OFF") || sTriggerType.StartsWith("On") || sTriggerType.StartsWith("Off"))
            {
                eEvent = GetPotentialEvent(sTriggerType);
            }
            else
            {
                eEvent = GetContactEvent(sTriggerType);
            }
            return eEvent;
        }

        /// <summary>
        /// Only the pairs C/O and V/C start with On/Close; every other pair starts with Off/Open.
        /// "T" in sType3 gives the two-step event and any other value the three-step pulse, so
        /// ("C","O","T") gives OnClose_OffOpen and ("V","O","E") gives OffOpen_OnClose_OffOpen.
        /// </summary>
        protected static ETriggerEvent GetTriggerEvent(string sType1, string sType2, string sType3)
        {
            ETriggerEvent eEvent;

            if (((sType1 == "C") && (sType2 == "O")) ||
                ((sType1 == "V") && (sType2 == "C")))
            {
                eEvent = (sType3 == "T") ? ETriggerEvent.OnClose_OffOpen : ETriggerEvent.OnClose_OffOpen_OnClose;
            }
            else
            {
                eEvent = (sType3 == "T") ? ETriggerEvent.OffOpen_OnClose : ETriggerEvent.OffOpen_OnClose_OffOpen;
            }
            return eEvent;
        }

        protected static void AddNewLogicOut(TestBase oTest, string sLabel)
        {
            WiredOutput oOutput = new WiredOutput();
            oOutput.Label = sLabel;
            // Numbered from DefaultWiredOutputs, so with none present the output gets "LP1".
            oOutput.ChannelID = string.Format("LP{0}", 1 + oTest.DefaultWiredOutputs.Count);
            oOutput.Enabled = false; // This must be false by default since LDOut signals should not be 
                                     // enabled by default (according to FDG)
            oTest.InsertWiredOutput(-1, oOutput, EFaultType.AllFaults);
        }

        /// <summary>
        /// Exact, case-sensitive match on both the hyphen and arrow spellings; "ON-&gt;off" returns
        /// Undefined.
        /// </summary>
        protected static ETriggerEvent GetPotentialEvent(string sTriggerType)
        {
            switch (sTriggerType)
            {
                case "On-Off":
                case "ON->OFF":
                    return ETriggerEvent.OnClose_OffOpen;

                case "Off-On":
                case "OFF->ON":
                    return ETriggerEvent.OffOpen_OnClose;

                case "On-Off-On":
                case "ON->OFF->ON":
                    return ETriggerEvent.OnClose_OffOpen_OnClose;

                case "Off-On-Off":
                case "OFF->ON->OFF":
                    return ETriggerEvent.OffOpen_OnClose_OffOpen;
            }
            return ETriggerEvent.Undefined;
        }

        protected static ETriggerEvent GetContactEvent(string sTriggerType)
        {
            // Every zero in the string is replaced, so "C->0->C" matches "C->O->C".
            sTriggerType = sTriggerType.Replace('0', 'O'); // change Zero to letter O
            switch (sTriggerType)
            {
                case "C->O":
                case "Close-Open":
                    return ETriggerEvent.OnClose_OffOpen;

                case "O->C":
                case "Open-Close":
                    return ETriggerEvent.OffOpen_OnClose;

                case "C->O->C":
                case "Close-Open-Close":
                    return ETriggerEvent.OnClose_OffOpen_OnClose;

                case "O->C->O":
                case "Open-Close-Open":
                    return ETriggerEvent.OffOpen_OnClose_OffOpen;
            }
            return ETriggerEvent.Undefined;
        }

        /// <summary>
        /// A non-negative actual time takes priority over the text, so 0.0 with "NOOP" still gives
        /// Operation. With a negative time, "Pass" must match exactly, "NOOP" matches in any case,
        /// and "Fail" gives Undefined; a null sResult then throws at Equals.
        /// </summary>
        protected static EResultOperation GetResultType(string sResult, double dfActual)
        {
            // If Timer Value field contains a value of Zero or more, result is Operation
            if (dfActual >= 0.0) return EResultOperation.Operation;

            if (sResult == "Pass") return EResultOperation.Operation;
            if (sResult.Equals("NOOP", StringComparison.OrdinalIgnoreCase)) return EResultOperation.NoOperation;
            return EResultOperation.Undefined;
        }

        /// <summary>
        /// Case-insensitive; any other text, "NOOP" included, gives Undefined.
        /// </summary>
        protected static EPassFail GetResultPassFail(string sResult)
        {
            if (sResult.Equals("PASS", StringComparison.OrdinalIgnoreCase)) return EPassFail.Pass;
            if (sResult.Equals("FAIL", StringComparison.OrdinalIgnoreCase)) return EPassFail.Fail;
            return EPassFail.Undefined;
        }

        /// <summary>
        /// Only 0 and 1 are recognised; every other state gives Undefined.
        /// </summary>
        protected static ELogicOut GetLogicOutDrawState(int iState)
        {
            switch (iState)
            {
                case 0x00: return ELogicOut.Open;
                case 0x01: return ELogicOut.Closed;
            }
            return ELogicOut.Undefined;
        }

        protected static string ConvertSpecialF2CurrentChannelIDs(string sName)
        {
            // If the 1st character is an H L G or K replace it with an I
            if (!string.IsNullOrEmpty(sName) && "HLGK".IndexOf(sName[0]) >= 0)
                return ("I" + sName.Substring(1));

            return sName;
        }

        /// <summary>
        /// A timer whose label starts with I, V or T gets its one-based position as a prefix, so a
        /// third timer labelled "IA" becomes "T3/IA". The result itself starts with "T", so a
        /// second call would give "T3/T3/IA".
        /// </summary>
        protected static void FixupSSimLabels(TestBase oTest)
        {
            for (int iTimer = 0; iTimer < oTest.Timers.Count; iTimer++)
            {
                string sLabel = oTest.Timers[iTimer].Label;

                if (IsSourceName(sLabel))
                {
                    oTest.Timers[iTimer].Label = string.Format("T{0}/{1}", iTimer + 1, sLabel);
                }
            }
        }

        private static bool IsSourceName(string sLabel)
        {
            // Case-sensitive single-letter prefixes; a null label throws here.
            return (sLabel.StartsWith("I") || sLabel.StartsWith("V") || sLabel.StartsWith("T"));
        }
    }
}
