/*
 * Runs adapter traffic over a serial port. Setup builds and configures a SerialPort from the
 * current serial connection data, and Initiate opens it. The base Start then launches two loops:
 * one decodes each block read from the port's stream into the incoming queue; the other drains the
 * outgoing queue and writes it in chunks of WriteChunkSize. Both loops run while the port is open
 * and no cancellation is requested. A read or write error stops the adapter as Faulted, and
 * CleanUp closes and disposes the port.
 */
using FENRATRA.common;
using System;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Threading;

namespace FENRATRA.communication.adapters
{
    public class SerialAdapter : AdapterBase, IAdapter
    {
        /// <summary>
        /// Created in Setup and disposed by every CleanUp, so Setup is where a fresh port comes
        /// from.
        /// </summary>
        private System.IO.Ports.SerialPort _serialPort = null;

        public override bool Setup(string instrumentID)
        {
            try
            {
                this.WriteChunkSize = 500;

                SourceReadSleepInterval = 300;
                SourceWriteSleepInterval = 300;

                _serialPort = new SerialPort(SerialConnectionData.CurrentSerialData.SERIALPORT);
                _serialPort.BaudRate = SerialConnectionData.CurrentSerialData.BAUDRATE;

                Parity parity = Parity.None;
                // Enum.TryParse is case-sensitive here; text such as "Even" is applied, and
                // anything it cannot parse leaves the port's own default parity.
                if (Enum.TryParse(SerialConnectionData.CurrentSerialData.PARITY, out parity))
                {
                    _serialPort.Parity = parity;
                }

                // Non-numeric data-bits text throws and lands in the catch, so Setup returns
                // false.
                _serialPort.DataBits = Convert.ToInt32(SerialConnectionData.CurrentSerialData.DATABITS);
                // The text "1 / 2" selects OnePointFive; any unrecognised value falls back to one
                // stop bit.
                switch (SerialConnectionData.CurrentSerialData.STOPBIT)
                {
                    case "2":
                        _serialPort.StopBits = StopBits.Two;
                        break;
                    case "1 / 2":
                        _serialPort.StopBits = StopBits.OnePointFive;
                        break;
                    case "1":
                        _serialPort.StopBits = StopBits.One;
                        break;
                    default:
                        _serialPort.StopBits = StopBits.One;
                        break;
                }

                // "RtsCts" selects hardware RequestToSend; any unrecognised value falls back to no
                // handshake.
                switch (SerialConnectionData.CurrentSerialData.FLOWCONTROL)
                {
                    case "RtsCts":
                        _serialPort.Handshake = Handshake.RequestToSend;
                        break;
                    case "RtsXonXoff":
                        _serialPort.Handshake = Handshake.RequestToSendXOnXOff;
                        break;
                    case "XonXoff":
                        _serialPort.Handshake = Handshake.XOnXOff;
                        break;
                    case "None":
                        _serialPort.Handshake = Handshake.None;
                        break;
                    default:
                        _serialPort.Handshake = Handshake.None;
                        break;
                }

                // we need a reoccuring short timeouts in regularly reading the serial port and 
                // checking for the CancellationToken.IsCancellationRequested to exit the loop,
                // for this reason we cannot have it <= 0 since it would hold the infinite loop
                // forever
                this._serialPort.ReadTimeout = 300;
                // A write blocked longer than 500 ms throws, and the send loop treats that as a
                // fault.
                this._serialPort.WriteTimeout = 500;
                // The same encoding is used by Write(string) and for decoding bytes in the read
                // loop.
                this._serialPort.Encoding = Encoding.UTF8;

                this.Timeout = SerialConnectionData.CurrentSerialData.TIMEOUT;
                SignalConfigured();
                return true;
            }
            catch (Exception ex)
            {
                Logger.Debug("Unable to configure channel:" + ex.Message);
                return false;
            }
        }



        protected override bool Initiate(CancellationToken ct)
        {
            // Cleared first so a failed Open leaves the connection marked down.
            ConnectionOk = false;
            try
            {
                _serialPort.Open();
                ConnectionOk = true;
                return true;
            }
            catch (Exception e)
            {
                Logger.Debug("Unexpected error while Initiating: " + e.Message);
                return false;
            }
        }

        protected override void CleanUp(AdapterStates stateAfter)
        {
            try
            {
                try
                {
                    _serialPort?.Close();

                    if (stateAfter == AdapterStates.Faulted && _serialPort?.BaseStream != null)
                    {
                        // fixes error on additional stop
                        _serialPort?.Dispose();
                    }
                }
                catch (Exception e)
                {
                    Logger.Debug("Unexpected error while Initiating: " + e.Message);
                }
            }
            finally
            {
                ConnectionOk = false;
                // Runs on every path, so the port is always disposed after cleanup.
                _serialPort?.Dispose();
            }
        }

        protected override async void ReadSerialBytes_AsyncLoop(CancellationToken ct)
        {
            // The 4096-byte buffer is reused across reads; each read is copied into an
            // exact-length array so only the bytes just read are decoded.
            int bytesToRead = 4096;
            var receiveBuffer = new byte[bytesToRead];
            while (_serialPort != null && _serialPort.IsOpen && !ct.IsCancellationRequested)
            {
                try
                {
                    int numBytesRead = await _serialPort.BaseStream?.ReadAsync(receiveBuffer, 0, bytesToRead, ct);

                    // A zero-byte read pauses SourceReadSleepInterval, 300 ms here, before trying
                    // again.
                    if (numBytesRead > 0)
                    {
                        var blockread = new byte[numBytesRead];
                        Array.Copy(receiveBuffer, blockread, numBytesRead);
                        _incomingQueue.Enqueue(_serialPort.Encoding.GetString(blockread));
                    }
                    else
                    {
                        System.Threading.Thread.Sleep(SourceReadSleepInterval);
                    }

                }
                catch (Exception)
                {
                    // Any exception stops the adapter as Faulted; once CleanUp has closed the
                    // port, the IsOpen check ends this loop.
                    base.Stop(AdapterStates.Faulted);
                }
            }
        }

        protected override async void SendFromOutgoingQueue(CancellationToken ct)
        {
            while (_serialPort != null &&_serialPort.IsOpen && !ct.IsCancellationRequested)
            {
                StringBuilder sb = new StringBuilder();
                // Everything queued so far is joined into one string, so fragments go out in the
                // order they were written.
                while (this._outgoingQueue.TryDequeue(out string fragment) && !ct.IsCancellationRequested)
                {
                    sb.Append(fragment);
                }

                // when data is ready to be written
                if (sb.Length > 0)
                {
                    // Pieces come from ChunksUpto with WriteChunkSize, set to 500 in Setup.
                    // Cancellation is checked before each piece, so a stop leaves the rest of this
                    // batch unwritten, since it has already left the queue.
                    foreach (var chunk in SerialCommunicationFunctions.ChunksUpto(sb.ToString(), WriteChunkSize))
                    {
                        if (ct.IsCancellationRequested)
                        {
                            break;
                        }

                        try
                        {
                            _serialPort.Write(chunk);
                        }
                        catch (Exception)
                        {
                            // Any write error stops the adapter as Faulted, as the read loop does. This
                            // loop runs inside the task that Stop waits for, so Stop runs beside it.
                            System.Threading.Tasks.Task.Run(() => Stop(AdapterStates.Faulted));
                            // Returning ends the loop at once, so no further writes hit the
                            // faulted port.
                            return;
                        }
                    }
                }
                // delay before the next write attempt in the next iteration
                else
                {
                    // Sleeps only when nothing was queued, 300 ms as set in Setup.
                    System.Threading.Thread.Sleep(SourceWriteSleepInterval);
                }
            }
        }
    }
}
