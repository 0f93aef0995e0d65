namespace Obsaro.F6.Model
{
    public enum EPmuProtocol
    {
        TCPIP = 0,
        IeeeC37_118 = 1
    }
}
