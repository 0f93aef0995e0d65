namespace Obsaro.F6.Validation
{
    /// <summary>
    /// Stores information related to a validation warning.
    /// </summary>
    public class ValidationWarning : ValidationMessage
    {
        public ValidationWarning()
        { }

        internal ValidationWarning(Messages.EValidationMessages message, params string[] args)
            : base(message, args)
        {
        }
    }
}
