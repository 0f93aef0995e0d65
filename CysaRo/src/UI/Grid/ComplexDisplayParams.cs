using Obsaro.Infrastructure;

namespace Obsaro.UI.Grid
{
	/// <summary>
	/// How a panel shows complex quantities: as magnitude and angle or as real and imaginary parts, and as
	/// primary or secondary values. The grids bind their display selectors to these properties.
	/// </summary>
	public class ComplexDisplayParams
	{
		private EVectorMode m_eCoordinates = EVectorMode.Polar;
		private EPriSec m_ePriSecondary;

		public EVectorMode Coordinates
		{
			get { return m_eCoordinates; }
			set { m_eCoordinates = value; }
		}

		public EPriSec PriSecondary
		{
			get { return m_ePriSecondary; }
			set { m_ePriSecondary = value; }
		}
	}
}
