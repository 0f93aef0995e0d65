/*
 * Converts between formula text that starts with an action keyword or prefix and the action enums
 * on a SourceInfo. The ComputedValueString getter passes the stored text through GetActionValue,
 * so callers see only the value part. The setter works only when the holder has a formula: it
 * first gives the raw text to HandleActionValue, which sets the amplitude, frequency or phase
 * action, and then stores the text unchanged in the base. SetSourceInfo must run before values are
 * set, because while the stored SourceInfo is null HandleActionValue changes nothing. Both static
 * helpers are internal and FormulaHolderActionPriSec calls them too.
 */
using System;

namespace Obsaro.F6.Model
{
    /// <summary>
    /// Formula holder with invariant of ACTION or PRESET which gets xml serialized to A or P
    /// </summary>
    public class FormulaHolderAction : FormulaEngine.FormulaHolder<double>
    {
        /// <summary>
        /// Sets the related source info and the type for a varied state
        /// </summary>
        /// <param name="oSourceInfo"></param>
        /// <param name="eVaryType"></param>
        public void SetSourceInfo(SourceInfo oSourceInfo, EVaryType eVaryType)
        {
            // Both values are read only when ComputedValueString is set. Passing a null SourceInfo
            // turns off every action update.
            m_oSourceInfo = oSourceInfo;
            m_eVaryType = eVaryType;
        }

        /// <summary>
        /// Overridden ComputedValueString getter to put invariants back into fields
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        protected override string ComputedValueString
        {
            get
            {
                // The base keeps the text as it was stored, with prefix and quotes, and the prefix
                // is removed only when the value is read.
                return GetActionValue(base.ComputedValueString);
            }
            set
            {
                // The action is taken from the raw text before the base stores it. Without a
                // formula the action fields on the SourceInfo are left as they are.
                if (HasFormula) HandleActionValue(value, m_oSourceInfo, m_eVaryType);

                base.ComputedValueString = value;
            }
        }

        /// <summary>
        /// Actions are saved as a formula with the enumeration value in front... remove it
        /// </summary>
        /// <param name="sValue"></param>
        /// <returns></returns>
        internal static string GetActionValue(string sValue)
        {
            // Quotes are removed first, so "A*2" in quotes is read the same as A*2. The result is
            // unquoted even when no prefix is found.
            sValue = sValue?.Replace("\"", "");

            // Null and one-character strings can't hold a two-character prefix, so they are
            // returned after the quotes are removed.
            if (sValue == null || sValue.Length < 2) return sValue;

            // A bare keyword stands for the action alone and carries no value, so nothing is left
            // to show.
            if (sValue == "ACTION" || sValue == "PRESET" || sValue == "SYSTEM") return String.Empty;

            // Only A*, A-, A+, P*, P-, P+ and S* count as prefixes; anything else, such as "AB"
            // or "S+", is returned whole.
            switch (sValue[0])
            {
                case 'A':
                    switch(sValue[1])
                    {
                        case '*':
                        case '-':
                        case '+':
                            break;

                        default: return sValue;
                    }
                    break;

                case 'P':
                    switch (sValue[1])
                    {
                        case '*':
                        case '-':
                        case '+':
                            break;

                        default: return sValue;
                    }
                    break;

                case 'S':
                    if (sValue[1] != '*') return sValue;
                    break;

                default:
                    return sValue;
            }

            // delta phaseaction is the special case... skip past +, -
            return sValue.Substring(( sValue[1] == '-' ) ? 1 : 2);
        }

        /// <summary>
        /// Sets one action field on oSourceInfo, chosen by eVaryType, from the first two characters
        /// of the unquoted text. Nothing changes when oSourceInfo is null, and EVaryType values
        /// other than Amplitude, Freq and Phase change nothing either.
        /// </summary>
        internal static void HandleActionValue(string sValue, SourceInfo oSourceInfo, EVaryType eVaryType )
        {
            sValue = sValue?.Replace("\"", "");

            char c0 = '\0';
            char c1 = '\0';
            // Text shorter than two characters leaves both characters as '\0'. That matches no
            // prefix and falls to the default handling, so "5" is handled like any other
            // unrecognized text.
            if( sValue != null && sValue.Length >= 2 )
            {
                c0 = sValue[0];
                c1 = sValue[1];
            }

            if( oSourceInfo != null )
            {
                // A bare keyword keeps its first letter in c0 and gets '=' in c1. ACTION then
                // reads as 'A','=' and selects the plain Action value rather than a multiplier,
                // PRESET reads as 'P','=' and SYSTEM as 'S','='.
                if (sValue == "ACTION")
                {
                    c1 = '=';
                }
                else if (sValue == "PRESET")
                {
                    c1 = '=';
                }
                else if( sValue == "SYSTEM" )
                {
                    c1 = '=';
                }

                switch( eVaryType )
                {
                    case EVaryType.Amplitude:
                        {
                            // Fixed is what remains when A or P is followed by anything other than
                            // '*' or '=', so "A+3" sets the amplitude to Fixed.
                            EAmplitudeAction eAction = EAmplitudeAction.Fixed;
                            switch( c0 )
                            {
                                case 'A':
                                    if( c1 == '*')
                                    {
                                        eAction = EAmplitudeAction.ActionMultiplier;
                                    }
                                    else if( c1 == '=' )
                                    {
                                        eAction = EAmplitudeAction.Action;
                                    }
                                    break;

                                case 'P':
                                    if( c1 == '*')
                                    {
                                        eAction = EAmplitudeAction.PresetMultiplier;
                                    }
                                    else if (c1 == '=')
                                    {
                                        eAction = EAmplitudeAction.Preset;
                                    }
                                    break;

                                default:
                                    // If multipliers are set, don't change the value if it
                                    // is not recognized
                                    if( oSourceInfo.AmplitudeAction == EAmplitudeAction.ActionMultiplier ||
                                        oSourceInfo.AmplitudeAction == EAmplitudeAction.PresetMultiplier )
                                    {
                                        return;
                                    }
                                    break;
                            }
                            // Reached for every A or P text, and for unrecognized text when no
                            // multiplier was set. A plain number such as "12" therefore turns an
                            // Action amplitude back to Fixed.
                            oSourceInfo.AmplitudeAction = eAction; 
                        }
                        break;

                    case EVaryType.Freq:
                        {
                            // System is the fallback here. P text, which means preset for
                            // amplitude, lands in the default branch for frequency and is treated
                            // as unrecognized.
                            EFrequencyAction eAction = EFrequencyAction.System;
                            switch (c0)
                            {
                                case 'A':
                                    if (c1 == '*')
                                    {
                                        eAction = EFrequencyAction.ActionMultiplier;
                                    }
                                    else if (c1 == '=')
                                    {
                                        eAction = EFrequencyAction.Action;
                                    }
                                    break;

                                case 'S':
                                    if (c1 == '*')
                                    {
                                        eAction = EFrequencyAction.SystemMultiplier;
                                    }
                                    else if( c1 == '=' )
                                    {
                                        eAction = EFrequencyAction.System;
                                    }
                                    break;

                                default:
                                    // If multipliers are set, don't change the value if it
                                    // is not recognized
                                    if (oSourceInfo.FrequencyAction == EFrequencyAction.ActionMultiplier ||
                                        oSourceInfo.FrequencyAction == EFrequencyAction.SystemMultiplier)
                                    {
                                        return;
                                    }
                                    break;
                            }
                            oSourceInfo.FrequencyAction = eAction;
                        }
                        break;

                    case EVaryType.Phase:
                        // Only the A prefix counts for phase: A+ or A- gives ActionDelta, ACTION
                        // gives Action, and A with any other second character, such as A*, gives
                        // Fixed.
                        EPhaseAction eAction2 = EPhaseAction.Fixed;
                        if (c0 == 'A')
                        {
                            if( c1 == '+' || c1 == '-')
                            {
                                eAction2 = EPhaseAction.ActionDelta;
                            }
                            else if( c1 == '=' )
                            {
                                eAction2 = EPhaseAction.Action;
                            }
                        }
                        else if( oSourceInfo.PhaseAction == EPhaseAction.ActionDelta )
                        {
                            // leave the value in this case
                            return;
                        }
                        // Reached for A text, and for other text when the phase was not
                        // ActionDelta. In that second case a plain number resets the phase to
                        // Fixed.
                        oSourceInfo.PhaseAction = eAction2;
                        break;
                }
            }
        }

        /** member data **/
        #region member data
        SourceInfo m_oSourceInfo;
        EVaryType m_eVaryType;
        #endregion
    }

}
