using System;

namespace PWUtil5
{
    public static class GlobalConsts
    {
        /// <summary>
        /// The folder of the running application, where its language files lie.
        /// </summary>
        public static string GetApplicationPath()
        {
            return AppDomain.CurrentDomain.BaseDirectory;
        }
    }
}
