/*
 * Wraps a single list of differential characteristic test points created with the object;
 * TestPoints returns that same list, which callers fill and read but cannot replace.
 */
using System;
using System.Collections.Generic;


namespace Obsaro.Converter.Library
{
  public class F6tDiffCharTestPointDataCollection
  {
    public List<F6tDiffCharTestPointsData> TestPoints
    {
      get
      {
        return this.m_cTestPoints;
      }
    }

    #region Data
    private List<F6tDiffCharTestPointsData> m_cTestPoints = new List<F6tDiffCharTestPointsData>();
    #endregion
  }
}
