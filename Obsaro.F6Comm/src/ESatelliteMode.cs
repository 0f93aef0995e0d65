/*
 * Names GPS states with explicit codes; no member uses code 1.
 */
namespace Obsaro.F6.Protocol {

	public enum ESatelliteMode {
		NoGpsOption = 0,
		NoGpsInput = 2,
		GpsNotReady =3,
		GpsReady = 4,
	}
}
