/*
 * Static DataGrid helpers. One counts the fully visible rows, two walk up the visual tree from an
 * input event's source to the cell or row under it, and the rest resize a column from a
 * GridSplitter or touch drag. The resize handlers expect the sender's Tag to hold the DataGridCell
 * whose column they change.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace PWUtil.WPF.Classes.GridControl
{
    public static class DataGridUtil
    {
        /// <summary>
        /// The default "" means GetName returns an empty string until a value is set.
        /// </summary>
        public static readonly DependencyProperty NameProperty = DependencyProperty.RegisterAttached("Name", typeof(string), typeof(EnhancedDataGrid), new UIPropertyMetadata(""));

        /// <summary>
        /// Counts, in item order, the visible items whose row container exists and starts at or
        /// below the grid's top, and stops at the first such row that reaches the bottom edge.
        /// Example: a grid 100 high with rows 30 high from y=0 counts the rows at 0, 30 and 60
        /// (ending at 90), then stops at the row at 90, which ends at 120, giving 3.
        /// </summary>
        public static int GetVisibleRows(DataGrid grid, Func<object,bool> itemvisible)
        {
            int ret = 0;
            foreach (var item in grid.Items)
            {   
                if(itemvisible(item))
                {
                    // Items without a generated container, such as virtualised rows, are skipped.
                    if (grid.ItemContainerGenerator.ContainerFromItem(item) is DataGridRow row)
                    {
                        double y = row.TransformToVisual(grid).Transform(new Point(0, 0)).Y;

                        // Rows scrolled partly above the top have a negative y and are not
                        // counted.
                        if (y >= 0)  // check row start at start in visual area
                        {
                            if (y + row.ActualHeight >= grid.ActualHeight) // check row end isn't visible anymore
                            {
                                break;
                            }
                            else
                            {
                                ret++;
                            }
                        }
                    }
                }
            }
            
            return ret;
        }

        public static DataGridCell GetSelectedCell(DataGrid grid, InputEventArgs e)
        {
            DataGridCell ret = null;

            DependencyObject ds = e.OriginalSource as DependencyObject;
            // Climbs to the first cell or row. If the source lies in a row but outside its cells,
            // the climb ends at the row and the result is null; if it lies outside any row, it
            // ends at null.
            while (ds != null && !(ds is DataGridCell) && !(ds is DataGridRow))
            {
                ds = VisualTreeHelper.GetParent(ds);
            }

            if (ds is DataGridCell)
            {
                ret = ds as DataGridCell;
            }

            return ret;
        }

        public static DataGridRow GetSelectedRow(DataGrid grid, InputEventArgs e)
        {
            DataGridRow row = null;

            DependencyObject ds = e.OriginalSource as DependencyObject;
            while (ds != null && !(ds is DataGridCell) && !(ds is DataGridRow))
            {
                ds = VisualTreeHelper.GetParent(ds);
            }

            if (ds is DataGridRow)
            {
                row = ds as DataGridRow;
            }
            else if (ds is DataGridCell)
            {
                // From a cell, keep climbing to the row that contains it.
                while (ds != null && !(ds is DataGridRow))
                {
                    ds = VisualTreeHelper.GetParent(ds);
                }

                row = ds as DataGridRow;
            }

            return row;
        }

        public static string GetName(DependencyObject obj)
        {
            return (string)obj.GetValue(NameProperty);
        }

        public static void SetName(DependencyObject obj, string value)
        {
            obj.SetValue(NameProperty, value);
        }

        public static void GridSplitter_DragDelta(object sender, System.Windows.Controls.Primitives.DragDeltaEventArgs e)
        {
            var splitter = sender as GridSplitter;

            // The new width is the rendered width plus the drag offset: a 120-wide column dragged
            // 15 to the left becomes 105.
            if (splitter != null)
            {
                ((DataGridCell)splitter.Tag).Column.Width = ((DataGridCell)splitter.Tag).Column.ActualWidth + e.HorizontalChange;
            }
        }

        public static void GridSplitter_ManipulationStarting(object sender, System.Windows.Input.ManipulationStartingEventArgs e)
        {
            // Marks the routed event handled, so handlers on parent elements do not react to it.
            if(sender is FrameworkElement)
                e.Handled = true;
        }

        public static void GridSplitter_ManipulationDelta(object sender, ManipulationDeltaEventArgs e)
        {
            FrameworkElement element = sender as FrameworkElement;
            if (element != null)
            {
                double dh = e.DeltaManipulation.Translation.X;
                double dv = e.DeltaManipulation.Translation.Y;
                // Only mostly horizontal moves resize: a delta of (8, 3) widens the column by 8,
                // while (2, 5) is left unhandled.
                if (Math.Abs(dh) >= Math.Abs(dv))
                {
                    ((DataGridCell)element.Tag).Column.Width = ((DataGridCell)element.Tag).Column.ActualWidth + e.DeltaManipulation.Translation.X;
                    e.Handled = true;
                }
            }
        }
    }
}
