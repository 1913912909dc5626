namespace T012SetupTool
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using System.Windows.Media.Animation;
    
    public partial class ClockColorPU : Window
    {
        int numProfile;
        public ClockColorPU()
        {
            InitializeComponent();
            
            // Both boxes list the Colors table and use its "Colors" column as both shown text and
            // value, so the saved string is that column's text.
            clockBackgroundColorCB.ItemsSource = Menu.db.Colors;

            clockBackgroundColorCB.DisplayMemberPath = "Colors";

            clockBackgroundColorCB.SelectedValuePath = "Colors";

            // By default Color selection to the first Combobox Item 

            clockBackgroundColorCB.SelectedIndex = 0;


            clockForegroundColorCB.ItemsSource = Menu.db.Colors;

            clockForegroundColorCB.DisplayMemberPath = "Colors";

            clockForegroundColorCB.SelectedValuePath = "Colors";

            // By default Color selection to the first Combobox Item 

            clockForegroundColorCB.SelectedIndex = 0;
        }
        /// <summary>
        /// The profile number is only stored. The colours are read from and written to the shared
        /// ClockProfile.profileMod.
        /// </summary>
        public void loadColorProfile(int profile)
        {

            numProfile = profile;
           
        }
        private void ExitBTN_Click(object sender, RoutedEventArgs e)
        {
            // The constructor selects index 0 by default, and the Loaded handler replaces that with
            // the profile's stored colours. Where that leaves nothing selected, the stored colour
            // stays.
            ClockProfile.profileMod.BackgroundColor = (string)clockBackgroundColorCB.SelectedValue ?? ClockProfile.profileMod.BackgroundColor;
            ClockProfile.profileMod.ForegroundColor = (string)clockForegroundColorCB.SelectedValue ?? ClockProfile.profileMod.ForegroundColor;
            // This saves every pending change in the shared context, not only the colours.
            // ClockProfile then redraws from the saved values when this window closes.
            Menu.db.SubmitChanges();
            this.Close();
        }

        private void BackgroundSelections_Changed(object sender, SelectionChangedEventArgs e)
        {

        }
        private void ForegroundSelections_Changed(object sender, SelectionChangedEventArgs e)
        {
            
        }

        private void ColorPU_Loaded(object sender, RoutedEventArgs e)
        {
            // If a stored colour is not in the Colors table, the combo box keeps no matching
            // selection.
            clockBackgroundColorCB.SelectedValue = ClockProfile.profileMod.BackgroundColor;
            clockForegroundColorCB.SelectedValue = ClockProfile.profileMod.ForegroundColor;
        }
    }
}
