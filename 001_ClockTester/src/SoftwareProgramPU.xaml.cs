/*
 * Three-way dialog that reports through the static MainWindow.operatorReprogram: 1 for skip, 2 for
 * reprogram, 3 for fail. Every button sets DialogResult to true, so ShowDialog returns true in
 * each case and the caller must read the field to tell the choices apart.
 */
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;

namespace ClockTester
{
    public partial class SoftwareProgramPU : Window
    {

        public SoftwareProgramPU()
        {
            this.InitializeComponent();
        }

        private void SKIP_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.operatorReprogram = 1; // skip
            this.DialogResult = true;
            this.Close();
        }

        private void Reprogram_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.operatorReprogram = 2; // Reenter
            this.DialogResult = true;
            this.Close();
        }

        private void Fail_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.operatorReprogram = 3; //Fail
            this.DialogResult = true;
            this.Close();
        }
    }
}
