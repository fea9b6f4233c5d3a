namespace PWID.Interfaces
{
    public interface IQuaneVelSystemInformation
    {
        /// <summary>
        /// Registry path below HKEY_CURRENT_USER where the user's settings are kept.
        /// </summary>
        string CurrentUserRegistryPath { get; }
    }
}
