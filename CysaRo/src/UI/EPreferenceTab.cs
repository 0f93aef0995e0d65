/*
 * Lists preference tabs; Tbd is its only member.
 */
namespace Obsaro.UI
{
    public enum EPreferenceTab
    {
        Tbd,
    }

}
