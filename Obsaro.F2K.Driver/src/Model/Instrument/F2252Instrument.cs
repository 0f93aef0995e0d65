/*
 * Instrument type that F2KInstrument.Create returns for device number 2252; it keeps the base
 * constructor and accepts every amplitude for any test and source.
 */
using Obsaro.F2K.Driver.Collections;

namespace Obsaro.F2K.Driver.Model.Instrument
{
    public class F2252Instrument : F2KInstrument
    {
        internal F2252Instrument(short deviceNumber, short revision, TwoCharacterCollection sources, short options) : base(deviceNumber, revision, sources, options)
        {
            // Do nothing.
        }

        internal override bool ValidAmplitude(Test test, Source source)
        {
            return true;
        }
    }
}
