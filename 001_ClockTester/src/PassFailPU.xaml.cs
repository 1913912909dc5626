/*
 * Pop-up whose Cancel button resets the static MainWindow.key to 0 and whose Fail button sets
 * MainWindow.keyFail. Either button closes the window without setting DialogResult, so callers
 * read those fields.
 */
using System.Windows;

namespace ClockTester
{
    public partial class PassFailPU : Window
    {

        public PassFailPU()
        {
            this.InitializeComponent();
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.key = 0;
            this.Close();
        }

        private void Fail_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.keyFail = true;
            this.Close();
        }
    }
}
