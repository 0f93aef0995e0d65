using Obsaro.Data.PowerSystemModelData;

namespace Obsaro.Data.PowerSystemModelData
{
    /// <summary>
    /// An enum to describ whether the relay is at primary or secondary levels
    /// </summary>
    public enum ValuesIn 
    {
        /// <summary>
        /// Primary values, such as primary Volts, primary Amps
        /// </summary>
        Primary,
        /// <summary>
        /// Secondary values, such as secondary Volts, sndary. Amps
        /// </summary>
        Secondary,
        primary = Primary
    };
}
