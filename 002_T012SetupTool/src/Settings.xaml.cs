namespace T012SetupTool
{
    using System.ComponentModel;
    using System.Windows;
    using ClockTester;

    /// <summary>
    /// Edits the station's Globals row, the one Menu loaded, in a grid of one row.
    /// </summary>
    public partial class Settings : Window
    {
        public Settings()
        {
            InitializeComponent();
            settingsDG.ItemsSource = new Globals[] { Menu.myGlobals };
        }

        private void WindowClosing(object sender, CancelEventArgs e)
        {
            // The row is tracked by Menu's context, so closing saves the edits, as ClockConfig
            // saves its key rows.
            Menu.db.SubmitChanges();
        }
    }
}
