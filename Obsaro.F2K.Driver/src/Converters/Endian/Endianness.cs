namespace Obsaro.F2K.Driver.Converters.Endian
{
  /// <summary>
  ///   Represents the byte order of multi-byte values.
  /// </summary>
  public enum Endianness
  {
    /// <summary>
    /// The first member has the underlying value 0.
    /// </summary>
    LittleEndian,
    BigEndian
  }
}
