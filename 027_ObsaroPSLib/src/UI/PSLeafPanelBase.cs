using Obsaro.F6.UI;

namespace Obsaro.PSLib.UI
{
	/// <summary>
	/// Common base of the ProtectionSuite leaf panels: an F6 leaf panel whose dispatcher is the
	/// suite's PSDispatcher.
	/// </summary>
	public class PSLeafPanelBase : F6LeafPanelBase
	{
		/// <summary>
		/// Cast of the shared dispatcher; it throws if the panel was given a dispatcher of any
		/// other type.
		/// </summary>
		public PSDispatcher PSDispatcher
		{
			get { return (PSDispatcher)Dispatcher; }
		}
	}
}
