using System.Xml.Serialization;
using Obsaro.FormulaEngine;
using Obsaro.UI.Grid;

namespace Obsaro.F6.Model.RelayTemplates
{
  public class TemplateParam
  {
    #region UI support

    /// <summary>
    /// Grid row position only. It is never written to XML.
    /// </summary>
    [XmlIgnore]
    public int UIIndex
    {
      get;
      set;
    }
    #endregion

    /// <summary>
    /// The grid binds to the private holder's Symbol, not to this object's fields.
    /// </summary>
    public void SetupNameBinding( int ixRow, int ixCol, ICellChangeListener oListener, int ixSetting, BoundGrid oGrid )
    {
      // bind parameter name, no formulas, change listener will be notified if changed
      oGrid.SetSymbolBinding( ixRow, ixCol, oListener, ixSetting, m_oHolder, "Symbol" );
    }

    // we need a formula holder to sync the grid
    private readonly FormulaHolderString m_oHolder = new FormulaHolderString();


  }
}
