using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

using PWUtil.Language.Classes;
using PWUtil.WPF.Classes.Helper;
using PWUtil.WPF.Classes.ViewModel;
using PWUtil.WPF.Controls;

namespace PWUtil.WPF.Windows
{
    /// <summary>
    /// Base-Window for all QuaneVel-Windows.
    /// Supports language-management
    /// </summary>
    public class wndBaseWpf : Window
    {
        // --- Members ---

        // Fields
        private List<clsLanguageDesc> m_LanguageControlList = new List<clsLanguageDesc>();
        /// <summary>
        /// Section in the language file used for every registered control. It must match the
        /// section names written there.
        /// </summary>
        private string m_LanguageSectionName = "";


        // --- Constructors ---

        // public

        public wndBaseWpf()
        {
            // Runtime type name, so each derived window reads its own section by default.
            this.m_LanguageSectionName = this.GetType().Name;
        }


        // --- Mixed-Members ---

        // Public

        /// <summary>
        /// The language-section.
        /// Per default it gets the class-name.
        /// </summary>
        public string LanguageSectionName
        {
            get { return m_LanguageSectionName; }
            protected set { m_LanguageSectionName = value; }
        }

        /// <summary>
        /// Adding a control to the language-manager
        /// </summary>
        /// <param name="wnd">The QuaneVel-Window</param>
        protected void AddTranslateControl(Window wnd)
        {
            // Controls are translated in the order they are registered.
            this.m_LanguageControlList.Add(new clsLanguageDescWindow(wnd));
        }

        /// <summary>
        /// Adding a control to the language-manager
        /// </summary>
        /// <param name="ctrl">The control-search</param>
        protected void AddTranslateControl(ctrlSearch ctrl)
        {
            this.m_LanguageControlList.Add(new clsLanguageDescCtrlSearch(ctrl));
        }

        /// <summary>
        /// Adding a control to the language-manager
        /// </summary>
        /// <param name="ctrl">The content-control</param>
        protected void AddTranslateControl(ContentControl ctrl)
        {
            this.m_LanguageControlList.Add(new clsLanguageDescContentControl(ctrl));
        }

        /// <summary>
        /// Adding a control to the language-manager
        /// </summary>
        /// <param name="ctrl">The text-block-box</param>
        protected void AddTranslateControl(TextBlock ctrl)
        {
            this.m_LanguageControlList.Add(new clsLanguageDescTextBlock(ctrl));
        }

        /// <summary>
        /// Adding a control to the language-manager
        /// </summary>
        /// <param name="ctrl">The datagrid</param>
        protected void AddTranslateControl(DataGrid ctrl)
        {
            this.m_LanguageControlList.Add(new clsLanguageDescDataGrid(ctrl));
        }

        /// <summary>
        /// Change the language
        /// </summary>
        /// <param name="language">New language.</param>
        public virtual void SetLanguage(PWUtil.Language.Classes.Language language)
        {
            // Only controls registered before this call are translated. A control added later
            // keeps its text until the next call.
            foreach (clsLanguageDesc desc in this.m_LanguageControlList)
            {
                desc.SetText(this.m_LanguageSectionName, language);
            }

            // A view model is translated only if it is already the DataContext. The derived
            // dialogs assign DataContext in OnSourceInitialized, which runs after their factory
            // has called this.
            if (this.DataContext is clsVMBase)
            {
                ((clsVMBase)this.DataContext).SetLanguage(language);
            }
        }
    }
}
