namespace PWUtil.WPF.Classes.ViewModel
{
    /// <summary>
    /// Column definition of ProjectView.
    /// </summary>
    public enum enumProjectViewColumn
    {
        /// <summary>
        /// Column containing the caption of the node plus icon and flags.
        /// </summary>
        NodeCaption,
    }
}
