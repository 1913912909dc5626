/*
 * Drives a test fixture for clock units, combining a serial link to the unit, digital I/O, a
 * vision camera, a barcode scanner, label printers and a LINQ to SQL database. The constructor
 * kills leftover tools, sets the outputs, loads the globals row and loads the serial command table
 * from a spreadsheet in the background. It also starts the flashing tool and opens the devices. In
 * automatic mode a barcode scan loads the matching profile and runs startTest on a worker thread.
 * The test enters test mode and checks software, EEPROM CRC, temperatures, locks, display and keys
 * in order, then records the result, prints a label and saves it. Worker threads post every UI
 * change through _uiScheduler, while partPresentProx, lidOpenedDuringTest, testActive and commBusy
 * are the shared flags the sequence watches.
 */
using System;
using System.Linq;
using System.IO;
using System.IO.Ports;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Shapes;
using NationalInstruments.DAQmx;
using System.Diagnostics;
using Microsoft.Office.Interop;
using System.Threading.Tasks;
using System.Data;
using System.Data.Linq;
using System.Threading;
using Com.SharpZebra;
using Com.SharpZebra.Printing;
using Task = System.Threading.Tasks.Task;

namespace ClockTester
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Static so Menu can switch it. When true, a scanned barcode loads its profile and starts
        /// a test, and processKey clears pressed keys from the list; when false, a scan only loads
        /// the profile on the UI thread.
        /// </summary>
        public static bool AutoManual = true;
        /// <summary>
        /// Toggled by KeyMode_Click; true while the manual screen holds the clock port open in key
        /// receive mode.
        /// </summary>
        public bool ButtonMode = false;
        /// <summary>
        /// Tracks which of commands 12 and 13 LEDsOn_Click sends next and which caption its button
        /// shows.
        /// </summary>
        public bool ledsOn = false;
        /// <summary>
        /// Copied from the globals row by loadGlobals. When true, a software mismatch opens
        /// SoftwareProgramPU so the operator picks the action; when false the reprogram loop runs
        /// straight away.
        /// </summary>
        public bool operatorReprogramControl = false;

        /// <summary>
        /// Ends the key loop in checkKeys as soon as it is true; resetEverything clears it,
        /// together with key, when a profile loads.
        /// </summary>
        public static bool keyFail = false;
        /// <summary>
        /// Number taken from the name of the last clicked key button by Key_Click, for example 12
        /// from "_12". readClockData stores it as KeyFailID and adds it to the fail text.
        /// </summary>
        public static int key = 0;
        /// <summary>
        /// TestMode_Click acts on this value once its dialog returns true.
        /// </summary>
        public static int mode = 0; // 0 = not initialized, 1 = upstream, 2 = Boot mode enabled, 3 = downstream
        /// <summary>
        /// Becomes the reprogram option when SoftwareProgramPU is confirmed; checkSoftwareReprogram
        /// runs the reprogram loop for 2, skips for 1 and fails for any other non-zero value.
        /// </summary>
        public static int operatorReprogram = 0;

        /// <summary>
        /// Outcome of the current unit. readClockData and the failure paths write it, and
        /// concludeResults reads it to choose the pass or fail branch and label.
        /// </summary>
        private bool clockPassed = false;
        /// <summary>
        /// Text printed on the fail label. Several checks write it, so the last failing check that
        /// ran decides what is printed unless a later step overrides it.
        /// </summary>
        private string failMsg = "";
        /// <summary>
        /// Starts true and is cleared by startTest and SoftwareDownload_Click. The digital input
        /// handler sets it when the part sensor drops while testActive is set, and every check loop
        /// and wait tests it so that a removed part ends the sequence.
        /// </summary>
        public bool lidOpenedDuringTest = true;

        /// <summary>
        /// Event log source registered in the constructor and used by every WriteEntry call in both
        /// windows; sLog names the log it is registered under.
        /// </summary>
        public static string eventSource = "Clock Tester";
        public static string sLog = "Application";
        /// <summary>
        /// Shared scratch text for the next event log entry; Menu writes it too, so a value holds
        /// only until the next write.
        /// </summary>
        public static string sEvent = "";

        /// <summary>
        /// Handle for the flashing tool that startRenesasSoftware starts hidden. The tool's
        /// progress is read back through the status file.
        /// </summary>
        public static Process fdt;
        /// <summary>
        /// Vision connection created by initVision; Menu also uses it for its trigger button and
        /// for closing the server at shutdown.
        /// </summary>
        public static Cognex _cognex;
        /// <summary>
        /// Change-detection task on the input port; it stays started for the life of the window so
        /// myTask_DigitalChangeDetection keeps firing.
        /// </summary>
        private NationalInstruments.DAQmx.Task myTask;
        private DigitalSingleChannelReader myDigitalReader;
        private bool partPresentProx = false;
        private bool visionButtons = false;
        /// <summary>
        /// Holds the power level powerOnClock actually applied, which can differ from the one asked
        /// for; startTest reads it.
        /// </summary>
        private bool powerState = false; // 0 = not powered, 1 = powered

        /// <summary>
        /// True while startTest runs on its worker thread. Scans arriving then are read and
        /// dropped, the input handler only flags a removed part while it is set, and Key_Click only
        /// offers a manual fail while it is set.
        /// </summary>
        public static bool testActive = false;

        /// <summary>
        /// Default printer for pass labels, and for fail labels while the red printer is off. Menu
        /// lights its printer LED only when this is set.
        /// </summary>
        public static ZebraPrinter zebra;
        /// <summary>
        /// Printer used for fail labels while RedPrinterEnabled is set.
        /// </summary>
        public static ZebraPrinter redZebra;

        /// <summary>
        /// Clock serial link on COM1 at 9600 baud. SendSampleData opens and closes it around each
        /// exchange, while key receive mode keeps it open with a handler attached.
        /// </summary>
        SerialPort port;
        /// <summary>
        /// Scanner port found by getWindowsSerial; it stays open and raises
        /// barcodeComPort_DataReceived for incoming lines.
        /// </summary>
        SerialPort barcodePort;

        /// <summary>
        /// The settings and counters row loaded by loadGlobals and shared with Menu. Edits to it
        /// reach the database only when a SubmitChanges call runs on db.
        /// </summary>
        public static Globals global;
        /// <summary>
        /// Record of the unit under test, recreated by startTest and filled in by the checks, then
        /// queued for insert by addTestToDatabase.
        /// </summary>
        Test test;
        /// <summary>
        /// Chosen by barcode in LoadCurrentProfile; supplies the limits, versions, file names,
        /// colours and vision job the checks use.
        /// </summary>
        public static Profiles currentProfile;
        /// <summary>
        /// One data context shared by both windows, so a SubmitChanges from either window writes
        /// every pending change, including queued test records.
        /// </summary>
        public static T012DataContext db;
        /// <summary>
        /// Worker threads post every UI change through this scheduler; it is captured in the
        /// constructor, which runs on the UI thread.
        /// </summary>
        TaskScheduler _uiScheduler;

        /// <summary>
        /// Folder prefixes copied from the globals row. They are joined to file names by plain
        /// concatenation, so each must end with a path separator; scriptsRoot locates the status
        /// file and the tool configurations.
        /// </summary>
        public string softwareRoot = "";
        public string eeRoot = "";
        public string commandsRoot = "";
        public string scriptsRoot = "";

        /// <summary>
        /// Copies of the operator fields made by loadGlobals; processBarcode checks
        /// global.OperatorLoggedIn directly.
        /// </summary>
        public static string currentOperator = "";
        public static bool currentOperatorLoggedIn = false;

        /// <summary>
        /// Set when startTest begins; concludeResults subtracts it from the end time to give
        /// cycleTime, which addTestToDatabase saves in seconds.
        /// </summary>
        DateTime startTime = new DateTime();
        TimeSpan cycleTime = new TimeSpan();

        /************** Digital Channels **************/
        private byte[,] currentKeyProfile;
        /// <summary>
        /// Latest digital input sample, replaced by the array the reader returns on each change;
        /// entry 0 is the vision button line and entry 1 the part sensor.
        /// </summary>
        private Boolean[] DI = new Boolean[8];
        /// <summary>
        /// Command frames built from the Commands sheet, one per sheet row in order, so command[n]
        /// is the frame from row n. Entries stay null until buildCommandsFromExcel has run after
        /// startup.
        /// </summary>
        private byte[][] command = new byte[20][];
        /// <summary>
        /// Frames built the same way from the Response sheet by buildResponsesFromExcel.
        /// </summary>
        private byte[][] response = new byte[20][]; // set this array as large as the largest response array

        /************** Serial Port **************/
        public string message = "";
        /// <summary>
        /// Set by SendSampleData for the length of one exchange. sendCommandAuto and readCalData
        /// wait for it to clear, while sendCommand, attemptUpstreamTestMode and gotoBootMode skip
        /// their work while it is set.
        /// </summary>
        public bool commBusy;
        /// <summary>
        /// Two slots let one key frame wait while the next arrives. comPort_DataReceived fills a
        /// free slot and sets its ready flag, and checkKeys passes a ready slot to processKey.
        /// </summary>
        private byte[] comBuffer1 = new byte[8];
        private byte[] comBuffer2 = new byte[8];
        /// <summary>
        /// Beep sound created by checkDisplay and replayed while it waits for the vision buttons.
        /// </summary>
        System.Media.SoundPlayer player;
        private bool buffer1Ready = false;
        private bool buffer2Ready = false;

        /// <summary>
        /// Reader for the status file; openRenesasStatusFile opens it and checkFDTstatus closes it
        /// after each scan.
        /// </summary>
        StreamReader file;

        public static int count = 0;

        /// <summary>
        /// The calls run in dependency order: the data context must exist before loadGlobals reads
        /// the globals row, and loadGlobals must run before the spreadsheet load and the tool
        /// start, which read its paths and flags. Each init and load call catches its own errors,
        /// so a failing device is reported and startup continues.
        /// </summary>
        public MainWindow()
        {
            InitializeComponent();

            // Registers the source once per machine so that the WriteEntry calls in both windows
            // have a source to log under.
            if (!EventLog.SourceExists(eventSource))
            {
                //No such application exists in event log
                EventLog.CreateEventSource(eventSource, sLog);
            }

            // Kills leftover Excel processes so no earlier instance is left running beside the one
            // callExcelVBA starts.
            initExcel();
            // Puts every output line into a known starting state before anything else drives them.
            initNIboard();
            InitializeDigitalIn();
            initDatabase();
            loadGlobals();
            gotoAuto();

            // Both sheets load on pool threads, with continuations also on the pool, so the window
            // opens before the tables are ready; 9 means columns 1 to 9 of each row are read.
            Task<DataSet> ds = Task.Factory.StartNew(() => readXLS("Commands"));
            ds.ContinueWith(task => buildCommandsFromExcel(task.Result, 9));

            Task<DataSet> rsp = Task.Factory.StartNew(() => readXLS("Response"));
            rsp.ContinueWith(task => buildResponsesFromExcel(task.Result, 9));

            _uiScheduler = TaskScheduler.FromCurrentSynchronizationContext();

            // The tool is started once here and left running; each later reprogram copies a new
            // image into its Run folder and watches its status file.
            startRenesasSoftware();
            initSerialPort();
            initVision();
            initBarcodeScanner();
            initPrinter();
        }

        /// <summary>
        /// Opens the status file into the file field for checkFDTstatus. It returns false and logs
        /// an error when the file cannot be opened, which also happens before the tool has written
        /// the file again after startRenesasSoftware deleted it.
        /// </summary>
        private bool openRenesasStatusFile()
        {
            bool runSuccess = false;

            //check if the status file exists
            try
            {
                file = new StreamReader(scriptsRoot + @"Status\status.txt");

                runSuccess = true;
            }
            catch
            {
                sEvent = "Could not access Renesas status file";
                EventLog.WriteEntry(eventSource, sEvent, EventLogEntryType.Error, 1);

                runSuccess = false;
            }

            return runSuccess;
        }

        /// <summary>
        /// Kills every running FDT process first so only the instance started here writes the
        /// status file, then deletes that file so an old status line is not read as current.
        /// </summary>
        private void startRenesasSoftware()
        {
            try
            {
                Process[] flashDataToolAll = Process.GetProcessesByName("FDT");
                foreach (Process processes in flashDataToolAll)
                {
                    processes.Kill();
                }

                // delete the status file
                File.Delete(scriptsRoot + @"Status\status.txt");

                // The process runs the configuration file chosen by UseE8A; the same flag picks
                // the output routing in TestMode_Click.
                fdt = new Process();
                // pick the correct script file for E8 or E8A
                if (Convert.ToBoolean(global.UseE8A))
                {
                    fdt.StartInfo.FileName = scriptsRoot + @global.E8AConfigFile; // config project for E8A
                }
                else
                {
                    fdt.StartInfo.FileName = scriptsRoot + @global.SerialConfigFIle; // for E8
                }
                fdt.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                // Any failure in this block, including a missing configuration file, is logged and
                // shown, and startup continues without the tool.
                fdt.Start();
            }
            catch
            {
                sEvent = "Could not start Renesas Process";
                EventLog.WriteEntry(eventSource, sEvent, EventLogEntryType.Error, 1);
                MessageBox.Show("Renesas Start Error", "Renesas Error", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }

        /// <summary>
        /// Loads the first Globals row. Refresh with KeepChanges reloads its stored values while
        /// keeping any edits already made in this context.
        /// </summary>
        private void loadGlobals()
        {
            try
            {
                global = new Globals();
                global = db.Globals.First();
                db.Refresh(RefreshMode.KeepChanges, global);

                softwareRoot = global.SoftwareRootLocation;
                eeRoot = global.EEPromRootLocation;
                commandsRoot = global.CommandsLocation;
                scriptsRoot = global.ScriptRootLocation;

                // Shows the day counters that initClock zeroes on the first unit of a new day.
                UnitsPerDayTB.Text = global.UnitsPerDay.ToString();
                UnitsFailedTB.Text = global.UnitsFailed.ToString();
                UnitsReprogrammedTB.Text = global.UnitsReprogrammed.ToString();
                UnitsFailedLEDTB.Text = global.UnitsFailedLED.ToString();

                CurrentCycleTimeTB.Text = global.CurrentCycleTime.ToString();
                LastCycleTimeTB.Text = global.LastCycleTime.ToString();

                currentOperator = global.CurrentOperator.ToString();
                currentOperatorLoggedIn = Convert.ToBoolean(global.OperatorLoggedIn);

                operatorReprogramControl = Convert.ToBoolean(global.operatorReprogramControl);

            }
            catch
            {
                sEvent = "Could not initialize global variables";
                EventLog.WriteEntry(eventSource, sEvent, EventLogEntryType.Error);
                MessageBox.Show("Could not initialize global variables", "Init DB Error", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }

        private void initNIboard()
        {
            try
            {
                DigitalOut(0, false);
                DigitalOut(1, false);
                DigitalOut(2, true);
                DigitalOut(3, true);
                DigitalOut(4, false);
                DigitalOut(5, false);
                DigitalOut(6, false);
                DigitalOut(7, false);
            }
            catch
            {
                sEvent = "Could not write to NI board.";
                EventLog.WriteEntry(eventSource, sEvent, EventLogEntryType.Error, 1);
                MessageBox.Show("Could not write to NI I/O board", "I/O Error", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }

        /// <summary>
        /// Called by startTest after power is on. It routes the lines to serial and tries upstream
        /// test mode; when that fails and ForceLoad is set, it goes to the reprogram path, which
        /// only runs with the part present. It also clears the day counters on the first unit of a
        /// new day, whatever the outcome.
        /// </summary>
        private bool initClock()
        {
            bool initOK = false;
            bool forceLoad = Convert.ToBoolean(global.ForceLoad);
            DateTime prevUse = new DateTime();
            DateTime curTime = DateTime.Now;

            switchToSerial();
            if (gotoUpstreamTestMode())
            {
                initOK = true;

            }
            else // try again or error
            {
                if (forceLoad)
                {
                    // The alarm is posted first; the reprogram then runs on this worker thread and
                    // blocks it until the flash attempts finish.
                    Task.Factory.StartNew(() => showAlarm("Error", "Force Load"), CancellationToken.None, TaskCreationOptions.None, _uiScheduler);

                    // With no part present checkSoftwareReprogram is not called, and the unit
                    // fails with "Unable to force load SW", which startTest then replaces with
                    // "FAILED TO POWER ON".
                    if (partPresentProx && checkSoftwareReprogram())
                    {
                        initOK = true;
                    }
                    else
                    {
                        powerOnClock(false);
                        test.SoftwareFail = true;
                        clockPassed = false;
                        failMsg = "Unable to force load SW";
                        initOK = false;
                    }
                }
                else
                {
                    initOK = false; // Could not enter test mode
                    Task.Factory.StartNew(() => showAlarm("Error", "Test Mode Failed"), CancellationToken.None, TaskCreationOptions.None, _uiScheduler);
                }
            }

            // Compares calendar dates only. With a last use yesterday at 23:50 and a time now of
            // 00:10, the date is later, so the four day counters are zeroed before this unit is
            // counted. A second unit on the same day is not reset, because updateCounters has
            // moved LastUseDate to today.
            prevUse = global.LastUseDate;
            if (curTime.Date > prevUse.Date)
            {
                global.UnitsPerDay = 0;
                global.UnitsFailed = 0;
                global.UnitsFailedLED = 0;
                global.UnitsReprogrammed = 0;
                // Runs the SQL text held in the OlderThan3MonthsDelete setting, once for each new
                // day, as part of this reset.
                db.ExecuteCommand(ClockTester.Properties.Settings.Default.OlderThan3MonthsDelete);
            }

            return initOK;
        }

        /// <summary>
        /// Kills every process named EXCEL at startup; callExcelVBA later starts its own hidden
        /// instance for each EEPROM download.
        /// </summary>
        private void initExcel()
        {
            try
            {
                Process[] excelAll = Process.GetProcessesByName("EXCEL");
                foreach (Process processes in excelAll)
                {
                    processes.Kill();
                }
            }
            catch
            {
                sEvent = "Could not kill Excel";
                EventLog.WriteEntry(eventSource, sEvent, EventLogEntryType.Error, 1);
                MessageBox.Show("Could Not Kill Excel", "Excel Error", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }

        /// <summary>
        /// Detects a missing profile through the exception thrown when ProfileName is read while
        /// currentProfile is null, so any non-null profile object passes. On failure it posts a "No
        /// active profile" alarm.
        /// </summary>
        private bool activeProfile()
        {
            bool okToProceed = false;

            try
            {
                string check = currentProfile.ProfileName;
                okToProceed = true;
            }
            catch
            {
                sEvent = "No Active Profile";
                EventLog.WriteEntry(eventSource, sEvent, EventLogEntryType.Warning, 1);
                Task.Factory.StartNew(() => showAlarm("Info", "No active profile"), CancellationToken.None, TaskCreationOptions.None, _uiScheduler);
                okToProceed = false;
            }

            return okToProceed;
        }

        /// <summary>
        /// Scans every profile row and keeps the last one whose Barcode equals the scanned text
        /// exactly, so with duplicate barcodes the later row wins. currentProfile starts as a new
        /// empty Profiles object, and a ProfileName still null after the scan means that no row
        /// matched.
        /// </summary>
        private bool LoadCurrentProfile(string barcodeProfile)
        {
            bool loadSuccess = false;

            currentProfile = new Profiles();

            try
            {
                var profiles = from pr in db.Profiles select pr;
                foreach (Profiles pr in profiles)
                {
                    if (barcodeProfile == pr.Barcode)
                    {
                        currentProfile = pr;
                    }
                }

                if (currentProfile.ProfileName != null)
                {
                    // Refresh reloads the matched row from the database. The key layout is built
                    // and the screen cleared next, and activeProfile raises no alarm here because
                    // currentProfile is set.
                    db.Refresh(RefreshMode.KeepChanges, currentProfile);
                    LoadKeyProfile(currentProfile.Profile);
                    resetEverything();
                    activeProfile();
                    loadSuccess = true;
                }
                else
                {
                    loadSuccess = false;


                    sEvent = "Could not read valid barcode";
                    EventLog.WriteEntry(eventSource, sEvent, EventLogEntryType.Warning, 1);
                    Task.Factory.StartNew(() => showAlarm("Error", "Barcode Error"), CancellationToken.None, TaskCreationOptions.None, _uiScheduler);
                }
            }
            catch
            {
                sEvent = "Could not load profile";
                EventLog.WriteEntry(eventSource, sEvent, EventLogEntryType.Error, 1);
                Task.Factory.StartNew(() => showAlarm("Error", "Profile Load Error"), CancellationToken.None, TaskCreationOptions.None, _uiScheduler);
            }

            return loadSuccess;
        }

        /// <summary>
        /// Builds the on-screen keypad and currentKeyProfile from the profile's key texts.
        /// currentKeyProfile has one row per button: column 0 holds the button number from 1 to 30,
        /// and column 1 holds 1 while that key still has to be pressed and 0 otherwise. The profile
        /// must supply at least 32 key rows, the first 30 for the buttons and the next two for the
        /// text boxes _31 and _32.
        /// </summary>
        private void LoadKeyProfile(int profileNum)
        {
            // Colour strings go through BrushConverter, so they may be colour names or hex values
            // such as "#FF00FF00"; an unknown string throws, and LoadCurrentProfile reports a
            // profile load error.
            Brush brush = (Brush)new BrushConverter().ConvertFromString(currentProfile.BackgroundColor);
            Brush brushFore = (Brush)new BrushConverter().ConvertFromString(currentProfile.ForegroundColor);

            // Button numbers 1 to 30 in order. profile[0] is the only slot filled, and row k of
            // currentKeyProfile takes ky01[k], which is k + 1.
            var ky01 = new byte[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17, 18, 19, 20, 21, 22, 23, 24, 25, 26, 27, 28, 29, 30 };
            var profile = new byte[10][];
            profile[0] = ky01;
            currentKeyProfile = new byte[ky01.Count(), 2];

            // Ordered by ButtonNumber, so the text at index k belongs to button "_" + (k + 1); an
            // empty text hides that button and marks it as not needing a press.
            var keys = from pr in db.KeyProfiles
                       where pr.Profile == profileNum
                       orderby pr.ButtonNumber
                       select pr.Text;

            string[] btnNames = keys.ToArray();

            // All control changes run on the UI scheduler and this call does not wait, so
            // currentKeyProfile is only filled once the UI thread runs the task.
            Task.Factory.StartNew(() =>
            {
                // Load the colors first
                clockBackground.Fill = brush;

                for (int i = 1; i <= 30; i++)
                {
                    string btnName = "_" + i;
                    Button currentBtn = (Button)FindName(btnName);

                    int k = i - 1;

                    if (k >= 0)
                    {
                        if (!string.IsNullOrEmpty(btnNames[k]))
                        {
                            currentBtn.Visibility = System.Windows.Visibility.Visible;
                            currentBtn.Content = "";

                            // A multi-word text is split on spaces and each word put on its own
                            // line, so "Keep Warm" becomes "Keep\nWarm\n"; a one-word text is
                            // shown as it is.
                            string[] multiWords = btnNames[k].Split(' ');

                            if (multiWords.Length > 1)
                            {
                                // wrap text inside the button content to display properly
                                foreach (string line in multiWords)
                                {
                                    currentBtn.Content += line + "\n";
                                }
                            }
                            else
                            {
                                currentBtn.Content = multiWords[0];
                            }

                            // A visible key gets 1 in column 1, which checkKeys counts down to
                            // zero as processKey clears keys.
                            currentKeyProfile[k, 0] = profile[0][k];
                            currentKeyProfile[k, 1] = 1;
                            currentBtn.Background = Brushes.Transparent;
                            currentBtn.Foreground = brushFore;
                        }
                        else
                        {
                            currentBtn.Visibility = System.Windows.Visibility.Hidden;
                            currentKeyProfile[k, 0] = profile[0][k];
                            currentKeyProfile[k, 1] = 0; // unused keys don't need to be pressed
                        }
                    }
                }

                // Key texts 30 and 31 go to the text boxes _31 and _32 rather than to buttons.
                string txtBox31 = "_" + 31;
                TextBox tb31 = (TextBox)FindName(txtBox31);
                tb31.Text = btnNames[30];

                txtBox31 = "_" + 32;
                tb31 = (TextBox)FindName(txtBox31);
                tb31.Text = btnNames[31];

            }, CancellationToken.None, TaskCreationOptions.None, _uiScheduler);
        }

        /// <summary>
        /// Clears the key failure state and sets every result indicator back to red with empty
        /// readings before a new profile is used. The profile number is shown one-based with a
        /// leading zero, so Profile 0 shows as "01" and Profile 11 as "012".
        /// </summary>
        private void resetEverything()
        {
            keyFail = false;
            key = 0;
            Task.Factory.StartNew(() =>
            {
                AutoSoftwareLED.LEDColor = Brushes.Red;
                AutoEEpromLED.LEDColor = Brushes.Red;
                AutoTempsLED.LEDColor = Brushes.Red;
                AutoLEDsLED.LEDColor = Brushes.Red;
                AutoKeysLED.LEDColor = Brushes.Red;
                AutoLockLED.LEDColor = Brushes.Red;
                Lock1LED.LEDColor = Brushes.Red;
                Lock2LED.LEDColor = Brushes.Red;
                GCTLED.LEDColor = Brushes.Red;

                OvenCRCTB.Text = "";
                OvenCRCTB.Background = Brushes.White;
                SoftwareVersionTB.Text = "";
                SoftwareVersionTB.Background = Brushes.White;
                RTD1TempTB.Text = "";
                RTD1TempTB.Background = Brushes.White;
                RTD2TempTB.Text = "";
                RTD2TempTB.Background = Brushes.White;
                ProbeTempTB.Text = "";
                ProbeTempTB.Background = Brushes.White;
                KeyPressTB.Text = "";
                KeyPressTB.Background = Brushes.White;

                AutoProgressBar.Value = 0;

                profileNumTB.Text = "0" + (currentProfile.Profile + 1);
            }, CancellationToken.None, TaskCreationOptions.None, _uiScheduler);
        }

        /// <summary>
        /// Gives every result field of the new Test a starting value, so a check that never runs
        /// leaves its fail flag false and its reading zero.
        /// </summary>
        private void initTest()
        {
            test.CycleTime = 0;
            test.DoorLock1Fail = false;
            test.DoorLock2Fail = false;
            test.EEpromFail = false;
            test.EEreprogrammed = false;
            test.GCTFail = false;
            test.initialOvenCRC = "";
            test.InitialSoftware = 0;
            test.KeyCycleTime = 0;
            test.KeyFail = false;
            test.KeyFailID = 0;
            test.LEDFail = false;
            test.OvenCRC = "";
            test.OvenCRCFail = false;
            test.Pass = false;
            test.Probe = 0;
            test.ProbeFail = false;
            test.RTD1 = 0;
            test.RTD1Fail = false;
            test.RTD2 = 0;
            test.RTD2Fail = false;
            test.Software = 0;
            test.SoftwareFail = false;
            test.SoftwareReprogrammed = false;
            test.TempFail = false;
            test.TestCycleTime = 0;
        }

        private void switchToSerial()
        {
            DigitalOut(2, true);
            DigitalOut(3, true);
            DigitalOut(4, false);
            DigitalOut(5, false);
        }

        private void switchToE8A()
        {
            DigitalOut(2, false);
            DigitalOut(3, false);
            DigitalOut(4, true);
            DigitalOut(5, true);
        }

        /// <summary>
        /// Turns every key listed in currentKeyProfile red, hidden ones included, and waits for
        /// each UI update in turn so the keypad is fully marked before checkKeys starts listening.
        /// Because of the Wait it must not run on the UI thread, where it would block on its own
        /// queued work.
        /// </summary>
        private void highlightKeys()
        {
            for (int i = 0; i < currentKeyProfile.GetLength(0); i++)
            {
                string btnName = "_" + currentKeyProfile[i, 0];

                Task<Button> tnow = Task.Factory.StartNew(() =>
                {
                    Button temp = ((Button)FindName(btnName));
                    if (temp != null)
                    {
                        temp.Background = Brushes.Red;
                    }

                    return temp;

                }, CancellationToken.None, TaskCreationOptions.None, _uiScheduler);

                tnow.Wait();
            }
        }

        /// <summary>
        /// With true it opens the clock port and attaches comPort_DataReceived, which fires once 8
        /// bytes are waiting. With false it closes the port and detaches the handler; that works
        /// because a new delegate for the same method and target compares equal. Calls must
        /// alternate, since each true call attaches one more handler. Callers ignore the result,
        /// which stays false.
        /// </summary>
        private bool setKeyRecieveMode(bool keyMode)
        {
            bool setKeyOK = false;

            if (keyMode) // start port for receiving key data
            {
                if (!port.IsOpen)
                {
                    port.Open();
                }
                port.ReceivedBytesThreshold = 8; // looking for 2 responses @ 4 bytes each
                port.DataReceived += new SerialDataReceivedEventHandler(comPort_DataReceived);
            }
            else // mode is false so close port
            {
                if (port.IsOpen)
                {
                    port.Close();
                }
                port.DataReceived -= new SerialDataReceivedEventHandler(comPort_DataReceived);
            }

            return setKeyOK;
        }

        private void resetClock()
        {
            DigitalOut(1, false);
            System.Threading.Thread.Sleep(20);
            DigitalOut(0, true);
            System.Threading.Thread.Sleep(500);
            DigitalOut(0, false);
        }

        /// <summary>
        /// Constructing the context does not open a connection, so a database that cannot be
        /// reached is usually first reported by the query in loadGlobals.
        /// </summary>
        private void initDatabase()
        {
            //Connect to the database
            try
            {
                db = new T012DataContext();
            }
            catch
            {
                sEvent = "Could not connect to SQL";
                EventLog.WriteEntry(eventSource, sEvent, EventLogEntryType.Error, 1);
                MessageBox.Show("Could not connect to SQL", "Database Error", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }

        /// <summary>
        /// Stamps the record with time, profile and operator, then only queues the insert; the row
        /// is written by the next SubmitChanges, which updateDatabase runs right after
        /// updateCounters.
        /// </summary>
        private void addTestToDatabase()
        {
            test.DateTime = DateTime.Now;
            test.Profile = currentProfile.Profile;
            test.ProfileName = currentProfile.ProfileName;
            test.OperatorID = Convert.ToInt32(global.CurrentOperator);
            // Uses only the minute and second parts, so 2 min 35 s gives 2 * 60 + 35 = 155 and
            // hours are not counted.
            test.TestCycleTime = cycleTime.Minutes * 60 + cycleTime.Seconds;
            
            db.Tests.InsertOnSubmit(test);
        }

        /// <summary>
        /// Runs once per completed unit. The pass/fail label stock left is capacity minus printed
        /// count. For example, capacity 1000 and count 990 gives 10, which warns if
        /// FailLabelLowLimit or PassLabelLowLimit is above 10. The pass stock is always checked,
        /// since pass labels always print on the default printer, and the fail stock while the red
        /// printer is on.
        /// </summary>
        private void updateCounters()
        {
            // Always update these previous counters
            global.UnitsPerDay += 1;

            // These updates, including the UnitsReprogrammed increment, run when the UI thread
            // picks up the task, not before this method returns.
            Task.Factory.StartNew(() =>
            {
                UnitsPerDayTB.Text = global.UnitsPerDay.ToString();
                UnitsFailedTB.Text = global.UnitsFailed.ToString();
                UnitsFailedLEDTB.Text = global.UnitsFailedLED.ToString();

                if (test.SoftwareReprogrammed || test.EEreprogrammed)
                {
                    global.UnitsReprogrammed += 1;
                }

                UnitsReprogrammedTB.Text = global.UnitsReprogrammed.ToString();
            }, CancellationToken.None, TaskCreationOptions.None, _uiScheduler);

            // initClock compares this date with today to decide when to zero the day counters.
            global.LastUseDate = System.DateTime.Now;

            /** now check the label counts and give warnings if there are too few left ****/

            int passLabelsLeft = Convert.ToInt32(global.PassLabelCapacity) - Convert.ToInt32(global.PassLabelCount);
            // Both counts already include the label that concludeResults printed for this unit.
            int failLabelsLeft = Convert.ToInt32(global.FailLabelCapacity) - Convert.ToInt32(global.FailLabelCount);
            string PassFailState = "";
            // This text only prefixes the warnings; the stock checks below do not depend on the
            // result.
            if (test.Pass)
            {
                PassFailState = "PASS";
            }
            else
            {
                PassFailState = "FAIL";
            }

            // Fail stock only matters while the red printer is on, because otherwise fail labels
            // come from the pass stock.
            if (Convert.ToBoolean(global.RedPrinterEnabled))
            {
                if (failLabelsLeft < Convert.ToInt32(global.FailLabelLowLimit))
                {
                    Task.Factory.StartNew(() =>
                    {
                        showAlarm("Warning", PassFailState + " Fail Labels Low: " + failLabelsLeft);
                    }, CancellationToken.None, TaskCreationOptions.None, _uiScheduler);
                }
            }

            if (passLabelsLeft < Convert.ToInt32(global.PassLabelLowLimit))
            {
                Task.Factory.StartNew(() =>
                {
                    showAlarm("Warning", PassFailState + " Pass Labels Low: " + passLabelsLeft);
                }, CancellationToken.None, TaskCreationOptions.None, _uiScheduler);
            }
        }

        /// <summary>
        /// Writes every pending change in the shared context in one call: the queued Test row plus
        /// any edits to the globals row. A failure such as a change conflict is only logged, and
        /// the changes stay pending for the next SubmitChanges.
        /// </summary>
        private void updateDatabase()
        {
            try
            {
                db.SubmitChanges();
            }
            catch
            {
                sEvent = "Row not found or changed db.submitchanges";
                EventLog.WriteEntry(eventSource, sEvent, EventLogEntryType.Error);
            }
        }

        private void powerOnClock(bool state) // state equals true to turn the power on
        {
            if (partPresentProx)
            {
                DigitalOut(7, state);
                Task.Factory.StartNew(() => PowerOnClockLED.LEDColor = state ? Brushes.LimeGreen : Brushes.Red, CancellationToken.None, TaskCreationOptions.None, _uiScheduler);
            }
            else
            {
                DigitalOut(7, false);
                state = false;
                Task.Factory.StartNew(() => PowerOnClockLED.LEDColor = Brushes.Red, CancellationToken.None, TaskCreationOptions.None, _uiScheduler);
            }

            powerState = state;
        }

        /// <summary>
        /// Runs the whole unit cycle on the worker thread that processBarcode starts. It powers the
        /// unit, enters test mode through initClock and runs readClockData. A unit that cannot
        /// enter test mode is still concluded, saved and counted, but when the part was removed
        /// during the checks nothing is concluded or saved. testActive is cleared at the end so new
        /// scans are accepted.
        /// </summary>
        private void startTest()
        {
            lidOpenedDuringTest = false;
            testActive = true;
            startTime = DateTime.Now;
            test = new Test();
            initTest();
            powerOnClock(true);
            // Power is only on while partPresentProx is set, so a scan with no part seated ends
            // here with an alarm and no record.
            if (powerState) // ensure the device is powered before continuing
            {
                Task.Factory.StartNew(() =>
                {
                    showAlarm("Info", "Going to Test Mode");
                    AutoProgressBar.Value = 10;
                }, CancellationToken.None, TaskCreationOptions.None, _uiScheduler);

                // The failure path records the unit with "FAILED TO POWER ON" as its fail text.
                if (initClock())
                {
                    readClockData();

                    if (!lidOpenedDuringTest)
                    {
                        // Order matters: concludeResults prints the label and sets test.Pass and
                        // cycleTime, which addTestToDatabase and updateCounters read before
                        // updateDatabase writes everything.
                        concludeResults();
                        addTestToDatabase();
                        updateCounters();
                        updateDatabase();
                    }
                }
                else
                {
                    powerOnClock(false);
                    clockPassed = false;
                    failMsg = "FAILED TO POWER ON";
                    concludeResults();
                    addTestToDatabase();
                    updateCounters();
                    updateDatabase();
                }
            }
            else
            {
                Task.Factory.StartNew(() => showAlarm("Error", "Could Not Initialize"), CancellationToken.None, TaskCreationOptions.None, _uiScheduler);
            }

            testActive = false;
        }

        /// <summary>
        /// Records the current unit as an interrupted failure and clears testActive, using the same
        /// conclude, save and count sequence as startTest.
        /// </summary>
        private void killTest()
        {
            powerOnClock(false);
            clockPassed = false;
            failMsg = "Test Interrupted";
            concludeResults();
            addTestToDatabase();
            updateCounters();
            updateDatabase();
            testActive = false;
        }

        /// <summary>
        /// Runs the checks in a fixed order and stops at the first failure, so later checks do not
        /// run. The progress bar steps through 40, 55, 70, 85, 95 and 100 as they pass. Each
        /// condition tests lidOpenedDuringTest first, so once the part is removed no further serial
        /// command is sent. Temperature and lock failures keep the fail text set inside those
        /// checks.
        /// </summary>
        private bool readClockData()
        {
            clockPassed = false;

            Task.Factory.StartNew(() =>
            {
                showAlarm("Info", "Testing Clock");
                AutoProgressBar.Value = 25;
            }, CancellationToken.None, TaskCreationOptions.None, _uiScheduler);

            // A part removed before this point lands in this first branch, which marks a software
            // failure before the lid check below replaces the fail text.
            if (lidOpenedDuringTest || !checkSoftwareReprogram())
            {
                powerOnClock(false);
                test.SoftwareFail = true;
                clockPassed = false;
                failMsg = "BAD SW";
            }
            else if (lidOpenedDuringTest || !checkEEpromCrcReprogram())
            {
                powerOnClock(false);
                test.EEpromFail = true;
                clockPassed = false;
                failMsg = "BAD EE";
            }
            else if (lidOpenedDuringTest || !checkTemps())
            {
                powerOnClock(false);
                test.TempFail = true;
                clockPassed = false;
            }
            else if (lidOpenedDuringTest || !checkDoorLocks())
            {
                powerOnClock(false);
                clockPassed = false;
            }
            else if (lidOpenedDuringTest || !checkDisplay())
            {
                powerOnClock(false);
                test.LEDFail = true;
                clockPassed = false;
                // The LED failure counter goes up here; the general failure counter goes up later
                // in concludeResults.
                global.UnitsFailedLED += 1;
                failMsg = "BAD LED";
            }
            else if (lidOpenedDuringTest || !checkKeys())
            {
                powerOnClock(false);
                test.KeyFail = true;
                test.KeyFailID = key;
                clockPassed = false;
                failMsg = "BAD Key " + key.ToString();
            }
            else
            {
                clockPassed = true;
            }

            // A removed part overrides whatever the checks reported, and the unit fails with "Lid
            // Opened".
            if (lidOpenedDuringTest == true)
            {
                Task.Factory.StartNew(() => showAlarm("Error", "Test Interrupted"), CancellationToken.None, TaskCreationOptions.None, _uiScheduler);
                clockPassed = false;
                failMsg = "Lid Opened";
            }

            return clockPassed;
        }

        /// <summary>
        /// Shows the result, prints the matching label when PrinterEnabled is set and sets
        /// test.Pass; only failures raise UnitsFailed here. It then measures the cycle time from
        /// startTime.
        /// </summary>
        private void concludeResults()
        {
            if (!clockPassed)
            {
                Task.Factory.StartNew(() => showAlarm("Error", "FAIL"), CancellationToken.None, TaskCreationOptions.None, _uiScheduler);

                if (Convert.ToBoolean(global.PrinterEnabled))
                {
                    printFailLabel(failMsg);
                }

                test.Pass = false;
                global.UnitsFailed += 1;
            }
            else
            {
                Task.Factory.StartNew(() => showAlarm("Green", "PASS"), CancellationToken.None, TaskCreationOptions.None, _uiScheduler);

                if (Convert.ToBoolean(global.PrinterEnabled))
                {
                    printPassLabel();
                }

                test.Pass = true;
            }

            //calculate cycle time
            DateTime endTime = DateTime.Now;
            cycleTime = endTime - startTime;
            
            Task.Factory.StartNew(() =>
            {
                // The old current value moves to the last-cycle box before the new value replaces
                // it.
                LastCycleTimeTB.Text = CurrentCycleTimeTB.Text;
                CurrentCycleTimeTB.Text = cycleTime.Minutes + string.Format("{0::00}", cycleTime.Seconds);

            }, CancellationToken.None, TaskCreationOptions.None, _uiScheduler);
        }

        /// <summary>
        /// Compares the unit's software with the profile and, when allowed, reflashes it. Each
        /// attempt switches the routing with switchToE8A, puts the unit in boot mode and copies the
        /// profile image into the tool's Run folder. It then follows the status file until the tool
        /// stops processing and returns to upstream test mode. At most two attempts run, and a
        /// final checkSoftware call decides the result.
        /// </summary>
        private bool checkSoftwareReprogram()
        {
            bool checkSWpassed = false;
            int reprogramOption = 0;
            int reprogramCount = 0;

            // A matching version skips the operator dialog and goes to option 0, where the loop
            // condition finds nothing to do.
            if (!checkSoftware())
            {
                reprogramOption = operatorReprogramOptionControl();
            }
            else
            {
                reprogramOption = 0;
            }

            // Options 0 (operator control off, or the dialog not confirmed) and 2 (Reprogram) lead
            // to the reprogram loop. Option 1 (Skip) takes the software as right, and option 3
            // (Fail) falls to default and fails without attempting a load.
            switch (reprogramOption)
            {
                case 0:
                case 2:
                    // checkSoftware runs again at the head of every pass, so each pass costs one
                    // serial exchange and a unit that now matches leaves the loop.
                    while (!checkSoftware() && reprogramCount < 2 && !lidOpenedDuringTest)
                    {
                        Task.Factory.StartNew(() =>
                        {
                            showAlarm("Warning", "Reprogramming Software");
                        }, CancellationToken.None, TaskCreationOptions.None, _uiScheduler);

                        test.SoftwareReprogrammed = true;

                        // goto boot mode
                        switchToE8A();
                        // Boot mode is entered with the switchToE8A route active;
                        // gotoUpstreamTestMode below switches back to serial itself.
                        gotoBootMode();

                        // replace fsf file with latest
                        if (copyFileToRun())
                        {
                            // Waits until FDT reports processing (status 2) and then until it
                            // leaves that state. Both waits poll the status file and end early if
                            // the lid is opened. The first gives up after 30 s if FDT never
                            // reports processing.
                            int startWait = 0;
                            while (checkFDTstatus() != 2 && !lidOpenedDuringTest && startWait < 60)
                            {
                                System.Threading.Thread.Sleep(500);
                                startWait += 1;
                            }

                            // The loop polls every 200 ms, so roughly every 10 polls (about 2 s)
                            // time2 grows by one and the text shows time2 * 4 percent, reaching
                            // 100 after 25 steps, about 50 s. The bar gains a mark on every second
                            // step, so at time2 = 3 it shows "12% ||".
                            int time1 = 0;
                            int time2 = 0;
                            string bar = "|";
                            while (checkFDTstatus() == 2 && !lidOpenedDuringTest)
                            {
                                System.Threading.Thread.Sleep(200);
                                if (time1 == 10)
                                {
                                    time2 += 1;
                                    if (time2 % 2 == 0)
                                    {
                                        bar = bar + "|";
                                    }
                                    int prog = time2 * 4;
                                    if (prog > 100)
                                    {
                                        prog = 100;
                                        bar = "|||||||||||+";
                                    }
                                    Task.Factory.StartNew(() =>
                                    {
                                        showAlarm("Warning", (time2 * 4).ToString() + "% " + bar);
                                    }, CancellationToken.None, TaskCreationOptions.None, _uiScheduler);
                                    time1 = 0;
                                }
                                time1 += 1;
                            }
                        }
                        else
                        {
                            // A missing image file ends the attempts at once; the final
                            // checkSoftware call below still reports the unit's state.
                            break;
                        }

                        Task.Factory.StartNew(() =>
                        {
                            showAlarm("Info", "Testing Clock");
                        }, CancellationToken.None, TaskCreationOptions.None, _uiScheduler);

                        // After the tool finishes, the unit is brought back into upstream test
                        // mode unless the part was removed, so the next loop check can read its
                        // version.
                        System.Threading.Thread.Sleep(100);

                        // goto upstream test mode
                        if (!lidOpenedDuringTest)
                        {
                            gotoUpstreamTestMode();
                        }

                        reprogramCount += 1;
                    }

                    // A removed part fails the step without another serial exchange.
                    if (lidOpenedDuringTest)
                    {
                        checkSWpassed = false;
                    }
                    else
                    {
                        checkSWpassed = checkSoftware(); // Report the final result                                       
                    }

                    break;

                case 1: // Don't check or reprogram, assume it's right
                    // The version read before any flashing is kept as the unit's recorded
                    // software, because skipping means no load happens.
                    test.Software = test.InitialSoftware;
                    checkSWpassed = true;
                    break;

                default:
                    checkSWpassed = false;
                    break;
            }

            // Only a pass lights the LED and moves the bar. A failure with the part still seated
            // posts no alarm here and is reported through readClockData and concludeResults.
            if (checkSWpassed)
            {
                Task.Factory.StartNew(() =>
                {
                    AutoSoftwareLED.LEDColor = Brushes.Lime;
                    AutoProgressBar.Value = 40;
                }, CancellationToken.None, TaskCreationOptions.None, _uiScheduler);
            }
            else if (!partPresentProx)
            {
                Task.Factory.StartNew(() =>
                {
                    showAlarm("Error", "Part Not Present");
                }, CancellationToken.None, TaskCreationOptions.None, _uiScheduler);
            }
            return checkSWpassed;
        }

        /// <summary>
        /// Shows SoftwareProgramPU modally on the UI thread and blocks the calling worker until it
        /// closes, so it must not be called from the UI thread. The option is 0 when operator
        /// control is off or the dialog is not confirmed, and otherwise the operatorReprogram
        /// value.
        /// </summary>
        private int operatorReprogramOptionControl()
        {
            int option = 0;

            if (operatorReprogramControl) // Go with operator control
            {
                Task.Factory.StartNew(() => 
                    {
                        SoftwareProgramPU softwareProgramPU = new SoftwareProgramPU();
                        softwareProgramPU.Owner = this;
                        bool? dialogResult = softwareProgramPU.ShowDialog();

                        if (dialogResult == true && dialogResult != null)
                        {
                            option = operatorReprogram;
                        }

                    }, CancellationToken.None, TaskCreationOptions.None, _uiScheduler).Wait();
            }

            return option;
        }

        /// <summary>
        /// Sends command 1 and compares reply byte 4 with the profile's SoftwareVersion, so a
        /// profile version of 12 passes only when byte 4 is 12. The byte 0 and byte 1 test rejects
        /// the {255, 255} marker from sendCommandAuto before byte 4 is read, and a genuine reply
        /// starting with 255 is treated the same way.
        /// </summary>
        private bool checkSoftware()
        {
            bool swOK = false;
            // SoftwareVersion must fit in a byte; Convert.ToByte throws for values above 255.
            byte softwareRev = Convert.ToByte(currentProfile.SoftwareVersion);

            byte[] resp = sendCommandAuto(1, 7);
            if (resp[0] != 255 && resp[1] != 255)
            {
                if (resp[4] == softwareRev)
                {
                    Task.Factory.StartNew(() =>
                    {
                        SoftwareVersionTB.Text = resp[4].ToString();
                        SoftwareVersionTB.Background = Brushes.Lime;
                    }, CancellationToken.None, TaskCreationOptions.None, _uiScheduler);

                    test.Software = resp[4];

                    swOK = true; // Software version is okay
                }
                else
                {
                    Task.Factory.StartNew(() =>
                    {
                        SoftwareVersionTB.Text = resp[4].ToString();
                        SoftwareVersionTB.Background = Brushes.Red;
                        ManSoftwareVersionTB.Text = resp[4].ToString();
                    }, CancellationToken.None, TaskCreationOptions.None, _uiScheduler);

                    // The mismatched version is kept as InitialSoftware, which the skip option
                    // later records as the unit's software.
                    test.InitialSoftware = resp[4];

                    swOK = false; // Software version does not match
                }
            }
            else
            {
                Task.Factory.StartNew(() =>
                {
                    SoftwareVersionTB.Text = "err";
                    SoftwareVersionTB.Background = Brushes.Red;
                }, CancellationToken.None, TaskCreationOptions.None, _uiScheduler);
                swOK = false; // Software version is unknown
            }

            return swOK;
        }

        /// <summary>
        /// Scans the whole status file and keeps the status from the last matching line: 1 waiting,
        /// 2 processing, 3 error, 0 if none matched or the file cannot be opened.
        /// </summary>
        private int checkFDTstatus()
        {
            int fileStatus = 0;

            // read status file every so often until mcu is programmed

            string line;
            string waiting = "CurrentStatus=waiting...";
            string processing = "CurrentStatus=processing";
            string error = "CurrentStatus=error processing";

            // A status of 0 from a file that could not be opened reads as not processing, so the
            // first wait in checkSoftwareReprogram keeps polling and the second one ends.
            if (!openRenesasStatusFile())
            {
                return fileStatus;
            }

            // Every line is checked, so a file with a waiting line followed by a processing line
            // yields 2.
            while ((line = file.ReadLine()) != null)
            {
                if (line == waiting)
                {
                    fileStatus = 1;
                }
                else if (line == processing)
                {
                    fileStatus = 2;
                }
                else if (line == error)
                {
                    fileStatus = 3;
                }
            }

            file.Close();

            return fileStatus;
        }

        /// <summary>
        /// Copies the profile's image, named after the profile, from its folder under
        /// SoftwareRootLocation to the fixed name T012.fsf in the Run folder under
        /// ScriptRootLocation, overwriting the previous image. A root R\ and profile A1 give the
        /// source R\A1\A1.fsf. The roots are joined by concatenation, so they must end with a
        /// separator. A missing source raises an alarm and returns false.
        /// </summary>
        public bool copyFileToRun()
        {
            bool copyStatus = false;

            string target = currentProfile.ProfileName + ".fsf";
            string sourcePath = global.SoftwareRootLocation + currentProfile.ProfileName;
            string destnPath = global.ScriptRootLocation + "Run";
            string sourceFile = System.IO.Path.Combine(sourcePath, target);
            string destFile = System.IO.Path.Combine(destnPath, "T012.fsf");

            // Creates the Run folder on first use so File.Copy has a target directory.
            if (!System.IO.Directory.Exists(destnPath))
            {
                System.IO.Directory.CreateDirectory(destnPath);
            }

            if (System.IO.File.Exists(sourceFile))
            {
                System.IO.File.Copy(sourceFile, destFile, true);
                copyStatus = true;
            }
            else
            {
                Task.Factory.StartNew(() =>
                {
                    showAlarm("Error", "Renesas Script Fail");
                }, CancellationToken.None, TaskCreationOptions.None, _uiScheduler);
                copyStatus = false;
            }

            return copyStatus;
        }

        /// <summary>
        /// Downloads the EEPROM data up to twice while the part stays seated, then decides on one
        /// more CRC read. The loop head reads the CRC on every pass, so a unit that never matches
        /// costs four reads: fail, download, fail, download, fail at the loop head, then the final
        /// read.
        /// </summary>
        private bool checkEEpromCrcReprogram()
        {
           bool checkEEpromPassed = false;
           int epromCount = 0;

            while (!checkEEPromCRC() && epromCount < 2 && partPresentProx)
            {
                Task.Factory.StartNew(() =>
                {
                    showAlarm("Warning", "Reprogramming EEPROM");
                }, CancellationToken.None, TaskCreationOptions.None, _uiScheduler);
                test.EEreprogrammed = true;
                downloadEEProm();
                epromCount += 1;
            }

            checkEEpromPassed = checkEEPromCRC();
            if (checkEEpromPassed)
            {
                Task.Factory.StartNew(() =>
                {
                    AutoEEpromLED.LEDColor = Brushes.Lime;
                    AutoProgressBar.Value = 55;
                }, CancellationToken.None, TaskCreationOptions.None, _uiScheduler);
            }
            else if (!partPresentProx)
            {
                Task.Factory.StartNew(() =>
                {
                    showAlarm("Error", "Part Not Present");
                }, CancellationToken.None, TaskCreationOptions.None, _uiScheduler);
            }

            return checkEEpromPassed;
        }

        /// <summary>
        /// Only the oven CRC read by command 6 decides the result, and a mismatch also sets
        /// OvenCRCFail on the test record.
        /// </summary>
        private bool checkEEPromCRC()
        {
            bool eepromCRCflag = false;
            bool OvenCrcState = true;
            string CRC = "";
            
            if (checkCRC("OvenCRCTB", 6, out CRC) == false)
            {
                test.OvenCRCFail = true;
                OvenCrcState = false;
            }

            if (OvenCrcState)
            {
                eepromCRCflag = true;
            }

            return eepromCRCflag;
        }

        /// <summary>
        /// The expected CRC is the first four hex characters of the profile's EEPROM field, two per
        /// byte. "1A2B" gives 0x1A = 26 and 0x2B = 43, which must equal reply bytes 4 and 5. The
        /// field must hold at least four characters, since Substring runs before the blank checks.
        /// On a match the box shows both bytes padded to two hex digits, so 0x0A and 0x2B show as
        /// "0A2B".
        /// </summary>
        private bool checkCRC(string tbName, int respNum, out string CRC)
        {
            bool crcChecked = false;
            string myCRC = "";
            
            string oCRC1 = "";
            string oCRC2 = "";

            oCRC1 = currentProfile.EEPROM.Substring(0, 2);
            oCRC2 = currentProfile.EEPROM.Substring(2, 2);

            byte oven1 = 0, oven2 = 0;

            if (!string.IsNullOrWhiteSpace(oCRC1))
            {
                oCRC1 = Convert.ToString(int.Parse(currentProfile.EEPROM.Substring(0, 2), System.Globalization.NumberStyles.HexNumber));
                oven1 = Convert.ToByte(oCRC1);
            }

            if (!string.IsNullOrWhiteSpace(oCRC2))
            {
                oCRC2 = Convert.ToString(int.Parse(currentProfile.EEPROM.Substring(2, 2), System.Globalization.NumberStyles.HexNumber));
                oven2 = Convert.ToByte(oCRC2);
            }
            
            // respNum selects the command frame, and the first 7 bytes of it are sent.
            byte[] resp = sendCommandAuto(respNum, 7);
            if (resp[0] != 255 && resp[1] != 255)
            {
                if (resp[4] == oven1 && resp[5] == oven2)
                {
                    Task.Factory.StartNew(() =>
                    {
                        string tmp1 = resp[4].ToString("X");
                        string tmp2 = resp[5].ToString("X");

                        if (tmp1.Count() == 1)
                            tmp1 = "0" + tmp1;
                        if (tmp2.Count() == 1)
                            tmp2 = "0" + tmp2;
                        
                        OvenCRCTB.Text = tmp1 + tmp2;
                        OvenCRCTB.Background = Brushes.Lime;
                        myCRC = OvenCRCTB.Text;
                        // The matched text is stored as OvenCRC, which printPassLabel prints; a
                        // mismatch is stored as initialOvenCRC instead.
                        test.OvenCRC = myCRC;
                    }, CancellationToken.None, TaskCreationOptions.None, _uiScheduler);

                    crcChecked = true;
                }
                else
                {
                    Task.Factory.StartNew(() =>
                    {
                        OvenCRCTB.Text = resp[4].ToString("X") + resp[5].ToString("X");
                        OvenCRCTB.Background = Brushes.Red;
                        myCRC = OvenCRCTB.Text;
                        test.initialOvenCRC = myCRC;
                    }, CancellationToken.None, TaskCreationOptions.None, _uiScheduler);

                    crcChecked = false;
                }
            }
            else
            {
                Task.Factory.StartNew(() =>
                {
                    OvenCRCTB.Text = "err";
                    OvenCRCTB.Background = Brushes.Red;
                    myCRC = OvenCRCTB.Text;
                }, CancellationToken.None, TaskCreationOptions.None, _uiScheduler);

                crcChecked = false;
            }

            CRC = myCRC;

            return crcChecked;
        }

        private void downloadEEProm()
        {
            sendCommandAuto(14, 7); // clear UUT EEPROM fist with 55 pattern before downloading data pattern
            callExcelVBA(); // downloading Excel EEPROM vba macro and password read from database
            Task.Factory.StartNew(() =>
            {
                showAlarm("Green", "EE Download Complete");
            }, CancellationToken.None, TaskCreationOptions.None, _uiScheduler);
            // Upstream test mode is entered again so that the CRC read that follows in
            // checkEEpromCrcReprogram gets an answer.
            gotoUpstreamTestMode();
        }

        /// <summary>
        /// Starts a hidden Excel instance, opens the profile's workbook from EEPromRootLocation,
        /// the profile folder and EEpromFile, and runs the macro behind the sheet button. It then
        /// closes the workbook without saving and releases each COM object before and after Quit.
        /// Releasing the workbook, the workbooks collection and the application drops the
        /// references this method holds to the Excel process.
        /// </summary>
        private void callExcelVBA()
        {
            object missing = System.Reflection.Missing.Value; // set not required parameters to missing
            Microsoft.Office.Interop.Excel._Application excel_application = new Microsoft.Office.Interop.Excel.Application();
            excel_application.Visible = false; // don't show the program window
            Microsoft.Office.Interop.Excel.Workbooks excel_application_workbooks = excel_application.Workbooks;
            Microsoft.Office.Interop.Excel._Workbook excel_application_workbook = null;
            string psswd = global.ExcelPassword.ToString();

            try
            {
                // Positional Open arguments: ReadOnly false, the password given both as the open
                // password and the write-reservation password, IgnoreReadOnlyRecommended true and
                // Editable true; missing takes the default for the rest.
                excel_application_workbook = excel_application_workbooks.Open(@global.EEPromRootLocation + currentProfile.ProfileName + "\\" + currentProfile.EEpromFile,
                    missing, false, missing, psswd, psswd, true,
                    missing, missing, true, missing, missing, missing, missing, missing);

                Task.Factory.StartNew(() =>
                {
                    showAlarm("Warning", "Downloading to EEPROM");
                }, CancellationToken.None, TaskCreationOptions.None, _uiScheduler);
                // RunMacro catches its own errors, so the workbook is still closed and Excel quit
                // when the macro fails.
                RunMacro(excel_application, new object[] { "Sheet3.CommandButton1_Click" });
                excel_application_workbook.Close(false, missing, missing);
                System.Runtime.InteropServices.Marshal.ReleaseComObject(excel_application_workbook);
                excel_application_workbook = null;

                System.Runtime.InteropServices.Marshal.ReleaseComObject(excel_application_workbooks);
                excel_application_workbooks = null;

                excel_application.Quit();
                System.Runtime.InteropServices.Marshal.ReleaseComObject(excel_application);
                excel_application = null;
            }
            catch
            {
                sEvent = "Could not copy calibration data";
                EventLog.WriteEntry(eventSource, sEvent, EventLogEntryType.Warning);
                Task.Factory.StartNew(() => { showAlarm("Error", "Cal Copy Error"); }, CancellationToken.None, TaskCreationOptions.None, _uiScheduler);
            }
        }

        /// <summary>
        /// Calls the Excel application's Run method by late binding with the macro name as its
        /// argument; errors are logged and shown as an alarm, not rethrown.
        /// </summary>
        private void RunMacro(object oApp, Object[] oRunArgs)
        {
            try
            {
                oApp.GetType().InvokeMember("Run", System.Reflection.BindingFlags.InvokeMethod, null, oApp, oRunArgs);
            }
            catch
            {
                sEvent = "Could not download to EEPROM";
                EventLog.WriteEntry(eventSource, sEvent, EventLogEntryType.Warning);
                Task.Factory.StartNew(() => { showAlarm("Error", "EEPROM Download Error"); }, CancellationToken.None, TaskCreationOptions.None, _uiScheduler);
            }
        }

        /// <summary>
        /// All three sensors are read even when an earlier one fails, so each box shows a value.
        /// With several failures the fail text comes from the last failing sensor, so RTD1 and the
        /// probe both out of range gives "Probe Fail".
        /// </summary>
        private bool checkTemps()
        {
            bool tempSens = false, rtd1OK = false, rtd2OK = false, probeOK = false;

            rtd1OK = checkRTD1();
            rtd2OK = checkRTD2();
            probeOK = checkProbe();

            if (rtd1OK && rtd2OK && probeOK)
            {
                Task.Factory.StartNew(() =>
                {
                    AutoTempsLED.LEDColor = Brushes.Lime;
                    AutoProgressBar.Value = 70;
                }, CancellationToken.None, TaskCreationOptions.None, _uiScheduler);
                tempSens = true;
            }
            else
            {
                tempSens = false;
            }

            return tempSens;
        }

        /// <summary>
        /// Sends command 8 and reads bytes 4 and 5 as one big-endian value, so 0x01 and 0x2C give 1
        /// * 256 + 44 = 300. The limits are inclusive: with limits 250 and 300, a reading of 300
        /// passes and 301 fails. checkRTD2 and checkProbe work the same way.
        /// </summary>
        private bool checkRTD1()
        {
            bool tempOK = false;
            byte[] respRTD1;
            int highRTD1 = Convert.ToInt32(currentProfile.RTD1HighLimit);
            int lowRTD1 = Convert.ToInt32(currentProfile.RTD1LowLimit);

            respRTD1 = sendCommandAuto(8, 7);

            if (respRTD1[0] != 255 && respRTD1[1] != 255)
            {
                int temp = 0;
                temp = respRTD1[4] * 256 + respRTD1[5];

                // The reading is stored even when out of range, so the record keeps the failing
                // value.
                test.RTD1 = temp;

                if (lowRTD1 <= temp && temp <= highRTD1)
                {
                    Task.Factory.StartNew(() =>
                    {
                        RTD1TempTB.Text = temp.ToString();
                        RTD1TempTB.Background = Brushes.Lime;
                    }, CancellationToken.None, TaskCreationOptions.None, _uiScheduler);
                    tempOK = true;
                    test.RTD1Fail = false;
                }
                else
                {
                    Task.Factory.StartNew(() =>
                    {
                        RTD1TempTB.Text = temp.ToString();
                        RTD1TempTB.Background = Brushes.Red;
                    }, CancellationToken.None, TaskCreationOptions.None, _uiScheduler);
                    failMsg = "RTD1 Fail";
                    test.RTD1Fail = true;
                    tempOK = false;
                }
            }
            else
            {
                Task.Factory.StartNew(() =>
                {
                    RTD1TempTB.Text = "err";
                    RTD1TempTB.Background = Brushes.Red;
                }, CancellationToken.None, TaskCreationOptions.None, _uiScheduler);
                failMsg = "RTD1 Fail";
                tempOK = false;
            }

            return tempOK;
        }

        /// <summary>
        /// Same steps as checkRTD1, using command 9 and the RTD2 limits.
        /// </summary>
        private bool checkRTD2()
        {
            bool tempOK = false;
            byte[] respRTD2;
            int highRTD2 = Convert.ToInt32(currentProfile.RTD2HighLimit);
            int lowRTD2 = Convert.ToInt32(currentProfile.RTD2LowLimit);

            respRTD2 = sendCommandAuto(9, 7);

            if (respRTD2[0] != 255 && respRTD2[1] != 255)
            {
                int temp = 0;
                temp = respRTD2[4] * 256 + respRTD2[5];

                test.RTD2 = temp;

                if (lowRTD2 <= temp && temp <= highRTD2)
                {
                    Task.Factory.StartNew(() =>
                    {
                        RTD2TempTB.Text = temp.ToString();
                        RTD2TempTB.Background = Brushes.Lime;
                    }, CancellationToken.None, TaskCreationOptions.None, _uiScheduler);
                    test.RTD2Fail = false;
                    tempOK = true;
                }
                else
                {
                    Task.Factory.StartNew(() =>
                    {
                        RTD2TempTB.Text = temp.ToString();
                        RTD2TempTB.Background = Brushes.Red;
                    }, CancellationToken.None, TaskCreationOptions.None, _uiScheduler);
                    failMsg = "RTD2 Fail";
                    test.RTD2Fail = true;
                    tempOK = false;
                }
            }
            else
            {
                Task.Factory.StartNew(() =>
                {
                    RTD2TempTB.Text = "err";
                    RTD2TempTB.Background = Brushes.Red;
                }, CancellationToken.None, TaskCreationOptions.None, _uiScheduler);
                failMsg = "RTD2 Fail";
                tempOK = false;
            }

            return tempOK;
        }

        /// <summary>
        /// Same steps as checkRTD1, using command 10 and the probe limits.
        /// </summary>
        private bool checkProbe()
        {
            bool tempOK = false;
            byte[] respProbe;
            int highProbe = Convert.ToInt32(currentProfile.ProbeHighLimit);
            int lowProbe = Convert.ToInt32(currentProfile.ProbeLowLimit);

            respProbe = sendCommandAuto(10, 7);

            if (respProbe[0] != 255 && respProbe[1] != 255)
            {
                int temp = 0;
                temp = respProbe[4] * 256 + respProbe[5];

                test.Probe = temp;

                if (lowProbe <= temp && temp <= highProbe)
                {
                    Task.Factory.StartNew(() =>
                    {
                        ProbeTempTB.Text = temp.ToString();
                        ProbeTempTB.Background = Brushes.Lime;
                    }, CancellationToken.None, TaskCreationOptions.None, _uiScheduler);
                    test.ProbeFail = false;
                    tempOK = true;
                }
                else
                {
                    Task.Factory.StartNew(() =>
                    {
                        ProbeTempTB.Text = temp.ToString();
                        ProbeTempTB.Background = Brushes.Red;
                    }, CancellationToken.None, TaskCreationOptions.None, _uiScheduler);
                    failMsg = "Probe Fail";
                    test.ProbeFail = true;
                    tempOK = false;
                }
            }
            else
            {
                Task.Factory.StartNew(() =>
                {
                    ProbeTempTB.Text = "err";
                    ProbeTempTB.Background = Brushes.Red;
                }, CancellationToken.None, TaskCreationOptions.None, _uiScheduler);
                failMsg = "Probe Fail";
                tempOK = false;
            }

            return tempOK;
        }

        /// <summary>
        /// Connect, item setup and the first read run one after another on pool threads. Each
        /// continuation runs even if the step before it threw, and those errors stay inside the
        /// tasks, so this catch only sees failures in creating the vision object.
        /// </summary>
        private void initVision()
        {
            try
            {
                _cognex = new Cognex();
                Task.Factory.StartNew(() => _cognex.ConnectToCognexOPCServer()).ContinueWith(cog2 => _cognex.setupOPCitems()).ContinueWith(cog3 => _cognex.readValues());
            }
            catch
            {
                sEvent = "Could not connect to Vision Camera OPC server";
                EventLog.WriteEntry(eventSource, sEvent, EventLogEntryType.Error);
                MessageBox.Show("Could not connect to Cognex OPC server", "Vision OPC Error", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }

        /// <summary>
        /// Sends command 12, which LEDsOn_Click also uses to light all LEDs, waits, and makes sure
        /// the camera has the profile's job. It then beeps until the operator presses the vision
        /// buttons or the part is removed. The unit passes when at least one of VisionChecks runs
        /// passes, or at once when VisionChecks is zero or less. Command 13 is sent afterwards, the
        /// command LEDsOn_Click uses to switch the LEDs off.
        /// </summary>
        private bool checkDisplay()
        {
            bool vFlag = false;

            byte[] respLC;

            respLC = sendCommandAuto(12, 8); // LED Command

            int vDelay = Convert.ToInt32(global.VisionDelay);
            
            // The delay only applies above 500 ms; a setting of 500 or less adds no wait.
            if (vDelay > 500)
            {
                Thread.Sleep(vDelay);
            }

            _cognex.readValues();
            // Reloads the job every 100 ms until the camera reports it, or the part is removed.
            while (currentProfile.VisionProfile != Cognex.jobName && partPresentProx)
            {
                _cognex.loadJob(currentProfile.VisionProfile);
                _cognex.readValues();
                Thread.Sleep(100);
            }

            Task.Factory.StartNew(() =>
            {
                showAlarm("Info", "Vision Ready");
            }, CancellationToken.None, TaskCreationOptions.None, _uiScheduler);

            // Play starts the sound asynchronously and restarts it on each call, giving a repeated
            // beep every 100 ms while waiting.
            player = new System.Media.SoundPlayer(@"C:\beep.wav");

            if (Convert.ToBoolean(global.BeepEnable))
            {
                DigitalOut(6, true);
                player.Play();
            }
            while (!visionButtons && partPresentProx)
            {
                Thread.Sleep(100);
                if (Convert.ToBoolean(global.BeepEnable))
                {
                    player.Play();
                }
            }
            DigitalOut(6, false);

            int visionChecks = Convert.ToInt32(global.VisionChecks);

            // With VisionChecks 3 and results fail, pass, fail, visionPass ends at 1 and the
            // display passes.
            if (visionChecks > 0)
            {
                int visionPass = 0;
                for (int i = 0; i < visionChecks; i++)
                {
                    vFlag = _cognex.runVisionProfile();
                    if (vFlag)
                    {
                        visionPass += 1;
                    }
                }

                if (visionPass > 0)
                {
                    vFlag = true;
                }
                else
                {
                    vFlag = false;
                }
            }
            else
            {
                vFlag = true;
            }

            respLC = sendCommandAuto(13, 8);

            if (vFlag)
            {
                Task.Factory.StartNew(() =>
                {
                    AutoLEDsLED.LEDColor = Brushes.Lime;
                    AutoProgressBar.Value = 95;
                }, CancellationToken.None, TaskCreationOptions.None, _uiScheduler);
            }
            else if (!partPresentProx)
            {
                Task.Factory.StartNew(() =>
                {
                    showAlarm("Error", "Part Not Present");
                }, CancellationToken.None, TaskCreationOptions.None, _uiScheduler);
            }
            else
            {
                Task.Factory.StartNew(() =>
                {
                    AutoLEDsLED.LEDColor = Brushes.Red;
                }, CancellationToken.None, TaskCreationOptions.None, _uiScheduler);
            }

            return vFlag;
        }

        /// <summary>
        /// Marks all keys red, opens key receive mode and polls the two frame slots every 20 ms.
        /// The loop ends when every column 1 entry of currentKeyProfile is zero, when keyFail is
        /// set, or when the part is removed; there is no time limit. A profile with 25 labelled
        /// keys starts with a sum of 25, and pressing the same key twice lowers it only once.
        /// </summary>
        private bool checkKeys()
        {
            bool keysOK = false, running = false;

            Task.Factory.StartNew(() =>
            {
                showAlarm("Info", "Press All Clock Keys");
            }, CancellationToken.None, TaskCreationOptions.None, _uiScheduler);

            highlightKeys();

            setKeyRecieveMode(true);

            while ((!running) && !keyFail && partPresentProx)
            {
                if (buffer1Ready)
                {
                    processKey(comBuffer1, 1);
                }

                if (buffer2Ready)
                {
                    processKey(comBuffer2, 2);
                }

                // The sum only drops after the UI thread has run the updates that processKey
                // queued.
                int sum = 0;
                for (int i = 0; i < currentKeyProfile.GetLength(0); i++)
                {
                    sum += currentKeyProfile[i, 1];
                }

                if (sum == 0)
                {
                    running = true;
                }

                Thread.Sleep(20);
            }

            // Closes the port and detaches the handler, the step setKeyRecieveMode needs after
            // each open.
            setKeyRecieveMode(false);

            if (running && !keyFail)
            {
                keysOK = true;

                Task.Factory.StartNew(() =>
                {
                    AutoKeysLED.LEDColor = Brushes.Lime;
                    AutoProgressBar.Value = 100;
                }, CancellationToken.None, TaskCreationOptions.None, _uiScheduler);
            }
            else if (!partPresentProx)
            {
                Task.Factory.StartNew(() =>
                {
                    showAlarm("Error", "Part Not Present");
                }, CancellationToken.None, TaskCreationOptions.None, _uiScheduler);
                keysOK = false;
            }
            else
            {
                keysOK = false;
            }

            return keysOK;
        }

        /// <summary>
        /// The screen update and the key's removal from currentKeyProfile are queued to the UI
        /// thread. The ready flag is cleared at once, so the queued update works on a copy of the
        /// frame, which the next frame cannot overwrite. Returns true in every case.
        /// </summary>
        private bool processKey(byte[] processBuffer, int bufferNum)
        {
            processBuffer = (byte[])processBuffer.Clone();
            Task.Factory.StartNew(() =>
            {
                // Every frame from comPort_DataReceived has 8 bytes, so this test passes for all
                // of them; byte 4 carries the key number.
                if (processBuffer.Count() > 6)
                {
                    // The key number is shown in hex, so key 12 appears as "C".
                    KeyPressTB.Text = processBuffer[4].ToString("X");
                    KeyPressTB.Background = Brushes.Lime;

                    if (AutoManual)
                    {
                        // find the key pressed & remove it in Clocktester.
                        String keyName = "_" + processBuffer[4].ToString();
                        // Byte 4 maps to button "_" + number and to row number - 1 of
                        // currentKeyProfile, so 12 gives "_12" and row 11; key number 0 gives
                        // index -1 and is skipped.
                        Button k = (Button)FindName(keyName);
                        Brush brushFore = (Brush)new BrushConverter().ConvertFromString(currentProfile.ForegroundColor);

                        // perform clear function
                        if (k != null)
                        {
                            k.Background = Brushes.Transparent;
                            k.Foreground = brushFore;
                        }

                        int kIndex = processBuffer[4] - 1;
                        if (kIndex >= 0)
                        {
                            currentKeyProfile[kIndex, 1] = 0;
                        }
                    }
                }
            }, CancellationToken.None, TaskCreationOptions.None, _uiScheduler);

            if (bufferNum == 1)
            {
                buffer1Ready = false;
            }
            else if (bufferNum == 2)
            {
                buffer2Ready = false;
            }

            return true;
        }

        /// <summary>
        /// Each check sends command 11 and tests its own bit of reply byte 4: bit 0 for lock 1, bit
        /// 3 for lock 2 and bit 6 for checkGCT. Status 0x49 (64 + 8 + 1) passes all three, while
        /// 0x41 fails lock 2. All of them are read even when one fails.
        /// </summary>
        private bool checkDoorLocks()
        {
            bool locksOK = false, lock1OK = false, lock2OK = false, gctOK = false;

            lock1OK = checkDoorLock1();

            // With DualCavityOven false or unset, lock 2 counts as passed without a read, and its
            // LED stays red.
            if (global.DualCavityOven == true)
            {
                lock2OK = checkDoorLock2();
            }
            else
            {
                lock2OK = true;
            }

            gctOK = checkGCT();

            if (lock1OK && lock2OK && gctOK)
            {
                Task.Factory.StartNew(() =>
                {
                    AutoLockLED.LEDColor = Brushes.Lime;
                    AutoProgressBar.Value = 85;
                }, CancellationToken.None, TaskCreationOptions.None, _uiScheduler);
                locksOK = true;
            }
            else
            {
                locksOK = false;
            }

            return locksOK;
        }

        private bool checkDoorLock1()
        {
            bool lockOK = false;
            byte[] respLock;
            byte lockMask = 1;

            respLock = sendCommandAuto(11, 7);

            if (respLock[0] != 255 && respLock[1] != 255)
            {
                // Masking keeps only bit 0, so lockState is 1 when that bit is set and 0
                // otherwise.
                byte lockState = Convert.ToByte(lockMask & respLock[4]);

                if (lockState == 1)
                {
                    Task.Factory.StartNew(() =>
                    {
                        Lock1LED.LEDColor = Brushes.Lime;
                    }, CancellationToken.None, TaskCreationOptions.None, _uiScheduler);
                    test.DoorLock1Fail = false;
                    lockOK = true;
                }
                else
                {
                    Task.Factory.StartNew(() =>
                    {
                        Lock1LED.LEDColor = Brushes.Red;
                    }, CancellationToken.None, TaskCreationOptions.None, _uiScheduler);
                    failMsg = "Lock 1 Fail";
                    test.DoorLock1Fail = true;
                    lockOK = false;
                }
            }
            else
            {
                Task.Factory.StartNew(() =>
                {
                    Lock1LED.LEDColor = Brushes.Red;
                }, CancellationToken.None, TaskCreationOptions.None, _uiScheduler);
                failMsg = "Lock 1 Fail";
                lockOK = false;
            }

            return lockOK;
        }

        private bool checkDoorLock2()
        {
            bool lockOK = false;
            byte[] respLock;
            byte lockMask = 8;

            respLock = sendCommandAuto(11, 7);

            if (respLock[0] != 255 && respLock[1] != 255)
            {
                byte lockState = Convert.ToByte(lockMask & respLock[4]);

                if (lockState == 8)
                {
                    Task.Factory.StartNew(() =>
                    {
                        Lock2LED.LEDColor = Brushes.Lime;
                    }, CancellationToken.None, TaskCreationOptions.None, _uiScheduler);
                    test.DoorLock2Fail = false;
                    lockOK = true;
                }
                else
                {
                    Task.Factory.StartNew(() =>
                    {
                        Lock2LED.LEDColor = Brushes.Red;
                    }, CancellationToken.None, TaskCreationOptions.None, _uiScheduler);
                    failMsg = "Lock 2 Fail";
                    test.DoorLock2Fail = true;
                    lockOK = false;
                }
            }
            else
            {
                Task.Factory.StartNew(() =>
                {
                    Lock2LED.LEDColor = Brushes.Red;
                }, CancellationToken.None, TaskCreationOptions.None, _uiScheduler);
                failMsg = "Lock 2 Fail";
                lockOK = false;
            }

            return lockOK;
        }

        private bool checkGCT()
        {
            bool gctOK = false;
            byte[] respGCT;
            byte gctMask = 64;

            respGCT = sendCommandAuto(11, 7);

            if (respGCT[0] != 255 && respGCT[1] != 255)
            {
                byte gctState = Convert.ToByte(gctMask & respGCT[4]);

                if (gctState == 64)
                {
                    Task.Factory.StartNew(() =>
                    {
                        GCTLED.LEDColor = Brushes.Lime;
                    }, CancellationToken.None, TaskCreationOptions.None, _uiScheduler);
                    test.GCTFail = false;
                    gctOK = true;
                }
                else
                {
                    Task.Factory.StartNew(() =>
                    {
                        GCTLED.LEDColor = Brushes.Red;
                    }, CancellationToken.None, TaskCreationOptions.None, _uiScheduler);
                    failMsg = "GCT Fail";
                    test.GCTFail = true;
                    gctOK = false;
                }
            }
            else
            {
                Task.Factory.StartNew(() =>
                {
                    GCTLED.LEDColor = Brushes.Red;
                }, CancellationToken.None, TaskCreationOptions.None, _uiScheduler);
                failMsg = "GCT Fail";
                gctOK = false;
            }

            return gctOK;
        }

        /// <summary>
        /// Creates, writes and disposes a DAQmx task for the single line Dev1/Port0/LineN on each
        /// call. Errors are logged and shown in a message box but not passed on, so callers carry
        /// on as if the write had happened.
        /// </summary>
        public void DigitalOut(int line, bool state) 
        {  
            try
            {
                using (NationalInstruments.DAQmx.Task runningTask = new NationalInstruments.DAQmx.Task()) 
                {
                    runningTask.DOChannels.CreateChannel("Dev1/Port0/Line" + line, "D0", ChannelLineGrouping.OneChannelForAllLines);
                    DigitalSingleChannelWriter writer = new DigitalSingleChannelWriter(runningTask.Stream); 
                    // The first argument starts the task automatically for this one write.
                    writer.WriteSingleSampleSingleLine(true, state);
                }
            }
            catch
            {
                sEvent = "Could write to NI Digital Out " + line + state;
                EventLog.WriteEntry(eventSource, sEvent, EventLogEntryType.Error);
                MessageBox.Show("Could not write to digital output", "NI I/O Error", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }

        public void InitializeDigitalIn()
        {
            try
            {
                myTask = new NationalInstruments.DAQmx.Task();
                myTask.DIChannels.CreateChannel("Dev1/Port1/Line0:1", "", ChannelLineGrouping.OneChannelForAllLines);
                myTask.Timing.ConfigureChangeDetection("Dev1/Port1/Line0:1", "Dev1/Port1/Line0:1", SampleQuantityMode.ContinuousSamples, 1000);
                myTask.DigitalChangeDetection += new DigitalChangeDetectionEventHandler(myTask_DigitalChangeDetection);
                myDigitalReader = new DigitalSingleChannelReader(myTask.Stream);
                for (int i = 0; i < DI.Count(); i++)
                {
                    DI[i] = false;
                }
                myTask.Start();
            }
            catch
            {
                myTask.Dispose();
                sEvent = "NI DAQ Digital Input exception";
                EventLog.WriteEntry(eventSource, sEvent, EventLogEntryType.Error);
                MessageBox.Show("NI DAQ Digital Input exception", "NI Input Error", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }

        /// <summary>
        /// Reads both lines on each change and updates visionButtons and partPresentProx. When the
        /// part sensor drops, power is cut at once, and during a test lidOpenedDuringTest is set so
        /// every running check and wait stops.
        /// </summary>
        private void myTask_DigitalChangeDetection(Object sender, DigitalChangeDetectionEventArgs e)
        {
            try
            {
                DI = myDigitalReader.ReadSingleSampleMultiLine();

                visionButtons = DI[0];

                // The assignment and the test share one expression: partPresentProx takes DI[1],
                // and a false value takes this branch.
                if ((partPresentProx = DI[1]) == false)
                {
                    powerOnClock(false);

                    Task.Factory.StartNew(() =>
                    {
                        showAlarm("Error", "No Part");
                        PartProxLED.LEDColor = Brushes.Red;
                    }, CancellationToken.None, TaskCreationOptions.None, _uiScheduler);

                    // if part not present - it's acceptable anywhere in the testing
                    if (testActive)
                    {
                        lidOpenedDuringTest = true;
                    }
                }
                else if (DI[1])
                {
                    Task.Factory.StartNew(() =>
                    {
                        PartProxLED.LEDColor = Brushes.LimeGreen;
                    }, CancellationToken.None, TaskCreationOptions.None, _uiScheduler);
                }
            }
            catch
            {
                myTask.Dispose();
                sEvent = "NI DAQ Digital Input detection error";
                EventLog.WriteEntry(eventSource, sEvent, EventLogEntryType.Error);
                MessageBox.Show("NI input detection error", "Digital Input Error", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }

        /// <summary>
        /// Builds the default and the red printer objects from ApplicationPrinter; if construction
        /// fails partway, the printer not yet built stays null.
        /// </summary>
        private void initPrinter()
        {
            try
            {
                ApplicationPrinter printer = new ApplicationPrinter();
                zebra = new ZebraPrinter(printer.DefaultZebraPrinter());
                redZebra = new ZebraPrinter(printer.RedZebraPrinter());
            }
            catch
            {
                sEvent = "Could not initialize printer";
                EventLog.WriteEntry(eventSource, sEvent, EventLogEntryType.Error);
                MessageBox.Show("Could not initialize printer", "Printer Error", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }

        /// <summary>
        /// The count is raised before printing, so it counts labels sent to the printer, and
        /// updateCounters' pass stock check uses it. The software and EEPROM fields come from the
        /// test record.
        /// </summary>
        public void printPassLabel()
        {
            global.PassLabelCount += 1;
            Print(new ClockTester.Labels.PassLabel("PASS", "SPN:" + currentProfile.Model, "RPN:" + currentProfile.PartNumber, "Software:" + test.Software.ToString(), "EEPROM:" + test.OvenCRC.ToString(), "TesterID:" + global.ID, DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString()));
        }

        /// <summary>
        /// With the red printer on, the fail label prints there and raises the fail count.
        /// Otherwise it prints on the default printer and is counted in PassLabelCount, the count
        /// that tracks that printer's stock.
        /// </summary>
        public void printFailLabel(string failMessage)
        {
            if (Convert.ToBoolean(global.RedPrinterEnabled))
            {
                global.FailLabelCount += 1;
                redPrint(new ClockTester.Labels.RedFailLabel("FAIL", failMessage, "RPN:" + currentProfile.PartNumber, "TesterID:" + global.ID, DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString()));
            }
            else
            {
                global.PassLabelCount += 1;
                Print(new ClockTester.Labels.FailLabel("FAIL", failMessage, "RPN:" + currentProfile.PartNumber, "TesterID:" + global.ID, DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString()));
            }
        }

        /// <summary>
        /// Print and redPrint turn the label object into printer command text and send it to the
        /// chosen printer; each throws if its printer object was not created.
        /// </summary>
        private void Print(IZebraCommand command)
        {
            string strCommand = command.ToZebraInstruction();
            zebra.Print(strCommand);
        }

        private void redPrint(IZebraCommand command)
        {
            string strCommand = command.ToZebraInstruction();
            redZebra.Print(strCommand);
        }

        /// <summary>
        /// Queries the Win32_SerialPort WMI class on this machine and returns the DeviceID, such as
        /// "COM4", of the last port whose name, in upper case, contains the searched text. Returns
        /// an empty string when no port matches.
        /// </summary>
        private string getWindowsSerial()
        {
            string portName = string.Empty;
            string myCOM = string.Empty;

            System.Management.ManagementScope connectionScope = new System.Management.ManagementScope();
            connectionScope.Path = new System.Management.ManagementPath(@"\\" + System.Environment.MachineName + @"\root\cimv2");

            connectionScope.Connect();
            System.Management.SelectQuery serialQuery = new System.Management.SelectQuery("select * from WIN32_SerialPort");
            System.Management.ManagementObjectSearcher searcher = new System.Management.ManagementObjectSearcher(connectionScope, serialQuery);

            using (System.Management.ManagementObjectCollection items = searcher.Get())
            {
                foreach (System.Management.ManagementObject item in items)
                {
                    portName = item["Name"].ToString();
                    if (!string.IsNullOrEmpty(portName) && portName.ToUpper().Contains("DATAMAN"))
                    {
                        myCOM = item["DeviceId"].ToString();
                    }
                }
            }

            return myCOM;

        }

        /// <summary>
        /// Opens the scanner at 115200 baud, 8 data bits, no parity and one stop bit. With no
        /// matching port the constructor rejects the empty name and barcodePort stays null, so the
        /// second block fails too and both errors are logged and shown.
        /// </summary>
        private void initBarcodeScanner()
        {
            try
            {
                string myCOM = getWindowsSerial();
                barcodePort = new System.IO.Ports.SerialPort(myCOM, 115200, System.IO.Ports.Parity.None, 8, System.IO.Ports.StopBits.One);
            }
            catch
            {
                sEvent = "Could not initialize barcode scanner";
                EventLog.WriteEntry(eventSource, sEvent, EventLogEntryType.Error);
                MessageBox.Show("Could not initialze barcode scanner", "Barcode Scanner Error", MessageBoxButton.OK, MessageBoxImage.Hand);
            }

            try
            {
                if (!barcodePort.IsOpen)
                {
                    barcodePort.Handshake = Handshake.None;
                    barcodePort.Open();
                    // The scanner only sends data while DTR is asserted, so DTR is raised after the
                    // port opens.
                    barcodePort.DtrEnable = true; //must have to get data
                }
                barcodePort.DataReceived += new SerialDataReceivedEventHandler(barcodeComPort_DataReceived);
            }
            catch
            {
                sEvent = "Could not setup barcode port";
                EventLog.WriteEntry(eventSource, sEvent, EventLogEntryType.Error);
                MessageBox.Show("Could not setup barcode com port", "Barcode COM Error", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }

        /// <summary>
        /// Runs on the serial port's event thread, and ReadLine waits for a whole line. During a
        /// test each line is read and dropped, so it is not processed after the test ends.
        /// </summary>
        void barcodeComPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            string profile = "";

            try
            {
                if (!testActive) // only accept barcodes between tests
                {
                    profile = barcodePort.ReadLine();
                    processBarcode(profile);
                }
                else
                {
                    barcodePort.ReadLine();
                }
            }
            catch
            {
                sEvent = "Trouble reading barcode";
                EventLog.WriteEntry(eventSource, sEvent, EventLogEntryType.Error);
            }
        }

        /// <summary>
        /// In manual mode a scan only loads the profile, on the UI thread. In automatic mode it
        /// needs a logged-in operator, loads the profile on the calling serial thread and starts
        /// startTest on a pool thread. In both modes the camera job is changed in the background
        /// when it differs from the profile's.
        /// </summary>
        private void processBarcode(string barcode)
        {
            if (barcode != "")
            {
                if (!testActive) // if the unit under test - cannot be overwritten - must wait for a cycle
                {
                    // This task updates the scan box in both modes and is not awaited, so in
                    // automatic mode the profile load below may run before it.
                    Task.Factory.StartNew(() =>
                    {
                        barcodeTB.Text = barcode;

                        if (!AutoManual)
                        {
                            LoadCurrentProfile(barcode);

                            if (currentProfile.VisionProfile != Cognex.jobName)
                            {
                                Task.Factory.StartNew(() => _cognex.loadJob(currentProfile.VisionProfile));
                            }
                        }

                    }, CancellationToken.None, TaskCreationOptions.None, _uiScheduler);

                    if (AutoManual)
                    {
                        if (Convert.ToBoolean(global.OperatorLoggedIn)) // only start a test if a valid operator is logged into the machine
                        {
                            bool status = false;
                            status = LoadCurrentProfile(barcode);

                            if (status)
                            {
                                // startTest runs on its own task, so this handler returns and the
                                // scanner port can deliver further lines during the test.
                                var start = Task.Factory.StartNew(() => startTest());

                                // Exceptions from the test thread would otherwise go unobserved,
                                // so a faulted start is written to the event log, and barcodes
                                // are taken again.
                                start.ContinueWith(myTrap =>
                                {
                                    if (start.Status == TaskStatus.Faulted)
                                    {
                                        testActive = false;
                                        // A faulted task holds an AggregateException, whose
                                        // InnerException carries the original message.
                                        sEvent = "Start Test Error " + start.Exception.InnerException.Message;
                                        EventLog.WriteEntry(eventSource, sEvent, EventLogEntryType.Error);
                                    }
                                });

                                if (currentProfile.VisionProfile != Cognex.jobName)
                                {
                                    Task.Factory.StartNew(() => _cognex.loadJob(currentProfile.VisionProfile));
                                }
                            }
                        }
                        else
                        {
                            Task.Factory.StartNew(() =>
                            {
                                showAlarm("Warning", "Operator Not Logged In");
                            }, CancellationToken.None, TaskCreationOptions.None, _uiScheduler);
                        }
                    }
                }
            }
            else
            {
                Task.Factory.StartNew(() =>
                {
                    showAlarm("Error", "Barcode Not Read");
                }, CancellationToken.None, TaskCreationOptions.None, _uiScheduler);
            }
        }

        /// <summary>
        /// Sends command 1 and accepts any reply other than the failure marker, whatever version it
        /// holds, so it only shows that the unit answers in test mode. It updates the upstream LED
        /// and the manual version box.
        /// </summary>
        private bool checkUpstream()
        {
            bool swOK = false;
            byte[] resp = sendCommandAuto(1, 7);

            if (resp[0] != 255 && resp.Count() > 1)
            {
                Task.Factory.StartNew(() =>
                {
                    UpstreamModeLED.LEDColor = Brushes.Lime;
                    ManSoftwareVersionTB.Text = resp[4].ToString();
                }, CancellationToken.None, TaskCreationOptions.None, _uiScheduler);
                swOK = true; // Software version is okay
            }
            else
            {
                Task.Factory.StartNew(() =>
                {
                    UpstreamModeLED.LEDColor = Brushes.Red;
                    ManSoftwareVersionTB.Text = "err";
                }, CancellationToken.None, TaskCreationOptions.None, _uiScheduler);
                swOK = false; // Software version is unknown
            }

            return swOK;
        }

        /// <summary>
        /// Makes one attempt, then, while checkUpstream fails, retries up to five more times, so up
        /// to six attempts run in all. The result is that of the last attempt, and each loop check
        /// is one more serial exchange.
        /// </summary>
        public bool gotoUpstreamTestMode()
        {
            bool genResult = false;
            int timeout = 0;

            genResult = attemptUpstreamTestMode();

            while (!checkUpstream() && timeout < 5)
            {
                genResult = attemptUpstreamTestMode();
                timeout++;
            }

            return genResult;
        }

        public bool attemptUpstreamTestMode()
        {
            bool result = false;

            switchToSerial();
            DigitalOut(1, false);

            if (!commBusy)
            {
                DigitalOut(0, true);
                System.Threading.Thread.Sleep(500);
                DigitalOut(0, false);
                System.Threading.Thread.Sleep(Convert.ToInt32(global.T012TestModeTimeMS));
                SendSampleData(command[0], 7);
                System.Threading.Thread.Sleep(100);
                result = checkUpstream();

                if (result)
                {
                    sendCommand(1, 7, "ManSoftwareVersionTB", 2);
                    Task.Factory.StartNew(() => UpstreamModeLED.LEDColor = Brushes.Lime, CancellationToken.None, TaskCreationOptions.None, _uiScheduler);
                }
            }

            return result;
        }

        public void gotoBootMode()
        {
            if (!commBusy)
            {
                DigitalOut(0, true);
                DigitalOut(1, true);
                System.Threading.Thread.Sleep(500);
                DigitalOut(0, false);
                System.Threading.Thread.Sleep(1500);
            }
        }

        /// <summary>
        /// Only builds the port object; SendSampleData and setKeyRecieveMode open it on demand.
        /// </summary>
        private void initSerialPort()
        {
            try
            {
                port = new System.IO.Ports.SerialPort("COM1", 9600, System.IO.Ports.Parity.None, 8, System.IO.Ports.StopBits.One);
            }
            catch
            {
                sEvent = "Could not open serial port COM1";
                EventLog.WriteEntry(eventSource, sEvent, EventLogEntryType.Error);
                MessageBox.Show("Could not open serial COM1 port", "Serial COM Error", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }

        /// <summary>
        /// Used by attemptUpstreamTestMode and the manual buttons. It blocks on the exchange's
        /// Result, then posts the formatting of reply bytes 4 and 5 into the named text box.
        /// Blocking on the UI thread does not deadlock, because only the continuations run on the
        /// UI scheduler. While another exchange is running it sends nothing and returns {0, 0}.
        /// </summary>
        private byte[] sendCommand(int cmd, int length, string tbName, int mode)
        {
            byte[] resp = new byte[2] {0, 0};
            
            if (!commBusy)
            {
                var res = Task.Factory.StartNew(() => SendSampleData(command[cmd], length));

                if (res.Result.Count() > 0)
                {
                    resp = res.Result;
                    try
                    {
                        Task<TextBox> t1 = res.ContinueWith(task => (TextBox)FindName(tbName), _uiScheduler);

                        // Neither byte is padded, so 0x1A and 0x05 show as "1A5".
                        if (mode == 0) // for byte-array converted to single digit string - RTD and Oven response sets
                        {
                            res.ContinueWith(task => t1.Result.Text = task.Result[4].ToString("X") + task.Result[5].ToString("X"), _uiScheduler);
                        }
                        else if (mode == 1) // for byte-array converted into two digit string - ssw response
                        {
                            res.ContinueWith(task => t1.Result.Text = task.Result[4].ToString() + task.Result[5].ToString(), _uiScheduler);
                        }
                        else if (mode == 2) // for byte-array converted into a one digit string - seems more typical
                        {
                            res.ContinueWith(task => t1.Result.Text = task.Result[4].ToString(), _uiScheduler);
                        }
                        else if (mode == 3) // temperature reading
                        {
                            // 0x01 and 0x2C show as 300.
                            res.ContinueWith(task => t1.Result.Text = Convert.ToString(task.Result[4] * 256 + task.Result[5]), _uiScheduler);
                        }
                    }
                    catch
                    {
                        sEvent = "Could not write to Textbox with result";
                        EventLog.WriteEntry(eventSource, sEvent, EventLogEntryType.Error);
                        MessageBox.Show("Could not write result to textbox", "Textbox Write Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                    }
                }
            }
            return resp;
        }

        /// <summary>
        /// Used by the automatic test sequence. It waits for any exchange in progress, then returns
        /// either the raw reply or the two-byte {255, 255} marker. Callers check bytes 0 and 1 for
        /// 255 before indexing further. Only a reply longer than 5 bytes is returned, because
        /// resp[4] and resp[5] are read afterwards.
        /// </summary>
        private byte[] sendCommandAuto(int cmd, int length)
        {
            byte[] resp = new byte[9];
            byte[] respError = new byte[2] {255, 255}; // if failed communication then respond with
            resp[0] = 0;
            
            // Polls every 100 ms until no other exchange holds the port.
            while (commBusy) { Thread.Sleep(100); }
            byte[] curResp = SendSampleData(command[cmd], length);
            
            // Replies of 6 to 9 bytes are passed through. Shorter replies, which lack bytes 4 and
            // 5, and replies of 10 or more bytes are both reported as the error marker.
            if (curResp.Count() > 5 && curResp.Count() < 10)
            {
                resp = curResp;
            }
            else
            {
                resp = respError;
            }
            return resp;
        }

        /// <summary>
        /// Unlike the other readers it takes the CRC from reply bytes 0 and 1, so the reply must
        /// hold at least two bytes. Array.Resize then pads a shorter reply with zeros, or cuts a
        /// longer one, to exactly 66 bytes.
        /// </summary>
        private byte[] readCalData(int cmd, int length) // reads the 64 data bytes from the oven clock and sends to excel to create the terminal EEPROM file when valid temp data is in the UUT
        {
            byte[] resp;

            while (commBusy) { Thread.Sleep(100); }
            resp = SendSampleData(command[cmd], length);
            byte crc0 = resp[0];
            byte crc1 = resp[1];
            Task.Factory.StartNew(() =>
            {
                ManCalCRCTB.Text = crc0.ToString("X") + crc1.ToString("X");
            }, CancellationToken.None, TaskCreationOptions.None, _uiScheduler);
            Array.Resize(ref resp, 66);
            return resp;
        }
        
        /// <summary>
        /// Every serial exchange with the clock passes through here. It sets commBusy, writes the
        /// first length bytes of the command, and waits a fixed 100 ms. It then reads whatever has
        /// arrived and closes the port again, also when the port fails, and clears commBusy. A
        /// reply slower than 100 ms comes back short or empty, so callers must treat a zero-length
        /// or truncated array as a failed exchange.
        /// </summary>
        private byte[] SendSampleData(byte[] command, int length)
        {
            commBusy = true;
            byte[] response;

            try
            {
                if (!port.IsOpen)
                {
                    port.Open();
                }

                // Writes the first length bytes, so the frame must hold at least that many;
                // sendCommandAuto(12, 8) needs an 8-byte frame.
                port.Write(command, 0, length);
                Thread.Sleep(100);
                // The reply is whatever has arrived after the wait, sized by BytesToRead at that
                // moment.
                response = new byte[port.BytesToRead];
                port.Read(response, 0, response.Length);
            }
            finally
            {
                // The port is closed after each exchange, even a failed one. setKeyRecieveMode
                // must reopen it and attach its handler before key data can arrive.
                port.Close();

                commBusy = false;
            }
            return response;
        }

        /// <summary>
        /// Runs on the serial event thread once at least 8 bytes are waiting. It reads one 8-byte
        /// frame into the first free slot; when both slots are still full, the frame is logged as
        /// an overrun and dropped. checkPoint records how far the read got for the error entry: 0
        /// before the read, 1 during it and 2 after it.
        /// </summary>
        private void comPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            int checkPoint = 0;
            try
            {
                if (port.IsOpen)
                {
                    int bytes = port.BytesToRead;
                    // This local array hides the static key field inside the method.
                    byte[] key = new byte[8];

                    if (port.BytesToRead >= 8)
                    {
                        checkPoint = 1;
                        port.Read(key, 0, 8);
                        checkPoint = 2;


                        if (!buffer1Ready)
                        {
                            Array.Copy(key, comBuffer1, 8);
                            buffer1Ready = true;
                        }
                        else if (!buffer2Ready)
                        {
                            Array.Copy(key, comBuffer2, 8);
                            buffer2Ready = true;
                        }
                        else
                        {
                            sEvent = "COM Buffer Overrun";
                            EventLog.WriteEntry(eventSource, sEvent, EventLogEntryType.Error);
                        }
                    }
                }
            }
            catch
            {
                sEvent = "COM Read Error" + checkPoint;
                EventLog.WriteEntry(eventSource, sEvent, EventLogEntryType.Error);
            }
        }

        /// <summary>
        /// Reads the whole sheet named tblName from T012SerialCommands.xls in CommandsLocation
        /// through the Jet OLE DB provider, which opens the .xls file as Excel 8.0 data. If Open
        /// fails, the message is shown and the query still runs.
        /// </summary>
        private DataSet readXLS(string tblName)
        {
            string strFile = @global.CommandsLocation + "T012SerialCommands.xls";
            string strCon = @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + strFile + ";Extended Properties=Excel 8.0;";

            System.Data.OleDb.OleDbConnection myConnection = new System.Data.OleDb.OleDbConnection(strCon);
            try
            {
                myConnection.Open();
            }
            catch
            {
                sEvent = "Could not open Commands from Excel";
                EventLog.WriteEntry(eventSource, sEvent, EventLogEntryType.Error);
                MessageBox.Show("Could not open commands from excel", "Excel Open Error", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand(@"SELECT * FROM [" + tblName + "$]", myConnection);
            System.Data.OleDb.OleDbDataAdapter ada = new System.Data.OleDb.OleDbDataAdapter();

            ada.SelectCommand = cmd;
            DataSet ds = new DataSet();
            ada.Fill(ds);

            myConnection.Close();

            return ds;
        }

        /// <summary>
        /// Each row becomes one frame, until the first row with a blank column 2. Column 3 gives
        /// the frame size, and every non-blank cell in columns 1 to length is parsed as a hex byte
        /// in order, so the size must be at least the number of non-blank cells. At most 20 rows
        /// fit in command. A row with seven non-blank cells and a size of 7 gives a seven-byte
        /// frame.
        /// </summary>
        private void buildCommandsFromExcel(DataSet ds, int length)
        {
            int i = 0;

            foreach (System.Data.DataRow row in ds.Tables[0].Rows)
            {
                if (string.IsNullOrEmpty(row[2].ToString()))
                {
                    break;
                }

                int j = 0;
                int rowLength = Convert.ToInt32(row[3]);
                command[i] = new byte[rowLength];

                for (int k = 1; k <= length; k++)
                {
                    string cmd = Convert.ToString(row[k]);
                    if (!string.IsNullOrWhiteSpace(cmd))
                    {
                        command[i][j] = byte.Parse(cmd, System.Globalization.NumberStyles.HexNumber);
                        j++;
                    }
                }

                i++;
            }
        }

        /// <summary>
        /// Same row rules as buildCommandsFromExcel, filling response instead.
        /// </summary>
        private void buildResponsesFromExcel(DataSet ds, int length)
        {
            int i = 0;

            foreach (System.Data.DataRow row in ds.Tables[0].Rows)
            {
                if (string.IsNullOrEmpty(row[2].ToString()))
                {
                    break;
                }

                int j = 0;
                int rowLength = Convert.ToInt32(row[3]);
                response[i] = new byte[rowLength];

                for (int k = 1; k <= length; k++)
                {
                    string cmd = Convert.ToString(row[k]);
                    if (!string.IsNullOrWhiteSpace(cmd))
                    {
                        response[i][j] = byte.Parse(cmd, System.Globalization.NumberStyles.HexNumber);
                        j++;
                    }
                }

                i++;
            }
        }

        /// <summary>
        /// Test handler that shows a green alarm.
        /// </summary>
        void OnAlarm(object sender, RoutedEventArgs e)
        {
            showAlarm("Green", "TEST ALARM");
        }

        /// <summary>
        /// Shows the message in the alarm bar on a background for its kind: red for "Error",
        /// yellow for "Warning", lime for "Green" and light blue for "Info". Callers run it on the
        /// UI scheduler.
        /// </summary>
        private void showAlarm(string kind, string message)
        {
            alarmLBL.Content = message;
            switch (kind)
            {
                case "Error":
                    alarmLBL.Background = Brushes.Red;
                    break;
                case "Warning":
                    alarmLBL.Background = Brushes.Yellow;
                    break;
                case "Green":
                    alarmLBL.Background = Brushes.Lime;
                    break;
                default:
                    alarmLBL.Background = Brushes.LightBlue;
                    break;
            }
        }

        private void stopBTN_Click(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// gotoManual and gotoAuto show one of the two grids and hide the other.
        /// </summary>
        public void gotoManual()
        {
            AutoClockGRD.Visibility = System.Windows.Visibility.Hidden;
            ManualClockGRD.Visibility = System.Windows.Visibility.Visible;
        }

        public void gotoAuto()
        {
            AutoClockGRD.Visibility = System.Windows.Visibility.Visible;
            ManualClockGRD.Visibility = System.Windows.Visibility.Hidden;
        }

        /// <summary>
        /// Each manual button pairs a command row with a sendCommand display mode; here command 1
        /// is shown as byte 4 in decimal.
        /// </summary>
        private void SoftwareVersion_Click(object sender, RoutedEventArgs e)
        {
            sendCommand(1, 7, "ManSoftwareVersionTB", 2);
        }

        /// <summary>
        /// The CRC buttons use display mode 0, which shows bytes 4 and 5 in hex.
        /// </summary>
        private void OvenCRC_Click(object sender, RoutedEventArgs e)
        {
            sendCommand(6, 7, "ManOvenCRCTB", 0);
        }

        private void CalibrationCRC_Click(object sender, RoutedEventArgs e)
        {
            sendCommand(2, 7, "ManCalCRCTB", 0);
        }

        private void UserCRC_Click(object sender, RoutedEventArgs e)
        {
            sendCommand(7, 7, "ManUserCRCTB", 0);
        }

        private void KeyCRC_Click(object sender, RoutedEventArgs e)
        {
            sendCommand(3, 7, "ManKeyCRCTB", 0);
        }

        private void LedCRC_Click(object sender, RoutedEventArgs e)
        {
            sendCommand(4, 7, "ManLEDCRCTB", 0);
        }

        private void RelayCRC_Click(object sender, RoutedEventArgs e)
        {
            sendCommand(5, 7, "ManRelayCRCTB", 0);
        }

        /// <summary>
        /// The temperature buttons use mode 3, which shows byte 4 * 256 + byte 5.
        /// </summary>
        private void RTD1temp_Click(object sender, RoutedEventArgs e)
        {
            sendCommand(8, 7, "ManRTD1TB", 3);
        }

        private void RTD2temp_Click(object sender, RoutedEventArgs e)
        {
            sendCommand(9, 7, "ManRTD2TB", 3);
        }

        private void ProbeTemp_Click(object sender, RoutedEventArgs e)
        {
            sendCommand(10, 7, "ManProbeTB", 3);
        }

        /// <summary>
        /// Shows raw byte 4 in decimal; checkDoorLocks tests the bits worth 1, 8 and 64 of this
        /// value.
        /// </summary>
        private void DoorStatus_Click(object sender, RoutedEventArgs e)
        {
            sendCommand(11, 7, "DoorStatusTB", 2);
        }

        /// <summary>
        /// Opens or closes key receive mode on a pool thread and updates the LED here on the UI
        /// thread.
        /// </summary>
        private void KeyMode_Click(object sender, RoutedEventArgs e)
        {
            if (!ButtonMode) // switch to key mode - unlimited bytes returned from DAC to look at every key pressed
            {
                ButtonMode = true;
                Task.Factory.StartNew(() => setKeyRecieveMode(true));
                keyModeLED.LEDColor = Brushes.Lime;
            }
            else // back to test mode - only 2 bytes - switch back to software checking mode
            {
                ButtonMode = false;
                Task.Factory.StartNew(() => setKeyRecieveMode(false));
                keyModeLED.LEDColor = Brushes.Red;
            }
        }

        /// <summary>
        /// Sends command 12 or 13 on the UI thread, which waits for any exchange in progress and
        /// then for at least the 100 ms reply wait.
        /// </summary>
        private void LEDsOn_Click(object sender, RoutedEventArgs e)
        {
            if (!ledsOn)
            {
                sendCommandAuto(12, 8);
                allLedBTN.Content = "ALL LEDs OFF";
                ledsOn = true;
            }
            else
            {
                sendCommandAuto(13, 8);
                allLedBTN.Content = "ALL LEDs ON";
                ledsOn = false;
            }
        }

        /// <summary>
        /// The download runs on a pool thread because callExcelVBA and gotoUpstreamTestMode block
        /// for seconds.
        /// </summary>
        private void EEPROMmode_Click(object sender, RoutedEventArgs e)
        {
            if (activeProfile()) // if you have a validated barcode already scanned because this needs the file path
            {
                if (checkUpstream()) // only attempt to program to the EEPROM if you're already and valid test mode
                {
                    Task.Factory.StartNew(() => downloadEEProm());
                }
                else
                {
                    MessageBox.Show("You are not in test mode", "Download Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                }
            }
        }

        /// <summary>
        /// Sends command 15 and ignores the reply.
        /// </summary>
        private void ClockReset_Click(object sender, RoutedEventArgs e)
        {
            sendCommandAuto(15, 7);
        }

        private void back_Click(object sender, RoutedEventArgs e)
        {
        }        

        /// <summary>
        /// Powers the unit when it is seated, then shows TestModePU modally and acts on mode once
        /// it is confirmed. Mode 1 enters upstream test mode, mode 2 enters boot mode with the
        /// route chosen by UseE8A, and mode 3 restarts the unit through resetClock. These run on
        /// the UI thread, so the window waits through their sleeps.
        /// </summary>
        private void TestMode_Click(object sender, RoutedEventArgs e)
        {
            if (partPresentProx)
            {
                powerOnClock(true);
            }
            else
            {
                Task.Factory.StartNew(() => showAlarm("Error", "No Part"), CancellationToken.None, TaskCreationOptions.None, _uiScheduler);
            }
            TestModePU testModePU = new TestModePU();
            testLabel.Content = "0";
            ManSoftwareVersionTB.Text = "0";
            bool? dialogResult = testModePU.ShowDialog();

            if (dialogResult == true && dialogResult != null)
            {
                if (mode == 1)
                {
                    gotoUpstreamTestMode();
                }
                else if (mode == 2)
                {
                    if (Convert.ToBoolean(global.UseE8A))
                    {
                        switchToE8A();
                    }
                    else
                    {
                        switchToSerial();
                    }
                    gotoBootMode();
                    UpstreamModeLED.LEDColor = Brushes.Yellow;
                }
                else if (mode == 3)
                {
                    resetClock();
                    UpstreamModeLED.LEDColor = Brushes.Red;
                }
            }
        }

        /// <summary>
        /// Stores the clicked key's number in key. During a test, a click on a key still marked
        /// red, one not yet pressed on the unit, opens PassFailPU without blocking.
        /// </summary>
        private void Key_Click(object sender, RoutedEventArgs e)
        {
            char[] td = {'_'};
            Button tdKey = (Button)sender;
            key = Convert.ToInt32(tdKey.Name.TrimStart(td));

            // The reference comparison works because highlightKeys and processKey assign the
            // shared Brushes.Red and Brushes.Transparent instances.
            if (testActive && tdKey.Background == Brushes.Red) // this is so that if we're in the middle of a test
            {
                PassFailPU manualFail = new PassFailPU();
                manualFail.Show();
            }
        }

        /// <summary>
        /// Reads and discards one line from the scanner port; ReadLine waits until a full line
        /// arrives.
        /// </summary>
        private void statusBtn_Click(object sender, RoutedEventArgs e)
        {
            if (barcodePort.IsOpen)
            {
                barcodePort.ReadLine();
            }
        }

        private void SoftwareDownload_Click(object sender, RoutedEventArgs e)
        {
            if (activeProfile())
            {
                // Prepared as startTest prepares a unit, and run off the UI thread as the test is.
                test = new Test();
                lidOpenedDuringTest = false;
                // The outcome is only shown by checkSoftwareReprogram's own display updates;
                // nothing is written to the database from here.
                Task.Factory.StartNew(() => checkSoftwareReprogram());
            }
        }

        /// <summary>
        /// The vision window opens modally, while the menu below opens without blocking.
        /// </summary>
        private void VisionBTN_Click(object sender, RoutedEventArgs e)
        {
            Vision visionPU = new Vision();
            visionPU.ShowDialog();
        }

        private void Menu_Click(object sender, RoutedEventArgs e)
        {
            Menu menuPU = new Menu();
            menuPU.Show();
        }

        /**************************** Helper, and Set up methods *******************************/

        void MainFormActive_Event(object sender, EventArgs e)
        {
            // Runs when the window becomes active, for example after the menu closes, and shows
            // the grid for the current AutoManual value, which the menu can change.
            if (AutoManual)
            {
                gotoAuto();
            }
            else
            {
                gotoManual();
            }
        }
    }
}
