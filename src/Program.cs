/*
 * Starts the desktop app, allows only one running instance through a named mutex, and shows the
 * endpoint management dialog until it closes.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Reflection;

namespace NexusUeDesktop
{
    static class Program
    {
        /// <summary>
        /// Main program entry
        /// </summary>
        [STAThread]
        static void Main()
        {
            
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // Prevent duplicate.
            bool createdNew;

            // Naming the mutex after the assembly's full name makes a second launch find it
            // already created and exit after a warning.
            var mutex = new System.Threading.Mutex(false, System.Reflection.Assembly.GetExecutingAssembly().FullName, out createdNew);
            if (!createdNew)
            {
                System.Windows.Forms.MessageBox.Show("Nexus 已经在运行！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            Application.Run(new view.ViewManageEndpointDialog());

            // Keeps the mutex reachable until Application.Run returns; otherwise it could be
            // collected early, which would release its handle and let a second instance start.
            GC.KeepAlive(mutex);
        }
    }
}
