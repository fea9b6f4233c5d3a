/*
 * Extends the WPF DataGrid so its sort order and column widths persist in the registry and
 * consumers can see whether any sort is active. The current sort lives in m_SortDescriptionList.
 * It is seeded from markup SortDirection values, replaced from the registry or by SetSort, and
 * refreshed from the view after each user sort. Whenever ItemsSource changes it is reapplied to
 * the default collection view. Column widths are read into m_InitialColumnWidth and applied once
 * the grid is initialized, whichever of the two happens last. Sorted and SortedChanged report
 * whether the view has any sort description.
 */
using Microsoft.Win32;
using PWUtil5;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace PWUtil.WPF.Classes.GridControl
{
    public class EnhancedDataGrid : DataGrid, INotifyPropertyChanged
    {
        /// <summary>
        /// When false, both registry methods skip the sort value and handle only the column widths.
        /// </summary>
        public bool RestoreSort { get; set; }

        /// <summary>
        /// Widths keyed by the names DataGridUtil.GetName returns; null when nothing usable was
        /// read.
        /// </summary>
        private Dictionary<string, int> m_InitialColumnWidth;
        /// <summary>
        /// Null means there is no remembered sort, and OnItemsSourceChanged then leaves the new
        /// view's sorting alone.
        /// </summary>
        private List<SortDescription> m_SortDescriptionList;
        private bool m_Sorted;
        /// <summary>
        /// The setter raises PropertyChanged and SortedChanged only on a real change, so repeated
        /// UpdateSorting calls with the same outcome raise nothing.
        /// </summary>
        public bool Sorted
        {
            get => m_Sorted; set
            {
                if (m_Sorted != value)
                {
                    m_Sorted = value;
                    OnPropertyChanged("Sorted");
                    SortedChanged?.Invoke(this, new RoutedEventArgs());
                }
            }
        }

        public event RoutedEventHandler SortedChanged;
        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);

            // Columns declared in markup with both a SortDirection and a SortMemberPath become the
            // initial sort, in column order.
            var vd = new List<SortDescription>();
            foreach (var item in this.Columns)
            {
                if (item.SortDirection != null && !string.IsNullOrEmpty(item.SortMemberPath))
                {
                    vd.Add(new SortDescription(item.SortMemberPath, item.SortDirection.Value));
                }
            }

            if (vd.Count > 0)
            {
                m_SortDescriptionList = vd;
            }

            // Applies widths here in case RestoreFromRegistry ran before the grid was initialized.
            RestoreSettings();
        }

        protected override void OnItemsSourceChanged(System.Collections.IEnumerable oldValue, System.Collections.IEnumerable newValue)
        {
            base.OnItemsSourceChanged(oldValue, newValue);

            if (m_SortDescriptionList != null)
            {
                // Reapplies the remembered sort to the new source's default view. The first column
                // whose SortMemberPath matches each entry gets the sort arrow; all other columns
                // lose theirs.
                ICollectionView gs = CollectionViewSource.GetDefaultView(newValue);
                if (gs != null)
                {
                    foreach (var item in Columns)
                    {
                        item.SortDirection = null;
                    }
                    gs.SortDescriptions.Clear();
                    foreach (var item in m_SortDescriptionList)
                    {
                        gs.SortDescriptions.Add(item);
                        DataGridColumn dgc = Columns.FirstOrDefault(c => c.SortMemberPath == item.PropertyName);
                        if (dgc != null)
                        {
                            dgc.SortDirection = item.Direction;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// base.OnSorting updates the view first, so UpdateSorting reads the new sort descriptions
        /// afterwards.
        /// </summary>
        protected override void OnSorting(DataGridSortingEventArgs eventArgs)
        {
            base.OnSorting(eventArgs);
            UpdateSorting();
        }

        public void RestoreFromRegistry(RegistryKey key, string name)
        {
            string[] vs;
            if (RestoreSort)
            {
                // Example: "Name=ASC;Date=DESC;" splits into two pairs and a trailing empty item,
                // which has no '=' and is skipped. Directions are compared after upper-casing; any
                // other text drops that entry.
                vs = clsRegistry.GetRegValueString(key, name, "", Name + "Sort", "").Split(';');
                List<SortDescription> vd = new List<SortDescription>();
                if (vs != null && vs.Length > 0)
                {
                    foreach (var item in vs)
                    {
                        var s = item.Split('=');
                        if (s != null && s.Length >= 2)
                        {

                            ListSortDirection? sortdir = null;
                            switch (s[1].ToUpper())
                            {
                                case "ASC":
                                    sortdir = ListSortDirection.Ascending;
                                    break;
                                case "DESC":
                                    sortdir = ListSortDirection.Descending;
                                    break;
                            }

                            if (sortdir != null)
                            {
                                vd.Add(new SortDescription(s[0], sortdir.Value));
                            }
                        }
                    }
                }

                // SetSort acts only when ItemsSource has a view, and each call replaces the view's
                // sort with its single description. With no view yet, the whole list stays for
                // OnItemsSourceChanged to apply.
                if (vd.Count > 0)
                {
                    m_SortDescriptionList = vd;
                    foreach (var item in vd)
                    {
                        foreach (var column in Columns)
                        {
                            if (column.SortMemberPath == item.PropertyName)
                            {
                                SetSort(column, item.Direction);
                                break;
                            }
                        }
                    }
                }
            }

            // Widths use the same "name=value;" layout. A duplicate name keeps its last value, and
            // a value that fails to parse becomes 0.
            vs = clsRegistry.GetRegValueString(key, name, "", Name + "ColumnWidth", "").Split(';');
            m_InitialColumnWidth = new Dictionary<string, int>();
            if (vs != null && vs.Length > 0)
            {
                foreach (var item in vs)
                {
                    var s = item.Split('=');
                    if (s != null && s.Length >= 2)
                    {
                        int w = 0;
                        try
                        {
                            w = Convert.ToInt32(s[1]);
                        }
                        catch { }

                        m_InitialColumnWidth[s[0]] = w;
                    }
                }
            }

            // An empty dictionary is set to null so RestoreSettings has nothing to apply.
            if (m_InitialColumnWidth.Count == 0)
            {
                m_InitialColumnWidth = null;
            }
            else
            {
                RestoreSettings();
            }
        }

        /// <summary>
        /// Only user-resizable columns with a fixed width are changed; star and auto widths are
        /// left alone. Each stored width is clamped into MinWidth..MaxWidth, so 900 with a MaxWidth
        /// of 600 becomes 600, and 0 becomes MinWidth. The first column with a matching name takes
        /// the value.
        /// </summary>
        private void RestoreSettings()
        {
            if (IsInitialized && m_InitialColumnWidth != null)
            {
                foreach (var pair in m_InitialColumnWidth)
                {
                    foreach (var column in Columns)
                    {
                        if (column.CanUserResize && !column.Width.IsStar && !column.Width.IsAuto)
                        {
                            if (DataGridUtil.GetName(column) == pair.Key)
                            {
                                if (pair.Value >= column.MinWidth)
                                {
                                    if (pair.Value <= column.MaxWidth)
                                    {
                                        column.Width = pair.Value;
                                    }
                                    else
                                    {
                                        column.Width = column.MaxWidth;
                                    }
                                }
                                else
                                {
                                    column.Width = column.MinWidth;
                                }
                                break;
                            }
                        }
                    }
                }
            }
        }

        public void SaveToRegistry(RegistryKey key, string name)
        {
            if (RestoreSort)
            {
                string vs = "";
                if (m_SortDescriptionList != null)
                {
                    foreach (var item in m_SortDescriptionList)
                    {
                        // Example: one ascending description on "Name" gives "Name=ASC;".
                        vs = vs + item.PropertyName + "=" + (item.Direction == ListSortDirection.Ascending ? "ASC" : "DESC") + ";";
                    }
                }

                clsRegistry.SetRegValue(key, name, "", Name + "Sort", vs);
            }

            // Every named column is written, including star and auto columns, whose Value is not a
            // pixel width; RestoreSettings ignores those columns, so their entries have no effect.
            string vw = "";
            foreach (var column in Columns)
            {
                string n = DataGridUtil.GetName(column);
                if (n != "")
                    vw = vw + n + "=" + ((int)column.Width.Value).ToString() + ";";
            }
            clsRegistry.SetRegValue(key, name, "", Name + "ColumnWidth", vw);
        }

        public void ResetSort()
        {
            // When a view exists, UpdateSorting then empties m_SortDescriptionList and sets Sorted
            // to false.
            ICollectionView gs = CollectionViewSource.GetDefaultView(ItemsSource);
            if (gs != null)
                gs.SortDescriptions.Clear();
            foreach (var column in Columns)
            {
                column.SortDirection = null;
            }

            UpdateSorting();
        }

        /// <summary>
        /// Does nothing when ItemsSource has no default view, for example while it is null.
        /// </summary>
        public void SetSort(DataGridColumn sortcolumn, ListSortDirection sortdir)
        {
            ICollectionView gs = CollectionViewSource.GetDefaultView(ItemsSource);
            if (gs != null)
            {
                SortDescription sd = new SortDescription(sortcolumn.SortMemberPath, sortdir);
                m_SortDescriptionList = new List<SortDescription>();
                m_SortDescriptionList.Add(sd);
                gs.SortDescriptions.Clear();
                gs.SortDescriptions.Add(sd);
                foreach (var column in Columns)
                {
                    column.SortDirection = null;
                }
                sortcolumn.SortDirection = sortdir;

                UpdateSorting();
            }
        }

        /// <summary>
        /// Returns the first column whose DataGridUtil name equals name, or null if there is none.
        /// </summary>
        public DataGridColumn GetColumn(string name)
        {
            DataGridColumn ret = null;

            foreach (var column in Columns)
            {
                if (DataGridUtil.GetName(column) == name)
                {
                    ret = column;
                    break;
                }
            }

            return ret;
        }

        private void UpdateSorting()
        {
            // The remembered list is replaced from the view only when a view exists. Without one
            // the list is kept, but Sorted still becomes false.
            ICollectionView gs = CollectionViewSource.GetDefaultView(ItemsSource);
            bool issorted = false;
            if (gs != null)
            {
                m_SortDescriptionList = new List<SortDescription>(gs.SortDescriptions);

                issorted = m_SortDescriptionList.Count > 0;
            }

            Sorted = issorted;
        }

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public event PropertyChangedEventHandler PropertyChanged;

    }
}
