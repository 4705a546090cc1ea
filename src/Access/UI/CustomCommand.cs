/*
 * Wraps an async delegate as an ICommand whose Execute runs it through
 * AccessUtilities.TaskRunner.RunAndHandleError. When the parameter is a VisualElement, that
 * element's Id stays in a static list while the delegate runs, and repeat executions for the same
 * element are dropped until it finishes. Other parameters run with no such guard.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace com.cyrodor.Access.UI
{
    public class CustomCommand : System.Windows.Input.ICommand
    {
        private Func<object, Task> taskForExecute;


        public CustomCommand(Func<object, Task> task)
        {
            taskForExecute = task;
        }

        public event EventHandler CanExecuteChanged;

        #region ICommand implementations

        /// <summary>
        /// True only when the constructor received a delegate.
        /// </summary>
        public bool CanExecute(object parameter)
        {
            return taskForExecute != null;
        }

        /// <summary>
        /// Static, so it is shared by every CustomCommand: a running command for an element blocks
        /// all commands passed that same element.
        /// </summary>
        private static readonly IList<Guid> ELelemtLockingList = new List<Guid>();

        private bool IsInLockingList(object sender)
        {
            if (sender is VisualElement element)
            {
                return ELelemtLockingList.Contains(element.Id);
            }

            return false;
        }

        public void Execute(object parameter)
        {
            if (parameter == null || !(parameter is VisualElement))
            {
                AccessUtilities.TaskRunner.RunAndHandleError(async () => { await taskForExecute(parameter); }, null);
            }
            else
            {

                var element = parameter as VisualElement;

                // Returns without running, so a second tap on a busy element is ignored.
                if (IsInLockingList(parameter))
                {
                    return;
                }

                AccessUtilities.TaskRunner.RunAndHandleError(async () =>
                {
                    try
                    {
                        ELelemtLockingList.Add(element.Id);
                        await taskForExecute(parameter);
                    }
                    finally
                    {
                        // The finally block releases the Id even when the delegate throws.
                        if (IsInLockingList(parameter))
                        {
                            ELelemtLockingList.Remove(element.Id);
                        }
                    }
                }, null);
            }
        }

        #endregion


    }
}
