/*
 * Names the waveform kind: None 0, Analog 1, Digital 2.
 */
namespace Obsaro.F6.Protocol {
    public enum EWaveform {
        None = 0,
        Analog = 1,
        Digital = 2
    }
}
