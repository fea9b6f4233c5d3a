namespace PWUtil.WPF.Classes.ValueConverter {

  /// <summary>
  /// One case of SwitchConverter and SwitchToEnumConverter: a value that matches When converts to
  /// Then.
  /// </summary>
  public class SwitchConverterCase {
    public object When { get; set; }
    public object Then { get; set; }
  }
}
