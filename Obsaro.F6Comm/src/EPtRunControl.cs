/*
 * Names three run control choices with explicit codes 0, 1 and 2.
 */
namespace Obsaro.F6.Protocol {

    public enum EPtRunControl {
        Immediate = 0,
        GoAt = 1,
        PresetUntil = 2,
    }
}
