/*
 * A list of integers pre-filled with zeros, turned into text by joining each element's digits,
 * with static properties that each build a new two-element mask whose second element is set.
 */
using System.Collections.Generic;

namespace Obsaro.F2K.Driver.Collections
{
  /// <summary>
  ///   Collection representing a mask for turning on and off sources or locking the sources.
  /// </summary>
  internal class IntegerMask : List<int>
  {
    #region Constructors

    internal IntegerMask()
      : this(2)
    {
    }

    /// <summary>
    /// The length is used as the capacity and then that many zeros are added, so Count equals
    /// length and indexes 0 to length-1 can be assigned at once.
    /// </summary>
    internal IntegerMask(int length)
      : base(length)
    {
      for (int i = 0; i < length; i++)
      {
        Add(0);
      }
    }
    #endregion

    public override string ToString()
    {
      var result = string.Empty;

      foreach (int i in this)
      {
        // No separator is added, so [1, 23] and [12, 3] both give "123".
        result += i.ToString();
      }

      return result;
    }

    internal static IntegerMask One
    {
      get
      {
        // Each getter builds a new instance, so a caller may change the returned mask without
        // affecting later calls; this one holds [0, 1] and prints "01".
        return new IntegerMask { [1] = 1 };
      }
    }

    internal static IntegerMask Two
    {
      get
      {
        return new IntegerMask { [1] = 2 };
      }
    }

    internal static IntegerMask Off
    {
      get
      {
        return new IntegerMask { [1] = 0 };
      }
    }

    internal static IntegerMask OneOn
    {
      get
      {
        return new IntegerMask { [1] = 1 };
      }
    }

    internal static IntegerMask TwoOn
    {
      get
      {
        return new IntegerMask { [1] = 2 };
      }
    }
  }
}
