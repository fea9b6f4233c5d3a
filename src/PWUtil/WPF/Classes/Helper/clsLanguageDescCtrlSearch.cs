namespace PWUtil.WPF.Classes.Helper {

  using PWUtil.Language.Classes;

  using PWUtil.WPF.Controls;
  /// <summary>
  /// Delegates all text handling to the control itself.
  /// </summary>
  public class clsLanguageDescCtrlSearch : clsLanguageDesc {

    public clsLanguageDescCtrlSearch(ctrlSearch item)
      : base(item) {
    }

    protected override void Initialize() {
      // we do not use defaults since every control needs specific language entries
      // -----
    }

    /// <summary>
    /// The section is ignored, because the control loads its own entries from the language.
    /// </summary>
    public override void SetText(string section, Language language) {
      ((ctrlSearch)Item).SetLanguage(language);
    }
  }
}
