namespace PWUtil.WPF.Classes.Helper {
  using PWUtil.Language.Classes;
  using System.Windows;

  public class clsLanguageDescWindow : clsLanguageDesc {

    public clsLanguageDescWindow(Window item)
      : base(item) {
    }

    /// <summary>
    /// The type name is used as the key, because windows are not looked up by their Name property.
    /// </summary>
    protected override void Initialize() {
      Window item = (Window)Item;
      Name = item.GetType().Name;
      // use title as default title
      DefaultText = item.Title;
      // windows has no tooltip property
    }

    /// <summary>
    /// The window title falls back to its design-time value when the language has no entry.
    /// </summary>
    public override void SetText(string section, Language language) {
      ((Window)Item).Title = language.GetString(section, Name, DefaultText);
      // windows has no tooltip property
    }
  }
}
