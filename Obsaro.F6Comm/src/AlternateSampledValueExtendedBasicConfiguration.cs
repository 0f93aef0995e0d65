/*
 * Adds a low-level output flag and a trailing 32-byte reserved block to the sampled value extended
 * basic configuration request. It reads a two-byte error after the base response fields.
 */
namespace Obsaro.F6.Protocol
{
   using Obsaro.Util;

   public class AlternateSampledValueExtendedBasicConfiguration : SampledValueExtendedBasicConfiguration
   {
      #region IObsaroProtocol Members
      public bool LowLevelOutputMode;
      public ushort Error;

      protected override EF6CommandNumber CommandNumber
      {
         get
         {
            return EF6CommandNumber.AlternateExtendedBasicConfigureSV;
         }
      }

      protected override void SerializeRequest(ByteSerializer oSerializer)
      {
         // Base fields go first; the flag then follows as a single byte, 1 for true and 0 for
         // false.
         base.SerializeRequest(oSerializer);
         oSerializer.ByteSerializeAllNamed(
             "LowLevelOutputMode", (byte)(LowLevelOutputMode ? 1 : 0),
             "Reserved", new byte[32]);
      }

      protected override void DeserializeResponse(ByteSerializer oSerializer)
      {
         // Reads in request order: base response fields, then the error, then 32 reserved bytes
         // that are skipped.
         base.DeserializeResponse(oSerializer);
         Error = oSerializer.ByteDeserializeUshort("Error");
         oSerializer.ByteDeserializeByteArray("Reserved", 32);
      }

      #endregion
   }
}
