/*
 * Builds the tray control's icon and menu through InitializeComponent, optionally registering it
 * with a container first.
 */
using System.ComponentModel;



using System.Windows.Forms;
using NexusUeDesktop.Defines;

namespace NexusUeDesktop.view
{
    public partial class ViewTray : UserControl
    {     
        public ViewTray()
        {
            InitializeComponent();
        }

        public ViewTray(IContainer container)
        {
            // Registering here lets the container dispose this control along with its other
            // components.
            container.Add(this);

            InitializeComponent();
        }

    }
}
