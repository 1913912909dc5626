/*
 * Shows the main window. It opens one data context, reads the first Globals row for the software
 * and EEPROM root locations, and binds the profile combo box to the Profiles table. The embedded
 * clockProfile control fetches and loads a profile when the window loads and each time the
 * selection changes. Save and Exit both commit the profile's changes, and Exit then shuts the
 * application down. The context and globals are static, so other classes such as ScriptWriter
 * reach the same context through Menu.db once a Menu has been built.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ClockTester;

namespace T012SetupTool
{
    public partial class Menu : Window
    {
        /// <summary>
        /// Static and shared with other classes; it stays null until the first Menu is constructed.
        /// </summary>
        public static T012DataContext db;
        public static Globals myGlobals;
        private string softwareRoot = "";
        private string eeRoot = "";

        public Menu()
        {
            InitializeComponent();
            db = new T012DataContext();
            myGlobals = new Globals();
            LoadGlobals();
            
            /* Load profile combo box */
            profileCB.ItemsSource = db.Profiles;
            profileCB.DisplayMemberPath = "ProfileName";
            profileCB.SelectedValuePath = "Profile";
            profileCB.SelectedIndex = 0;
        }

        /* loads Global data from DB */
        private void LoadGlobals()
        {
            // First() throws if the Globals table has no rows.
            myGlobals = db.Globals.First();
            softwareRoot = myGlobals.SoftwareRootLocation;
            eeRoot = myGlobals.EEPromRootLocation;

            if (myGlobals.ID == 1)
            {
                // Only the row with ID 1 is refreshed from the database, and KeepChanges keeps any
                // local edits over the stored values.
                db.Refresh(System.Data.Linq.RefreshMode.KeepChanges, myGlobals);
            }
        }

        private void SettingsBTN_Click(Object sender, MouseButtonEventArgs e)
        {
            Settings newWindow = new Settings();
            newWindow.Show();
        }

        private void saveBTN_Click(Object sender, RoutedEventArgs e)
        {
            clockProfile.CommittChanges();
        }

        private void exitBTN_Click(Object sender, RoutedEventArgs e)
        {
            clockProfile.CommittChanges();
            // Commits before shutting down so unsaved profile edits reach the database.
            Application.Current.Shutdown();
        }

        private void profileCB_SelectionChanged(Object sender, SelectionChangedEventArgs e)
        {
            // Profiles are looked up by their number, the combo box's selected value.
            clockProfile.getProfile(Convert.ToInt32(profileCB.SelectedValue));
            clockProfile.LoadProfile();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Loads profile 0 directly, whatever the combo box holds.
            clockProfile.getProfile(0);
            clockProfile.LoadProfile();
        }
    }
}
