/*
 * Names two contact modes with codes 1 and 2, so the default value 0 matches no name.
 */
namespace Obsaro.F6.Protocol {

	public enum ETrTimerSenseContact {
		OnOpen_OffClose = 1,
		OffClose_OnOpen = 2,
	};
}
