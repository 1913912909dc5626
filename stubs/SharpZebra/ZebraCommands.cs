// Stand-in for the Zebra label library (namespaces Com.SharpZebra...), which no package
// registry serves. It holds only the members that ClockTester calls, written from those
// callers: the commands build ZPL text and ZebraPrinter sends it to a Zebra network printer.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Com.SharpZebra.Commands.Codes;

namespace Com.SharpZebra
{
    /// <summary>
    /// Anything that can be written out as ZPL.
    /// </summary>
    public interface IZebraCommand
    {
        string ToZebraInstruction();
    }
}

namespace Com.SharpZebra.Commands.Codes
{
    /// <summary>
    /// The ZPL field orientation letter.
    /// </summary>
    public enum ElementRotation
    {
        NO_ROTATION = 'N'
    }

    /// <summary>
    /// Character height in dots of ZPL's scalable font 0 at a multiplier of 1.
    /// </summary>
    public enum StandardZebraFont
    {
        NORMAL = 20,
        LARGE = 25,
        LARGEST = 60
    }
}

namespace Com.SharpZebra.Commands
{
    /// <summary>
    /// The commands of one label, written out in the order they were added.
    /// </summary>
    public class ZebraCommands
    {
        private readonly List<IZebraCommand> commands = new List<IZebraCommand>();

        public void Add(IZebraCommand command)
        {
            commands.Add(command);
        }

        /// <summary>
        /// One ZPL label: ^XA, each command in order, then ^XZ.
        /// </summary>
        public string ToZebraInstruction()
        {
            StringBuilder label = new StringBuilder("^XA");
            foreach (IZebraCommand command in commands)
            {
                label.Append(command.ToZebraInstruction());
            }
            return label.Append("^XZ").ToString();
        }

        /// <summary>
        /// A text field at x,y; reverse prints it white on whatever is drawn beneath it.
        /// </summary>
        public static IZebraCommand TextCommand(int x, int y, ElementRotation rotation, StandardZebraFont font,
            int heightMultiplier, int widthMultiplier, bool reverse, string text)
        {
            return Zpl("^FO{0},{1}^A0{2},{3},{4}{5}^FD{6}^FS", x, y, (char)rotation, (int)font * heightMultiplier,
                (int)font * widthMultiplier, reverse ? "^FR" : "", text);
        }

        /// <summary>
        /// A barcode at x,y. Type 1 is Code 128, the one type the labels print; the bar widths are
        /// in dots and printText adds the human-readable line beneath the bars.
        /// </summary>
        public static IZebraCommand BarCodeCommand(int x, int y, ElementRotation rotation, int barcodeType,
            int narrowBarWidth, int wideBarWidth, int height, bool printText, string data)
        {
            if (barcodeType != 1)
            {
                throw new ArgumentOutOfRangeException("barcodeType", barcodeType, "Only type 1, Code 128, is written.");
            }
            string ratio = ((double)wideBarWidth / narrowBarWidth).ToString("0.0", CultureInfo.InvariantCulture);
            return Zpl("^FO{0},{1}^BY{2},{3},{4}^BC{5},{4},{6}^FD{7}^FS", x, y, narrowBarWidth, ratio, height,
                (char)rotation, printText ? "Y" : "N", data);
        }

        /// <summary>
        /// A box from the start corner to the end corner. A line thickness of half the box's
        /// smaller side or more fills it.
        /// </summary>
        public static IZebraCommand DrawBox(int startX, int startY, int lineThickness, int endX, int endY)
        {
            return Zpl("^FO{0},{1}^GB{2},{3},{4}^FS", startX, startY, endX - startX, endY - startY, lineThickness);
        }

        /// <summary>
        /// Prints every field after it in reverse: white where it would be black.
        /// </summary>
        public static IZebraCommand InvertColors()
        {
            return Zpl("^LRY");
        }

        private static IZebraCommand Zpl(string format, params object[] args)
        {
            return new ZplText(string.Format(CultureInfo.InvariantCulture, format, args));
        }

        private class ZplText : IZebraCommand
        {
            private readonly string zpl;

            public ZplText(string zpl)
            {
                this.zpl = zpl;
            }

            public string ToZebraInstruction()
            {
                return zpl;
            }
        }
    }

    /// <summary>
    /// Prints a graphic stored on the printer, such as R:LOGO.GRF, at x,y.
    /// </summary>
    public class GraphicZebraCommand : IZebraCommand
    {
        private readonly string imageName;
        private readonly int x;
        private readonly int y;

        public GraphicZebraCommand(string imageName, int x, int y)
        {
            this.imageName = imageName;
            this.x = x;
            this.y = y;
        }

        public string ToZebraInstruction()
        {
            return string.Format(CultureInfo.InvariantCulture, "^FO{0},{1}^XG{2},1,1^FS", x, y, imageName);
        }
    }
}
