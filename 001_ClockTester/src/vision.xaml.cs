/*
 * Shows a vision camera's state and lets the operator run one inspection by hand. Every value
 * shown is one of Cognex's statics, which readValues refreshes, so each showValues follows a
 * readValues.
 */
namespace ClockTester {
    using Com.SharpZebra;
    using NationalInstruments.DAQmx;
    using System.IO.Ports;
    using System.Data.SqlClient;
    using System.Threading;
    using System.Diagnostics;
    using System.Windows;
    using System.Windows.Media;
    using System.Windows.Media.Animation;
    using System.Windows.Controls;


    /// <summary>
    /// Vision
    /// </summary>
    public partial class Vision : System.Windows.Window {

        private Cognex _cognex = new Cognex();

        public Vision()
        {
            InitializeComponent();
            _cognex.readValues();
            showValues();
        }

        /// <summary>
        /// Shows the values of the last readValues, as Menu's vision panel does.
        /// </summary>
        private void showValues()
        {
            VisionOnlineLED.LEDColor = Cognex.jobOnline ? Brushes.Lime : Brushes.Red;
            // Only a jobPass of exactly 1 lights green; 0 or any other value shows red.
            Pass_FailLED.LEDColor = Cognex.jobPass == 1 ? Brushes.Lime : Brushes.Red;
            FoundPartLED.LEDColor = Cognex.partFound ? Brushes.Lime : Brushes.Red;
            jobNameTB.Text = Cognex.jobName;
            PassCountTB.Text = Cognex.jobPassCount.ToString();
            FailCountTB.Text = Cognex.jobFailCount.ToString();
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
            Close();
        }

        private void Trigger_Click(object sender, RoutedEventArgs e)
        {
            _cognex.readValues();
            // jobCompleted may still be true from the last inspection, so the loop waits for it to
            // change from this value rather than for it to become true.
            var firstJobCompleted = Cognex.jobCompleted;
            _cognex.triggerEvent();

            // The window waits for the camera at most INSPECTION_TIMEOUT.
            int waited = 0;
            // waited grows by 200 per sleep, so the wait rounds up to a multiple of 200. A timeout
            // of 1100 ends after six sleeps, at 1200. showValues then shows the last read, whether
            // or not the inspection finished.
            while (Cognex.jobCompleted == firstJobCompleted && waited < Cognex.INSPECTION_TIMEOUT)
            {
                Thread.Sleep(200);
                waited += 200;
                _cognex.readValues();
            }
            showValues();
        }
    }
}
