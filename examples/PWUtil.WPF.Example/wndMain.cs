/*
 * Shows three fixed log rows in a read-only grid, with a search box and a button above it, and
 * filters the rows by text. The window is the search box's ISearch. Setting SearchText raises
 * SearchTextChanged, and SearchItems marks each row visible or hidden and then refreshes the
 * grid's collection view, whose filter reads that mark. The button asks for a text in a dialog and
 * sets SearchText. A double-click opens the selected row's details dialog with a kernel that
 * supplies the example's registry path.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

using PWID.Interfaces;
using PWUtil.WPF.Classes.General;
using PWUtil.WPF.Classes.ViewModel;
using PWUtil.WPF.Controls;
using PWUtil.WPF.Interfaces;
using PWUtil.WPF.Windows;
using PWUtil5;

namespace PWUtil.WPF.Example
{
    public partial class App : Application
    {
        private void App_Startup(object sender, StartupEventArgs e)
        {
            Statics.SetRepresentationMode(enumRepresentation.Light);
            new wndMain().Show();
        }
    }

    /// <summary>
    /// The host's user-interface services as far as the log dialog uses them: its position is
    /// kept under the example's own registry path.
    /// </summary>
    public class clsExampleUIKernel : IQuaneVelUIKernel, IQuaneVelSystemInformation
    {
        /// <summary>
        /// The kernel answers its own system-information queries, so one object serves both
        /// interfaces.
        /// </summary>
        public IQuaneVelSystemInformation SystemInformation => this;
        /// <summary>
        /// Read as a path below HKEY_CURRENT_USER.
        /// </summary>
        public string CurrentUserRegistryPath => @"Software\PWUtil.WPF.Example";
    }

    /// <summary>
    /// A log list with the library's search control above it; the window is the list's ISearch.
    /// </summary>
    public class wndMain : Window, ISearch
    {
        private ctrlSearch m_Search = new ctrlSearch();
        private DataGrid m_Grid = new DataGrid { IsReadOnly = true, AutoGenerateColumns = false };
        /// <summary>
        /// Timestamps are taken once, when the window is built: 12 and 5 minutes earlier, and that
        /// moment. The rows never change; only their IsVisible flags do.
        /// </summary>
        private clsLogListItem[] m_Rows =
        {
            new clsLogListItem("Pump P-101", "Connection lost", DateTime.Now.AddMinutes(-12)),
            new clsLogListItem("Valve V-7", "Maintenance required", DateTime.Now.AddMinutes(-5)),
            new clsLogListItem("Project", "Project saved", DateTime.Now),
        };
        /// <summary>
        /// The default view of m_Rows, so other bindings to the same array share its filter.
        /// </summary>
        private ICollectionView m_View;
        /// <summary>
        /// Starts empty rather than null; an empty text matches every row, since IndexOf of ""
        /// returns 0.
        /// </summary>
        private string m_SearchText = "";

        public wndMain()
        {
            Title = "PWUtil.WPF example";
            Width = 640;
            Height = 400;

            m_View = CollectionViewSource.GetDefaultView(m_Rows);
            // The filter only reads the flag; SearchItems sets it, and Refresh applies it again.
            m_View.Filter = row => ((clsLogListItem)row).IsVisible;
            m_Grid.ItemsSource = m_View;
            m_Grid.Columns.Add(new DataGridTextColumn { Header = "Time", Binding = new Binding("TimeStamp") });
            m_Grid.Columns.Add(new DataGridTextColumn { Header = "Source", Binding = new Binding("Source") });
            m_Grid.Columns.Add(new DataGridTextColumn { Header = "Description", Binding = new Binding("Description") });
            m_Grid.MouseDoubleClick += Grid_MouseDoubleClick;

            Button button = new Button { Content = "Search for..." };
            button.Click += Button_Click;

            DockPanel panel = new DockPanel();
            // Docked children stack in the order they are added: the button, then the search box.
            // The grid is added last and fills the rest, because LastChildFill defaults to true.
            DockPanel.SetDock(button, Dock.Top);
            DockPanel.SetDock(m_Search, Dock.Top);
            panel.Children.Add(button);
            panel.Children.Add(m_Search);
            panel.Children.Add(m_Grid);
            Content = panel;

            // Registered only after m_View exists, since SearchItems uses it.
            m_Search.SetSearchInterface(this);
            // The search thread runs until the interface is taken away again.
            Closing += (sender, e) => m_Search.SetSearchInterface(null);
        }

        /// <summary>
        /// There are no filters besides the text, so the reset-all button is hidden and
        /// ResetAllFilters does nothing.
        /// </summary>
        public bool IsResetAllButtonVisible => false;

        public string SearchText
        {
            get { return m_SearchText; }
            set
            {
                // Raised even when the value is unchanged.
                m_SearchText = value;
                SearchTextChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public event EventHandler SearchTextChanged;

        public void ResetAllFilters()
        {
        }

        public void SetSearchHelper(clsSearchHelper searchhelper)
        {
        }

        /// <summary>
        /// Background searches come from the search thread, so the view is refreshed on the
        /// window's own.
        /// </summary>
        public void SearchItems(bool backgroundsearch, clsSearchHelper searchhelper)
        {
            // A null text is treated as empty, which shows every row.
            string text = m_SearchText ?? "";
            foreach (clsLogListItem row in m_Rows)
            {
                // Example: the text "valve" matches the Source "Valve V-7" regardless of case, and
                // the other two rows are hidden.
                row.IsVisible = Contains(row.Source, text) || Contains(row.Description, text);
            }
            // Invoke waits until the refresh has run, so the method returns with the grid up to
            // date.
            Dispatcher.Invoke(() => m_View.Refresh());
        }

        private static bool Contains(string value, string text)
        {
            return (value ?? "").IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0;
        }

        private void Grid_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Uses the grid's current selection, not the element that was clicked.
            clsLogListItem item = m_Grid.SelectedItem as clsLogListItem;
            if (item != null)
            {
                wndLogDetails.FactoryShowDialog(new clsExampleUIKernel(), this, item);
            }
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // The dialog starts with the current text; the result is used only when the dialog
            // returns true.
            string text = m_SearchText;
            if (wndGetSearchText.FactoryShowDialog(this, "Search the log for:", ref text))
            {
                // SearchTextChanged hands the text to the search box, which runs the search.
                SearchText = text;
            }
        }
    }
}
