namespace Obsaro.F6.Protocol
{
	/// <summary>
	/// Currently supported battery amplitudes
	/// </summary>
    public enum EBatteryAmplitude : int
    { 
        /// <summary>
        /// This amplitude is not valid so battery simulation is not available with this F6.
        /// </summary>
        Invalid = -1,
        /// <summary>
        /// Invalid is -1 so it stays outside the range of real amplitudes, which start at 0.
        /// </summary>
        Volts48  = 0,
        Volts125 = 1,
        Volts250 = 2,
        Inherit  = 3
    };
}
