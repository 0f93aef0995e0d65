/*
 * Exposes a read-only key of type K, covariant since K is out-only.
 */
namespace Obsaro.Util
{
	public interface IKeyHolder<out K>
	{
		K Key { get; }
	}
}
