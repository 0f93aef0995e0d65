using Obsaro.Util;
namespace Obsaro.F6.Protocol
{
    /// <summary>
    /// Sets the mode to switch to SHOQ-8 mode if above the specified number.
    /// STARTING FW 4.25
    /// </summary>
    public class SetShoqMode : F6ProtocolBase
    {
        /// <summary>
        /// Max number above four. 
        /// </summary>
        public int MaxNumShoqedHarm;

        /// <summary>
        /// Request and response both carry this one int.
        /// </summary>
        protected override void SerializeRequest(ByteSerializer oSerializer)
        {
            oSerializer.ByteSerializeAllNamed(
                "MaxNumShoqedHarm", MaxNumShoqedHarm);
        }

        protected override void DeserializeResponse(ByteSerializer oSerializer)
        {
            MaxNumShoqedHarm = oSerializer.ByteDeserializeInt("MaxNumShoqedHarm");
        }

        protected override EF6CommandNumber CommandNumber
        {
            get { return EF6CommandNumber.SetShoqMode; }
        }
    }
}
