using System;
using System.Threading;

namespace PWUtil5
{
    /// <summary>
    /// Base class with the dispose pattern: derived classes override Dispose(bool) and return
    /// base.Dispose(disposing).
    /// </summary>
    public class clsBase : IDisposable
    {
        private int m_Disposed = 0;

        public clsBase() : this(true)
        {
        }

        /// <summary>
        /// Without a finalizer, Dispose(false) never runs for an object that is not disposed.
        /// </summary>
        public clsBase(bool usefinalizer)
        {
            if (!usefinalizer)
            {
                GC.SuppressFinalize(this);
            }
        }

        ~clsBase()
        {
            Dispose(false);
        }

        /// <summary>
        /// True from the start of the first Dispose call on.
        /// </summary>
        public bool IsDisposed
        {
            get { return m_Disposed != 0; }
        }

        public void Dispose()
        {
            // The exchange makes Dispose(true) run at most once, even for concurrent calls.
            if (Interlocked.Exchange(ref m_Disposed, 1) == 0)
            {
                // A false result keeps the finalizer, so Dispose(false) also runs later.
                if (Dispose(true))
                {
                    GC.SuppressFinalize(this);
                }
            }
        }

        /// <summary>
        /// Releases the resources; disposing is false when called from the finalizer. Returns
        /// true when cleanup is complete.
        /// </summary>
        protected virtual bool Dispose(bool disposing)
        {
            return true;
        }
    }
}
