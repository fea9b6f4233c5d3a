namespace PWUtil.WPF.Classes.ViewModel {

  using PWID.EventArgs;
  using PWID.Exceptions;
  using PWID.Interfaces;
  using PWDebug = PWUtil5.PWDebug;
  using PWID.Enumerations;
  using PWUtil.WPF.Classes.General;
  using System;
  using System.Collections.Generic;
  using System.Windows.Input;
  using System.Windows.Media;
  using System.Windows.Media.Imaging;
  using System.Windows.Interop;
  using System.Windows;
  using PWUtil.WPF.Controls;

  /// <summary>
  /// View-model for one project tree node. Each node registers itself with its parent and derives
  /// its visibility from the parent's expanded and visible state.
  /// </summary>
  public class clsVMNodeItemBase : clsVMGridRowItemBase {
    private string m_Channel = null;
    private clsCommand m_CommandToggleExpand;
    private ImageSource m_ImageSource = null;
    private bool m_IsExpanded = true;
    private bool m_IsProgressIndicatorVisible = false;
    private bool m_IsSelected = false;
    private string m_Protocol = null;
    private IQuaneVelProjectNode m_ProjectNode = null;
    private EventHandler<QuaneVelEventBaseArgs> m_ProjectNodeAddressEventCallback;
    private EventHandler<QuaneVelEventBaseArgs> m_ProjectNodeTagnameEventCallback;
    private EventHandler<QuaneVelEventBaseArgs> m_ProjectNodeOnlineStateEventCallback;
    private List<clsVMNodeItemBase> m_ChildList = new List<clsVMNodeItemBase>();
    private string m_CaptionPrefix = "";

    public static bool ItemVisible(object obj) {
      return ((clsVMNodeItemBase)obj).IsVisible;
    }

    /// <summary>
    /// The callbacks are created before ProjectNode is assigned because its setter subscribes them
    /// to the node's events.
    /// </summary>
    public clsVMNodeItemBase(IQuaneVelProjectNode projectnode, int level, clsVMNodeItemBase parent) {
      IsSorted = false;
      m_ProjectNodeAddressEventCallback = new EventHandler<QuaneVelEventBaseArgs>(ProjectNode_AddressEvent);
      m_ProjectNodeTagnameEventCallback = new EventHandler<QuaneVelEventBaseArgs>(ProjectNode_TagnameEvent);
      m_ProjectNodeOnlineStateEventCallback = new EventHandler<QuaneVelEventBaseArgs>(ProjectNode_OnlineStateEvent);
      m_CommandToggleExpand = new clsCommand(new Action<object>(CommandToggleExpand_Action));

      ProjectNode = projectnode;
      Level = level;
      Parent = parent;

      // if the bridge could not be loaded
      // add text signaling that bridge is not available
      // -----
      IQuaneVelProjectNode2 projectnode2 = projectnode as IQuaneVelProjectNode2;
      // A node whose bridge failed to load keeps its caption, with a prefix that tells the user
      // why it is not usable.
      if (projectnode2 != null && projectnode2.LoadException != null) {
        // not available prefix
        // -----
        if (projectnode2.LoadException is QuaneVelExceptionDTMNotAvailable) {
          m_CaptionPrefix = "NOT AVAILABLE ";

          // load error prefix
          // -----
        }
        else {
          m_CaptionPrefix = "LOAD ERROR ";
        }
      }
      
      // Registration happens last, so the parent sees a fully initialised child when it sets the
      // child's visibility.
      if (parent != null)
        parent.AddChild(this);
    }
    
    /// <summary>
    /// Detaches from the parent and unsubscribes the node events, so the project node no longer
    /// holds this view-model through its handlers.
    /// </summary>
    protected override bool Dispose(bool disposing) {
      if (disposing) {
        if (Parent != null) {
          Parent.RemoveChild(this);
          Parent = null;
        }
        if (ProjectNode != null) {
          ProjectNode.TagnameEvent -= m_ProjectNodeTagnameEventCallback;
          ProjectNode.AddressEvent -= m_ProjectNodeAddressEventCallback;
          ProjectNode.OnlineStateEvent -= m_ProjectNodeOnlineStateEventCallback;
        }
        m_ChildList.Clear();
      }
      return base.Dispose(disposing);
    }

    protected override void OnIsSortedChanged() {
      base.OnIsSortedChanged();
      // if list is sorted, make all items visible and expanded
      // -----
      if (IsSorted) {
        IsVisible = true;
        IsExpanded = true;
      }

      // changing IsSorted changes the value returned by IsExpandable
      // trigger property changed event
      // -----
      OnPropertyChanged("IsExpandable");
    }

    protected override void OnIsVisibleChanged() {
      UpdateChildList();
    }

    /// <summary>
    /// A child is visible only when this item is both expanded and visible. The change cascades
    /// down the tree, because each child's IsVisible change runs its own UpdateChildList.
    /// </summary>
    private void UpdateChildList() {
      // if an item is made visible
      // -> update visible state of children
      // -> make them visible if we are expanded and apparently, (i.e. our parent chain) visible
      // if an item is hidden,
      // -> make children hidden too
      // ----
      lock (m_ChildList) {
        foreach (clsVMNodeItemBase child in m_ChildList) {
          child.IsVisible = m_IsExpanded && IsVisible;
        }
      }
    }

    public void AddChild(clsVMNodeItemBase child) {
      lock (m_ChildList) {
        m_ChildList.Add(child);
        // if parent is expanded and visible
        // -> make child visible
        // -----
        child.IsVisible = m_IsExpanded && IsVisible;
      }
      OnPropertyChanged("HasChildren");
      OnPropertyChanged("IsExpandable");
    }

    protected override void OnProgressChanged(float oldvalue) {
      // if one of the values 'oldvalue' and 'Progress' equals zero
      // -> trigger property changed of property 'IsProgressVisible'
      // so only if we go from not visible to visible or visible to not visible
      // ------
      base.OnProgressChanged(oldvalue);     
      // Only a change that crosses zero can flip IsProgressVisible. For example, going from 0 to
      // 0.5 raises the event, but going from 0.3 to 0.5 does not.
      if (Progress <= 0 || oldvalue <= 0) {
        OnPropertyChanged("IsProgressVisible");
      }
    }

    protected virtual void OnProjectNodeChanged() {
    }

    public void RemoveChild(clsVMNodeItemBase child) {
      bool change = false;
      lock (m_ChildList) {
        // Removing a child that is not in the list raises no change notifications.
        if (m_ChildList.Contains(child)) {
          m_ChildList.Remove(child);
          change = true;
        }
      }
      if (change) {
        OnPropertyChanged("HasChildren");
        OnPropertyChanged("IsExpandable");
      }
    }

    public string Address {
      get {
        string result = "";
        if (ProjectNode != null) {
          result = ProjectNode.Address;
        }
        return result;
      }
    }

    public virtual string Caption {
      get {
        string result = "";
        if (ProjectNode != null) {
          result = m_CaptionPrefix + ProjectNode.Tagname;
        }
        return result;
      }
    }

    public string Channel {
      get {
        // Cached after the first read and cleared when ProjectNode changes. The caption of the
        // first parent is used. With no node or no parents, the value is an empty string.
        if (m_Channel == null) {
          m_Channel = "";
          if (ProjectNode != null && ProjectNode.Parents.Count > 0) {
            m_Channel = ProjectNode.Parents[0].Caption;
          }
        }

        return m_Channel;
      }
    }

    public IList<clsVMNodeItemBase> ChildList {
      get {
        // no need to lock as long as caller does not do anything with the list that would modify it
        // ---
        return m_ChildList.AsReadOnly();
      }
    }

    public ICommand CommandToggleExpand {
      get {
        return m_CommandToggleExpand;
      }
    }

    public ICommand CommandDevicePopup { get; protected set; }

    public virtual ImageSource DeviceIcon {
      get {
        // The icon is converted only once per project node. Freezing it lets the bitmap be used
        // from other threads.
        if (m_ImageSource == null) {
          if (ProjectNode != null && ProjectNode.Icon != null) {
            m_ImageSource = Imaging.CreateBitmapSourceFromHIcon(
                              ProjectNode.Icon.Handle,
                              Int32Rect.Empty,
                              BitmapSizeOptions.FromEmptyOptions());
            // freeze so it can be used from other threads
            m_ImageSource.Freeze();
          }
        }

        return m_ImageSource;
      }
    }

    public string DTMName {
      get {
        string result = "";
        if (ProjectNode != null) {
          result = ProjectNode.DeviceName;
        }
        return result;
      }
    }

    public bool HasChildren {
      get {
        return (m_ChildList.Count > 0);
      }
    }

    public virtual string Systemtag {
      get {
        string result = "";
        if (ProjectNode != null) {
          result = ProjectNode.Id;
        }

        return result;
      }    
    }

    public bool IsExpandable {
      get {
        // if list is sorted, show as if there are no children
        // so that no expand/collapse icon is shown
        // -----
        return (!IsSorted && HasChildren);
      }
    }

    public bool IsExpanded {
      get {
        return m_IsExpanded;
      }
      set {
        if (m_IsExpanded != value) {

          // set property field so children know IsVisible estate of item
          // -----
          m_IsExpanded = value;

          // update visible estate of children
          // -----
          UpdateChildList();

          // property changed event triggered after updating children,
          // since the event may be caught by an observer
          // if this observer sorts (as for example datagrid does with default
          // collectionview) a loop may occur because of IsVisible of newly
          // visible sub items not yet available to datagrid.
          // -----
          OnPropertyChanged("IsExpanded");
        }
      }
    }

    public bool IsProgressIndicatorVisible {
      get {
        return m_IsProgressIndicatorVisible;
      }
      protected set {
        if (m_IsProgressIndicatorVisible != value) {
          m_IsProgressIndicatorVisible = value;
          OnPropertyChanged("IsProgressIndicatorVisible");
        }
      }
    }

    public bool IsSelected {
      get {
        return m_IsSelected;
      }
      set {
        if (m_IsSelected != value) {
          m_IsSelected = value;

          // select node -> expand unexpanded parents
          // -----
          clsVMNodeItemBase currentitem = Parent;
          if (currentitem != null && currentitem.IsExpandable) {
            while (currentitem != null) {
              currentitem.IsExpanded = true;
              currentitem = currentitem.Parent;
            }
          }

          // notify watchers that we change
          // -----
          OnPropertyChanged("IsSelected");
        }
      }
    }

    public QuaneVelEnumNodeOnlineState OnlineState {
      get {
        if (ProjectNode == null)
          return QuaneVelEnumNodeOnlineState.Offline;

        return ProjectNode.OnlineState;
      }
    }

    public clsVMNodeItemBase Parent { get; private set; }

    public clsVMProjectViewBase ProjectView { get; protected set; }

    public virtual IQuaneVelProjectNode ProjectNode {
      get {
        return m_ProjectNode;
      }
      // Event handlers move from the old node to the new one, and the cached channel, protocol and
      // icon are cleared so they are rebuilt from the new node.
      protected set {
        if (m_ProjectNode != null) {
          m_ProjectNode.TagnameEvent -= m_ProjectNodeTagnameEventCallback;
          m_ProjectNode.AddressEvent -= m_ProjectNodeAddressEventCallback;
          m_ProjectNode.OnlineStateEvent -= m_ProjectNodeOnlineStateEventCallback;
        }

        m_ProjectNode = value;

        if (m_ProjectNode != null) {
          m_ProjectNode.TagnameEvent += m_ProjectNodeTagnameEventCallback;
          m_ProjectNode.AddressEvent += m_ProjectNodeAddressEventCallback;
          m_ProjectNode.OnlineStateEvent += m_ProjectNodeOnlineStateEventCallback;
        }

        // reset cached values
        // -----
        m_ImageSource = null;
        m_Channel = null;
        m_Protocol = null;

        // notify watchers
        // -----
        OnPropertyChanged("Address");
        OnPropertyChanged("Caption");
        OnPropertyChanged("Channel");
        OnPropertyChanged("DeviceIcon");
        OnPropertyChanged("DTMName");
        OnPropertyChanged("Systemtag");
        OnPropertyChanged("OnlineState");
        OnPropertyChanged("Protocol");
        OnPropertyChanged("Vendor");
        OnProjectNodeChanged();
      }
    }

    public string Protocol {
      get {
        if (m_Protocol == null) {
          m_Protocol = "";
          // Picks the first node protocol that matches a protocol supported by the first parent,
          // working through the parent's order. The result stays empty if there is no match. The
          // empty string also marks the cache as computed.
          if (ProjectNode != null && ProjectNode.Parents.Count > 0) {
            // QUANEVEL104-1014
            // shortest path from parent to bridge is not neccessarily  
            // the way that bridge is connected to node
            // -----
            foreach (var parentprotocol in ProjectNode.Parents[0].CatalogueObject.SupportedProtocols) {
              foreach (var nodeprotocol in ProjectNode.CatalogueObject.RequiredProtocols) {
                if (parentprotocol.Id == nodeprotocol.Id) {
                  m_Protocol = nodeprotocol.Name;
                  break;
                }
              }
              // Stops the outer loop once the inner loop has found a match.
              if (m_Protocol != "")
                break;
            }
          }
        }

        return m_Protocol;
      }
    }

    public string Vendor {
      get {
        string result = "";
        if (ProjectNode != null) {
          // Assumes CatalogueObject is set whenever a project node is present.
          result = ProjectNode.CatalogueObject.Vendor;
        }

        return result;
      }
    }

    private void CommandToggleExpand_Action(object parameter) {
      try {
        PWDebug.TraceIn();

        IsExpanded = !IsExpanded;

        PWDebug.TraceOut();
      }
      catch (Exception exc) {
        PWDebug.ShowException(exc);
      }
    }

    private void ProjectNode_AddressEvent(object sender, PWID.EventArgs.QuaneVelEventBaseArgs e) {
      OnPropertyChanged("Address");
    }

    private void ProjectNode_TagnameEvent(object sender, PWID.EventArgs.QuaneVelEventBaseArgs e) {
      OnPropertyChanged("Caption");
    }

    private void ProjectNode_OnlineStateEvent(object sender, PWID.EventArgs.QuaneVelEventBaseArgs e) {
      OnPropertyChanged("OnlineState");
    }
  }
}
