/*
 * Read-write transducer range and output units, plus a read-only OutputRange.
 */
using Obsaro.Util;

namespace Obsaro.F6.Model
{
    public interface ITransducerOutputRangeProvider
    {
        ETransducerOutputRange TransducerRange { get; set; }
        ETransducerOutputUnits OutputUnits { get; set; }
        Range OutputRange { get; }
    }
}
