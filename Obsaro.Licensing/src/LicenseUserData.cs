namespace Obsaro.Licensing
{
    /// <summary>
    /// One field of the registration form or of the machine data sent with an activation.
    /// </summary>
    public class LicenseUserData
    {
        public enum ValidationType
        {
            None,
            EMail
        }

        public LicenseUserData(string sDisplayLabel, string sFieldLabel, bool bRequired)
            : this(sDisplayLabel, sFieldLabel, bRequired, ValidationType.None)
        {
        }

        public LicenseUserData(string sDisplayLabel, string sFieldLabel, bool bRequired, ValidationType eValidation)
        {
            DisplayLabel = sDisplayLabel;
            FieldLabel = sFieldLabel;
            Required = bRequired;
            Validation = eValidation;
            FieldValue = string.Empty;
        }

        public string DisplayLabel { get; private set; }
        public string FieldLabel { get; private set; }
        public string FieldValue { get; set; }
        public bool Required { get; private set; }
        public ValidationType Validation { get; private set; }
    }
}
