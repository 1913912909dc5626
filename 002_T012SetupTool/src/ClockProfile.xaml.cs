/*
 * Shows and edits one clock test profile: its text fields, temperature limits, firmware and EEPROM
 * file names, clock colours, and a grid of 30 key buttons plus two text boxes filled from the
 * profile's key rows. The constructor puts a new data context into the shared Menu.db, loads the
 * first Globals row and profile 0, then builds the controls and fills them. Text-changed handlers
 * write straight into the static profileMod, which the colour popup also edits; nothing reaches
 * the database until SubmitChanges runs in CommittChanges or in the colour popup. The file buttons
 * copy the chosen file into a folder named after the profile under the software root, and each
 * popup reloads this view when it closes.
 */
namespace T012SetupTool
{
    using System;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media;
    using System.Windows.Media.Animation;
    using System.Windows.Shapes;
    using Microsoft.Win32;
    using System.IO;
    using ClockTester;
    
    public partial class ClockProfile : UserControl
    {
        /// <summary>
        /// The row currently shown, replaced by getProfile; it is static, so ClockColorPU reads and
        /// writes this same object.
        /// </summary>
        public static Profiles profileMod;
        public static Globals myGlobals;
        /// <summary>
        /// Holds only the most recently opened key configuration window.
        /// </summary>
        ClockConfig _clockConfig;
        /// <summary>
        /// Registered with default metadata, so the property starts as null until something sets
        /// it.
        /// </summary>
        public static readonly DependencyProperty ClockColorProperty =
            DependencyProperty.Register("ClockColor", typeof(Brush), typeof(ClockProfile), new PropertyMetadata());
        KeyProfile kp;
        /// <summary>
        /// Number of the loaded profile; it changes only when getProfile finds a row, and it drives
        /// the key query and both popups.
        /// </summary>
        int profileNum;
        /// <summary>
        /// Base folder for the per-profile folders, taken from the Globals row.
        /// </summary>
        private string softwareRoot = "";
        private string eeRoot = "";
        public ClockProfile()
        {
            // Gives profileMod a value before the query, so if getProfile finds no row it stays
            // this empty object.
            profileMod = new Profiles();
            // Each new ClockProfile replaces the shared context, so everything reading Menu.db
            // afterwards, ClockColorPU included, works on this one.
            Menu.db = new T012DataContext();
            myGlobals = new Globals();
            kp = new KeyProfile();

            // Data loads before InitializeComponent, but LoadProfile must wait until after it,
            // because it writes to named controls that exist only then.
            LoadGlobals();
            getProfile(0);
            InitializeComponent();
            
            
            LoadProfile();
        }

        /// <summary>
        /// Re-reads the key labels so edits made in the key window show at once.
        /// </summary>
        private void _clockConfig_Closed(object sender, EventArgs e)
        {
            
            loadClockConfig();
        }

        #region get the colors for the backround

        
        /// <summary>
        /// Groups the property under Common Properties in the designer's property grid.
        /// </summary>
        [System.ComponentModel.Category("Common Properties")]
        public Brush ClockColor
        {
            get
            {
                return (Brush)GetValue(ClockColorProperty);
            }
            set
            {
                SetValue(ClockColorProperty, value);
                
            }
        }
        #endregion
        /// <summary>
        /// Rows are matched to controls by sort position, not by ButtonNumber value: the row at
        /// index i-1 labels button "_i", and the rows at index 30 and 31 go to the text boxes "_31"
        /// and "_32". A gap in the button numbers shifts every later label by one place.
        /// </summary>
        public void loadClockConfig()
        {
            var qx = from pr in Menu.db.KeyProfiles.OrderBy(pr => pr.ButtonNumber)
                     where pr.Profile == profileNum
                     select pr.Text;
            // The array's length is the row count. If the profile has fewer than 32 key rows,
            // reading words[l] or words[30]/words[31] throws.
            string[] words = qx.ToArray();
            
            // FindName gives null for a name with no element, and the next member access then
            // throws.
            for (int i = 1; i <= 30; i++)
            {
                string x = "_" + i;
                Button pb = (Button)this.FindName(x);
                int l = i - 1;

                if (l >= 0)
                {
                    // Hidden rather than Collapsed, so an empty key keeps its place in the grid.
                    if (!string.IsNullOrEmpty(words[l]))
                    {
                        pb.Visibility = System.Windows.Visibility.Visible;
                        // Cleared first because the loop below appends to Content.
                        pb.Content = "";
                        string[] wordsButton = words[l].Split(' ');
                        // Text with spaces is shown one word per line: "Set Time" becomes
                        // "Set\nTime\n", with a trailing newline. A single word is shown
                        // unchanged.
                        if (wordsButton.Length > 1){

                        
                            foreach(string w in wordsButton)
                            {
                                pb.Content += w + "\n";
                            }

                        }
                        else
                        {
                            pb.Content = wordsButton[0];
                        }
                        
                    }
                    else
                    {
                        pb.Visibility = System.Windows.Visibility.Hidden;
                    }
                }

            }
            {
                // The last two rows go into text boxes, which take the text even when it is empty.
                string x = "_" + 31;
                
                    TextBox pb = (TextBox)this.FindName(x);
                    pb.Text = words[30];

                    x = "_" + 32;
                    pb = (TextBox)this.FindName(x);
                    pb.Text = words[31];
                
            }
        }


        /// <summary>
        /// First throws when no profile has this number; the catch swallows that and any Refresh
        /// failure, leaving profileMod and profileNum as they were. Refresh with KeepChanges
        /// reloads database values but keeps local edits not yet submitted.
        /// </summary>
        public void  getProfile(int profileIndex)
        {
            try
            {
                profileMod = Menu.db.Profiles.Where(pr => pr.Profile == profileIndex).First();
                profileNum = profileIndex;
                if (profileMod.ProfileName != "")
                {
                    Menu.db.Refresh(System.Data.Linq.RefreshMode.KeepChanges, profileMod);
                }
            }
            catch { }
        }
        /// <summary>
        /// No catch here, so an empty Globals table throws out of the constructor.
        /// </summary>
        private void LoadGlobals()
        {
            myGlobals = (from glbl in Menu.db.Globals
                         select glbl).First();
            softwareRoot = myGlobals.SoftwareRootLocation;
            eeRoot = myGlobals.EEPromRootLocation;
            if (myGlobals.ID == 1)
            {
                Menu.db.Refresh(System.Data.Linq.RefreshMode.KeepChanges, myGlobals);
            }
        }
        /// <summary>
        /// BrushConverter accepts colour names or hex strings and returns a SolidColorBrush for
        /// either. The same two brushes paint the clock face and all 32 key controls, and the key
        /// labels are reloaded last.
        /// </summary>
        public void LoadProfile()
        {
            softwareLoaded.Content = profileMod.SoftwareFile;
            EEPROMLoaded.Content = profileMod.EEpromFile;
            ProfileModelTB.Text = profileMod.Model;
            profilePartNum.Text = profileMod.PartNumber;
            barcodeTB.Text = profileMod.Barcode;
            VisionJobName.Text = profileMod.VisionProfile;
            SoftwareTB.Text = profileMod.SoftwareVersion.ToString();
            EEPROMTB.Text = profileMod.EEPROM.ToString();
            RTD1HighLimit.Text = profileMod.RTD1HighLimit.ToString();
            RTD1LowLimit.Text = profileMod.RTD1LowLimit.ToString();
            RTD2HighLimit.Text = profileMod.RTD2HighLimit.ToString();
            RTD2LowLimit.Text = profileMod.RTD2LowLimit.ToString();
            probeHighLimit.Text = profileMod.ProbeHighLimit.ToString();
            probeLowLimit.Text = profileMod.ProbeLowLimit.ToString();
            SolidColorBrush brushBackground = (SolidColorBrush)new BrushConverter().ConvertFromString(profileMod.BackgroundColor);
            SolidColorBrush brushForeground = (SolidColorBrush)new BrushConverter().ConvertFromString(profileMod.ForegroundColor);
            ClockBackground.Fill = brushBackground;
            for (int i = 1; i <= 30; i++)
            {
                string x = "_" + i;
                Button pb = (Button)this.FindName(x);
                pb.Background = brushBackground;
                pb.Foreground = brushForeground;
            }
            {
                string x = "_" + 31;
                TextBox pb = (TextBox)this.FindName(x);
                pb.Background = brushBackground;
                pb.Foreground = brushForeground;

                x = "_" + 32;
                pb = (TextBox)this.FindName(x);
                pb.Background = brushBackground;
                pb.Foreground = brushForeground;
            }
            loadClockConfig();

        }
        #region Event procedures

        /// <summary>
        /// Each click makes a new, non-modal window; it gets the profile number after Show, and
        /// closing it reloads the key labels.
        /// </summary>
        private void Key_Click(object sender, RoutedEventArgs e)
        {
                _clockConfig = new ClockConfig();
                _clockConfig.Closed += new EventHandler(_clockConfig_Closed);
                _clockConfig.Show();
                _clockConfig.loadCurrentKeyProfile(profileNum);


        }

        /// <summary>
        /// Records the chosen file's name, clears older .mot files from the profile folder, copies
        /// the file in, saves and reloads, then writes an .fsf script. Example: root R, profile P1,
        /// file app.mot gives R\P1\app.mot and script R\P1\P1.fsf, which is given the relative path
        /// P1\app.mot.
        /// </summary>
        private void SoftwareBTN_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            if (ofd.ShowDialog() == true)
            {
                string path = ofd.FileName;
                string lastFlash = "";
                profileMod.SoftwareFile = lastFlash = System.IO.Path.GetFileName(path);

                // With an empty ProfileName, Combine returns the root itself, so .mot files
                // directly under the root are the ones cleared.
                string dir = System.IO.Path.Combine(softwareRoot, profileMod.ProfileName);
                if (Directory.Exists(dir))
                {
                    // Old .mot files are deleted first so the profile folder holds only the newly
                    // chosen firmware image. A file chosen from this folder is kept.
                    foreach (string filename in Directory.GetFiles(dir, "*.mot"))
                    {
                        if (!sameFile(filename, path))
                        {
                            File.Delete(filename);
                        }
                    }
                }

                // Creates the profile folder on first use.
                if (!Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }

                dir = System.IO.Path.Combine(softwareRoot, profileMod.ProfileName, lastFlash);
                // Overwrite is on, so choosing the same file name again replaces the copy. A file
                // chosen from this folder is already in place.
                if (!sameFile(path, dir))
                {
                    File.Copy(path, dir, true);
                }
                
                // Submits every pending edit, typed fields included, not only the new file name.
                CommittChanges();

                ScriptWriter sw = new ScriptWriter();
                string tempScript = profileMod.ProfileName + ".fsf";
                dir = System.IO.Path.Combine(softwareRoot, profileMod.ProfileName, tempScript);
                string lastFlashName = System.IO.Path.Combine(profileMod.ProfileName, lastFlash);
                // The script is rewritten on every firmware choice, so it always names the latest
                // file.
                sw.writeScript(dir, lastFlashName);

            }

        }

        /// <summary>
        /// Same flow as the firmware button, for .xls files, and it writes no script.
        /// </summary>
        private void EEPROMBTN_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            if (ofd.ShowDialog() == true)
            {
                string path = ofd.FileName;
                string lastFlash = "";
                profileMod.EEpromFile = lastFlash = System.IO.Path.GetFileName(path);

                string dir = System.IO.Path.Combine(softwareRoot, profileMod.ProfileName);
                if (Directory.Exists(dir))
                {
                    // Only .xls files are cleared here, so the firmware .mot and the .fsf script
                    // are left in place, and so is a file chosen from this folder.
                    foreach (string filename in Directory.GetFiles(dir, "*.xls"))
                    {
                        if (!sameFile(filename, path))
                        {
                            File.Delete(filename);
                        }
                    }
                }

                if (!Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }
                
                dir = System.IO.Path.Combine(softwareRoot, profileMod.ProfileName, lastFlash);
                if (!sameFile(path, dir))
                {
                    File.Copy(path, dir,true);
                }

                
                CommittChanges();


            }
        }

        /// <summary>
        /// Whether two paths name the same file, as Windows compares them, ignoring case.
        /// </summary>
        private static bool sameFile(string path1, string path2)
        {
            // GetFullPath resolves relative parts first, so "a\..\b.mot" matches "b.mot".
            return string.Equals(System.IO.Path.GetFullPath(path1), System.IO.Path.GetFullPath(path2), StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// The number in a box's text, read after a leading "0" so that an empty box gives 0. Text
        /// that is no such number, such as "-5", "abc" or one past Int32, keeps the old value.
        /// </summary>
        private static int? parseNumber(string text, int? old)
        {
            int value;
            return int.TryParse("0" + text, out value) ? value : old;
        }

        /// <summary>
        /// Reloading after the save puts the stored values back into every control.
        /// </summary>
        public void CommittChanges()
        {
            Menu.db.SubmitChanges();
            LoadProfile();
        }
        private void Image_MouseDown(object sender, MouseButtonEventArgs e)
        {
            
        }
        /// <summary>
        /// Like the other text handlers, this changes profileMod only in memory; it is stored at
        /// the next SubmitChanges.
        /// </summary>
        private void VisionProfileTextChanged(object sender, TextChangedEventArgs e)
        {
            profileMod.VisionProfile = VisionJobName.Text;
        }

        private void barcodeTextChanged(object sender, TextChangedEventArgs e)
        {
            profileMod.Barcode = barcodeTB.Text;
        }
        #endregion

        /// <summary>
        /// The colour window's exit button writes the chosen colours into profileMod and submits
        /// them; on close, LoadProfile repaints the clock and keys.
        /// </summary>
        private void ClockClick(object sender, MouseButtonEventArgs e)
        {
            ClockColorPU _clockColorPU = new ClockColorPU();
            _clockColorPU.Closed += new EventHandler(_clockColorPU_Closed);
            _clockColorPU.Show();
            // The window keeps only this number; it reads its colours from the static profileMod
            // when it loads.
            _clockColorPU.loadColorProfile(profileNum);
        }

        private void _clockColorPU_Closed(object sender, EventArgs e)
        {
            LoadProfile();
        }

        /// <summary>
        /// Swaps the two grids; the button's label names the grid the next click will show.
        /// </summary>
        private void tempsBTN_Click(object sender, RoutedEventArgs e)
        {
            if (this.ProfileGRD.Visibility == System.Windows.Visibility.Visible)
            {
                ProfileGRD.Visibility = System.Windows.Visibility.Hidden;
                temperatureGRD.Visibility = System.Windows.Visibility.Visible;
                setTempBTN.Content = "Profile";
            }
            else {

                ProfileGRD.Visibility = System.Windows.Visibility.Visible;
                temperatureGRD.Visibility = System.Windows.Visibility.Hidden;
                setTempBTN.Content = "Temps";
            }
        }

        private void TemperatureTextChanged(object sender, TextChangedEventArgs e)
        {
                    // This handler serves the RTD1 high limit box.
                    profileMod.RTD1HighLimit = parseNumber(RTD1HighLimit.Text, profileMod.RTD1HighLimit);
        }
        private void RTD1LowTextChanged(object sender, TextChangedEventArgs e)
        {
            profileMod.RTD1LowLimit = parseNumber(RTD1LowLimit.Text, profileMod.RTD1LowLimit);
        }

        private void RTD2HighTextChanged(object sender, TextChangedEventArgs e)
        {
            profileMod.RTD2HighLimit = parseNumber(RTD2HighLimit.Text, profileMod.RTD2HighLimit);
        }

        private void RTD2LowTextChanged(object sender, TextChangedEventArgs e)
        {
            profileMod.RTD2LowLimit = parseNumber(RTD2LowLimit.Text, profileMod.RTD2LowLimit);
        }
        private void ProbeHighTextChanged(object sender, TextChangedEventArgs e)
        {
            profileMod.ProbeHighLimit = parseNumber(probeHighLimit.Text, profileMod.ProbeHighLimit);
        }

        private void ProbeLowTextChanged(object sender, TextChangedEventArgs e)
        {
            profileMod.ProbeLowLimit = parseNumber(probeLowLimit.Text, profileMod.ProbeLowLimit);
        }
        private void SoftwareTBTextChanged(object sender, TextChangedEventArgs e)
        {
            // EEPROMTB below, by contrast, is stored as text without conversion.
            profileMod.SoftwareVersion = parseNumber(SoftwareTB.Text, profileMod.SoftwareVersion);
        }

        private void EEPROMTBTextChanged(object sender, TextChangedEventArgs e)
        {
            // Stored as typed, so any text is accepted.
            profileMod.EEPROM = EEPROMTB.Text;
        }

        private void ModelTBTextChanged(object sender, TextChangedEventArgs e)
        {
            // Model and part number are stored as typed, with no checks.
            profileMod.Model = ProfileModelTB.Text;
        }

        private void PartNumTBTextChanged(object sender, TextChangedEventArgs e)
        {
            profileMod.PartNumber = profilePartNum.Text;
        }

    }
}
