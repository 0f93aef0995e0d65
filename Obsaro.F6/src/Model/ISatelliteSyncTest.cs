/*
 * Two read-write flags inherited by both the playback and the state-simulation test contracts.
 */
namespace Obsaro.F6.Model
{
    public interface ISatelliteSyncTest
    {
        bool IsGoAt { get; set; }
        bool IsPresetUntil { get; set; }
    }
}
