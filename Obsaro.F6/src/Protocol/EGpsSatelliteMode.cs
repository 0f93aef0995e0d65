/*
 * Two satellite modes, with Gps as 0 and Utc as 1.
 */
namespace Obsaro.F6.Protocol
{
	public enum EGpsSatelliteMode
	{	
		Gps				= 0,
		Utc				= 1
	}
}
