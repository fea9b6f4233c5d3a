/*
 * Modal dialog that lets the user edit a search text under a given caption. FactoryShowDialog
 * builds the window and its view model, translates it and shows it modally. Only when OK sets
 * DialogResult to true does it copy the edited text back through the ref parameter and return
 * true. The view model becomes the DataContext in OnSourceInitialized, so it must be attached
 * before ShowDialog.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;

using PWUtil.WPF.Classes.ViewModel;
using PWUtil.WPF.Classes.General;

namespace PWUtil.WPF.Windows
{
    public partial class wndGetSearchText : wndBaseWpf
    {
        //--- Members ---

        private clsVMGetSearchText m_Viewmodel = null;

        // --- Methods ---

        public static bool FactoryShowDialog(Window parent, string searchcaption, 
                                             ref string searchtext)
        {
            bool res = false;

            wndGetSearchText wnd = new wndGetSearchText();
            wnd.m_Viewmodel = new clsVMGetSearchText(searchcaption, searchtext);
            wnd.Owner = parent;

            wnd.SetLanguage(PWUtil.WPF.Statics.Language);
            if (wnd.ShowDialog() == true)
            {
                // On Cancel or a plain close, searchtext keeps the value the caller passed in.
                searchtext = wnd.m_Viewmodel.SearchText;
                res = true;
            }

            if (parent != null)
            {
                // Brings the owner back to the front once the dialog has closed.
                clsWPFWindowHelper.BringWindowToFront(parent);
            }
            
            return (res);
        }


        //--- Constructors ---

        public wndGetSearchText()
        {
            InitializeComponent();      

            // translate the contols
            AddTranslateControl(this);
            AddTranslateControl(this.btOK);
            AddTranslateControl(this.btCancel);

            this.Loaded += Window_Loaded;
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
            // The language argument is ignored; the shared Statics.Language is always applied
            // instead.
            base.SetLanguage(Statics.Language);
        }

        // --- Event-Handler ---

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            this.Loaded -= Window_Loaded;
            // Puts keyboard focus on the first focusable element. The handler unhooks itself, so
            // this happens only on the first load.
            this.MoveFocus(new TraversalRequest(FocusNavigationDirection.First));
        }

        private void btOK_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
            this.Close();
        }

        private void btCancel_Click(object sender, RoutedEventArgs e)
        {
            // Closing without setting DialogResult makes ShowDialog return false, so the caller's
            // text stays unchanged.
            this.Close();
        }
    }
}
