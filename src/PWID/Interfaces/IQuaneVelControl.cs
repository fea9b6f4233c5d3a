/*
 * Declares the asynchronous contract of a hosted control: initialise it for a window and source
 * object, set its language, and unload it, each as a Begin/End pair. It also exposes its language
 * and standard size, with events for a size change and an unload request.
 */
using System;
using System.Drawing;

using PWID.Enumerations;
using PWID.EventArgs;

namespace PWID.Interfaces
{
    /// <summary>
    /// A control hosted in a host window. Each Begin call is finished by its End call.
    /// </summary>
    public interface IQuaneVelControl
    {
        IAsyncResult BeginInitialise(IQuaneVelWindow wnd, IQuaneVelDescriptor srcobj, QuaneVelEnumUserinterfaceType typ, string typinfo, AsyncCallback callback, object state);
        bool EndInitialise(IAsyncResult asyncResult);

        IAsyncResult BeginSetLanguage(int languageid, AsyncCallback callback, object state);
        bool EndSetLanguage(IAsyncResult asyncResult);

        IAsyncResult BeginUnload(AsyncCallback callback, object state);
        bool EndUnload(IAsyncResult asyncResult);

        int Language { get; }
        Size StandardSize { get; }

        event EventHandler<QuaneVelEventBaseArgs> StandardSizeChanged;
        event EventHandler<QuaneVelEventCancelBaseArgs> RequestUnloadEvent;
    }
}
