/*
 * Names two modes: OneTime has value 0 and Continuous has value 1.
 */
namespace Obsaro.F6.Protocol {
    public enum ETrMode {
        OneTime,
        Continuous
    }
}
