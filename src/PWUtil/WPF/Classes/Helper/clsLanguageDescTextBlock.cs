/*
 * Translates a TextBlock's Text, keyed by the element name, with the text present at construction
 * as the default.
 */
namespace PWUtil.WPF.Classes.Helper {
  using PWUtil.Language.Classes;
  using System.Windows.Controls;

  public class clsLanguageDescTextBlock : clsLanguageDesc {

    public clsLanguageDescTextBlock(TextBlock item)
      : base(item) {
    }

    protected override void Initialize() {
      Name = ((TextBlock)Item).Name;
      DefaultText = ((TextBlock)Item).Text;
    }

    public override void SetText(string name, Language language) {
      ((TextBlock)Item).Text = language.GetString(name, Name, DefaultText);
    }
  }

}
