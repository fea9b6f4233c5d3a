using System;

namespace PWUtil5
{
    /// <summary>
    /// IAsyncResult of an action that gives a result of type TResult.
    /// </summary>
    public class AsyncResult<TResult> : AsyncResultNoResult
    {
        private TResult m_Result;

        public AsyncResult(AsyncCallback callback, object state)
            : base(callback, state)
        {
        }

        public void SetAsCompleted(TResult result, bool completedSynchronously)
        {
            // Stored before completion, so a waiting EndInvoke reads it.
            m_Result = result;
            SetAsCompleted((Exception)null, completedSynchronously);
        }

        /// <summary>
        /// Waits until the action is done and returns its result, or throws the exception it
        /// failed with.
        /// </summary>
        public new TResult EndInvoke()
        {
            base.EndInvoke();
            return m_Result;
        }
    }
}
