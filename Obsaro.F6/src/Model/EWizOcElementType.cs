namespace Obsaro.F6.Model
{
    public enum EWizOcElementType
    {
        Definite = 0
    }
}
