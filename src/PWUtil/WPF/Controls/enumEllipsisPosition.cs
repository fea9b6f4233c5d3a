using PWUtil.WPF.Classes.General;
using System.Windows;
using System.Windows.Controls;

namespace PWUtil.WPF.Controls
{
    /// <summary>
    /// Position of the ellipsis (...)
    /// </summary>
    public enum enumEllipsisPosition
    {
        /// <summary>
        /// At the start of the text. (e.g. file path with long file name)
        /// </summary>
        Start,
        /// <summary>
        /// Inside the middle of the text.
        /// </summary>
        Middle,
        /// <summary>
        /// At the end of the text. (e.g. long text)
        /// </summary>
        End,
    }
}
