/*
 * Dialog that records the operator's choice in the static MainWindow.mode: 0 for cancel, 1 for
 * test mode, 2 for boot mode and 3 for reset. Each button sets DialogResult to true before
 * closing, so even Cancel makes ShowDialog return true, and only the mode value separates the
 * choices.
 */
using System.Windows;

namespace ClockTester
{
    public partial class TestModePU : Window
    {

        public TestModePU()
        {
            this.InitializeComponent();
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.mode = 0;
            this.DialogResult = true;
            this.Close();
        }

        private void TestMode_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.mode = 1;
            this.DialogResult = true;
            this.Close();
        }

        private void BootMode_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.mode = 2;
            this.DialogResult = true;
            this.Close();
        }

        private void Reset_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.mode = 3;
            this.DialogResult = true;
            this.Close();
        }
    }
}
