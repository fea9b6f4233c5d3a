/*
 * View model holding the caption and the editable text for a search-text prompt; the caption is
 * fixed at construction, while SearchText has a public setter.
 */
namespace PWUtil.WPF.Classes.ViewModel {
  using PWDebug = PWUtil5.PWDebug;

  public class clsVMGetSearchText : clsVMBase {

    public clsVMGetSearchText(string searchcaption, string searchtext)
      : base() {
        this.SearchCaption = searchcaption;
        this.SearchText = searchtext;
    }

    protected override bool Dispose(bool disposing) {
      return base.Dispose(disposing);
    }

    public string SearchCaption { get; private set; }
    public string SearchText { get; set; }
  }
}
