using System;
using System.Threading;

namespace PWUtil5
{
    /// <summary>
    /// IAsyncResult of an action that gives no result: SetAsCompleted finishes it, EndInvoke
    /// waits for that.
    /// </summary>
    public class AsyncResultNoResult : IAsyncResult
    {
        private readonly AsyncCallback m_Callback;
        private readonly object m_AsyncState;
        private readonly ManualResetEvent m_WaitHandle = new ManualResetEvent(false);
        private volatile bool m_IsCompleted;
        private bool m_CompletedSynchronously;
        private Exception m_Exception;

        public AsyncResultNoResult(AsyncCallback callback, object state)
        {
            m_Callback = callback;
            m_AsyncState = state;
        }

        public object AsyncState
        {
            get { return m_AsyncState; }
        }

        public WaitHandle AsyncWaitHandle
        {
            get { return m_WaitHandle; }
        }

        public bool CompletedSynchronously
        {
            get { return m_CompletedSynchronously; }
        }

        public bool IsCompleted
        {
            get { return m_IsCompleted; }
        }

        /// <summary>
        /// Marks the action done; exception is what it failed with, or null. The callback runs
        /// after the wait handle is set.
        /// </summary>
        public void SetAsCompleted(Exception exception, bool completedSynchronously)
        {
            m_Exception = exception;
            m_CompletedSynchronously = completedSynchronously;
            m_IsCompleted = true;
            m_WaitHandle.Set();

            if (m_Callback != null)
            {
                m_Callback(this);
            }
        }

        /// <summary>
        /// Waits until the action is done and throws the exception it failed with.
        /// </summary>
        public void EndInvoke()
        {
            m_WaitHandle.WaitOne();

            if (m_Exception != null)
            {
                throw m_Exception;
            }
        }
    }
}
