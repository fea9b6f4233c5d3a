/*
 * Lets a WPF window serve as the owner of a Windows Forms dialog by exposing its native handle
 * through IWin32Window. The handle can come from a raw IntPtr, from a Window, or from any element,
 * in which case the visual tree is walked upward to the nearest Window.
 */
using PWID.Interfaces;
using System;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;

namespace PWUtil.WPF.Classes.General
{
    public class clsFormsParentWrapper : System.Windows.Forms.IWin32Window
    {
        private IntPtr m_Hwnd;

        /// <summary>
        /// Returns startObject itself if it already has the given type, otherwise its nearest
        /// visual ancestor of that type, or null once the root is passed without a match.
        /// </summary>
        private static DependencyObject GetParentDependencyObjectFromVisualTree(DependencyObject startObject, Type type)
        {
            DependencyObject parent = startObject;

            while (parent != null)
            {
                if (type.IsInstanceOfType(parent))
                    break;
                else
                    parent = VisualTreeHelper.GetParent(parent);
            }

            return parent;
        }

        public static Window GetParentWindow(DependencyObject startObject)
        {
            return GetParentDependencyObjectFromVisualTree(startObject, typeof(Window)) as Window;
        }


        public clsFormsParentWrapper(IntPtr handle)
        {
            m_Hwnd = handle;
        }

        public clsFormsParentWrapper(Window window)
        {
            // WindowInteropHelper reports IntPtr.Zero while the window's native handle has not
            // been created yet.
            m_Hwnd = new WindowInteropHelper(window).Handle;
        }

        public clsFormsParentWrapper(DependencyObject depobj)
        {
            Window w = GetParentWindow(depobj);
            // If no ancestor Window exists, the handle keeps its default of IntPtr.Zero.
            if (w != null)
            {
                m_Hwnd = new WindowInteropHelper(w).Handle;
            }
        }

        public IntPtr Handle => m_Hwnd;

    }
}
