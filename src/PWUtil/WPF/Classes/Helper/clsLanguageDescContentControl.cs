/*
 * Translates a ContentControl's string content and tooltip from one language entry that holds
 * both, separated by '|'; non-string content and an absent tooltip are left alone.
 */
namespace PWUtil.WPF.Classes.Helper {
  using PWUtil.Language.Classes;
  using System.Windows.Controls;

  public class clsLanguageDescContentControl : clsLanguageDesc {

    public clsLanguageDescContentControl(ContentControl item)
      : base(item) {
    }

    protected override void Initialize() {
      var item = (ContentControl)Item;
      Name = item.Name;
      if (item.Content is string) {
        DefaultText = item.Content.ToString();
      }

      if (item.ToolTip != null) {
        DefaultTooltip = item.ToolTip.ToString();
      }
    }

    public override void SetText(string name, Language language) {
      var item = (ContentControl)Item;
      // The entry "Open|Open a file" gives texts[0] "Open" for the content and texts[1] "Open a
      // file" for the tooltip; an entry without '|' leaves the tooltip unchanged.
      var texts = language.GetString(name, Name, DefaultLangEntry).Split('|');
      if (item.Content is string) {
        item.Content = texts[0];
      }

      if (item.ToolTip != null && texts.Length > 1) {
        item.ToolTip = texts[1];
      }
    }
  }
}
