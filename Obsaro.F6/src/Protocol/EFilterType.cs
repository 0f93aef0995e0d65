/*
 * Filter choice: None is 0 and LowPass is 1.
 */
namespace Obsaro.F6.Protocol
{
	public enum EFilterType
	{
		None			= 0,
		LowPass			= 1
	}
}
