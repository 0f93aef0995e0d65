/*
 * Chooses C# or VB syntax for generated wrapper source code.
 */
namespace Obsaro.FormulaEngine.Code
{
    public enum EProjectLanguage
    {
        CSharp, VB
    }
}
