using System.Windows;
using System.Threading;

namespace ClockTester
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// Kept in a field so the owned mutex stays referenced for the whole run.
        /// </summary>
        Mutex myMutex;

        protected override void OnStartup(StartupEventArgs e)
        {
            bool aIsNewInstance = false;

            //Mutex to avoid multiple instances of ClockTester
            myMutex = new Mutex(true, "ClockTesterApp", out aIsNewInstance);
            // Another copy already owns the named mutex, so this one exits before any window
            // opens.
            if (!aIsNewInstance)
            {
                Current.Shutdown();
                return;
            }
            MainWindow wnd = new MainWindow();
            wnd.Show();
        }
    }
}
