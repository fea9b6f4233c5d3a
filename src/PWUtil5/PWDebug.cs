using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace PWUtil5
{
    /// <summary>
    /// Debug trace of method entry, exit and caught exceptions, written to System.Diagnostics.Trace.
    /// </summary>
    public static class PWDebug
    {
        public static void TraceIn([CallerMemberName] string caller = "")
        {
            Trace.WriteLine("> " + caller);
        }

        public static void TraceOut([CallerMemberName] string caller = "")
        {
            Trace.WriteLine("< " + caller);
        }

        public static void ShowException(Exception exception, [CallerMemberName] string caller = "")
        {
            Trace.WriteLine("! " + caller + ": " + exception);
        }
    }
}
