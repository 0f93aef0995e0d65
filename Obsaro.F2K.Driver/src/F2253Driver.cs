/*
 * A DriverBase subclass that adds no members; its internal constructor only calls the base
 * constructor.
 */
using Obsaro.F2K.Driver.Exceptions;
using Obsaro.F2K.Driver.Helpers;
using Obsaro.F2K.Driver.Model;
using Obsaro.F2K.Driver.Sequencers;
using Obsaro.F6.Model;
using Obsaro.F6.Services;

namespace Obsaro.F2K.Driver
{
    internal class F2253Driver : DriverBase
    {
        internal F2253Driver() : base()
        {
            
        }
    }
}
