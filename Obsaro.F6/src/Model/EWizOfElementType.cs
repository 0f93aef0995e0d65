namespace Obsaro.F6.Model
{
    public enum EWizOfElementType
    {
        Definite = 0
    }
}
