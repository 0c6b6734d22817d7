/*
 * Connects the delete confirmation view to the main form: cancel closes the view, and ok asks the
 * main form to carry out the confirmed delete.
 */
using NexusUeDesktop.view;

namespace NexusUeDesktop.viewmodel
{
    public class ViewModelDeleteConfirmation : IViewModel
    {
        private ViewManageEndpointDialog mainform;
        private ViewDeleteConfirmation view;

        public ViewModelDeleteConfirmation(ViewManageEndpointDialog mainform, ViewDeleteConfirmation view)
        {
            this.mainform = mainform;
            this.view = view;
        }

        internal void OnCancel()
        {
            view.Close();
        }

        internal void OnOk()
        {
            mainform.DeleteConfirmed();
        }

    }
}
