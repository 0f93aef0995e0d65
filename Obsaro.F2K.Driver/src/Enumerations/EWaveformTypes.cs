namespace Obsaro.F2K.Driver.Enumerations
{
  /// <summary>
  /// Represents the kind of waveform downloaded to a source.
  /// </summary>
  internal enum EWaveformTypes : short
  {
    TransientWaveshape = 0x0000
  }
}
