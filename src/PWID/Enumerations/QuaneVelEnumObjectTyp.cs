namespace PWID.Enumerations
{
    /// <summary>
    /// Kind of an object that the host knows.
    /// </summary>
    public enum QuaneVelEnumObjectTyp
    {
        /// <summary>
        /// A WPF control shown in a host window.
        /// </summary>
        WindowWPF,
    }
}
