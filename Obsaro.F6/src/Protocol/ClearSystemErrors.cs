using Obsaro.Util;

namespace Obsaro.F6.Protocol
{
    /// <summary>
    /// Clears system and source errors
    /// </summary>
    public class ClearSystemErrors : F6ProtocolBase
    {
        protected override EF6CommandNumber CommandNumber
        {
            get { return EF6CommandNumber.ClearSystemErrors; }
        }

}
}
