/*
 * Wraps one delegate as a WPF ICommand; the delegate may or may not take the command parameter.
 * The command can execute whenever a non-null delegate was passed in.
 */
using System;
using System.Windows.Input;

namespace PWUtil.WPF.Classes.General
{
    public class clsCommand : ICommand
    {
        public clsCommand(System.Action action)
        {
            m_Action = action;
        }
        public clsCommand(Action<object> action)
        {
            m_ActionParameter = action;
        }

        private System.Action m_Action;
        private Action<object> m_ActionParameter;

        public bool CanExecute(object parameter)
        {
            return m_Action != null || m_ActionParameter != null;
        }

        public event EventHandler CanExecuteChanged;
        public void Execute(object parameter)
        {
            // Each constructor sets only one of the two fields, so the parameterless form ignores
            // the command parameter.
            if (m_Action != null)
            {
                m_Action();
            }
            else
            {
                m_ActionParameter(parameter);
            }

        }
    }

}
