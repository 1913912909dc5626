/*
 * Builds a seven-line pass label once, in the constructor, and caches its Zebra instruction
 * string. The first line uses the large font at (60, 5). The others use normal text at x 60, with
 * y stepping by 25 from 30 to 130 and the last line at 159.
 */
using Com.SharpZebra;
using Com.SharpZebra.Commands;

namespace ClockTester.Labels
{
    class PassLabel : IZebraCommand
    {
        private readonly string commandString;
        public PassLabel(string line1, string line2, string line3, string line4, string line5, string line6, string line7)
        {
            commandString = new LabelBuilder().BigText(line1).At(60,5).Text(line2).At(60, 30)
                                            .Text(line3).At(60,55)
                                            .Text(line4).At(60,80)
                                            .Text(line5).At(60,105)
                                            .Text(line6).At(60,130)
                                            .Text(line7).At(60,159).ToZebraInstruction();
        }

        public string ToZebraInstruction()
        {
            return commandString;
        }
    }
}
