namespace Obsaro.FormulaEngine.Compiler
{
    /// <summary>
    ///the IName interface is just something to help prevent dependency cycles between
    ///generated code and the designer so that the designer can externalize knowledge
    ///of the project is hosting the item.
    /// </summary>
    public interface IName
    {
        /// <summary>
        /// Exposes only the name, so the designer can show the hosting project without depending on
        /// generated code.
        /// </summary>
        string Name { get; }
    }
}
