namespace Obsaro.F6.Model
{
    public enum EFaultEquation
    {
        None = 0,
        Custom = 1,
        V_I = 2,
        V_2I = 3,
        V_Iroot3 = 4,
        Root3V_2I = 5,
        KV_I = 6,
        V_KI = 7,
        V_I1PlusK = 8,
        V_I1PlusKComplx = 9,
        Z = 10,
        ZDOUBLE = 11,
        ZSQRT3 = 12,
        ZSQRT3DIV2 = 13,
        ZK = 14,
        ZINVK = 15,
        ZONEPLUSK = 16,
        UserDefined = 17,
        KAngle055x = 18
    }
}
