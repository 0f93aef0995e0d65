/*
 * Reads a database row into a differential element: a byte of 1 in column 0 gives Unrestrained,
 * any other value gives Restrained, and a null row leaves the default.
 */
using System;
using System.Data;
using Obsaro.F6.Model;

namespace Obsaro.Converter.Library
{
  public class F6tDiffElementData:F6tDbData
  {
    public F6tDiffElementData(DataRow row)
    {
      this.LoadFromDataRow(row);
    }

    #region Properties

    public ERelayElement ElementType {get; set;}

    #endregion

    #region Methods

    private void LoadFromDataRow(DataRow row)
    {
      if (row != null)
      {
        this.ElementType = this.ReadRowByte(row, 0) == 1 ? ERelayElement.Unrestrained : ERelayElement.Restrained;
      }
    }
    #endregion
  }
}
