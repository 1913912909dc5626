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
