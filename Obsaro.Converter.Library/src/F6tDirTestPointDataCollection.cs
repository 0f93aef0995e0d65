/*
 * Wraps a single list of directional test points created with the object; TestPoints returns that
 * same list, which callers fill and read but cannot replace.
 */
using System;
using System.Collections.Generic;


namespace Obsaro.Converter.Library
{
  public class F6tDirTestPointDataCollection
  {
    public List<F6tDirTestPointData> TestPoints
    {
      get
      {
        return this.m_cTestPoints;
      }
    }

    #region Data
    private List<F6tDirTestPointData> m_cTestPoints = new List<F6tDirTestPointData>();
    #endregion
  }
}
