public enum ETrStreamMode
{
  /// <summary>
  /// Append mode.
  /// </summary>
  Append = 0,

  Hz50 = 1,

  Hz60 = 2,

  Unknown = 3
}
