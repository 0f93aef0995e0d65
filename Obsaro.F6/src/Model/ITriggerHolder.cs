/*
 * Exposes one read-write WiredInput, so any holder's trigger can be set the same way.
 */
namespace Obsaro.F6.Model
{
    public interface ITriggerHolder
    {
        WiredInput Trigger { get; set; }
    }
}
