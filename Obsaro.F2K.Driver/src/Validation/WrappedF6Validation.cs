/*
 * Adapts a general F6 validation to the F2K validation interface by passing the test's Source
 * object, not the F2K Test itself, to the wrapped validation and returning its result unchanged.
 */
using Obsaro.F2K.Driver.Model;
using Obsaro.F6.Model;
using Obsaro.F6.Validation;

namespace Obsaro.F2K.Driver.Validation
{
    internal class WrappedF6Validation : F2KValidation
    {
        private Obsaro.F6.Validation.Validation m_oF6Validation;

        internal WrappedF6Validation( Obsaro.F6.Validation.Validation oF6Validation )
        {
            m_oF6Validation = oF6Validation;
        }

        internal override ValidationResult Validate( Test test )
        {
            // Pass the test to the wrapped validation.
            return m_oF6Validation.Validate(test.Source);
        }
    }
}
