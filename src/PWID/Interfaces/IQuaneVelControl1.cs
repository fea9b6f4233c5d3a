/*
 * Adds an asynchronous Begin/End pair that shows the hosted control.
 */
using System;

namespace PWID.Interfaces
{
    public interface IQuaneVelControl1 : IQuaneVelControl
    {
        IAsyncResult BeginShow(AsyncCallback callback, object state);
        void EndShow(IAsyncResult asyncResult);
    }
}
