/*
 * Opens a cash drawer by sending a fixed byte command to one of three outputs. SerialSettings
 * turns a port string into a port name and line settings, and CashDrawer keeps either those
 * settings or a target name, plus the command bytes parsed once when it is built. OpenDrawer picks
 * the route: the serial port when settings were given, a target starting with LPT written as a
 * file, or otherwise a printer name handed to RawPrinter. RawPrinter opens the printer, starts a
 * RAW document, writes the bytes, ends the document and closes the printer, in that order. Each
 * call opens and releases the device anew.
 */
using System;
using System.Globalization;
using System.IO;
using System.IO.Ports;
using System.Runtime.InteropServices;

namespace CYDETOR.TelroNex.POS.Device
{
    /// <summary>
    /// The serial port a cash drawer hangs on: "COM1", or "COM1:9600,N,8,1" with the line
    /// settings (9600, no parity, 8 data bits, 1 stop bit when not given).
    /// </summary>
    public class SerialSettings
    {
        public SerialSettings(string port)
        {
            // A null port becomes empty, so parts always has at least one element;
            // "COM3:19200,o,7,2" splits into "COM3" and "19200,o,7,2".
            string[] parts = (port ?? string.Empty).Split(':');
            PortName = parts[0].Trim();
            // Defaults are set first, so any missing or unparsable value keeps them; with
            // "COM3:19200,o,7,2" the result is 19200 baud, Odd parity, 7 data bits and Two stop
            // bits.
            BaudRate = 9600;
            Parity = Parity.None;
            DataBits = 8;
            StopBits = StopBits.One;
            if (parts.Length > 1)
            {
                string[] values = parts[1].Split(',');
                int number;
                if (values.Length > 0 && int.TryParse(values[0], out number)) BaudRate = number;
                if (values.Length > 1 && values[1].Trim().Length > 0)
                {
                    // Only the first letter counts, in either case, so "even" and "E" both give
                    // Even; N or any other letter leaves None.
                    switch (char.ToUpperInvariant(values[1].Trim()[0]))
                    {
                        case 'E': Parity = Parity.Even; break;
                        case 'O': Parity = Parity.Odd; break;
                        case 'M': Parity = Parity.Mark; break;
                        case 'S': Parity = Parity.Space; break;
                    }
                }
                if (values.Length > 2 && int.TryParse(values[2], out number)) DataBits = number;
                // Only exactly "2" after trimming changes the stop bits; "1.5" or anything else
                // keeps One.
                if (values.Length > 3 && values[3].Trim() == "2") StopBits = StopBits.Two;
            }
        }

        public string PortName { get; private set; }
        public int BaudRate { get; private set; }
        public Parity Parity { get; private set; }
        public int DataBits { get; private set; }
        public StopBits StopBits { get; private set; }
    }

    /// <summary>
    /// A cash drawer opened by sending its printer's command (hex bytes, e.g. "1B 70 00 64 FA",
    /// or "07") to a serial port, a parallel port (LPT1...) or a printer by name (raw, through
    /// the Windows spooler).
    /// </summary>
    public class CashDrawer
    {
        private readonly SerialSettings mySerial;
        private readonly string myTarget;
        private readonly byte[] myCommand;

        /// <summary>
        /// This constructor leaves myTarget null; OpenDrawer tests mySerial first, so the serial
        /// route wins.
        /// </summary>
        public CashDrawer(SerialSettings serial, string command)
        {
            mySerial = serial;
            myCommand = ParseCommand(command);
        }

        /// <summary>
        /// target is a parallel port ("LPT1") or a printer name.
        /// </summary>
        public CashDrawer(string target, string command)
        {
            myTarget = target;
            myCommand = ParseCommand(command);
        }

        /// <summary>
        /// The bytes of a command written as hex pairs separated by spaces.
        /// </summary>
        public static byte[] ParseCommand(string command)
        {
            // Spaces and commas both separate, and empty entries are dropped, so "1B 70,,00" gives
            // three bytes and null gives none; a token that is not hex, or one above FF, makes
            // byte.Parse throw.
            string[] parts = (command ?? string.Empty).Split(new char[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries);
            byte[] result = new byte[parts.Length];
            for (int i = 0; i < parts.Length; i++)
                result[i] = byte.Parse(parts[i], NumberStyles.HexNumber, CultureInfo.InvariantCulture);
            return result;
        }

        public void OpenDrawer()
        {
            if (mySerial != null)
            {
                // The port is opened, written and disposed within each call, so it is held only
                // while the command is sent.
                using (SerialPort port = new SerialPort(mySerial.PortName, mySerial.BaudRate, mySerial.Parity, mySerial.DataBits, mySerial.StopBits))
                {
                    port.Open();
                    port.Write(myCommand, 0, myCommand.Length);
                }
            }
            else if (string.Compare(myTarget, 0, "LPT", 0, 3, true) == 0)
            {
                // Reached when the first three characters of the target are LPT in any case
                // ("lpt1" matches); the port is opened for writing like a file.
                using (FileStream stream = new FileStream(myTarget, FileMode.Open, FileAccess.Write))
                    stream.Write(myCommand, 0, myCommand.Length);
            }
            else
                RawPrinter.Send(myTarget, myCommand);
        }

        /// <summary>
        /// Sends bytes to a printer as they are (winspool.drv; there is none off Windows, and the
        /// call then fails).
        /// </summary>
        private static class RawPrinter
        {
            [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
            private class DocInfo
            {
                /// <summary>
                /// The fields stay in this order because the sequential layout must match the
                /// spooler's level-1 document info: a name, a null output file so nothing goes to a
                /// file, and the RAW data type so the bytes pass unchanged.
                /// </summary>
                public string DocName = "Cash drawer";
                public string OutputFile = null;
                public string DataType = "RAW";
            }

            [DllImport("winspool.drv", CharSet = CharSet.Unicode, SetLastError = true)]
            private static extern bool OpenPrinter(string printerName, out IntPtr printer, IntPtr defaults);
            [DllImport("winspool.drv", SetLastError = true)]
            private static extern bool ClosePrinter(IntPtr printer);
            [DllImport("winspool.drv", CharSet = CharSet.Unicode, SetLastError = true)]
            private static extern bool StartDocPrinter(IntPtr printer, int level, [In] DocInfo docInfo);
            [DllImport("winspool.drv", SetLastError = true)]
            private static extern bool EndDocPrinter(IntPtr printer);
            [DllImport("winspool.drv", SetLastError = true)]
            private static extern bool WritePrinter(IntPtr printer, byte[] bytes, int count, out int written);

            public static void Send(string printerName, byte[] bytes)
            {
                IntPtr printer;
                if (!OpenPrinter(printerName, out printer, IntPtr.Zero))
                    throw new IOException("Printer not found: " + printerName);
                try
                {
                    // Level 1 tells the spooler to read DocInfo in that level-1 layout.
                    if (!StartDocPrinter(printer, 1, new DocInfo()))
                        throw new IOException("Printer refused the document: " + printerName);
                    int written;
                    WritePrinter(printer, bytes, bytes.Length, out written);
                    EndDocPrinter(printer);
                }
                finally
                {
                    // The handle is closed even when StartDocPrinter fails; when OpenPrinter
                    // fails, the throw happens before the try, so there is nothing to close.
                    ClosePrinter(printer);
                }
            }
        }
    }
}
