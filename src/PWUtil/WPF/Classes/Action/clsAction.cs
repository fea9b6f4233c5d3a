using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using PWUtil.Language.Classes;
using PWUtil.WPF.Classes.General;
using PWUtil.WPF.Classes.ViewModel;
namespace PWUtil.WPF.Classes.Action
{
    /// <summary>
    /// Wraps a caption, image, enabled and checked state and a handler behind an ICommand, so the
    /// same action can drive a menu item or toolbar button.
    /// </summary>
    public class clsAction : clsVMBase
    {
        bool m_CancelFlag;
        string m_Caption = "";
        bool m_CheckedFlag;
        clsCommand m_Command;
        Action<clsAction> m_Action;
        Action<clsAction, object> m_ActionParameter;
        bool m_EnabledFlag = true;
        Viewbox m_ImageViewbox;
        string m_ImageName = "";
        string m_Name = "";
        bool m_DefaultFlag = true;
        string m_Tooltip = "";
        Window m_Parent;
        bool m_SupportsTranslation = true;
        public clsAction(string caption, bool enableflag, Action<clsAction> action = null)
        {
            // Ampersands are stripped, so "&Open" becomes "Open" and the caption carries no
            // access-key marker.
            m_Caption = caption.Replace("&", "");

            // Kept as the fallback passed to the language lookup in SetLanguage.
            DefaultCaption = m_Caption;

            m_Tooltip = m_Caption;
            m_Action = action;
            m_EnabledFlag = enableflag;

            m_Command = new clsCommand(Command_Action);
        }
        /// <summary>
        /// Leaves EnabledFlag at its field default of true.
        /// </summary>
        public clsAction(string caption, Action<clsAction> action = null)
        {
            m_Caption = caption.Replace("&", "");

            DefaultCaption = m_Caption;

            m_Tooltip = m_Caption;
            m_Action = action;

            m_Command = new clsCommand(Command_Action);
        }
        /// <summary>
        /// No handler is given, so executing this action only shows the not-implemented notice.
        /// </summary>
        public clsAction(string name, string caption, string imagename)
        {
            m_Name = name;
            m_Caption = caption.Replace("&", "");

            DefaultCaption = m_Caption;

            m_ImageName = imagename;

            m_Command = new clsCommand(Command_Action);

            m_Tooltip = m_Caption;
        }
        public clsAction(string name, string caption, string imagename, Action<clsAction> action, bool enableflag = true)
        {
            m_Name = name;
            m_Caption = caption.Replace("&", "");

            DefaultCaption = m_Caption;

            m_ImageName = imagename;
            m_Action = action;

            m_Command = new clsCommand(Command_Action);

            m_Tooltip = m_Caption;
            m_EnabledFlag = enableflag;
        }
        public clsAction(string name, string caption, string imagename, Action<clsAction,object> action)
        {
            m_Name = name;
            m_Caption = caption.Replace("&", "");

            DefaultCaption = m_Caption;

            m_ImageName = imagename;
            m_ActionParameter = action;

            // Wired to the parameter handler, so the parameterless handler is never called for
            // actions built here.
            m_Command = new clsCommand(Command_ActionParameter);
            m_Tooltip = m_Caption;
        }
        /// <summary>
        /// Gets or sets an optional object. Can be used, to store a related object.
        /// </summary>
        public object Tag { get; set; }
        /// <summary>
        /// Returns whether the activity has been cancelled.
        /// </summary>
        public bool CancelFlag
        {
            get { return m_CancelFlag; }
            set { m_CancelFlag = value; }
        }
        /// <summary>
        /// Gets or sets the caption.
        /// </summary>
        public string Caption
        {
            get { return m_Caption; }
            set
            {
                m_Caption = value;
                OnPropertyChanged(nameof(Caption));
            }
        }
        /// <summary>
        /// Gets the default caption. (e.g. for C#, if no language is used)
        /// </summary>
        public string DefaultCaption { get; private set; }
        /// <summary>
        /// Gets or sets the tooltip.
        /// </summary>
        public string Tooltip
        {
            get { return m_Tooltip; }
            set
            {
                m_Tooltip = value;
                OnPropertyChanged(nameof(Tooltip));
            }
        }
        /// <summary>
        /// Gets or sets the initialize action. Kann be used to change variables before the action is executed.
        /// </summary>
        public Action<clsAction> ActionInitialize { get; set; }
        /// <summary>
        /// Gets or sets the action in case the action could not be executed.
        /// </summary>
        public Action<clsAction> ActionOnFail { get; set; }
        /// <summary>
        /// Gets or sets the action in case the action has been sucessfully executed.
        /// </summary>
        public Action<clsAction> ActionOnSuccess { get; set; }
        /// <summary>
        /// Gets the command.
        /// </summary>
        public ICommand Command
        {
            get { return m_Command; }
        }
        /// <summary>
        /// Returns if the action is a default action, e.g. it would make sense to display it in the menu.
        /// </summary>
        public bool DefaultFlag
        {
            get { return m_DefaultFlag; }
        }
        /// <summary>
        /// Gets or sets whether the action can be executed.
        /// </summary>
        public bool EnabledFlag
        {
            get { return m_EnabledFlag; }
            set
            {
                // Raises PropertyChanged only on a real change, so bound controls are not
                // refreshed needlessly.
                if (m_EnabledFlag != value)
                {
                    m_EnabledFlag = value;
                    OnPropertyChanged(nameof(EnabledFlag));
                }
            }
        }
        /// <summary>
        /// Gets or sets whether the function of the action is activated. Use this flag to display the state of the function.
        /// </summary>
        public bool CheckedFlag
        {
            get { return m_CheckedFlag; }
            set
            {
                if (m_CheckedFlag != value)
                {
                    m_CheckedFlag = value;
                    OnPropertyChanged("CheckedFlag");
                }
            }
        }
        /// <summary>
        /// Sets or gets the image name.
        /// </summary>
        public string ImageName
        {
            get { return m_ImageName; }
            set
            {
                if (m_ImageName != value)
                {
                    m_ImageName = value;
                    // Drops any image set through SetImage so the getter reloads it from the new
                    // name.
                    m_ImageViewbox = null;
                    OnPropertyChanged(nameof(ImageName));
                    // Image depends on ImageName, so bindings to Image must be notified as well.
                    OnPropertyChanged(nameof(Image));
                }
            }
        }
        /// <summary>
        /// Gets the image.
        /// </summary>
        public Viewbox Image
        {
            get
            {
                // The loaded image is not stored back, so each read with only a name set calls
                // GetImage again and returns a fresh Viewbox.
                var img = m_ImageViewbox;
                if (img == null)
                {
                    if (!string.IsNullOrEmpty(m_ImageName))
                    {
                        img = clsWpfHelper.GetImage(m_ImageName);
                    }
                }
                return img;
            }
        }
        /// <summary>
        /// Gets the name.
        /// </summary>
        public string Name
        {
            get { return m_Name; }
        }
        /// <summary>
        /// Gets or sets whether the action supports translation. Standard is set to <c>true</c>.
        /// </summary>
        public bool SupportsTranslation
        {
            get { return m_SupportsTranslation; }
            set { m_SupportsTranslation = value; }
        }
        /// <summary>
        /// Gets or sets the parent.
        /// </summary>
        public Window Parent
        {
            get { return m_Parent; }
            set { m_Parent = value; }
        }
        /// <summary>
        /// Gets as menu item.
        /// </summary>
        public MenuItem GetMenuItem(bool useicon = true)
        {
            MenuItem mi = new MenuItem();
            mi.Header = m_Caption;
            mi.Command = m_Command;
            // The state is copied once; later changes to EnabledFlag, CheckedFlag or Caption do
            // not reach this menu item.
            mi.IsEnabled = m_EnabledFlag;
            mi.IsChecked = m_CheckedFlag;
            if (useicon)
            {
                // Image can be null when neither a name nor an explicit image is set, leaving the
                // item without an icon.
                mi.Icon = this.Image;
            }
            return mi;
        }
        /// <summary>
        /// Sets the image.
        /// </summary>
        public void SetImage(Image image)
        {
            if (image != null)
            {
                m_ImageViewbox = new Viewbox();
                m_ImageViewbox.StretchDirection = StretchDirection.Both;
                m_ImageViewbox.Stretch = System.Windows.Media.Stretch.Uniform;

                // The Viewbox takes the image's own Width and Height, so an image without an
                // explicit size gives a NaN size and the Viewbox sizes to its layout.
                m_ImageViewbox.Width = image.Width;
                m_ImageViewbox.Height = image.Height;

                m_ImageViewbox.Child = image;
            }
            else
            {
                m_ImageViewbox = null;
            }

            // Clearing the name makes the explicit image take precedence; setting ImageName later
            // discards it again.
            m_ImageName = "";
            OnPropertyChanged(nameof(ImageName));
            OnPropertyChanged(nameof(Image));
        }
        /// <summary>
        /// Sets the language.
        /// </summary>
        public void SetLanguage(Language.Classes.Language language, string section)
        {
            if (m_SupportsTranslation)
            {
                // The entry key is the action name, with the untranslated caption as fallback;
                // actions built without a name look up an empty key.
                Caption = language.GetString(section, m_Name, DefaultCaption);
            }
        }
        /// <summary>
        /// ActionInitialize runs before the handler so it can adjust state the handler reads.
        /// </summary>
        private void Command_ActionParameter(object parameter)
        {
            if (ActionInitialize != null)
            {
                ActionInitialize(this);
            }
            if (m_ActionParameter != null)
            {
                m_ActionParameter(this, parameter);
            }
            else
            {
                // Shown when no handler was supplied, instead of silently doing nothing.
                MessageBox.Show("Function <" + m_Caption + "> not implemented yet.");
            }
        }
        private void Command_Action()
        {
            if (ActionInitialize != null)
            {
                ActionInitialize(this);
            }
            if (m_Action != null)
            {
                m_Action(this);
            }
            else
            {
                MessageBox.Show("Function <" + m_Caption + "> not implemented yet.");
            }
        }
    }
}
