/*
 * Declares an empty serializable class with no members.
 */
namespace Obsaro.FormulaEngine.Compiler
{
  using System;


  [Serializable]
  public class CompiledMethod
  {
  }
} // namespace Obsaro.FormulaEngine.Compiler
