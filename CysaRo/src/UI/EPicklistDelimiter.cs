/*
 * Names the two delimiters a picklist can use: comma or tab.
 */
namespace Obsaro.UI
{
	public enum EPicklistDelimiter
	{
		Comma,
		Tab
	}
}
