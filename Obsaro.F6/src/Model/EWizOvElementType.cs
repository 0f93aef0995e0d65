namespace Obsaro.F6.Model
{
    public enum EWizOvElementType
    {
        Definite = 0
    }
}
