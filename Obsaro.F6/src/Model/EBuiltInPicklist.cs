namespace Obsaro.F6.Model
{
    public enum EBuiltInPicklist
    {
        Company = 0,
        Division = 1,
        Location = 2,
        Station = 3,
        DeviceMfr = 4,
        DeviceModel = 5,
        DeviceFunction = 6,
        RegulatoryCategory = 7,
        SettingSnapshotType = 8,
        WorkorderReason = 9,
        Enumpwcompany = 10,
        Enumpwdivision = 11,
        Enumpwlocation = 12,
        Enumpwstation = 13,
        Enumpwdevicemfr = 14,
        Enumpwdevicemodel = 15,
        Enumpwdevicefunction = 16,
        Enumpwregcat = 17,
        GRMfg = 18,
        GRModel = 19,
        GRFunction = 20,
        STStation = 21,
        NPLocation = 22,
        NPCompany = 23,
        NPDivision = 24,
        ReasonForTesting = 25,
        SettingsSnapshotTags = 26
    }
}
