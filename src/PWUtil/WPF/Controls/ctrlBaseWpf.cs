using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows;
using System.Windows.Controls;

using PWUtil.WPF.Classes.Helper;
using PWUtil.WPF.Classes.ViewModel;

namespace PWUtil.WPF.Controls
{
    /// <summary>
    /// Base controld for all QuaneVel-controls
    /// supports language management
    /// </summary>
    public class ctrlBaseWpf : UserControl, IDisposable
    {
        //--- MEMBERS ---

        // Private
        private int m_Disposed = 0;
        /// <summary>
        /// Kept so that exactly the same delegate instance can be removed later.
        /// </summary>
        private RoutedEventHandler m_CallbackLoaded;
        private List<clsLanguageDesc> m_LanguageControlList = new List<clsLanguageDesc>();
        private string m_LanguageSectionName = "";


        //--- CONSTRUCTORS ---
        public ctrlBaseWpf()
        {
            // The runtime type name is the default language section, so each derived control reads
            // its own section.
            m_LanguageSectionName = this.GetType().Name;

            m_CallbackLoaded = new RoutedEventHandler(ctrlBaseWpf_Loaded);
            Loaded += m_CallbackLoaded;
        }

        /// <summary>
        /// Runs Dispose(false) unless Dispose has suppressed finalization. It does not check
        /// m_Disposed.
        /// </summary>
        ~ctrlBaseWpf()
        {
            Dispose(false);
        }

        //--- INTERFACE: IDisposable ---
        public void Dispose()
        {
            // The exchange makes Dispose(true) run at most once, even for concurrent calls. Later
            // calls do nothing.
            if (Interlocked.Exchange(ref m_Disposed, 1) == 0)
            {
                // Finalization is suppressed only when the override returns true. A false result
                // leaves the finalizer active, so Dispose(false) also runs later.
                if (Dispose(true))
                {
                    GC.SuppressFinalize(this);
                }
            }
        }


        //--- MIXED-MEMBERS ---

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
       /// <param name="ctrl">The content-control</param>
        protected void AddTranslateControl(ContentControl ctrl)
        {
            m_LanguageControlList.Add(new clsLanguageDescContentControl(ctrl));
        }

        /// <summary>
        /// Adding a control to the language-manager
        /// </summary>
        /// <param name="ctrl">The control-search</param>
        protected void AddTranslateControl(ctrlSearch ctrl)
        {
            m_LanguageControlList.Add(new clsLanguageDescCtrlSearch(ctrl));
        }

        /// <summary>
        /// Adding a control to the language-manager
        /// </summary>
        /// <param name="ctrl">The text-block-box</param>
        protected void AddTranslateControl(TextBlock ctrl)
        {
            m_LanguageControlList.Add(new clsLanguageDescTextBlock(ctrl));
        }

        /// <summary>
        /// Adding a control to the language-manager
        /// </summary>
        /// <param name="ctrl">The datagrid</param>
        protected void AddTranslateControl(DataGrid ctrl)
        {
            m_LanguageControlList.Add(new clsLanguageDescDataGrid(ctrl));
        }

        /// <summary>
        /// Change the language
        /// </summary>
        /// <param name="language">New language.</param>
        public virtual void SetLanguage(PWUtil.Language.Classes.Language language)
        {
            // translate the controls
            foreach (clsLanguageDesc desc in this.m_LanguageControlList)
            {
                // Only controls registered before this call are translated.
                desc.SetText(this.m_LanguageSectionName, language);
            }

            // A view model is translated only if it is already the DataContext at the time of the
            // call.
            if (this.DataContext is clsVMBase)
            {
                ((clsVMBase)this.DataContext).SetLanguage(language);
            }
        }

        // Protected

        /// <summary>
        /// Internal "dispose"
        /// </summary>
        /// <param name="disposing">Destroing completely</param>
        protected virtual bool Dispose(bool disposing)
        {
            // True means cleanup is complete and the finalizer is not needed. Overrides that
            // return false will also receive Dispose(false) from the finalizer.
            return true;
        }

        /// <summary>
        /// The OnLoaded Event from the control
        /// </summary>
        protected virtual void OnLoaded()
        {
        }

        //--- EVENT HANDLERS ---

        private void ctrlBaseWpf_Loaded(object sender, RoutedEventArgs e)
        {
            // Loaded fires again whenever the control is re-attached to a tree. Removing the
            // handler makes OnLoaded a one-time hook.
            Loaded -= m_CallbackLoaded;  // Dont want to get used more than once
            OnLoaded();                  // Call the overloadable function
        }
    }
}
