namespace ClockTester
{
    /// <summary>
    /// The addresses of the station's two Zebra network printers, each from a user setting: a host
    /// name or IP address, with ":port" where the printer does not listen on 9100.
    /// </summary>
    public class ApplicationPrinter
    {
        /// <summary>
        /// The printer of pass labels, which also prints fail labels while the red printer is off.
        /// </summary>
        public string DefaultZebraPrinter()
        {
            return Properties.Settings.Default.DefaultZebraPrinter;
        }

        /// <summary>
        /// The printer loaded with red fail labels.
        /// </summary>
        public string RedZebraPrinter()
        {
            return Properties.Settings.Default.RedZebraPrinter;
        }
    }
}
