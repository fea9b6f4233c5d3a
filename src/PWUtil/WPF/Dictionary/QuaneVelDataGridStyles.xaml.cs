/*
 * Code-behind for a resource dictionary whose handlers keep a DataGrid's selection, scrolling and
 * keyboard focus in step. A right-click selects the row under the mouse. A selection change
 * scrolls to the selected item and focuses its row. Focus moving onto a row of the same grid
 * selects that row. A grid that gains focus with nothing selected selects its first item.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;


namespace PWUtil.WPF.Dictionary
{
    public partial class QuaneVelDataGridStyles : ResourceDictionary
    {
        // --- Constructors ---

        public QuaneVelDataGridStyles()
        {
            InitializeComponent();
        }

        // --- Event-Handler ---

        private void DataGrid_PreviewMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            DataGrid dg = sender as DataGrid;
            if (dg != null)
            {
                DataGridRow row = PWUtil.WPF.Classes.GridControl.DataGridUtil.GetSelectedRow(dg, e);
                // SelectedItem takes the bound item rather than the row container, so the row's
                // DataContext is assigned.
                if (row != null) { dg.SelectedItem = row.DataContext; }
            }
        }

        private void DataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            DataGrid grid = sender as DataGrid;
            if (grid != null)
            {
                if (grid.SelectedItem != null) { grid.ScrollIntoView(grid.SelectedItem); }

                if (grid.SelectedIndex >= 0)
                {
                    // ContainerFromIndex returns null when no row container exists for that index,
                    // for example a row that was virtualized away, so the null check guards the
                    // focus call.
                    DataGridRow row = (DataGridRow)grid.ItemContainerGenerator.ContainerFromIndex(grid.SelectedIndex);
                    if (row != null)
                    {
                        FocusManager.SetFocusedElement(grid, row);
                    }
                }
            }
        }

        private T GetParent<T>(DependencyObject d) where T : class
        {
            // Walks up the visual tree until an instance of T or the root is reached, and returns
            // null when no ancestor matches.
            while (d != null && !(d is T)) 
                d = VisualTreeHelper.GetParent(d);

            return d as T;
        }

        private void DataGrid_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            DataGrid grid = sender as DataGrid;
            if (grid != null)
            {
                DataGridRow row = e.NewFocus as DataGridRow;
                // A row that belongs to a nested or different grid is discarded, so only rows of
                // this grid change its selection.
                if (row != null && GetParent<DataGrid>(row) != grid)
                    row = null;

                if (row != null)
                {
                    int index = row.GetIndex();
                    if (index != grid.SelectedIndex)
                        grid.SelectedIndex = index;
                }
            }
        }

        private void DataGrid_GotFocus(object sender, RoutedEventArgs e)
        {
            DataGrid grid = sender as DataGrid;
            if (grid != null && grid.SelectedIndex < 0 && grid.Items != null && grid.Items.Count > 0)
            {
                grid.SelectedIndex = 0;
            }
        }
    }
}
