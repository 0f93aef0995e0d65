using Obsaro.F6.Model.Wizard;

namespace Obsaro.PSLib.UI.Wizard
{
	/// <summary>
	/// Panel for the inverse time overcurrent element test details: the element's pickup, time
	/// dial, characteristic and test multiples, in the rows of the definite-time panel.
	/// </summary>
	public class OcElementDetailsPanelInversToc : OcElementDetailsPanelDefinteToc
	{
		public OcElementDetailsPanelInversToc(WizOcElement oElement) : base(oElement)
		{
		}
	}
}
