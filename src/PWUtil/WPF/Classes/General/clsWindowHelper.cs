/*
 * Changes native styles of WPF windows through user32 and saves or restores window placement in
 * the current user's registry area. Each style change reads the style with GetWindowLong, sets or
 * clears one bit and writes it back; this needs the native handle, which WindowInteropHelper
 * reports as zero before the window has been created. Placement is stored in the "Windows" section
 * under a name that falls back to the window's Name and then its type name. It is stored either as
 * "WIDTHxHEIGHT+LEFT+TOP" or as "MAXIMIZEDx".
 */
using PWID.Interfaces;
using PWUtil5;
using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Interop;

namespace PWUtil.WPF.Classes.General
{
    public static class clsWindowHelper
    {
        #region WINDOWS API
        private const int GWL_STYLE = -16;
        private const int GWL_EXSTYLE = -20;
        private const int WS_EX_DLGMODALFRAME = 0x0001;
        private const int SWP_NOSIZE = 0x0001;
        private const int SWP_NOMOVE = 0x0002;
        private const int SWP_NOZORDER = 0x0004;
        private const int SWP_FRAMECHANGED = 0x0020;
        private const uint WM_SETICON = 0x0080;
        private const int WS_MAXIMIZEBOX = 0x00010000;
        private const int WS_MINIMIZEBOX = 0x00020000;
        private const int WS_SYSMENU = 0x00080000;

        [DllImport("user32.dll")]
        private static extern int GetWindowLong(IntPtr hwnd, int index);

        [DllImport("user32.dll")]
        private static extern int SetWindowLong(IntPtr hwnd, int index, int newStyle);

        [DllImport("user32.dll")]
        static extern bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter,
          int X, int Y, int cx, int cy, uint uFlags);

        [DllImport("user32.dll")]
        private static extern IntPtr SendMessage(IntPtr hWnd, uint Msg,
            IntPtr wParam, IntPtr lParam);
        #endregion

        public static void RemoveIcon(Window window)
        {
            // Get this window's handle
            IntPtr hwnd = new WindowInteropHelper(window).Handle;
            // Change the extended window style to not show a window icon
            int extendedStyle = GetWindowLong(hwnd, GWL_EXSTYLE);
            // The OR keeps every other extended style bit as it was.
            SetWindowLong(hwnd, GWL_EXSTYLE, extendedStyle | WS_EX_DLGMODALFRAME);
            // Update the window's non-client area to reflect the changes
            SetWindowPos(hwnd, IntPtr.Zero, 0, 0, 0, 0, SWP_NOMOVE | SWP_NOSIZE | SWP_NOZORDER | SWP_FRAMECHANGED);
        }

        public static void RemoveMaximizeButton(Window window)
        {
            // Get this window's handle
            IntPtr hwnd = new WindowInteropHelper(window).Handle;
            // Change the window style to not show a maximize button
            int extendedStyle = GetWindowLong(hwnd, GWL_STYLE);
            // The mask clears only WS_MAXIMIZEBOX and leaves every other style bit as read.
            SetWindowLong(hwnd, GWL_STYLE, extendedStyle & ~WS_MAXIMIZEBOX);
        }

        public static void RemoveMinimizeButton(Window window)
        {
            // Get this window's handle
            IntPtr hwnd = new WindowInteropHelper(window).Handle;
            // Change the window style to not show a minimize button
            int extendedStyle = GetWindowLong(hwnd, GWL_STYLE);
            SetWindowLong(hwnd, GWL_STYLE, extendedStyle & ~WS_MINIMIZEBOX);
        }

        public static void RemoveCloseButton(Window window)
        {
            IntPtr hwnd = new WindowInteropHelper(window).Handle;
            // Without WS_SYSMENU the title bar loses the whole system menu, which takes the close
            // button along with the icon menu and the minimize and maximize buttons.
            SetWindowLong(hwnd, GWL_STYLE, GetWindowLong(hwnd, GWL_STYLE) & ~WS_SYSMENU);
        }

        /// <summary>
        /// Returns true only when a stored placement was applied, either maximized or a normal
        /// window with a positive width and height. Otherwise it returns false and leaves the
        /// window untouched. defsetting is passed to the registry lookup as the fallback value.
        /// </summary>
        public static bool RestorePosition(IQuaneVelUIKernel uikernel, Window wnd, bool restoresize = true, bool restoreposition = true, string name = "", string defsetting = "")
        {
            bool ret = false;

            string wp = "";
            int width = 0;
            int height = 0;
            int left = 0;
            int top = 0;

            // This name fallback matches the one in SavePosition, so both methods read and write
            // the same entry.
            if (string.IsNullOrEmpty(name))
            {
                name = wnd.Name;
                if (string.IsNullOrEmpty(name))
                {
                    name = wnd.GetType().Name;
                }
            }

            wp = clsRegistry.GetSettingExt(uikernel.SystemInformation.CurrentUserRegistryPath, "Windows", name, defsetting);
            if (!string.IsNullOrEmpty(wp))
            {
                // Example: "800x600+100+50" splits into "800x600", "100" and "50". "MAXIMIZEDx"
                // gives one part, which splits on 'x' into "MAXIMIZED" and "", meeting the
                // two-part check; that is why SavePosition appends the x.
                string[] vs = wp.Split('+');
                if (restoresize && vs.Length >= 1)
                {
                    string[] size = vs[0].Split('x');
                    if (size.Length >= 2)
                    {
                        // Setting ret makes the position and size steps below skip.
                        if (size[0] == "MAXIMIZED")
                        {
                            wnd.WindowState = WindowState.Maximized;
                            ret = true;
                        }
                        else
                        {
                            // A number that fails to parse stays 0, which makes the size unusable,
                            // so the method then returns false.
                            try
                            {
                                width = Convert.ToInt32(size[0]);
                            }
                            catch { }
                            try
                            {
                                height = Convert.ToInt32(size[1]);
                            }
                            catch { }

                        }
                    }
                }

                // All three parts are needed here. If restoresize is false, width and height stay
                // 0, so the clamp below and the final apply step are both skipped.
                if (!ret && restoreposition && vs.Length >= 3)
                {
                    try
                    {
                        left = Convert.ToInt32(vs[1]);
                    }
                    catch { }
                    try
                    {
                        top = Convert.ToInt32(vs[2]);
                    }
                    catch { }
                    // Clamps the window into the virtual screen, the bounding rectangle of all
                    // monitors. Example: with X 0 and width 1920, a left of 1500 plus a width of
                    // 800 reaches 2300, so left becomes 1120.
                    if (width > 0 && height > 0)
                    {
                        if (width > SystemInformation.VirtualScreen.Width)
                        {
                            width = SystemInformation.VirtualScreen.Width;
                        }
                        if (height > SystemInformation.VirtualScreen.Height)
                        {
                            height = SystemInformation.VirtualScreen.Height;
                        }
                        if (left + width > SystemInformation.VirtualScreen.Width + SystemInformation.VirtualScreen.X)
                        {
                            left = SystemInformation.VirtualScreen.Width + SystemInformation.VirtualScreen.X - width;
                        }
                        else if (left < SystemInformation.VirtualScreen.X)
                        {
                            left = SystemInformation.VirtualScreen.X;
                        }

                        // The same clamp is applied vertically, against Y and the height of the
                        // virtual screen.
                        if (top + height > SystemInformation.VirtualScreen.Height + SystemInformation.VirtualScreen.Y)
                        {
                            top = SystemInformation.VirtualScreen.Height + SystemInformation.VirtualScreen.Y - height;
                        }
                        else if (top < SystemInformation.VirtualScreen.Y)
                        {
                            top = SystemInformation.VirtualScreen.Y;
                        }

                    }

                }

                // Left and Top are written only if restoreposition is set; otherwise the 0
                // defaults of left and top are never used.
                if (!ret && width > 0 && height > 0)
                {
                    wnd.WindowState = WindowState.Normal;
                    if (restoreposition)
                    {
                        wnd.Left = left;
                        wnd.Top = top;
                    }
                    if (restoresize)
                    {
                        wnd.Width = width;
                        wnd.Height = height;
                    }
                    ret = true;
                }

            }

            return ret;
        }

        public static void SavePosition(IQuaneVelUIKernel uikernel, Window wnd, string name = "")
        {
            string reg = "";
            // A minimized window matches neither case and saves an empty string; RestorePosition
            // applies nothing for an empty entry.
            WindowState state = wnd.WindowState;

            switch (state)
            {
                case WindowState.Maximized:
                    reg = "MAXIMIZEDx";
                    break;
                case WindowState.Normal:
                    // The format "0" rounds each value to a whole number, for example
                    // "800x600+100+50"; negative positions keep their sign and parse back
                    // correctly.
                    reg = wnd.Width.ToString("0") + "x" + wnd.Height.ToString("0")
                        + "+" + wnd.Left.ToString("0") + "+" + wnd.Top.ToString("0");
                    break;
            }

            if (string.IsNullOrEmpty(name))
            {
                name = wnd.Name;
                if (string.IsNullOrEmpty(name))
                {
                    name = wnd.GetType().Name;
                }
            }

            clsRegistry.SaveSettingExt(uikernel.SystemInformation.CurrentUserRegistryPath, "Windows", name, reg);
        }
    }

}
