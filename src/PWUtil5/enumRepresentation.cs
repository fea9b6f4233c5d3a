namespace PWUtil5
{
    /// <summary>
    /// Colour theme of the user interface.
    /// </summary>
    public enum enumRepresentation
    {
        Light,
        Dark,
    }
}
