/*
 * Fluent builder that turns value-then-position pairs into an ordered list of Zebra commands. Each
 * setter, such as Text or Barcode, only stores the value and the delegate that renders it. At then
 * invokes that delegate with the coordinates, appends the result and clears the pending pair.
 * Border and IV append at once. ToZebraInstruction renders everything added so far, in call order.
 */
using Com.SharpZebra;
using Com.SharpZebra.Commands;
using Com.SharpZebra.Commands.Codes;

namespace ClockTester.Labels
{
    class LabelBuilder
    {
        /// <summary>
        /// Shared shape of every render method, so a setter can defer building its command until At
        /// supplies x and y.
        /// </summary>
        private delegate IZebraCommand Command(string value, int x, int y);

        /// <summary>
        /// Pending value and renderer between a setter and its At; At sets both back to null once
        /// it has used them.
        /// </summary>
        private string value;
        private Command commandToExecute;

        private readonly ZebraCommands commands = new ZebraCommands();


        public LabelBuilder Barcode(string value)
        {
            return StoreValues(BarcodeCommand, value);
        }

        /// <summary>
        /// Overwrites any pending pair and returns this, so the chain can continue with At.
        /// </summary>
        private LabelBuilder StoreValues(Command delegateCommand, string value)
        {
            this.value = value;
            commandToExecute = delegateCommand;
            return this;
        }

        /// <summary>
        /// Must follow a setter. With nothing pending, commandToExecute is null and invoking it
        /// throws NullReferenceException. Two setters before one At keep only the second.
        /// </summary>
        public LabelBuilder At(int x, int y)
        {
            commands.Add(commandToExecute(value, x, y));
            commandToExecute = null;
            value = null;
            return this;
        }

        public LabelBuilder Text(string value)
        {
            return StoreValues(StandardText, value);
        }
        public LabelBuilder BigText(string value)
        {
            return StoreValues(LargeText, value);
        }

        public LabelBuilder BiggestText(string value)
        {
            return StoreValues(LargestText, value);
        }
        public LabelBuilder InvertText(string value)
        {
            return StoreValues(InverseText, value);
        }

        public LabelBuilder InvertBiggestText(string value)
        {
            return StoreValues(InverseLargestText, value);
        }

        public LabelBuilder Image(string value)
        {
            return StoreValues(ImageCommand, value);
        }

        private IZebraCommand ImageCommand(string imageName, int x, int y)
        {
            return new GraphicZebraCommand(imageName, x, y);


        }

        private IZebraCommand BarcodeCommand(string barcode, int x, int y)
        {
            // Renders the barcode at (x, y) with no rotation, using fixed settings passed straight
            // to ZebraCommands.BarCodeCommand.
            return ZebraCommands.BarCodeCommand(
                x,
                y,
                ElementRotation.NO_ROTATION,
                1,
                2,
                4,
                20,
                true,
                barcode);
        }

        private IZebraCommand StandardText(string text, int x, int y)
        {
            return ZebraCommands.TextCommand(
                x,
                y,
                ElementRotation.NO_ROTATION,
                StandardZebraFont.NORMAL,
                1,
                1,
                false,
                text);
        }
        
        private IZebraCommand LargeText(string text, int x, int y)
        {
            return ZebraCommands.TextCommand(
                x,
                y,
                ElementRotation.NO_ROTATION,
                StandardZebraFont.LARGE,
                1,
                1,
                false,
                text);
        }
        private IZebraCommand LargestText(string text, int x, int y)
        {
            return ZebraCommands.TextCommand(
                x,
                y,
                ElementRotation.NO_ROTATION,
                StandardZebraFont.LARGEST,
                1,
                1,
                false,
                text);
        }

        /// <summary>
        /// Differs from StandardText only in the true flag, and the Invert setters rely on that
        /// flag to print inverted text.
        /// </summary>
        private IZebraCommand InverseText(string text, int x, int y)
        {
            return ZebraCommands.TextCommand(
                x,
                y,
                ElementRotation.NO_ROTATION,
                StandardZebraFont.NORMAL,
                1,
                1,
                true,
                text);
        }
        private IZebraCommand InverseLargestText(string text, int x, int y)
        {
            return ZebraCommands.TextCommand(
                x,
                y,
                ElementRotation.NO_ROTATION,
                StandardZebraFont.LARGEST,
                1,
                1,
                true,
                text);
        }
        /// <summary>
        /// Returns the invert command without adding it to the label; IV is the chaining form that
        /// appends it.
        /// </summary>
        public IZebraCommand InvertColor()
        {
            return ZebraCommands.InvertColors();
        }

        public string ToZebraInstruction()
        {
            return commands.ToZebraInstruction();
        }

        public LabelBuilder IV()
        {
            commands.Add(ZebraCommands.InvertColors());
            return this;
        }

        /// <summary>
        /// Appended at once, in call order, regardless of any pending setter.
        /// </summary>
        public LabelBuilder Border(int startX, int startY, int lineThickness, int endX, int endY)
        {
            commands.Add(ZebraCommands.DrawBox(startX,startY,lineThickness,endX,endY));
            return this;
        }

    }
}
