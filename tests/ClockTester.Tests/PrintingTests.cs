/*
 * Checks the ZPL that the pass and fail labels produce and which printer each one reaches. The
 * first test points both printer settings at loopback listeners, prints one label to each, and
 * waits for both to arrive. It then compares each received payload against its expected fields.
 * The second test inspects FailLabel's ZPL string directly, with no printer involved. TextFields
 * turns ZPL into comparable "x,y text" strings for both tests.
 */
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using ClockTester.Labels;
using ClockTester.Properties;
using Com.SharpZebra.Printing;
using Xunit;

namespace ClockTester.Tests
{
    public class PrintingTests
    {
        /// <summary>
        /// The fixed date lets each expected last field be built by concatenation.
        /// </summary>
        const string Date = "12/14/2026 9:30 AM";

        [Fact]
        public async Task PassAndRedFailLabelsReachTheirOwnPrinters()
        {
            TcpListener passPrinter = Listen();
            TcpListener redPrinter = Listen();
            // Each setting holds the loopback address plus the port its listener was given, so
            // each label can be matched to the listener that caught it.
            Settings.Default.DefaultZebraPrinter = "127.0.0.1:" + ((IPEndPoint)passPrinter.LocalEndpoint).Port;
            Settings.Default.RedZebraPrinter = "127.0.0.1:" + ((IPEndPoint)redPrinter.LocalEndpoint).Port;
            // Reading starts before printing, so a reader is already waiting when each print
            // connects.
            Task<string> passReceived = Receive(passPrinter);
            Task<string> redReceived = Receive(redPrinter);

            // As MainWindow.initPrinter, printPassLabel and printFailLabel (red printer on) do.
            ApplicationPrinter printer = new ApplicationPrinter();
            new ZebraPrinter(printer.DefaultZebraPrinter()).Print(new PassLabel("PASS", "SPN:M100", "RPN:P200",
                "Software:46", "EEPROM:1A2B", "TesterID:1", Date).ToZebraInstruction());
            new ZebraPrinter(printer.RedZebraPrinter()).Print(new RedFailLabel("FAIL", "BAD SW", "RPN:P200",
                "TesterID:1", Date).ToZebraInstruction());

            Task both = Task.WhenAll(passReceived, redReceived);
            // If neither print arrives within 10000 ms, the delay wins the race and this assertion
            // fails instead of the test hanging.
            Assert.Same(both, await Task.WhenAny(both, Task.Delay(10000)));
            string pass = await passReceived;
            string red = await redReceived;
            Assert.StartsWith("^XA", pass);
            Assert.EndsWith("^XZ", pass);
            Assert.Equal(new[] { "60,5 PASS", "60,30 SPN:M100", "60,55 RPN:P200", "60,80 Software:46",
                "60,105 EEPROM:1A2B", "60,130 TesterID:1", "60,159 " + Date }, TextFields(pass));
            Assert.StartsWith("^XA", red);
            Assert.EndsWith("^XZ", red);
            Assert.Equal(new[] { "60,10 FAIL", "60,75 BAD SW", "60,100 RPN:P200", "60,125 TesterID:1",
                "60,150 " + Date }, TextFields(red));
        }

        /// <summary>
        /// With the red printer off, printFailLabel sends FailLabel to the default printer: its
        /// filled box comes first and every line prints reversed on it.
        /// </summary>
        [Fact]
        public void FailLabelPrintsEveryLineReversedOnItsFilledBox()
        {
            string zpl = new FailLabel("FAIL", "BAD EE", "RPN:P200", "TesterID:1", Date).ToZebraInstruction();

            Assert.StartsWith("^XA^FO50,0^GB350,150,200^FS", zpl);
            Assert.Equal(new[] { "60,10 FAIL", "60,75 BAD EE", "60,100 RPN:P200", "60,125 TesterID:1", "60,150 " + Date },
                TextFields(zpl));
            // Five reverse-print markers, one before each of the five text fields.
            Assert.Equal(5, Regex.Matches(zpl, @"\^FR\^FD").Count);
        }

        /// <summary>
        /// Each text field of a ZPL label as "x,y text", in print order.
        /// </summary>
        static string[] TextFields(string zpl)
        {
            // [^^]* skips font parameters up to the next caret, the optional ^FR lets reversed
            // fields match, and the lazy group stops at the first ^FS; for example
            // "^FO60,10^A0N,30^FDFAIL^FS" yields "60,10 FAIL".
            return Regex.Matches(zpl, @"\^FO(\d+),(\d+)\^A[^^]*(?:\^FR)?\^FD(.*?)\^FS").Cast<Match>()
                .Select(m => m.Groups[1].Value + "," + m.Groups[2].Value + " " + m.Groups[3].Value).ToArray();
        }

        static TcpListener Listen()
        {
            // Port 0 lets the OS choose a free port.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            return listener;
        }

        static Task<string> Receive(TcpListener listener)
        {
            return Task.Run(() =>
            {
                using (TcpClient client = listener.AcceptTcpClient())
                using (StreamReader reader = new StreamReader(client.GetStream()))
                {
                    // ReadToEnd returns only after the sender closes the connection, and the
                    // listener then stops after serving this single client.
                    string text = reader.ReadToEnd();
                    listener.Stop();
                    return text;
                }
            });
        }
    }
}
