/*
 * Checks when a validation result counts as failed. One built from a message enum value fails at
 * once, and its first error carries the message text. One built from a warning alone succeeds and
 * has no first error until an error is added.
 */
using Obsaro.F6.Validation;
using Obsaro.F6.Validation.Messages;
using Xunit;

namespace Obsaro.Tests.F6Model
{
    public class ValidationResultTests
    {
        [Fact]
        public void ErrorTextComesFromTheValidationMessagesResource()
        {
            var oResult = new ValidationResult(EValidationMessages.MustHaveFaults);

            Assert.True(oResult.ValidationFailed);
            Assert.Equal("Must have faults", oResult.GetFirstError().Message);
        }

        [Fact]
        public void WarningsAloneDoNotFailValidation()
        {
            var oResult = new ValidationResult(new ValidationWarning());

            Assert.True(oResult.ValidationSucceeded);
            Assert.Null(oResult.GetFirstError());

            // Adding an error to a result that holds only a warning turns it to failed, and the
            // added error becomes the first error returned.
            oResult.AddError(EValidationMessages.CannotBeZero);
            Assert.True(oResult.ValidationFailed);
            Assert.Equal("Cannot be zero", oResult.GetFirstError().Message);
        }
    }
}
