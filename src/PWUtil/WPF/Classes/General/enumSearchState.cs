using System.Windows.Controls;
using PWID;

namespace PWUtil.WPF.Classes.General
{
    /// <summary>
    /// Search state. Depends on any active search string. Can be a foreground or background search.
    /// </summary>
    public enum enumSearchState
    {
        /// <summary>
        /// Stopped means no search is running.
        /// </summary>
        Stopped,
        BackgroundSearch,
        ForegroundSerach,
    }
}
