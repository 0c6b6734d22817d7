using System;
using System.Windows.Forms;

namespace NexusUeDesktop.Defines
{
    public static class ControlExtension
    {
        /// <summary>
        /// Runs the action on the thread that owns the control. From another thread it is posted,
        /// or sent when wait is true; a control without a window yet hands it to an open form.
        /// </summary>
        public static void RunTask(this Control control, Action action, bool wait)
        {
            Control owner = control;
            if (!owner.IsHandleCreated)
            {
                foreach (Form form in Application.OpenForms)
                {
                    if (form.IsHandleCreated)
                    {
                        owner = form;
                        break;
                    }
                }
            }
            if (!owner.IsHandleCreated || !owner.InvokeRequired)
            {
                action();
            }
            else if (wait)
            {
                owner.Invoke(action);
            }
            else
            {
                owner.BeginInvoke(action);
            }
        }
    }
}
