using System;
using System.ComponentModel;

namespace PWUtil5
{
    /// <summary>
    /// Runs Begin/End pairs: StartAction runs the action, which completes the parameter's async
    /// result; EndActionBool waits for it.
    /// </summary>
    public static class AsyncResultFactory
    {
        /// <summary>
        /// Runs action with p on the invoker's thread when one is set and the caller is on
        /// another thread, else at once.
        /// </summary>
        public static IAsyncResult StartAction(ActionParameter p, Action<object> action, ISynchronizeInvoke invoker)
        {
            if (invoker != null && invoker.InvokeRequired)
            {
                invoker.BeginInvoke(action, new object[] { p });
            }
            else
            {
                action(p);
            }

            return p.AsyncResult;
        }

        /// <summary>
        /// Waits for the action and returns its result; an action without a result gives true.
        /// Throws the exception the action failed with.
        /// </summary>
        public static bool EndActionBool(IAsyncResult asyncresult)
        {
            AsyncResult<bool> ar = asyncresult as AsyncResult<bool>;
            if (ar != null)
            {
                return ar.EndInvoke();
            }

            ((AsyncResultNoResult)asyncresult).EndInvoke();
            return true;
        }
    }
}
