/*
 * Exposes a hint button's pulldown flag and tag, and autofitting to its text.
 */
namespace Obsaro.UI.Shared
{
    public interface IHintButton
    {
        bool IsPulldown { get; }
        object Tag { get; }

        void AutofitToText();
    }
}
