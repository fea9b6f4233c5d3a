/*
 * Brings a WPF window to the front: shows it if hidden, restores it if minimized, then activates
 * and focuses it.
 */
using System.Windows;

namespace PWUtil.WPF.Classes.General
{
    public static class clsWPFWindowHelper
    {
        public static void BringWindowToFront(Window wnd)
        {
            if (!wnd.IsVisible)
            {
                wnd.Show();
            }

            if (wnd.WindowState == WindowState.Minimized)
            {
                wnd.WindowState = WindowState.Normal;
            }

            wnd.Activate();
            // Switching Topmost on and then off lifts the window above the others once without
            // keeping it permanently on top.
            wnd.Topmost = true;  // important
            wnd.Topmost = false; // important
            wnd.Focus();
        }
    }
}
