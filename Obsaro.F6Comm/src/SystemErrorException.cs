/*
 * Thrown by F6ProtocolBase when a response's error byte has its top bit set, with the fixed
 * message "System Error".
 */
using Obsaro.Util;

namespace Obsaro.F6.Protocol
{
   public class SystemErrorException: ProtocolException
   {
      public SystemErrorException() : base("System Error") { }
   }
}
