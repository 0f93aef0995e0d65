// Stand-in for LogicNP CryptoLicensing's SerialValidationResult: the outcome of a serial activation.
namespace LogicNP.CryptoLicensing
{
    public enum SerialValidationResult
    {
        Success,
        Failed
    }
}
