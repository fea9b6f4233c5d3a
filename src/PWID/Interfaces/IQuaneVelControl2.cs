namespace PWID.Interfaces
{
    public interface IQuaneVelControl2 : IQuaneVelControl1
    {
        /// <summary>
        /// Whether the host may restore the position of the control's modal window.
        /// </summary>
        bool RestoreModalWindowPosition { get; }
    }
}
