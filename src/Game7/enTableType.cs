namespace Game7 {
  /// <summary>
  /// The table layouts, by their number of fields.
  /// </summary>
  public enum enTableType {
    T24,
    T36,
    T50,
  }
}
