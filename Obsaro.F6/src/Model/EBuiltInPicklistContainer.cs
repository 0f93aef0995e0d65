namespace Obsaro.F6.Model
{
    public enum EBuiltInPicklistContainer
    {
        Custom = 0,
        ProtectedApparatus = 1,
        Relay = 2
    }
}
