/*
 * Produces a fixed Zebra label for a failed unit. The constructor draws a border, places five
 * inverted text lines at x 60 and caches the rendered string, which ToZebraInstruction returns
 * unchanged on every call.
 */
using Com.SharpZebra;
using Com.SharpZebra.Commands;

namespace ClockTester.Labels
{
    class FailLabel : IZebraCommand
    {
        private readonly string commandString;

        public FailLabel(string line1, string line2, string line3, string line4, string line5)
        {
            // Border(50, 0, 200, 400, 150) maps to startX 50, startY 0, lineThickness 200, endX
            // 400, endY 150.
            commandString = new LabelBuilder().Border(50, 0, 200, 400, 150).InvertBiggestText(line1).At(60, 10)
                .InvertText(line2).At(60, 75)
                .InvertText(line3).At(60, 100)
                .InvertText(line4).At(60,125)
                .InvertText(line5).At(60,150).ToZebraInstruction();
        }

        public string ToZebraInstruction()
        {
            return commandString;
        }
    }
}
