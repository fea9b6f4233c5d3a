namespace PWID.EventArgs
{
    /// <summary>
    /// Base of the host's event arguments.
    /// </summary>
    public class QuaneVelEventBaseArgs : System.EventArgs
    {
    }
}
