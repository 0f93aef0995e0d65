/*
 * A single source map entry, written as two 32-bit values, Stream then Index. It has no response
 * parsing of its own.
 */
using System;

namespace Obsaro.F6.Protocol
{
   using System.IO;
   using Util;
   using System.Net.Sockets;
   using Communications;
   using Obsaro.Util;

   public class SVSourceMap : ProtocolRequestFragment
   {
      public UInt32 Stream;
      public UInt32 Index;

      public override void ByteSerialize(ByteSerializer oSerializer)
      {
         oSerializer.ByteSerializeAllNamed("Stream", Stream, "Index", Index);
      }

   }
}
