/*
 * Stores ISourcesCount and VSourcesCount with a neutral-source flag; SourcesCount adds the two
 * counts on each read, and the flag never adds to it.
 */
namespace Obsaro.F6.Model.Wizard.WizTests
{
  public class NumberOfSources
  {
    public int ISourcesCount { get; set; }
    public int VSourcesCount { get; set; }
    public bool IncludesNeutralSource { get; set; }

    public int SourcesCount
    {
      get
      {
        return ISourcesCount + VSourcesCount;
      }
    }

    public NumberOfSources( int iISrc, int iVSrc, bool bNeutral )
    {
      ISourcesCount = iISrc;
      VSourcesCount = iVSrc;
      IncludesNeutralSource = bNeutral;
    }
  }
}
