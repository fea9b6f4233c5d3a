using System.ComponentModel;

namespace PWUtil5
{
    public static class SharedVariables
    {
        /// <summary>
        /// Set by the host program: runs work on the GUI thread. While null, work runs on the
        /// calling thread.
        /// </summary>
        public static ISynchronizeInvoke PWGuiThreadInvoker { get; set; }
    }
}
