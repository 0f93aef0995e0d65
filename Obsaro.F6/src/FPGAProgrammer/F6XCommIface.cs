namespace Obsaro.F6.FPGAProgrammer
{
    /// <summary>
    /// Transport under F6XComm: serial (F6XCommFP2) or UDP (F6XCommUDP). SendReceive returns the
    /// reply data without opcode and framing.
    /// </summary>
    interface F6XCommIface
    {
        void SetIgnoreSystemErrors(bool Ignore);

        void Connect(string val);

        void Close();

        void ResetCPU();

        byte[] SendReceive(ushort opcode, byte[] data);
    }
}
