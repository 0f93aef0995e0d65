using System.Collections.Generic;
using System.Text;

namespace Obsaro.F2K.Driver.Collections
{
  /// <summary>
  ///   Collection of two characters each long.
  /// </summary>
  public class TwoCharacterCollection : List<string>
  {
    /// <summary>
    ///   Constructs a collection of two character strings from a string.
    /// </summary>
    /// <param name="data">Input string containing multiple of two digits of characters. Example: ABCD</param>
    /// <returns>A collection of two character strings. Example: [AB, CD]</returns>
    public TwoCharacterCollection(string data)
    {
      // Assumes an even length; for an odd length the final Substring call throws. An empty string
      // gives an empty collection.
      for (int i = 0; i < data.Length; i += 2)
      {
        Add(data.Substring(i, 2));
      }
    }

    #region Method Definitions

    /// <summary>
    ///   Overrides the default <see cref="object.ToString"/> method.
    /// </summary>
    /// <returns what="string">A single string containing all the characters.</returns>
    public override string ToString()
    {
      // Joins the pairs with no separator, so the result is the original input string again.
      StringBuilder result = new StringBuilder();

      foreach (string str in this)
      {
        result.Append(str);
      }

      return result.ToString();
    }
    #endregion
  }
}
