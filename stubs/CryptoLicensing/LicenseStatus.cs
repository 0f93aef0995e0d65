// Stand-in for LogicNP CryptoLicensing's LicenseStatus: the outcomes of validating a licence code.
namespace LogicNP.CryptoLicensing
{
    public enum LicenseStatus
    {
        Valid = 0,
        NotValidated,
        SerialCodeInvalid,
        SignatureInvalid,
        MachineCodeInvalid,
        UsageModeInvalid,
        EvaluationlTampered,
        GenericFailure,
        InstancesExceeded,
        RunTimeExceeded,
        CumulativeRunTimeExceeded,
        ServiceNotificationFailed,
        HostAssemblyDifferent,
        StrongNameVerificationFailed,
        DebuggerDetected,
        DomainInvalid,
        DateRollbackDetected,
        LocalTimeInvalid,
        RemoteTimeInvalid,
        LicenseServerMachineCodeInvalid,
        ContextInvalid,
        InValid,
        ActivationFailed,
        Expired,
        UsageDaysExceeded,
        UniqueUsageDaysExceeded,
        ExecutionsExceeded,
        EvaluationExpired,
        Deactivated
    }
}
