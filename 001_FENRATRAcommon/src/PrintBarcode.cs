/*
 * Builds label-printer command text for a barcode plus three stacked text lines from one
 * Parameterek object, and delivers it either over a serial port or through the Windows print
 * spooler; one method sends a reset sequence instead. The serial methods configure and open a
 * SerialPort from the parameter strings, write each command separately and close the port. The
 * spooler methods assemble one string and hand it to RawPrinterHelper.SendStringToPrinter, which
 * converts it to ANSI bytes and sends it as a RAW spooler document. Each text line's y position is
 * the previous line's y plus a fixed step chosen by that line's font number.
 */
using FENRATRA.common.Reception;
using System;
using System.IO.Ports;
using System.Windows.Forms;

namespace FENRATRA.common
{
    public static class PrintBarcode
    {
        /// <summary>
        /// Sends one label over serial: density, buffer clear, barcode at fixed x 140, the ID text,
        /// name and consumable lines, then the print command, each written by its own port.Write
        /// call.
        /// </summary>
        public static bool PrintBarcodeWithParams(Parameterek parameters)
        {
            // The SerialPort constructor supplies defaults (9600 baud, no parity, 8 data bits, one
            // stop bit, no handshake) for any setting the string checks below do not match.
            SerialPort port = new SerialPort(parameters.Port);
            port.BaudRate = parameters.BaudRate;
            // Only the five exact strings change parity; any other value, including different
            // casing, keeps the default of none.
            if (parameters.parity == "None") { port.Parity = Parity.None; }
            else if (parameters.parity == "Odd") { port.Parity = Parity.Odd; }
            else if (parameters.parity == "Even") { port.Parity = Parity.Even; }
            else if (parameters.parity == "Mark") { port.Parity = Parity.Mark; }
            else if (parameters.parity == "Space") { port.Parity = Parity.Space; }
            port.DataBits = parameters.Databit;
            // Only the three listed strings change the stop bits; anything else keeps one stop
            // bit.
            if (parameters.stopBit == "1") { port.StopBits = StopBits.One; }
            else if (parameters.stopBit == "2") { port.StopBits = StopBits.Two; }
            else if (parameters.stopBit == "1 / 2") { port.StopBits = StopBits.OnePointFive; }
            // Unmatched flow-control text keeps Handshake.None.
            if (parameters.flowControl == "None") { port.Handshake = Handshake.None; }
            else if (parameters.flowControl == "RtsCts") { port.Handshake = Handshake.RequestToSend; }
            else if (parameters.flowControl == "RtsXonXoff") { port.Handshake = Handshake.RequestToSendXOnXOff; }
            else if (parameters.flowControl == "XonXoff") { port.Handshake = Handshake.XOnXOff; }
            // With 50 ms limits, a write the printer does not accept in time throws
            // TimeoutException out of this method.
            port.ReadTimeout = 50;
            port.WriteTimeout = 50;
            // Open throws if the named port does not exist or is held by another process.
            port.Open();
            char LF = (char)10;
            // The density command goes out with no terminator of its own; the next write begins
            // with line feeds.
            string dataToWrite = "D" + parameters.density;

            port.Write(dataToWrite);
            dataToWrite = LF.ToString() + LF.ToString() + LF.ToString();
            port.Write(dataToWrite);                    //jump to specified number of rows.
            dataToWrite = "N" + LF;
            port.Write(dataToWrite);                    //Clear buffer prepare for printing
            // Barcode anchored at x 140, y 0, rotation 0; the type selector follows.
            dataToWrite = "B140,0,0,";
            // An unrecognized barCodeType appends no selector, so the width value lands in the
            // selector position.
            if (parameters.barCodeType == "Code128") { dataToWrite += "1,"; }
            else if (parameters.barCodeType == "Code39 Standard") { dataToWrite += "3,"; }
            else if (parameters.barCodeType == "Code39 Check digit") { dataToWrite += "3C,"; }
            else if (parameters.barCodeType == "EAN8") { dataToWrite += "E80,"; }
            else if (parameters.barCodeType == "Interleaved 2/5") { dataToWrite += "2,"; }
            else if (parameters.barCodeType == "Codabar") { dataToWrite += "K,"; }
            // Field order after the selector is width, wide-bar width, height, the N flag, then
            // the quoted barcode ID.
            dataToWrite += parameters.width + "," + parameters.wideBar + "," + parameters.height + ",N,\"" + parameters.BarcodeId + "\"" + LF;
            // Five dots of gap below the barcode: height 50 puts the ID text at y 55.
            int barCodeEndY = parameters.height + 5;
            port.Write(dataToWrite);                    //Bar code

            // The ID is printed as readable text between asterisks, at x BarcodeHorizontalPosition
            // and using IDHeight as the font number.
            dataToWrite = "A" + parameters.BarcodeHorizontalPosition + "," + barCodeEndY + ",0," + parameters.IDHeight + ",1,1,N,\"*" + parameters.BarcodeId + "*\"" + LF;
            int IDEndY = 0;
            // Step per font: 1 adds 16, 2 adds 17, 3 adds 24, 4 adds 28, 5 adds 54; with
            // barCodeEndY 55 and IDHeight 3 the name goes at y 79, and a value outside 1 to 5
            // leaves 0, putting the name on the top row.
            if (parameters.IDHeight == 1) { IDEndY = barCodeEndY + 16; }
            else if (parameters.IDHeight == 2) { IDEndY = barCodeEndY + 17; }
            else if (parameters.IDHeight == 3) { IDEndY = barCodeEndY + 24; }
            else if (parameters.IDHeight == 4) { IDEndY = barCodeEndY + 28; }
            else if (parameters.IDHeight == 5) { IDEndY = barCodeEndY + 54; }
            port.Write(dataToWrite);                    //Barcode


            // Name line placed directly under the ID text, with nameHeight as its font.
            dataToWrite = "A" + parameters.NameHorizontalPosition + "," + IDEndY + ",0," + parameters.nameHeight + ",1,1,N,\"" + parameters.Name + "\"" + LF;
            port.Write(dataToWrite);                    //Patient name/note

            int nameEndY = 0;
            // Same step table keyed by nameHeight: IDEndY 79 with nameHeight 2 gives the
            // consumable line y 96.
            if (parameters.nameHeight == 1) { nameEndY = IDEndY + 16; }
            else if (parameters.nameHeight == 2) { nameEndY = IDEndY + 17; }
            else if (parameters.nameHeight == 3) { nameEndY = IDEndY + 24; }
            else if (parameters.nameHeight == 4) { nameEndY = IDEndY + 28; }
            else if (parameters.nameHeight == 5) { nameEndY = IDEndY + 54; }
            // The last line, so consHeight only sets its font and feeds no further offset.
            dataToWrite = "A" + parameters.ConsumableHorizontalPosition + "," + nameEndY + ",0," + parameters.consHeight + ",1,1,N,\"" + parameters.Consumable + "\"" + LF;
            port.Write(dataToWrite);                    //Consumable          
            dataToWrite = "P" + parameters.Copies + ",1" + LF;   //print quantity
            port.Write(dataToWrite);
            // Close runs only on the success path; any exception above skips it.
            port.Close();
            // Returns true whenever no exception was thrown; the printer sends no acknowledgement
            // that is read.
            return true;

        }

        /// <summary>
        /// Configures the port exactly as PrintBarcodeWithParams does, sends "^default", shows a
        /// confirmation box, then sends "xa" and closes.
        /// </summary>
        public static bool ResetPrinter(Parameterek parameters)
        {
            SerialPort port = new SerialPort(parameters.Port);
            port.BaudRate = parameters.BaudRate;
            if (parameters.parity == "None") { port.Parity = Parity.None; }
            else if (parameters.parity == "Odd") { port.Parity = Parity.Odd; }
            else if (parameters.parity == "Even") { port.Parity = Parity.Even; }
            else if (parameters.parity == "Mark") { port.Parity = Parity.Mark; }
            else if (parameters.parity == "Space") { port.Parity = Parity.Space; }
            port.DataBits = parameters.Databit;
            if (parameters.stopBit == "1") { port.StopBits = StopBits.One; }
            else if (parameters.stopBit == "2") { port.StopBits = StopBits.Two; }
            else if (parameters.stopBit == "1 / 2") { port.StopBits = StopBits.OnePointFive; }
            if (parameters.flowControl == "None") { port.Handshake = Handshake.None; }
            else if (parameters.flowControl == "RtsCts") { port.Handshake = Handshake.RequestToSend; }
            else if (parameters.flowControl == "RtsXonXoff") { port.Handshake = Handshake.RequestToSendXOnXOff; }
            else if (parameters.flowControl == "XonXoff") { port.Handshake = Handshake.XOnXOff; }
            port.ReadTimeout = 50;
            port.WriteTimeout = 50;
            port.Open();
            char LF = (char)10;
            string dataToWrite = "^default" + LF;

            port.Write(dataToWrite);
            // The modal box appears after the first command and blocks the second write until the
            // user dismisses it.
            MessageBox.Show("Imprimanta resetata cu succes!", "Resetare imprimanta");
            dataToWrite = "xa" + LF;
            port.Write(dataToWrite);
            port.Close();
            // Returns true on every normal path; failures surface only as exceptions from Open or
            // Write.
            return true;
        }


        /// <summary>
        /// Serial variant using the keyword command set named in the method: fixed 50 x 25 mm
        /// label, CLS, BARCODE at 100,20, TEXT lines, then PRINT; the port setup matches the other
        /// serial methods.
        /// </summary>
        public static bool PrintBarcodeTSPLWithParams(Parameterek parameters)
        {

            SerialPort port = new SerialPort(parameters.Port);
            port.BaudRate = parameters.BaudRate;
            if (parameters.parity == "None") { port.Parity = Parity.None; }
            else if (parameters.parity == "Odd") { port.Parity = Parity.Odd; }
            else if (parameters.parity == "Even") { port.Parity = Parity.Even; }
            else if (parameters.parity == "Mark") { port.Parity = Parity.Mark; }
            else if (parameters.parity == "Space") { port.Parity = Parity.Space; }
            port.DataBits = parameters.Databit;
            if (parameters.stopBit == "1") { port.StopBits = StopBits.One; }
            else if (parameters.stopBit == "2") { port.StopBits = StopBits.Two; }
            else if (parameters.stopBit == "1 / 2") { port.StopBits = StopBits.OnePointFive; }
            if (parameters.flowControl == "None") { port.Handshake = Handshake.None; }
            else if (parameters.flowControl == "RtsCts") { port.Handshake = Handshake.RequestToSend; }
            else if (parameters.flowControl == "RtsXonXoff") { port.Handshake = Handshake.RequestToSendXOnXOff; }
            else if (parameters.flowControl == "XonXoff") { port.Handshake = Handshake.XOnXOff; }
            port.ReadTimeout = 50;
            port.WriteTimeout = 50;
            port.Open();
            char LF = (char)10;
            // Label size is fixed here and ignores any size in the parameters.
            string dataToWrite = "SIZE 50 mm, 25 mm" + LF;

            port.Write(dataToWrite);

            // Every line, including this one, ends with a single line feed.
            dataToWrite = "CLS" + LF;
            port.Write(dataToWrite);                    //Clear buffer prepare for printing
            // The type name is appended inside the opened quote; an unrecognized barCodeType
            // appends nothing.
            dataToWrite = "BARCODE 100,20,\"";
            if (parameters.barCodeType == "Code128") { dataToWrite += "128,"; }
            else if (parameters.barCodeType == "Code39 Standard") { dataToWrite += "39"; }
            else if (parameters.barCodeType == "Code39 Check digit") { dataToWrite += "39C,"; }
            else if (parameters.barCodeType == "EAN8") { dataToWrite += "EAN8,"; }
            else if (parameters.barCodeType == "Interleaved 2/5") { dataToWrite += "25"; }
            else if (parameters.barCodeType == "Codabar") { dataToWrite += "CODA"; }
            // After the type come height, two zero fields, wideBar, a fixed 2, then the quoted
            // barcode ID.
            dataToWrite += parameters.height + ",0,0," + parameters.wideBar + ",2," + "\"" + parameters.BarcodeId + "\"" + LF;
            port.Write(dataToWrite);                    //Bar code 
            // Same gap formula as the other layouts: height 50 gives 55.
            int barCodeEndY = parameters.height + 5;

            // ID text at x 100, font number quoted, and the ID without asterisks.
            dataToWrite = "TEXT 100," + barCodeEndY + "\"" + parameters.IDHeight + "\"" + "0,1,1," + "\"" + parameters.BarcodeId + "\"" + LF;
            port.Write(dataToWrite);
            int IDEndY = 0;
            // Same font-step table as the other methods; unmatched IDHeight leaves 0.
            if (parameters.IDHeight == 1) { IDEndY = barCodeEndY + 16; }
            else if (parameters.IDHeight == 2) { IDEndY = barCodeEndY + 17; }
            else if (parameters.IDHeight == 3) { IDEndY = barCodeEndY + 24; }
            else if (parameters.IDHeight == 4) { IDEndY = barCodeEndY + 28; }
            else if (parameters.IDHeight == 5) { IDEndY = barCodeEndY + 54; }
            port.Write(dataToWrite);                    //Patient code

            // Name and consumable lines use x 30 rather than the parameter positions.
            dataToWrite = "TEXT 30," + IDEndY + "\"" + parameters.nameHeight + "\"" + "0,1,1," + "\"" + parameters.Name + "\"" + LF;
            port.Write(dataToWrite);                    //Patient name/note

            int nameEndY = 0;
            // nameHeight picks the step for the consumable line, as in the other layouts.
            if (parameters.nameHeight == 1) { nameEndY = IDEndY + 16; }
            else if (parameters.nameHeight == 2) { nameEndY = IDEndY + 17; }
            else if (parameters.nameHeight == 3) { nameEndY = IDEndY + 24; }
            else if (parameters.nameHeight == 4) { nameEndY = IDEndY + 28; }
            else if (parameters.nameHeight == 5) { nameEndY = IDEndY + 54; }
            dataToWrite = "TEXT 30," + nameEndY + "\"" + parameters.consHeight + "\"0,1,1," + "\"" + parameters.Consumable + "\"" + LF;
            port.Write(dataToWrite);                    //Consumable          
            // Copies is the second argument here, while the other layouts pass it first.
            dataToWrite = "PRINT 1," + parameters.Copies + LF;   //print quantity
            port.Write(dataToWrite);
            // Close is reached only when no write threw.
            port.Close();
            return true;
        }


        /// <summary>
        /// Builds a fixed test label entirely in memory and sends it through the spooler to one
        /// hard-coded queue name, so it prints only where a queue of exactly that name exists; no
        /// parameters or serial port are involved.
        /// </summary>
        public static bool PrintTestBarcode()   
        {
            char LF = (char)10;
            // Density 15 followed by three line feeds, all in one string.
            string dataToWrite = "D" + 15 + LF.ToString() + LF.ToString() + LF.ToString();
            dataToWrite += "N" + LF;

            // Barcode at x 50, y 0, rotation 0.
            dataToWrite += "B" + 50 + ",0,0,";
            // Selector 1, then 3, 5 and 110 in the positions the other builders use for width,
            // wide-bar width and height.
            dataToWrite += 1 + "," + 3 + "," + 5 + "," + 110 + ",N,\"" + LF;
            // Print command for one copy, with no trailing line feed.
            dataToWrite += "P" + 1 + ",1";
            // The send result is not checked, so this method returns true either way.
            PrinterHelper.RawPrinterHelper.SendStringToPrinter("ZDesigner ZD230-203dpi ZPL", dataToWrite);

            return true;
        }
        /// <summary>
        /// Spooler variant of PrintBarcodeWithParams: builds the whole command string, then sends
        /// it once to the queue named by PrinterName.
        /// </summary>
        public static bool PrintBarcodeUSBLWithParams(Parameterek parameters)
        {
            string printerName = parameters.PrinterName;
            // A null printer name throws ArgumentNullException before any command text is built or
            // sent.
            if (printerName is null)
            {
                throw new ArgumentNullException(nameof(printerName));
            }

            char LF = (char)10;
            // Here the density command carries its own line feed, and three more follow.
            string dataToWrite = "D" + parameters.density + LF;
            dataToWrite += LF.ToString() + LF.ToString() + LF.ToString();
            dataToWrite += "N" + LF;

            // The barcode x comes from BarcodeHorizontalPosition instead of the fixed 140 used by
            // the serial method.
            dataToWrite += "B" + parameters.BarcodeHorizontalPosition + ",0,0,";
            if (parameters.barCodeType == "Code128") { dataToWrite += "1,"; }
            else if (parameters.barCodeType == "Code39 Standard") { dataToWrite += "3,"; }
            else if (parameters.barCodeType == "Code39 Check digit") { dataToWrite += "3C,"; }
            else if (parameters.barCodeType == "EAN8") { dataToWrite += "E80,"; }
            else if (parameters.barCodeType == "Interleaved 2/5") { dataToWrite += "2,"; }
            else if (parameters.barCodeType == "Codabar") { dataToWrite += "K,"; }
            dataToWrite += parameters.width + "," + parameters.wideBar + "," + parameters.height + ",N,\"" + parameters.BarcodeId + "\"" + LF;
            // Height 50 puts the ID text at y 55.
            int barCodeEndY = parameters.height + 5;

            // The ID text x comes from IDHorizontalPosition in this variant.
            dataToWrite += "A" + parameters.IDHorizontalPosition  + "," + barCodeEndY + ",0," + parameters.IDHeight + ",1,1,N,\"*" + parameters.BarcodeId + "*\"" + LF;
            
            int IDEndY = 0;
            // Font 1 to 5 adds 16, 17, 24, 28 or 54; anything else leaves 0.
            if (parameters.IDHeight == 1) { IDEndY = barCodeEndY + 16; }
            else if (parameters.IDHeight == 2) { IDEndY = barCodeEndY + 17; }
            else if (parameters.IDHeight == 3) { IDEndY = barCodeEndY + 24; }
            else if (parameters.IDHeight == 4) { IDEndY = barCodeEndY + 28; }
            else if (parameters.IDHeight == 5) { IDEndY = barCodeEndY + 54; }
            dataToWrite += "A" + parameters.NameHorizontalPosition + "," + IDEndY + ",0," + parameters.nameHeight + ",1,1,N,\"" + parameters.Name + "\"" + LF;

            int nameEndY = 0;
            // With IDEndY 79 and nameHeight 4 the consumable line goes to y 107.
            if (parameters.nameHeight == 1) { nameEndY = IDEndY + 16; }
            else if (parameters.nameHeight == 2) { nameEndY = IDEndY + 17; }
            else if (parameters.nameHeight == 3) { nameEndY = IDEndY + 24; }
            else if (parameters.nameHeight == 4) { nameEndY = IDEndY + 28; }
            else if (parameters.nameHeight == 5) { nameEndY = IDEndY + 54; }
            dataToWrite += "A" + parameters.ConsumableHorizontalPosition + "," + nameEndY + ",0," + parameters.consHeight + ",1,1,N,\"" + parameters.Consumable + "\"" + LF;
            dataToWrite += "P" + parameters.Copies  + ",1" + LF;   //print quantity

            // SendStringToPrinter always returns true, so neither a spooler failure nor this
            // method's return value reports a problem.
            PrinterHelper.RawPrinterHelper.SendStringToPrinter(printerName, dataToWrite);
            return true;
        }

    }


    /// <summary>
    /// Container only; all members live in the nested RawPrinterHelper.
    /// </summary>
    public class PrinterHelper
    {
        /// <summary>
        /// Declares the winspool.drv spooler entry points and uses them to submit bytes as a RAW
        /// document to a named Windows printer queue.
        /// </summary>
        public class RawPrinterHelper
        {
            /// <summary>
            /// Binds the ANSI entry point; the printer name is marshalled as LPStr, and the handle
            /// comes back in hPrinter for use by every later call.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("winspool.Drv", EntryPoint = "OpenPrinterA", SetLastError = true, CharSet = System.Runtime.InteropServices.CharSet.Unicode, ExactSpelling = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
            public static extern bool OpenPrinter([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string szPrinter, out nint hPrinter, nint pd);
            /// <summary>
            /// Releases a handle obtained from OpenPrinter.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("winspool.Drv", EntryPoint = "ClosePrinter", SetLastError = true, ExactSpelling = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
            public static extern bool ClosePrinter(nint hPrinter);

            /// <summary>
            /// Level 1 tells the spooler that di has the three-field layout declared in DOCINFOA.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("winspool.Drv", EntryPoint = "StartDocPrinterA", SetLastError = true, CharSet = System.Runtime.InteropServices.CharSet.Unicode, ExactSpelling = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
            public static extern bool StartDocPrinter(nint hPrinter, Int32 level, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStruct)] DOCINFOA di);

            /// <summary>
            /// Closes the document started by StartDocPrinter; the spooler queues the job at this
            /// point.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("winspool.Drv", EntryPoint = "EndDocPrinter", SetLastError = true, ExactSpelling = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
            public static extern bool EndDocPrinter(nint hPrinter);

            /// <summary>
            /// Must follow a successful StartDocPrinter.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("winspool.Drv", EntryPoint = "StartPagePrinter", SetLastError = true, ExactSpelling = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
            public static extern bool StartPagePrinter(nint hPrinter);

            /// <summary>
            /// Matches StartPagePrinter.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("winspool.Drv", EntryPoint = "EndPagePrinter", SetLastError = true, ExactSpelling = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
            public static extern bool EndPagePrinter(nint hPrinter);

            /// <summary>
            /// pBytes must point to unmanaged memory holding dwCount bytes; dwWritten reports how
            /// many the spooler took.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("winspool.Drv", EntryPoint = "WritePrinter", SetLastError = true, ExactSpelling = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
            public static extern bool WritePrinter(nint hPrinter, nint pBytes, Int32 dwCount, out Int32 dwWritten);
            // SendBytesToPrinter()
            // When the function is given a printer name and an unmanaged array
            // of bytes, the function sends those bytes to the print queue.
            public static bool SendBytesToPrinter(string szPrinterName, nint pBytes, Int32 dwCount)
            {
                // Each End or Close call runs only if its matching Open or Start succeeded, in
                // reverse order. Success depends solely on WritePrinter's return value, and
                // dwWritten is not compared with dwCount.
                Int32 dwError = 0, dwWritten = 0;
                nint hPrinter = new IntPtr(0);
                DOCINFOA di = new DOCINFOA();
                bool bSuccess = false; // Assume failure unless you specifically succeed.

                // The RAW data type has the spooler pass the bytes to the printer without driver
                // rendering, so the caller's command text reaches the device as is.
                di.pDocName = "RAW Document";
                di.pDataType = "RAW";

                // Open the printer.
                if (OpenPrinter(szPrinterName.Normalize(), out hPrinter, IntPtr.Zero))
                {
                    // Start a document.
                    if (StartDocPrinter(hPrinter, 1, di))
                    {
                        // Start a page.
                        if (StartPagePrinter(hPrinter))
                        {
                            // Write your bytes.
                            bSuccess = WritePrinter(hPrinter, pBytes, dwCount, out dwWritten);
                            // Runs even when WritePrinter failed, so the page and document are
                            // still closed.
                            EndPagePrinter(hPrinter);
                        }
                        EndDocPrinter(hPrinter);
                    }
                    ClosePrinter(hPrinter);
                }
                // If you did not succeed, GetLastError may give more information
                // about why not.
                if (bSuccess == false)
                {
                    dwError = System.Runtime.InteropServices.Marshal.GetLastWin32Error();
                }
                return bSuccess;
            }
            /// <summary>
            /// Reads the whole file into memory, copies it to a CoTaskMem block, sends it through
            /// SendBytesToPrinter, frees the block and closes the file; FileMode.Open throws if the
            /// file does not exist.
            /// </summary>
            public static bool SendFileToPrinter(string szPrinterName, string szFileName)
            {
                // Open the file.
                System.IO.FileStream fs = new System.IO.FileStream(szFileName, System.IO.FileMode.Open);
                // Create a BinaryReader on the file.
                System.IO.BinaryReader br = new System.IO.BinaryReader(fs);
                byte[] bytes = new byte[fs.Length];
                bool success = false;
                // Unmanaged pointer.
                nint ptrUnmanagedBytes = new IntPtr(0);
                // Convert.ToInt32 throws OverflowException for a file longer than int.MaxValue
                // bytes.
                int nLength = Convert.ToInt32(fs.Length);
                // Read contents of the file into the array.
                bytes = br.ReadBytes(nLength);
                // Allocate some unmanaged memory for those bytes.
                ptrUnmanagedBytes = System.Runtime.InteropServices.Marshal.AllocCoTaskMem(nLength);
                // Copy the managed byte array into the unmanaged array.
                System.Runtime.InteropServices.Marshal.Copy(bytes, 0, ptrUnmanagedBytes, nLength);
                // Send the unmanaged bytes to the printer.
                success = SendBytesToPrinter(szPrinterName, ptrUnmanagedBytes, nLength);
                // Free the unmanaged memory that you allocated earlier.
                System.Runtime.InteropServices.Marshal.FreeCoTaskMem(ptrUnmanagedBytes);
                // Reached only if nothing above threw.
                fs.Close();
                fs.Dispose();
                fs = null;
                return success;
            }
            /// <summary>
            /// Converts the string to ANSI in a CoTaskMem block and sends it; dwCount is the
            /// character count, which equals the byte count when every character maps to one ANSI
            /// byte. Returns true whatever the send reports.
            /// </summary>
            public static bool SendStringToPrinter(string szPrinterName, string szString)
            {
                nint pBytes;
                int dwCount;
                // How many characters are in the string?
                dwCount = szString.Length;
                // Assume that the printer is expecting ANSI text, and then convert
                // the string to ANSI text.
                pBytes = System.Runtime.InteropServices.Marshal.StringToCoTaskMemAnsi(szString);
                // Send the converted ANSI string to the printer.
                SendBytesToPrinter(szPrinterName, pBytes, dwCount);
                // Freed only after SendBytesToPrinter has returned, since that call reads from
                // pBytes.
                System.Runtime.InteropServices.Marshal.FreeCoTaskMem(pBytes);
                return true;
            }

            // Structure and API declarations:
            [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
            public class DOCINFOA
            {
                /// <summary>
                /// Name under which the job appears in the print queue.
                /// </summary>
                [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)]
                public string pDocName;
                /// <summary>
                /// Left null by SendBytesToPrinter, which has the spooler send output to the
                /// printer's own port rather than to a file.
                /// </summary>
                [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)]
                public string pOutputFile;
                /// <summary>
                /// Set to "RAW" by SendBytesToPrinter.
                /// </summary>
                [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)]
                public string pDataType;
            }
        }
    }

}
