/*
 * Base for F2K checks: the untyped Validate accepts only Test instances and forwards them to the
 * abstract Test overload; anything else, including null, throws ArgumentOutOfRangeException.
 */
using System;
using Obsaro.F2K.Driver.Model;
using Obsaro.F6.Validation;

namespace Obsaro.F2K.Driver.Validation
{
    internal abstract class F2KValidation : Obsaro.F6.Validation.Validation
    {
        internal abstract ValidationResult Validate(Test test);

        public override ValidationResult Validate(object test)
        {
            if ( test is Test )
            {
                return Validate( ( Test )test );
            }

            throw new ArgumentOutOfRangeException( "test", "test parameter is not an F2K test." );
        }
    }
}
