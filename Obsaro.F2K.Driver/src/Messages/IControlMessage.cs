namespace Obsaro.F2K.Driver.Messages
{
    /// <summary>
    /// Marks message data that the driver handles itself; a packet never sends it to the instrument.
    /// </summary>
    internal interface IControlMessage
    {
    }
}
