namespace PWID.EventArgs
{
    /// <summary>
    /// Arguments of an event whose action the receiver may refuse.
    /// </summary>
    public class QuaneVelEventCancelBaseArgs : QuaneVelEventBaseArgs
    {
    }
}
