namespace Obsaro.F6.Model
{
    public enum EWizUvElementType
    {
        Definite = 0
    }
}
