/*
 * Uses the same five positions as the inverted fail label, but with no border and no inversion.
 * The first line is in the largest font and the rest in normal text, rendered once and cached at
 * construction.
 */
using Com.SharpZebra;
using Com.SharpZebra.Commands;

namespace ClockTester.Labels
{
    class RedFailLabel : IZebraCommand
    {
        private readonly string commandString;

        public RedFailLabel(string line1, string line2, string line3, string line4, string line5)
        {
            commandString = new LabelBuilder().BiggestText(line1).At(60, 10)
                .Text(line2).At(60, 75)
                .Text(line3).At(60, 100)
                .Text(line4).At(60, 125)
                .Text(line5).At(60, 150).ToZebraInstruction();
        }

        public string ToZebraInstruction()
        {
            return commandString;
        }
    }
}
