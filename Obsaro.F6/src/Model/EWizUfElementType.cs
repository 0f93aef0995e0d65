namespace Obsaro.F6.Model
{
    public enum EWizUfElementType
    {
        Definite = 0
    }
}
