/*
 * Wraps a single list of differential time test points created with the object; TestPoints returns
 * that same list, which callers fill and read but cannot replace.
 */
using System;
using System.Collections.Generic;

namespace Obsaro.Converter.Library
{
  public class F6tDiffTimeTestPointDataCollection
  {
    public List<F6tDiffTimeTestPointsData> TestPoints
    {
      get
      {
        return this.m_cTestPoints;
      }
    }

    #region Data
    private List<F6tDiffTimeTestPointsData> m_cTestPoints = new List<F6tDiffTimeTestPointsData>();
    #endregion
  }
}
