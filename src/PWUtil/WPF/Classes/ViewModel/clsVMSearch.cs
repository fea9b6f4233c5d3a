/*
 * View model that links a search UI to an ISearch implementation. SetSearchInterface attaches one
 * interface at a time, each with its own clsSearchHelper. Text set on SearchText is pushed to the
 * interface and starts a search through the helper, and text changes the interface reports flow
 * back into SearchText. The three commands clear the text, the filters or nothing, and then ask
 * the interface to search again with the current helper.
 */
using PWUtil.WPF.Classes.General;
using System;
using System.Windows.Input;
using PWDebug = PWUtil5.PWDebug;

namespace PWUtil.WPF.Classes.ViewModel {
  public class clsVMSearch : clsVMBase {
    private PWUtil.WPF.Interfaces.ISearch m_SearchInterface = null;
    private clsSearchHelper m_SearchHelper = null;
    private string m_SearchText = "";
    /// <summary>
    /// Kept in a field so the same delegate instance is used to subscribe and to unsubscribe.
    /// </summary>
    private EventHandler m_SearchInterfaceSearchTextChangedCallback;

    public clsVMSearch() : base() {
      m_SearchInterfaceSearchTextChangedCallback = new EventHandler(SearchInterface_SearchTextChanged);
      CommandResetAllFilters = new clsCommand(new System.Action(CommandResetAllFilters_Action));
      CommandResetSearchText = new clsCommand(new System.Action(CommandResetSearchText_Action));
      CommandSetSearchText = new clsCommand(new System.Action(CommandSetSearchText_Action));
    }

    protected override bool Dispose(bool disposing) {
      // The helper is disposed only on explicit disposal, but the reference is dropped in either
      // case.
      if (disposing && m_SearchHelper != null) {
        m_SearchHelper.Dispose();
      }

      m_SearchHelper = null;

      return base.Dispose(disposing);
    }

    public void SetSearchInterface(PWUtil.WPF.Interfaces.ISearch searchinterface) {
      // dispose search helper if not required anymore
      // ----
      if (m_SearchHelper != null) {
        // The old helper is disposed and the old interface is detached first, so the previous
        // interface no longer holds this view model's helper or reports text changes here.
        m_SearchHelper.Dispose();
        m_SearchHelper = null;
      }

      if (m_SearchInterface != null) {
        m_SearchInterface.SetSearchHelper(null);
        m_SearchInterface.SearchTextChanged -= m_SearchInterfaceSearchTextChangedCallback;
        m_SearchInterface = null;
      }

      // create searchhelper and hook it, if required
      // -----
      if (searchinterface != null) {
        // The helper is built for this interface and handed to it before subscribing, so
        // text-change events arriving afterwards find both fields set.
        m_SearchHelper = new clsSearchHelper(searchinterface);
        m_SearchInterface = searchinterface;
        m_SearchInterface.SetSearchHelper(m_SearchHelper);
        m_SearchInterface.SearchTextChanged += m_SearchInterfaceSearchTextChangedCallback;
      }

      // update ui
      // -----
      OnPropertyChanged("IsResetAllButtonVisible");
    }

    protected clsSearchHelper SearchHelper { get { return m_SearchHelper; } }

    public ICommand CommandResetAllFilters { get; private set; }
    public ICommand CommandResetSearchText { get; private set; }
    public ICommand CommandSetSearchText { get; private set; }

    /// <summary>
    /// With no interface attached, the reset-all button is reported as visible.
    /// </summary>
    public bool IsResetAllButtonVisible {
      get {
        bool result = true;
        if (m_SearchInterface != null) {
          result = m_SearchInterface.IsResetAllButtonVisible;
        }
        return result;
      }
    }

    public bool IsResetEnabled {
      get {
        // PAC-707
        // Filters could be defined on other languages, 
        // even if no filters are defined on current language
        // -----
        return true;
      }
    }

    public string SearchText {
      get {
        return m_SearchText;
      }
      set {
        // m_SearchText is assigned before the value is pushed to the interface. If the interface
        // then reports the same text back, this check stops the round trip.
        if (m_SearchText != value) {

          m_SearchText = value;

          OnPropertyChanged("SearchText");

          if (m_SearchInterface != null) {
            m_SearchInterface.SearchText = value;
            // m_SearchHelper is set together with m_SearchInterface in SetSearchInterface, so it
            // is available whenever an interface is attached.
            m_SearchHelper.TriggerSearch();
          }
        }
      }
    }

    private void SearchInterface_SearchTextChanged(object sender, EventArgs e) {
      // Pulls the interface's text into this view model; if it differs, the setter updates the
      // bindings, pushes the text back and triggers a search.
      SearchText = m_SearchInterface.SearchText;
    }

    private void CommandResetAllFilters_Action() {
      try {
        PWDebug.TraceIn();

        if (m_SearchInterface != null) {
          // Clearing the text first can already trigger a search through the helper; the explicit
          // SearchItems call runs after the filters have been reset.
          SearchText = "";
          m_SearchInterface.ResetAllFilters();
          m_SearchInterface.SearchItems(false, m_SearchHelper);
        }

        PWDebug.TraceOut();
      }
      catch (Exception exc) {
        PWDebug.ShowException(exc);
      }
    }

    private void CommandResetSearchText_Action() {
      try {
        PWDebug.TraceIn();

        if (m_SearchInterface != null) {
          SearchText = "";
          // Unlike reset-all, this leaves the filters as they are and only clears the text before
          // searching again.
          m_SearchInterface.SearchItems(false, m_SearchHelper);
        }

        PWDebug.TraceOut();
      }
      catch (Exception exc) {
        PWDebug.ShowException(exc);
      }
    }

    private void CommandSetSearchText_Action() {
      try {
        PWDebug.TraceIn();

        if (m_SearchInterface != null) {
          // Runs a search with the current text without changing it.
          m_SearchInterface.SearchItems(false, m_SearchHelper);
        }

        PWDebug.TraceOut();
      }
      catch (Exception exc) {
        PWDebug.ShowException(exc);
      }
    }
  }
}
