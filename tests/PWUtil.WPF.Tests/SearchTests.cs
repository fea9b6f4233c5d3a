/*
 * Tests clsVMSearch, the view model behind a search box, against clsSearchView. clsSearchView is
 * an ISearch implementation that records the text each search saw, split into background and
 * foreground lists. Rapid typing leads to one delayed background search that uses the last text,
 * and the tests wait out that delay by pumping a WPF dispatcher frame. The other tests cover
 * resetting all filters, text set by the view flowing back into the view model until the interface
 * is unhooked, background searching that continues after one search throws, and a foreground
 * search that marks the running background search as cancelled.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Threading;

using PWUtil.WPF.Classes.General;
using PWUtil.WPF.Classes.ViewModel;
using PWUtil.WPF.Interfaces;
using Xunit;

namespace PWUtil.WPF.Tests
{
    public class SearchTests
    {
        /// <summary>
        /// Stands for a caller's view: records each search with the text it saw.
        /// </summary>
        private class clsSearchView : ISearch
        {
            /// <summary>
            /// Both lists are appended under a lock on the view because background searches run on
            /// another thread, and the tests read them under the same lock.
            /// </summary>
            public readonly List<string> BackgroundSearches = new List<string>();
            public readonly List<string> ForegroundSearches = new List<string>();
            public int ResetCount;
            public Action<clsSearchHelper> OnSearch;

            public bool IsResetAllButtonVisible => true;
            public string SearchText { get; set; } = "";
            public event EventHandler SearchTextChanged;

            /// <summary>
            /// Acts as the view changing its own text: it sets SearchText and raises
            /// SearchTextChanged for the hooked view model to pick up.
            /// </summary>
            public void SetOwnSearchText(string text)
            {
                SearchText = text;
                SearchTextChanged?.Invoke(this, EventArgs.Empty);
            }

            public void ResetAllFilters()
            {
                ResetCount++;
            }

            public void SearchItems(bool backgroundsearch, clsSearchHelper searchhelper)
            {
                lock (this)
                {
                    (backgroundsearch ? BackgroundSearches : ForegroundSearches).Add(SearchText);
                }
                // The hook is called outside the lock, so a hook that blocks, as in the
                // cancellation test, does not stop other calls from recording their text.
                OnSearch?.Invoke(searchhelper);
            }

            public void SetSearchHelper(clsSearchHelper searchhelper)
            {
            }
        }

        /// <summary>
        /// Pumps this thread's dispatcher for the given time so that queued work such as timers can
        /// run. The timer ends the nested frame by stopping itself and clearing Continue.
        /// </summary>
        private static void RunDispatcher(int milliseconds)
        {
            DispatcherFrame frame = new DispatcherFrame();
            DispatcherTimer timer = new DispatcherTimer { Interval = TimeSpan.FromMilliseconds(milliseconds) };
            timer.Tick += (s, e) => { timer.Stop(); frame.Continue = false; };
            timer.Start();
            Dispatcher.PushFrame(frame);
        }

        [Fact]
        public void TypingGivesOneDebouncedBackgroundSearchAndResetAllSearchesInForeground()
        {
            clsSearchView view = new clsSearchView();
            clsVMSearch vm = new clsVMSearch();
            try
            {
                vm.SetSearchInterface(view);
                // Three changes in quick succession should collapse into one background search
                // that uses the final text once the delay has passed.
                vm.SearchText = "a";
                vm.SearchText = "ab";
                vm.SearchText = "abc";
                RunDispatcher(1200);

                lock (view)
                {
                    Assert.Equal(new[] { "abc" }, view.BackgroundSearches);
                    Assert.Empty(view.ForegroundSearches);
                }

                // Execute clears the text, calls ResetAllFilters once and runs one foreground
                // search with the emptied text. All of this completes before Execute returns,
                // since the assertions follow without pumping.
                vm.CommandResetAllFilters.Execute(null);

                Assert.Equal("", vm.SearchText);
                Assert.Equal(1, view.ResetCount);
                Assert.Equal(new[] { "" }, view.ForegroundSearches);
            }
            finally
            {
                vm.Dispose();
            }
        }

        [Fact]
        public void ViewsOwnSearchTextReachesTheBoxAndSearchesUntilUnhooked()
        {
            clsSearchView view = new clsSearchView();
            clsVMSearch vm = new clsVMSearch();
            List<string> changed = new List<string>();
            vm.PropertyChanged += (s, e) => changed.Add(e.PropertyName);
            try
            {
                vm.SetSearchInterface(view);
                view.SetOwnSearchText("pump");

                Assert.Equal("pump", vm.SearchText);
                Assert.Contains("SearchText", changed);
                RunDispatcher(1200);
                lock (view)
                {
                    Assert.Equal(new[] { "pump" }, view.BackgroundSearches);
                }

                // Passing null unhooks the view, so text the view sets afterwards no longer
                // reaches the view model.
                vm.SetSearchInterface(null);
                view.SetOwnSearchText("valve");

                Assert.Equal("pump", vm.SearchText);
            }
            finally
            {
                vm.Dispose();
            }
        }

        [Fact]
        public void BackgroundSearchRunsOnAfterASearchThrowsAndDoesNotHoldTheProcess()
        {
            clsSearchView view = new clsSearchView();
            clsVMSearch vm = new clsVMSearch();
            bool threadisbackground = false;
            // The first background search throws and the second must still run. The flag records
            // whether the search thread is a background thread, which does not keep the process
            // alive at exit.
            view.OnSearch = h =>
            {
                threadisbackground = Thread.CurrentThread.IsBackground;
                if (view.BackgroundSearches.Count == 1)
                {
                    throw new InvalidOperationException("search failed");
                }
            };
            try
            {
                vm.SetSearchInterface(view);
                vm.SearchText = "a";
                RunDispatcher(1200);
                vm.SearchText = "b";
                RunDispatcher(1200);

                lock (view)
                {
                    Assert.Equal(new[] { "a", "b" }, view.BackgroundSearches);
                }
                Assert.True(threadisbackground);
            }
            finally
            {
                vm.Dispose();
            }
        }

        [Fact]
        public void ForegroundSearchCancelsTheRunningBackgroundSearch()
        {
            clsSearchView view = new clsSearchView();
            clsVMSearch vm = new clsVMSearch();
            ManualResetEvent backgroundstarted = new ManualResetEvent(false);
            ManualResetEvent foregrounddone = new ManualResetEvent(false);
            ManualResetEvent backgrounddone = new ManualResetEvent(false);
            bool cancelledbeforeforeground = true;
            bool cancelledafterforeground = false;
            clsSearchHelper helper = null;
            // On the background search thread, picked out by its name, the hook reads the cancel
            // flag, signals that it has started, and blocks until the foreground search is done.
            // It then reads the flag again.
            view.OnSearch = h =>
            {
                helper = h;
                if (Thread.CurrentThread.Name == "QuaneVel Background Search")
                {
                    cancelledbeforeforeground = h.BackgroundSearchCancled;
                    backgroundstarted.Set();
                    foregrounddone.WaitOne(5000);
                    cancelledafterforeground = h.BackgroundSearchCancled;
                    backgrounddone.Set();
                }
            };
            try
            {
                vm.SetSearchInterface(view);
                vm.SearchText = "x";
                // A shorter pump is enough here because the event wait below covers the time the
                // search needs to start.
                RunDispatcher(500);
                Assert.True(backgroundstarted.WaitOne(5000));

                // The helper captured by the blocked background call starts a foreground search
                // from the test thread, which must set BackgroundSearchCancled on that same
                // helper.
                helper.SearchItems();
                foregrounddone.Set();
                Assert.True(backgrounddone.WaitOne(5000));

                Assert.False(cancelledbeforeforeground);
                Assert.True(cancelledafterforeground);
            }
            finally
            {
                // Setting the event again releases a background hook that is still waiting before
                // Dispose, even when an assertion failed.
                foregrounddone.Set();
                vm.Dispose();
            }
        }
    }
}
