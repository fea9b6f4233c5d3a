/*
 * Runs the searches of an ISearch object, either directly on the caller's thread or debounced on
 * one dedicated background thread. TriggerSearch restarts a 400 ms DispatcherTimer, and its tick
 * sets an auto-reset event that wakes the worker thread. One state field, guarded by a single
 * lock, records whether a foreground search, a background search or nothing is running. The helper
 * passes itself to the search object, which can poll BackgroundSearchCancled to stop a background
 * run that a foreground search has superseded.
 */
using PWUtil.WPF.Interfaces;
using PWUtil5;
using System;
using System.Threading;
using System.Windows.Threading;

namespace PWUtil.WPF.Classes.General
{
    public class clsSearchHelper : clsBase
    {
        internal clsSearchHelper(ISearch searchobject)
        {
            m_SearchObject = searchobject;
        }

        private ISearch m_SearchObject;

        object m_SearchLockObject = new object();

        private Thread m_SearchThread;
        private EventWaitHandle m_SearchWaitEvent;
        private enumSearchState m_SearchState;
        private DispatcherTimer m_SearchStartTimer;

        /// <summary>
        /// The timer, worker thread and event exist only after InitializeBackgroundSearch, so they
        /// are torn down only when the thread was created; the fields are cleared in every case.
        /// </summary>
        protected override bool Dispose(bool disposing)
        {
            if(disposing && m_SearchThread != null)
            {
                m_SearchStartTimer.Stop();
                m_SearchThread.Abort();
                m_SearchWaitEvent.Close();
            }
            m_SearchThread = null;
            m_SearchWaitEvent = null;
            m_SearchStartTimer = null;

            return base.Dispose(disposing);
        }

        /// <summary>
        /// True whenever the state is not BackgroundSearch, for example once a foreground
        /// SearchItems call has replaced it or the background run has finished.
        /// </summary>
        public bool BackgroundSearchCancled
        {
            get
            {
                bool ret;
                lock (m_SearchLockObject)
                {
                    ret = m_SearchState != enumSearchState.BackgroundSearch;
                }
                return ret;
            }
        }

        /// <summary>
        /// The thread, timer and event are created together, once, under the lock. A
        /// DispatcherTimer ticks on the dispatcher of the thread that creates it, here the first
        /// caller.
        /// </summary>
        private void InitializeBackgroundSearch()
        {
            lock (m_SearchLockObject)
            {
                if (m_SearchThread == null)
                {
                    m_SearchThread = new Thread(new ParameterizedThreadStart(SearchThread_Callback));
                    m_SearchThread.Name = "QuaneVel Background Search";
                    m_SearchThread.IsBackground = true;
                    m_SearchStartTimer = new DispatcherTimer();
                    m_SearchStartTimer.Tick += SearchTimerStart_Tick;
                    m_SearchStartTimer.Interval = TimeSpan.FromMilliseconds(400);
                    m_SearchWaitEvent = new EventWaitHandle(false, EventResetMode.AutoReset);

                    m_SearchThread.Start();
                }
            }
        }

        public void TriggerSearch()
        {
            InitializeBackgroundSearch();

            // Calling Stop and then Start restarts the 400 ms interval, so a burst of calls
            // produces a single tick 400 ms after the last call.
            m_SearchStartTimer.Stop();
            m_SearchStartTimer.Start();
        }

        public void SearchItems()
        {
            SearchItems(false);
        }

        private void SearchItems(bool backgroundsearch)
        {
            lock(m_SearchLockObject)
            {
                if(backgroundsearch)
                {
                    InitializeBackgroundSearch();
                }
                else
                {
                    // A foreground state makes BackgroundSearchCancled true for a running
                    // background search and makes the worker drop new requests until this search
                    // ends.
                    m_SearchState = enumSearchState.ForegroundSerach;
                }
                // A pending debounced search is cancelled because this call searches now.
                if(m_SearchStartTimer != null)
                    m_SearchStartTimer.Stop();
            }

            try
            {
                // Exceptions from the search object are swallowed so that the state below is
                // always reset.
                m_SearchObject.SearchItems(backgroundsearch, this);
            }
            catch (Exception ) { }
            lock (m_SearchLockObject)
            {
                // The state is reset only if it still belongs to this kind of search, so a
                // foreground search that took over during a background run keeps its marker.
                if (backgroundsearch)
                {
                    if (m_SearchState == enumSearchState.BackgroundSearch)
                    {
                        m_SearchState = enumSearchState.Stopped;
                    }
                }
                else
                {
                    if (m_SearchState == enumSearchState.ForegroundSerach)
                    {
                        m_SearchState = enumSearchState.Stopped;
                    }
                }
            }
        }

        private void SearchTimerStart_Tick(object sender, EventArgs e)
        {
            // The tick runs on the dispatcher thread and only signals, so the search itself runs
            // on the worker thread.
            m_SearchStartTimer.Stop();
            m_SearchWaitEvent.Set();
        }

        private void SearchThread_Callback(object data)
        {
            try
            {
                while (true)
                {
                    // An auto-reset event releases one wait per Set, so several signals that
                    // arrive during a running search collapse into at most one further wake-up.
                    m_SearchWaitEvent.WaitOne();
                    if (IsDisposed)
                    {
                        break;
                    }
                    bool searchrunning = false;
                    lock (m_SearchLockObject)
                    {
                        // A request is started only when nothing is running; while another search
                        // is active it is dropped, not queued.
                        if (m_SearchState == enumSearchState.Stopped)
                        {
                            m_SearchState = enumSearchState.BackgroundSearch;
                        }
                        else
                        {
                            searchrunning = true;
                        }
                    }

                    if (!searchrunning)
                    {
                        try
                        {
                            m_SearchObject.SearchItems(true, this);
                        }
                        catch (Exception) { }

                        lock (m_SearchLockObject)
                        {
                            if (m_SearchState == enumSearchState.BackgroundSearch)
                            {
                                m_SearchState = enumSearchState.Stopped;
                            }
                        }
                    }
                }
            }
            catch
            {

            }
        }

    }

}
