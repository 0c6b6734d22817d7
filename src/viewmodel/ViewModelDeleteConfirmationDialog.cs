/*
 * Empty class: its only member is a constructor that does nothing.
 */
namespace NexusUeDesktop.viewmodel
{
    class ViewModelDeleteConfirmationDialog
    {
        public ViewModelDeleteConfirmationDialog()
        {
        }
    }
}
