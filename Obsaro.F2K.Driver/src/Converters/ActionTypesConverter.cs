/*
 * Translates the model's action type into the driver's own action type enumeration through one
 * extension method, so a model value can call ToActionType directly.
 */
using Obsaro.F2K.Driver.Enumerations;
using Obsaro.F6.Model;

namespace Obsaro.F2K.Driver.Converters
{
    static class ActionTypesConverter
    {
        /// <summary>
        /// Both enumerations are named EActionType, so each reference is fully qualified to keep
        /// the model and driver types apart.
        /// </summary>
        internal static Enumerations.EActionType ToActionType(this Obsaro.F6.Model.EActionType value)
        {
            // Any model action type not listed here maps to Unknown instead of throwing, unlike
            // the two-letter converters.
            var result = Enumerations.EActionType.Unknown;

            switch (value)
            {
                // Only this case renames the member, from model Freq to driver Frequency; the
                // other three keep identical names.
                case Obsaro.F6.Model.EActionType.Freq:
                    result = Enumerations.EActionType.Frequency;
                    break;

                case Obsaro.F6.Model.EActionType.Phase:
                    result = Enumerations.EActionType.Phase;
                    break;

                case Obsaro.F6.Model.EActionType.Current:
                    result = Enumerations.EActionType.Current;
                    break;

                case Obsaro.F6.Model.EActionType.Voltage:
                    result = Enumerations.EActionType.Voltage;
                    break;
            }

            return result;
        }
    }
}
