using System;
using System.Windows.Input;

namespace Models.Commands
{
    /// <summary>
    /// Command that runs a delegate; bound to buttons by the models and the front end.
    /// </summary>
    [Serializable]
    public class DelegateCommand : ICommand
    {
        private readonly Action<object> m_execute;

        [field: NonSerialized]
        public event EventHandler CanExecuteChanged;

        public DelegateCommand(Action<object> execute)
        {
            m_execute = execute;
        }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            if (m_execute != null)
            {
                m_execute(parameter);
            }
        }
    }
}
