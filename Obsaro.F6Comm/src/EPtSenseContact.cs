/*
 * Names thirteen sense contact patterns: None is 0, and the rest count up to 12.
 */
namespace Obsaro.F6.Protocol
{
	public enum EPtSenseContact
	{
		None,
		OpenClose,
		CloseOpen,
		OnOff,
		OffOn,
		OpenCloseOpen,
		CloseOpenClose,
		OnOffOn,
		OffOnOff,
		OnOff15V,
		OffOn15V,
		OnOffOn15V,
		OffOnOff15V,
	};
}
