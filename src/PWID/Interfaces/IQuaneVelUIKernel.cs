namespace PWID.Interfaces
{
    /// <summary>
    /// The host's user-interface services.
    /// </summary>
    public interface IQuaneVelUIKernel
    {
        IQuaneVelSystemInformation SystemInformation { get; }
    }
}
