namespace ClockTester.Properties {
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10" +
            ".0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.ConnectionString)]
        [global::System.Configuration.DefaultSettingValueAttribute("Data Source=dbhost.example\\SQLEXPRESS;Initial Catalog=T012;Integrated Security=T" +
            "rue")]
        public string T012ConnectionString {
            get {
                return ((string)(this["T012ConnectionString"]));
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("exec DeleteOlderThan3Months")]
        public string OlderThan3MonthsDelete {
            get {
                return ((string)(this["OlderThan3MonthsDelete"]));
            }
            set {
                this["OlderThan3MonthsDelete"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Insight1.")]
        public string SensorName
        {
            get
            {
                return ((string)(this["SensorName"]));
            }
            set
            {
                this["SensorName"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("zebra-pass.example")]
        public string DefaultZebraPrinter {
            get {
                return ((string)(this["DefaultZebraPrinter"]));
            }
            set {
                this["DefaultZebraPrinter"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("zebra-red.example")]
        public string RedZebraPrinter {
            get {
                return ((string)(this["RedZebraPrinter"]));
            }
            set {
                this["RedZebraPrinter"] = value;
            }
        }
    }
}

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
            var firstJobCompleted = Cognex.jobCompleted;
            _cognex.triggerEvent();

            // The window waits for the camera at most INSPECTION_TIMEOUT.
            int waited = 0;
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
