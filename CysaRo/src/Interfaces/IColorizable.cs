/*
 * Declares the color contract: a custom-color flag, custom and default colors, a read-only display
 * color and a change event.
 */
using System.Drawing;

namespace Obsaro.Interfaces
{
	public delegate void ColorChangedEventHandler(IColorizable oSource, Color oNewColor);

	public interface IColorizable
	{
		bool UseCustomColor { get; set; }
		Color CustomColor { get; set; }
		Color DefaultColor { get; set; }
		Color DisplayColor { get; }
		event ColorChangedEventHandler DisplayColorChanged;
	}
}
