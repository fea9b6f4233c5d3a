/*
 * Base for wrappers that capture a WPF element's initial text as a language default and later
 * replace it with a translated string. The constructor stores the element and runs the subclass's
 * Initialize at once, so Name and the defaults are set before any SetText call.
 */
namespace PWUtil.WPF.Classes.Helper {
  using PWUtil.Language.Classes;

  using PWUtil.WPF.Classes.General;
  using System.Windows;
  using System.Windows.Markup;
  using System.Windows.Controls;

  public abstract class clsLanguageDesc {
    public readonly object Item;

    private string m_Name = "";
    private string m_DefaultText = "";
    private string m_DefaultTooltip = "";

    public clsLanguageDesc(object item) {
      Item = item;
      // C# runs subclass field initializers before this base constructor, so Initialize can use
      // them, but subclass constructor bodies have not run yet.
      Initialize();
    }

    public string Name { get { return m_Name; } protected set { m_Name = value; } }
    public string DefaultText { get { return m_DefaultText; } protected set { m_DefaultText = value; } }
    public string DefaultTooltip { get { return m_DefaultTooltip; } protected set { m_DefaultTooltip = value; } }
    /// <summary>
    /// Packs text and tooltip into one entry: text "Save" and tooltip "Store file" give "Save|Store
    /// file"; with no tooltip the entry is just "Save".
    /// </summary>
    public string DefaultLangEntry {
      get {
        var arg = m_DefaultText;
        if (!string.IsNullOrEmpty(m_DefaultTooltip)) {
          arg += "|" + m_DefaultTooltip;
        }

        return arg;
      }
    }

    protected abstract void Initialize();
    public abstract void SetText(string section, Language language);
  }
}
