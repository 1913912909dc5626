/*
 * Holds one Zebra printer label: the constructor builds the command string with LabelBuilder, and
 * ToZebraInstruction returns that stored string.
 */
using Com.SharpZebra;

namespace ClockTester.Labels
{
    public class BorderedLabel : IZebraCommand
    {
        private readonly string commandString;

        public BorderedLabel( string line1, string line2, string barcode )
        {
            // Built once here and never rebuilt, so the three arguments are fixed for the object's
            // life.
            this.commandString = new LabelBuilder()
                        .Border( 50, 5, 0, 400, 150 )
                        .Barcode( barcode )
                        .At( 75, 50 ).Text( line1 )
                        .At( 75, 30 ).Text( line2 )
                        .At( 75, 90 ).ToZebraInstruction();
        }

        public string ToZebraInstruction()
        {
            return this.commandString;
        }
    }
}
