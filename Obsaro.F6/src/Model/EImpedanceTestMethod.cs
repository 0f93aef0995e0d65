namespace Obsaro.F6.Model
{
    public enum EImpedanceTestMethod
    {
        ConstantCurrent = 0,
        ConstantVoltage = 1,
        ConstantSourceZ = 2,
        Constant_Current = 3,
        Constant_Voltage = 4,
        Constant_Impedance = 5,
        ConstantImpedance = 6,
        TESTVOLTAGE = 7,
        SOURCEZ = 8,
        VOLTAGECURRENT = 9,
        ConstantSourceImpedance = 10
    }
}
