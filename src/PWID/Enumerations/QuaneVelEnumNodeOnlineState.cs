namespace PWID.Enumerations
{
    /// <summary>
    /// Connection state of a project node.
    /// </summary>
    public enum QuaneVelEnumNodeOnlineState
    {
        /// <summary>
        /// Not connected; also the state of a view model without a node.
        /// </summary>
        Offline = 0,
    }
}
