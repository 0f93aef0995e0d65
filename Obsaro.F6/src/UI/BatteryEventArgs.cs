/*
 * Holds a voltage reading and a battery on/off flag, set once by the constructor and exposed only
 * through read-only properties.
 */
namespace Obsaro.F6.UI
{
    public struct BatteryEventArgs
    {
        private double m_dfVoltage;
        private bool m_bBatteryIsOn;

        public bool BatteryOn
        {
            get
            {
                return m_bBatteryIsOn;
            }
        }

        public double Voltage
        {
            get
            {
                return m_dfVoltage;
            }
        }

        /// <summary>
        /// A default instance skips this constructor, leaving Voltage at 0 and BatteryOn false.
        /// </summary>
        public BatteryEventArgs(double dfVoltage, bool bBatteryIsOn)
        {
            m_dfVoltage = dfVoltage;
            m_bBatteryIsOn = bBatteryIsOn;
        }
    }
}
