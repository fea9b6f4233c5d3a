/*
 * Modal window that shows a log entry's source and description, with a single OK button to close
 * it. Both FactoryShowDialog overloads follow the same sequence. They build the window, attach a
 * view model made from the source and description, and set the owner. They then translate the
 * window, restore its saved position through the UI kernel and show it modally. After it closes
 * they save its position and bring the owner back to the front. The view model becomes the
 * DataContext in OnSourceInitialized, so it must be attached before ShowDialog.
 */
using System;
using System.Windows;

using PWID.Interfaces;
using PWUtil.WPF.Classes.General;
using PWUtil.WPF.Classes.ViewModel;

namespace PWUtil.WPF.Windows
{
    public partial class wndLogDetails : wndBaseWpf
    {
        // --- Members ---

        // Private
        private clsVMLogDetails m_Viewmodel = null;


        // --- Constructors ---

        // Public
        public static void FactoryShowDialog(IQuaneVelUIKernel uikernel, 
                                             Window parent, clsLogListItem item)
        {
            wndLogDetails wnd = new wndLogDetails();
            // Only the entry's Source and Description are taken. The second overload receives
            // these two strings directly.
            wnd.m_Viewmodel = new clsVMLogDetails(item.Source, item.Description);
            wnd.Owner = parent;

            if (PWUtil.WPF.Statics.Language != null)
            {
                wnd.SetLanguage(PWUtil.WPF.Statics.Language);
            }

            // The position is restored before the window is shown and saved after the modal call
            // returns. Both calls use the same empty name argument, so they refer to the same
            // stored position.
            clsWindowHelper.RestorePosition(uikernel, wnd, true, true, "", "");
            wnd.ShowDialog();
            clsWindowHelper.SavePosition(uikernel, wnd, "");

            if (parent != null)
            {
                clsWPFWindowHelper.BringWindowToFront(parent);
            }
        }

        public static void FactoryShowDialog(IQuaneVelUIKernel uikernel, Window parent,
                                             string source, string description)
        {
            wndLogDetails wnd = new wndLogDetails();
            wnd.m_Viewmodel = new clsVMLogDetails(source, description);
            wnd.Owner = parent;

            if (PWUtil.WPF.Statics.Language != null)
            {
                wnd.SetLanguage(PWUtil.WPF.Statics.Language);
            }

            clsWindowHelper.RestorePosition(uikernel, wnd, true, true, "", "");
            wnd.ShowDialog();
            clsWindowHelper.SavePosition(uikernel, wnd, "");

            if (parent != null)
            {
                clsWPFWindowHelper.BringWindowToFront(parent);
            }    
        }

        public wndLogDetails()
        {
            InitializeComponent();

            // translate the contols
            AddTranslateControl(this);
            AddTranslateControl(this.btOK);
        }


        // --- Overrides ---

        protected override void OnSourceInitialized(EventArgs e)
        {
            this.DataContext = this.m_Viewmodel;

            PWUtil.WPF.Classes.General.clsWindowHelper.RemoveIcon(this);
            PWUtil.WPF.Classes.General.clsWindowHelper.RemoveMinimizeButton(this);
        }

        public override void SetLanguage(PWUtil.Language.Classes.Language language)
        {
            // As in the search dialog, the argument is ignored and Statics.Language is applied.
            base.SetLanguage(Statics.Language);
        }


        // --- Event-Handler ---

        private void btOK_Click(object sender, RoutedEventArgs e)
        {
            // No DialogResult is set because the factory methods ignore the result of ShowDialog.
            this.Close();
        }
    }
}
