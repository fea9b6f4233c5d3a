/*
 * Produces a left margin for a TreeViewItem in proportion to its nesting depth, counting the
 * TreeViewItem ancestors in the visual tree up to the enclosing TreeView.
 */
namespace PWUtil.WPF.Classes.ValueConverter {
  using System;
  using System.Windows;
  using System.Windows.Controls;
  using System.Windows.Data;
  using System.Windows.Media;

  public class TreeviewLeftMarginMultiplierConverter : IValueConverter {
    public double Length { get; set; }

    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) {
      TreeViewItem item = value as TreeViewItem;
      if (item == null) {
        // A value that is not a TreeViewItem gets no indent.
        return new Thickness(0);
      }

      DependencyObject ancestor = VisualTreeHelper.GetParent(item);
      int nTreeLeftMarginMultiplier = 0;
      // Visuals in between, such as panels and presenters, are walked through but not counted;
      // reaching null also ends the walk.
      while (!(ancestor is TreeView) && ancestor != null) {
        if (ancestor is TreeViewItem) {
          nTreeLeftMarginMultiplier += 1;
        }

        ancestor = VisualTreeHelper.GetParent(ancestor);
      }

      // With Length 16, an item nested under two TreeViewItems gets a left margin of 32.
      return new Thickness(Length * nTreeLeftMarginMultiplier, 0, 0, 0);
    }

    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) {
      throw new NotImplementedException();
    }
  }

}
