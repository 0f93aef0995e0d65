/*
 * A plain list of SelectedItem that only forwards the three List constructors.
 */
using System.Collections.Generic;

namespace Obsaro.Reporting.Services
{
  public class ReportSelection : List<SelectedItem>
  {
    public ReportSelection()
      : base()
    {
    }

    public ReportSelection(int capacity)
      : base(capacity)
    {
    }

    public ReportSelection(IEnumerable<SelectedItem> collection)
      : base(collection)
    {
    }
  }
}
