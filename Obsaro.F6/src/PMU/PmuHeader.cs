
namespace Obsaro.F6.PMU
{
    /// <summary>
    /// A header data message from the PMU; human-readable ASCII.
    /// </summary>
    public class PMUHeader : PmuMessage
    {
        /// <summary>
        /// The human-readable data in ASCII.
        /// </summary>
        public string Data;

        /// <summary>
        /// Performs byte ByteDeserialization.
        /// </summary>
        /// <param name="oSerializer">The serializer/deserializer to use.</param>
        public override void ByteDeserialize(PmuByteSerializer oSerializer)
        {
            // This method will be invoked but does not need to do anything
        }
    }
}
