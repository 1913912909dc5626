/*
 * Operator menu window that fills the second screen when more than one is attached. A keypad takes
 * a code: one fixed code logs out and shuts the program down, another reveals the hidden mode,
 * printer and vision menus, and any other entry logs in that operator number and forces automatic
 * mode. The window reads and changes MainWindow's static state, such as the globals row, the mode
 * flag, the printers and the vision object, so MainWindow must already be built. It saves through
 * MainWindow.db.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Controls.Primitives;
using System.Management;
using System.Timers;
using System.Diagnostics;
using System.Data.SqlClient;
using NationalInstruments.DAQmx;
using System.Drawing;
using System.Windows.Forms;
using ClockTester.Labels;
using System.Net.Mail;
using System.Windows.Threading;
using System.Windows.Interop;
using Com.SharpZebra.Printing;
using System.Data.Linq;
using Button = System.Windows.Controls.Button;
using MessageBox = System.Windows.MessageBox;
using Brushes = System.Windows.Media.Brushes;

namespace ClockTester
{
    /// <summary>
    /// Interaction logic for Menu.xaml
    /// </summary>
#pragma warning disable 1591 


    public partial class Menu : System.Windows.Window
    {
        /// <summary>
        /// Cleared by the shutdown code; the login state that processBarcode checks is
        /// global.OperatorLoggedIn.
        /// </summary>
        public static bool loggedIn = false;
        public Menu()
        {
            InitializeComponent();
            // With two or more screens the window takes the position and size of the second one;
            // otherwise it keeps its layout size.
            int screenCount = Screen.AllScreens.Count();
            if (screenCount > 1)
            {
                System.Drawing.Point location = Screen.AllScreens[1].Bounds.Location;
                System.Drawing.Size size = Screen.AllScreens[1].Bounds.Size;
                this.Left = location.X;
                this.Top = location.Y;
                this.Width = size.Width;
                this.Height = size.Height;
            }
            // The admin menus stay hidden until the admin code is entered on the keypad.
            ModeMenuBTN.Visibility = System.Windows.Visibility.Collapsed;
            PrinterMenuBTN.Visibility = System.Windows.Visibility.Collapsed;
            VisionMenuBTN.Visibility = System.Windows.Visibility.Collapsed;

            showGrid(0);
            currentOperatorTB.Text = MainWindow.global.CurrentOperator.ToString();
            // The operator number and "Log Out" only show while someone is logged in.
            if (Convert.ToBoolean(MainWindow.global.OperatorLoggedIn))
            {
                OperatorLoggedInLED.LEDColor = Brushes.Lime;
                currentOperatorTB.Text = MainWindow.global.CurrentOperator.ToString();
                LogInMenuBTN.Content = "Log Out";
            }
            else
            {
                OperatorLoggedInLED.LEDColor = Brushes.Red;
                currentOperatorTB.Text = "";
            }
            if (MainWindow.AutoManual)
            {
                AutoModeLED.LEDColor = Brushes.Lime;
            }
            else
            {
                AutoModeLED.LEDColor = Brushes.Red;
            }


            // The status LEDs show the state when the menu opens: a running FDT process, the
            // vision connection flag, a created default printer and a created data context.
            // SystemLED is always lit.
            Process[] processes = Process.GetProcessesByName("FDT");
            if (processes.Count() > 0)
            {
                RenesasLED.LEDColor = Brushes.Lime;
            }
            if (Cognex.m_bServerConnected)
            {
                VisionStatusLED.LEDColor = Brushes.Lime;
            }
            if (MainWindow.zebra != null)
            {
                PrinterStatusLED.LEDColor = Brushes.Lime;
            }
            if (MainWindow.db != null)
            {
                DatabaseLED.LEDColor = Brushes.Lime;
            }
            SystemLED.LEDColor = Brushes.Lime;

            // Label counts and capacities come from the globals row; Cancel_Click saves the
            // capacity edits.
            LabelPassCapacityTB.Text = MainWindow.global.PassLabelCapacity.ToString();
            LabelPassCountTB.Text = MainWindow.global.PassLabelCount.ToString();
            LabelFailCapacityTB.Text = MainWindow.global.FailLabelCapacity.ToString();
            LabelFailCountTB.Text = MainWindow.global.FailLabelCount.ToString();

        }
        /// <summary>
        /// Collapses all four panels, then shows the one numbered 0 for login, 1 for mode, 2 for
        /// vision or 3 for printer; any other number leaves all of them hidden.
        /// </summary>
        private void showGrid(int gridNum)
        {
            this.VisionGRD.Visibility = System.Windows.Visibility.Collapsed;
            this.ModeGRD.Visibility = System.Windows.Visibility.Collapsed;
            this.PrinterGRD.Visibility = System.Windows.Visibility.Collapsed;
            this.LogInGRD.Visibility = System.Windows.Visibility.Collapsed;
            switch (gridNum)
            {
                case 0:
                    this.LogInGRD.Visibility = System.Windows.Visibility.Visible;
                    break;
                case 1:
                    this.ModeGRD.Visibility = System.Windows.Visibility.Visible;
                    break;
                case 2:
                    this.VisionGRD.Visibility = System.Windows.Visibility.Visible;
                    break;
                case 3:
                    this.PrinterGRD.Visibility = System.Windows.Visibility.Visible;
                    break;
                default:
                    break;
            }
        }
        private void Image_ImageFailed(object sender, ExceptionRoutedEventArgs e)
        {

        }
        /// <summary>
        /// Clicking the image ends the application directly, without the process and vision
        /// shutdown steps that the shutdown code runs.
        /// </summary>
        private void Image_MouseDown(object sender, MouseButtonEventArgs e)
        {
            App.Current.Shutdown();
        }
        private void OperatorHMI_Click(object sender, MouseButtonEventArgs e)
        {

        }
        private void GotoUpstream_Click(object sender, RoutedEventArgs e)
        {

        }
        /// <summary>
        /// Saves the typed capacities to the globals row and closes the window. Both boxes must
        /// hold whole numbers, since Convert.ToInt32 throws otherwise.
        /// </summary>
        private void Cancel_Click(object sender, RoutedEventArgs e)
        {

            MainWindow.global.PassLabelCapacity = Convert.ToInt32(LabelPassCapacityTB.Text);
            MainWindow.global.FailLabelCapacity = Convert.ToInt32(LabelFailCapacityTB.Text);
            updateDatabase();
            Close();
        }
        /// <summary>
        /// Triggers one vision run and refreshes the vision panel from the static results.
        /// </summary>
        private void Trigger_Click(object sender, RoutedEventArgs e)
        {
            MainWindow._cognex.runVisionProfile();
            updateVisionDetails();
        }
        /// <summary>
        /// Only the flag changes here; MainWindow shows the matching grid when it becomes active
        /// again.
        /// </summary>
        private void AutoModeBTN_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.AutoManual = true;
            AutoModeLED.LEDColor = Brushes.Lime;
        }
        private void ManualModeBTN_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.AutoManual = false;
            AutoModeLED.LEDColor = Brushes.Yellow;

        }
        /// <summary>
        /// Test print with fixed texts. The box shows the count before the postfix increment, so a
        /// count of 10 shows "10" while the stored count becomes 11; the new count is saved with
        /// the next updateDatabase.
        /// </summary>
        private void PrintPassBTN_Click(object sender, RoutedEventArgs e)
        {

            LabelPassCountTB.Text = (MainWindow.global.PassLabelCount++).ToString();

            Print(new PassLabel("PASS",
                "Service PN: NC1701",
                "Taltadex PN:123",
                "Software: 46",
                "EE: CRC",
                "TesterID:" + 1,
                DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString()
                ));
        }
        /// <summary>
        /// Same counting rule as the pass test print, with the printer chosen by RedPrinterEnabled
        /// as printFailLabel chooses it.
        /// </summary>
        private void PrintFailBTN_Click(object sender, RoutedEventArgs e)
        {

            if (MainWindow.global.RedPrinterEnabled == true)
            {
                LabelFailCountTB.Text = (MainWindow.global.FailLabelCount++).ToString();
                redPrint(new RedFailLabel("FAIL",

                "Software: BAD",
                "Taltadex PN:123",
                "TesterID:" + 1,
                DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString()

                ));
            }
            else
            {
                LabelPassCountTB.Text = (MainWindow.global.PassLabelCount++).ToString();
                Print(new FailLabel("FAIL",



                   "Software: BAD",
                   "Taltadex PN:123",
                   "TesterID:" + 1,
                   DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString()

                   ));
            }
        }
        /// <summary>
        /// Print and redPrint use MainWindow's printers, so they throw when initPrinter did not
        /// create them.
        /// </summary>
        private void Print(Com.SharpZebra.IZebraCommand command)
        {
            string BuiltCommand = command.ToZebraInstruction();
            MainWindow.zebra.Print(BuiltCommand);
        }

        private void redPrint(Com.SharpZebra.IZebraCommand command)
        {
            string BuiltCommand = command.ToZebraInstruction();
            MainWindow.redZebra.Print(BuiltCommand);
        }
        /// <summary>
        /// Appends the clicked button's caption to the code box.
        /// </summary>
        private void numBTN_Click(object sender, RoutedEventArgs e)
        {
            Button clickedButton = (Button)sender;
            currentOperatorTB.Text += clickedButton.Content.ToString();

        }
        /// <summary>
        /// Acts on the code in the box. The shutdown code logs out, kills every FDT process, closes
        /// the vision server and ends the application. The admin code reveals the hidden menus. Any
        /// other non-empty text logs in that operator number, forces automatic mode, hides the
        /// admin menus and closes the window. updateDatabase runs after every branch.
        /// </summary>
        private void EnterBTN_Click(object sender, RoutedEventArgs e)
        {
            if (currentOperatorTB.Text == "3210")
            {
                LogInMenuBTN.Content = "Log In";
                currentOperatorTB.Text = "";
                OperatorLoggedInLED.LEDColor = Brushes.Red;
                loggedIn = false;
                MainWindow.global.OperatorLoggedIn = false;
                MainWindow.global.CurrentOperator = 0;
                Process[] processes = Process.GetProcessesByName("FDT");
                foreach(Process proc in processes)
                {
                    proc.Kill();
                }
                shutdownVision();
                App.Current.Shutdown();
            }
            else if (currentOperatorTB.Text == "0987")
            {
                ModeMenuBTN.Visibility = System.Windows.Visibility.Visible;
                PrinterMenuBTN.Visibility = System.Windows.Visibility.Visible;
                VisionMenuBTN.Visibility = System.Windows.Visibility.Visible;
            }
            else if (currentOperatorTB.Text != "")
            {

                OperatorLoggedInLED.LEDColor = Brushes.Lime;
                LogInMenuBTN.Content = "Log Out";
                MainWindow.global.OperatorLoggedIn = true;
                MainWindow.AutoManual = true;
                ModeMenuBTN.Visibility = System.Windows.Visibility.Collapsed;
                PrinterMenuBTN.Visibility = System.Windows.Visibility.Collapsed;
                VisionMenuBTN.Visibility = System.Windows.Visibility.Collapsed;

                // The operator number must parse as an integer; otherwise an error message is
                // shown.
                try
                {
                    MainWindow.global.CurrentOperator = Convert.ToInt32(currentOperatorTB.Text);
                }
                catch
                {

                    MessageBox.Show("Operator Login Error", "Login Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                }


                Close();
            }
            updateDatabase();

        }
        /// <summary>
        /// Closes the vision server through MainWindow's shared vision object.
        /// </summary>
        public void shutdownVision()
        {
            MainWindow._cognex.CloseServer();
        }
        private void ClearBTN_Click(object sender, RoutedEventArgs e)
        {
            currentOperatorTB.Text="";
        }
        /// <summary>
        /// Shows the keypad; when someone is logged in, it logs them out at once and saves.
        /// </summary>
        private void LogInMenuBTN_Click(object sender, RoutedEventArgs e)
        {
            showGrid(0);
            if (Convert.ToBoolean(MainWindow.global.OperatorLoggedIn))
            {

                LogInMenuBTN.Content = "Log In";
                currentOperatorTB.Text = "";
                OperatorLoggedInLED.LEDColor = Brushes.Red;
                MainWindow.global.OperatorLoggedIn = false;
                MainWindow.global.CurrentOperator = 0;
                updateDatabase();
            }

        }
        /// <summary>
        /// Submits every pending change in the shared context, including rows MainWindow has
        /// queued; failures are only logged.
        /// </summary>
        void updateDatabase()
        {
            try
            {
                MainWindow.db.SubmitChanges();
            }
            catch
            {
                MainWindow.sEvent = "Row not found or changed db.submitchanges from MENU";
                EventLog.WriteEntry(MainWindow.eventSource, MainWindow.sEvent, EventLogEntryType.Error);
            }
        }

        /// <summary>
        /// Grid 1 is the mode panel, grid 2 the vision panel and grid 3 the printer panel.
        /// </summary>
        private void ModeMenuBTN_Click(object sender, RoutedEventArgs e)
        {
            showGrid(1);
        }

        private void VisionModeBTN_Click(object sender, RoutedEventArgs e)
        {
            showGrid(2);
        }

        private void PrinterBTN_Click(object sender, RoutedEventArgs e)
        {

            showGrid(3);
        }

        /// <summary>
        /// Copies the vision object's static results to the panel; jobPass counts as a pass only
        /// when it equals 1.
        /// </summary>
        void updateVisionDetails()
        {
            if (Cognex.jobOnline)
            {
                VisionOnlineLED1.LEDColor = Brushes.Lime;
            }
            else
            {
                VisionOnlineLED1.LEDColor = Brushes.Red;
            }
            if (Cognex.jobPass == 1)
            {
                Pass_FailLED.LEDColor = Brushes.Lime;
            }
            else
            {
                Pass_FailLED.LEDColor = Brushes.Red;
            }
            if (Cognex.partFound)
            {
                FoundPartLED.LEDColor = Brushes.Lime;
            }
            else
            {
                FoundPartLED.LEDColor = Brushes.Red;
            }
            jobNameTB.Text = Cognex.jobName;
            FailCountTB.Text = Cognex.jobFailCount.ToString();
            PassCountTB.Text = Cognex.jobPassCount.ToString();


        }

        /// <summary>
        /// Plays the same sound file that checkDisplay uses.
        /// </summary>
        private void beepBTN_Click(object sender, RoutedEventArgs e)
        {
            System.Media.SoundPlayer player = new System.Media.SoundPlayer(@"C:\beep.wav");
            player.Play();
        }

        /// <summary>
        /// Resets the count in memory only; the next updateDatabase, from Cancel_Click,
        /// EnterBTN_Click or a logout, saves it.
        /// </summary>
        private void ResetFailLabelsBTN_Click(object sender, RoutedEventArgs e)
        {

            MainWindow.global.FailLabelCount = 0;
            LabelFailCountTB.Text = "0";
        }

        private void ResetPassLabelsBTN_Click(object sender, RoutedEventArgs e)
        {

            MainWindow.global.PassLabelCount = 0;
            LabelPassCountTB.Text = "0";
        }
    }
}
