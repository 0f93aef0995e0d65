/*
 * Picks one of four registers by code 0 to 3; ConfigRegister shares ConfigurationRegister's code
 * 2.
 */
namespace Obsaro.F6.Protocol {

	public enum ERegisterSelect {
		OffsetRegister = 0,
        GainRegister = 1,
        ConfigurationRegister = 2,
        ConversionDataRegister = 3,

		// The calibration's names.
		ConfigRegister = ConfigurationRegister
	}
}
