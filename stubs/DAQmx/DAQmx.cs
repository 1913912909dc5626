// Stand-in for NI-DAQmx, the driver of the station's digital I/O board, which these machines
// lack. It holds only what MainWindow calls. A written line keeps its state in memory and a
// reader returns the stored states of its channel's lines (false until written); no change
// event ever fires, since no board is there.
using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.DAQmx
{
    public enum ChannelLineGrouping
    {
        OneChannelForAllLines
    }

    public enum SampleQuantityMode
    {
        ContinuousSamples
    }

    public delegate void DigitalChangeDetectionEventHandler(object sender, DigitalChangeDetectionEventArgs e);

    public class DigitalChangeDetectionEventArgs : EventArgs
    {
    }

    public class Task : IDisposable
    {
        /// <summary>
        /// The state of every line written so far, by physical name such as dev1/port0/line7.
        /// </summary>
        internal static readonly Dictionary<string, bool> LineStates = new Dictionary<string, bool>();

        public Task()
        {
            Stream = new DaqStream();
            DOChannels = new DigitalChannelCollection(Stream);
            DIChannels = new DigitalChannelCollection(Stream);
            Timing = new Timing();
        }

        public DigitalChannelCollection DOChannels { get; private set; }

        public DigitalChannelCollection DIChannels { get; private set; }

        public Timing Timing { get; private set; }

        public DaqStream Stream { get; private set; }

        public event DigitalChangeDetectionEventHandler DigitalChangeDetection
        {
            add { }
            remove { }
        }

        public void Start()
        {
        }

        public void Dispose()
        {
        }
    }

    /// <summary>
    /// The lines that a task's channels cover.
    /// </summary>
    public class DaqStream
    {
        internal readonly List<string> Lines = new List<string>();
    }

    public class DigitalChannelCollection
    {
        private readonly DaqStream stream;

        internal DigitalChannelCollection(DaqStream stream)
        {
            this.stream = stream;
        }

        /// <summary>
        /// lines names one line, Dev1/Port0/Line7, or a range, Dev1/Port1/Line0:1.
        /// </summary>
        public void CreateChannel(string lines, string nameToAssignChannel, ChannelLineGrouping lineGrouping)
        {
            string name = lines.ToLowerInvariant();
            int at = name.LastIndexOf("line") + 4;
            string[] range = name.Substring(at).Split(':');
            int first = int.Parse(range[0]);
            int last = int.Parse(range[range.Length - 1]);
            for (int line = first; line <= last; line++)
            {
                stream.Lines.Add(name.Substring(0, at) + line);
            }
        }
    }

    public class Timing
    {
        public void ConfigureChangeDetection(string risingEdgeChannel, string fallingEdgeChannel,
            SampleQuantityMode sampleMode, int samplesPerChannel)
        {
        }
    }

    public class DigitalSingleChannelWriter
    {
        private readonly DaqStream stream;

        public DigitalSingleChannelWriter(DaqStream stream)
        {
            this.stream = stream;
        }

        public void WriteSingleSampleSingleLine(bool autoStart, bool data)
        {
            lock (Task.LineStates)
            {
                foreach (string line in stream.Lines)
                {
                    Task.LineStates[line] = data;
                }
            }
        }
    }

    public class DigitalSingleChannelReader
    {
        private readonly DaqStream stream;

        public DigitalSingleChannelReader(DaqStream stream)
        {
            this.stream = stream;
        }

        public bool[] ReadSingleSampleMultiLine()
        {
            lock (Task.LineStates)
            {
                bool state;
                return stream.Lines.Select(line => Task.LineStates.TryGetValue(line, out state) && state).ToArray();
            }
        }
    }
}
