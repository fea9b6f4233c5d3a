using PWUtil.WPF.Classes.General;
using System;

namespace PWUtil.WPF.Interfaces
{
    /// <summary>
    /// Interface for windows and views, where search could be implemeted.
    /// </summary>
    public interface ISearch
    {
        /// <summary>
        /// Whether the view shows a control that calls ResetAllFilters.
        /// </summary>
        bool IsResetAllButtonVisible { get; }
        /// <summary>
        /// Resets all filters. e.g. Checkboxes where checked will be unchecked again.
        /// </summary>
        void ResetAllFilters();
        /// <summary>
        /// Executes the search. Has to be called, when the PWSearchString or PWSearchFilter changes.
        /// </summary>
        void SearchItems(bool backgroundsearch, clsSearchHelper searchhelper);

        /// <summary>
        /// Gets or sets the search text. Only when this value changes, a re-search shall be triggered.
        /// </summary>
        string SearchText { get; set; }

        /// <summary>
        /// Event to indicate, that the search text has changed.
        /// </summary>
        event EventHandler SearchTextChanged;
        /// <summary>
        /// Sets the search helper.
        /// </summary>
        void SetSearchHelper(clsSearchHelper searchhelper);
    }
}
