using System;

namespace PWID.Interfaces
{
    /// <summary>
    /// A host window that shows a hosted control.
    /// </summary>
    public interface IQuaneVelWindow
    {
        IAsyncResult BeginSetCaption(string id, string caption, AsyncCallback callback, object state);
    }
}
