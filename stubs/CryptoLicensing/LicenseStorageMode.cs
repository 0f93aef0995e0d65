// Stand-in for LogicNP CryptoLicensing's LicenseStorageMode: where a licence code is kept.
namespace LogicNP.CryptoLicensing
{
    public enum LicenseStorageMode
    {
        None,
        ToFile,
        ToRegistry
    }
}
