/*
 * Window whose code-behind only loads the layout defined in its XAML.
 */
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;

namespace ClockTester
{
    public partial class Main : Window
    {
        public Main()
        {
            this.InitializeComponent();
        }
    }
}
