// Stand-in for the Zebra label library's printer (see ZebraCommands.cs): it sends a label's
// ZPL as raw text over TCP, as a Zebra network printer takes it.
using System.Net.Sockets;
using System.Text;

namespace Com.SharpZebra.Printing
{
    public class ZebraPrinter
    {
        private readonly string host;
        private readonly int port = 9100;

        /// <summary>
        /// address is the printer's host name or IP address, with ":port" where the printer does
        /// not listen on 9100.
        /// </summary>
        public ZebraPrinter(string address)
        {
            string[] parts = address.Split(':');
            host = parts[0];
            if (parts.Length > 1)
            {
                port = int.Parse(parts[1]);
            }
        }

        public void Print(string instruction)
        {
            byte[] data = Encoding.UTF8.GetBytes(instruction);
            using (TcpClient client = new TcpClient(host, port))
            {
                client.GetStream().Write(data, 0, data.Length);
            }
        }
    }
}
