/*
 * Exercises two parts of PWUtil5. The first is the clsRegistry helpers, run against a test key
 * under the current user that is removed afterwards. The second is the pairing of StartAction and
 * EndActionBool in AsyncResultFactory. The async test runs once without an invoker and once
 * through an ISynchronizeInvoke whose BeginInvoke starts a new thread. In each run an action
 * completes its AsyncResult with a value or an exception, and EndActionBool must return the value
 * or rethrow the exception. A completion that carries no result must read as true.
 */
using System;
using System.ComponentModel;
using System.Threading;

using Microsoft.Win32;
using PWUtil5;
using Xunit;

namespace PWUtil.WPF.Tests
{
    public class PWUtil5Tests
    {
        /// <summary>
        /// The finally block deletes this whole subtree under the current user; passing false there
        /// means no error is raised if it was never created.
        /// </summary>
        private const string TestRegistryPath = @"Software\PWUtil.WPF.Tests";

        [Fact]
        public void RegistryStoreGivesSavedValuesBackAndDefaultsForAbsentOnes()
        {
            try
            {
                clsRegistry.SaveSettingExt(TestRegistryPath, "Windows", "wndLogDetails", "800x600+100+50");
                Assert.Equal("800x600+100+50", clsRegistry.GetSettingExt(TestRegistryPath, "Windows", "wndLogDetails", ""));
                // An unknown value in an existing section and an unknown section both fall back to
                // the supplied default.
                Assert.Equal("none", clsRegistry.GetSettingExt(TestRegistryPath, "Windows", "wndOther", "none"));
                Assert.Equal("none", clsRegistry.GetSettingExt(TestRegistryPath, "Absent", "wndLogDetails", "none"));

                clsRegistry.SetRegValue(Registry.CurrentUser, TestRegistryPath, "", "gridSort", "Source=ASC;");
                Assert.Equal("Source=ASC;", clsRegistry.GetRegValueString(Registry.CurrentUser, TestRegistryPath, "", "gridSort", ""));
                // A value that was never written returns the supplied default.
                Assert.Equal("", clsRegistry.GetRegValueString(Registry.CurrentUser, TestRegistryPath, "", "gridColumnWidth", ""));
            }
            finally
            {
                Registry.CurrentUser.DeleteSubKeyTree(TestRegistryPath, false);
            }
        }

        /// <summary>
        /// Stands for the host's GUI thread: runs each call on a thread of its own.
        /// </summary>
        private class clsThreadInvoker : ISynchronizeInvoke
        {
            /// <summary>
            /// Always reporting that marshalling is needed makes the invoker path run on every
            /// call.
            /// </summary>
            public bool InvokeRequired => true;

            public IAsyncResult BeginInvoke(Delegate method, object[] args)
            {
                // Runs the delegate on a fresh thread and hands back no IAsyncResult, so callers
                // wait on the action's own AsyncResult instead.
                new Thread(() => method.DynamicInvoke(args)).Start();
                return null;
            }

            public object EndInvoke(IAsyncResult result) => throw new NotSupportedException();
            public object Invoke(Delegate method, object[] args) => throw new NotSupportedException();
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void EndActionBoolGivesTheActionsResultOrRethrowsItsException(bool useinvoker)
        {
            ISynchronizeInvoke invoker = useinvoker ? new clsThreadInvoker() : null;
            int callingthread = Thread.CurrentThread.ManagedThreadId;
            int actionthread = 0;
            IAsyncResult calledback = null;
            ManualResetEvent callbackdone = new ManualResetEvent(false);
            // The int carried in the parameter picks the outcome: a negative value completes with
            // an exception, a positive one with true and zero with false. The thread id is kept to
            // check where the action ran.
            Action<object> action = state =>
            {
                // Completes as ctrlPWBaseWPFControl's actions do: the value, or the exception.
                ActionParameterResult1<int> p = (ActionParameterResult1<int>)state;
                actionthread = Thread.CurrentThread.ManagedThreadId;
                AsyncResult<bool> ar = (AsyncResult<bool>)p.AsyncResult;
                if (p.Result1 < 0)
                {
                    ar.SetAsCompleted(new InvalidOperationException("failed"), false);
                }
                else
                {
                    ar.SetAsCompleted(p.Result1 > 0, false);
                }
            };

            // The callback records the IAsyncResult it receives and signals the event. The test
            // waits on that event because, when an invoker is used, the callback runs on the
            // action's thread.
            IAsyncResult result = AsyncResultFactory.StartAction(new ActionParameterResult1<int>(new AsyncResult<bool>(r => { calledback = r; callbackdone.Set(); }, null), "", 1), action, invoker);
            Assert.True(AsyncResultFactory.EndActionBool(result));
            Assert.True(callbackdone.WaitOne(5000));
            Assert.Same(result, calledback);
            // Without an invoker the action runs on the calling thread; with the invoker it runs
            // on a new one.
            Assert.Equal(useinvoker, actionthread != callingthread);

            result = AsyncResultFactory.StartAction(new ActionParameterResult1<int>(new AsyncResult<bool>(null, null), "", 0), action, invoker);
            Assert.False(AsyncResultFactory.EndActionBool(result));

            result = AsyncResultFactory.StartAction(new ActionParameterResult1<int>(new AsyncResult<bool>(null, null), "", -1), action, invoker);
            Assert.Equal("failed", Assert.Throws<InvalidOperationException>(() => AsyncResultFactory.EndActionBool(result)).Message);

            // Show completes an AsyncResultNoResult, which ends as true.
            result = AsyncResultFactory.StartAction(new ActionParameter(new AsyncResultNoResult(null, null), ""), state => ((ActionParameter)state).AsyncResult.SetAsCompleted(null, false), invoker);
            Assert.True(AsyncResultFactory.EndActionBool(result));
        }
    }
}
