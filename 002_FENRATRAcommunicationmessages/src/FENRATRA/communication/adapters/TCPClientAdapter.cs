/*
 * Runs adapter traffic as a TCP client through the SimpleTCP library. Setup creates the
 * SimpleTcpClient, hooks DataReceived to push each received string into the incoming queue, and
 * reads address, port, timeout and chunk size from the current client connection data. Initiate
 * blocks on TryConnectingUntilSuccess, which tolerates up to four failed connects one second
 * apart, then starts a 500 ms heartbeat. When the heartbeat finds the socket gone, it reports
 * Faulted, disconnects and retries with the token saved at the last successful connect. The write
 * task drains the outgoing queue in chunks; there is no read loop.
 */
using FENRATRA.common;
using SimpleTCP;
using System;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;

namespace FENRATRA.communication.adapters
{
    internal static class SocketExtensions
    {
        /// <summary>
        /// This works in Windows, but docs specify that IsConnected
        /// would return True if Connection Refused. In Linux, there could be
        /// behavior unexpected.
        /// https://msdn.microsoft.com/en-us/library/system.net.sockets.socket.connected(v=vs.110).aspx
        /// </summary>
        public static bool IsConnected(this Socket socket)
        {
            try
            {
                // Poll with a 1 microsecond wait is true when data is readable or the peer has
                // closed. Readable with data waiting counts as connected, not readable counts as
                // connected, and readable with zero bytes available counts as closed.
                return !(socket.Poll(1, SelectMode.SelectRead) && socket.Available == 0);
            }
            catch (SocketException)
            {
                // Socket errors during the probe are treated as disconnected.
                return false;
            }
        }
    }

    public class TCPClientAdapter : AdapterBase, IAdapter
    {
        private SimpleTcpClient client = null;
        private string ipAddress = null;
        private int portNo = 0;

        /// <summary>
        /// A System.Timers.Timer, so Elapsed runs on a thread-pool thread; AutoReset defaults to
        /// true, so it repeats until stopped.
        /// </summary>
        private System.Timers.Timer heartbeatTimer = new System.Timers.Timer();

        /// <summary>
        /// Wait between failed attempts, in milliseconds; MaxRetries counts failures, and
        /// RetryCount restarts at zero on each connect round.
        /// </summary>
        private int ConnectRetryInterval = 1000;
        private const int MaxRetries = 4;
        private int RetryCount = 0;

        /// <summary>
        /// If the connection establishment has been gone thrugh successfully,
        /// Kepp track of the valid CancellationToken to check the state of 
        /// the connection over time.
        /// </summary>
        private CancellationToken? initializedCancelationToken;

        public override bool Setup(string instrumentID)
        {
            try
            {
                // Only the write poll interval changes; it paces the send loop when the queue is
                // empty.
                this.SourceWriteSleepInterval = 400;

                client = new SimpleTcpClient();

                client.StringEncoder = System.Text.Encoding.UTF8;
                // Incoming data arrives through this event rather than a read loop.
                client.DataReceived += Client_DataReceived;

                ipAddress = TCPClientConnectionsData.CurentTCPClientData.SERVERADDRESS;
                this.portNo = TCPClientConnectionsData.CurentTCPClientData.SERVERPORT;
                this.Timeout = TCPClientConnectionsData.CurentTCPClientData.TIMEOUT;


                // if some specific value is provided, set it
                if (TCPClientConnectionsData.CurentTCPClientData.WriteChunkSize > 0)
                {
                    // A zero or negative configured value keeps the base default of 500.
                    this.WriteChunkSize = TCPClientConnectionsData.CurentTCPClientData.WriteChunkSize;
                }

                // Probes the socket every 500 ms once a connect has succeeded.
                heartbeatTimer.Interval = 500;
                heartbeatTimer.Elapsed += HeartbeatTimer_Elapsed;

                SignalConfigured();
                return true;
            }
            catch (Exception ex)
            {
                Logger.Error("Unable to configure channel:" + ex.Message);
                return false;
            }
        }

        private void HeartbeatTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // if the client is no longer connected
            if (this.client.TcpClient.Client.IsConnected() == false)
            {
                this.heartbeatTimer.Stop();

                // Raises the Faulted notification directly, so the State property itself is left
                // unchanged.
                RaiseStatusChangeEvent(AdapterStates.Faulted, string.Format("Server has gone away!"));

                // The reconnect call below contains no await, so its whole retry round runs
                // synchronously on this timer thread. The timer was stopped above, and only a
                // successful connect starts it again.
                DisconnectClient();

                // desperately try connecting. If you can't get connected
                // the thread will gracefully die in the end anyway.
                TryConnectingUntilSuccess(initializedCancelationToken);
            }

            // if a cancellation has been requested,
            // then stop the heartbeat.
            if (this.initializedCancelationToken?.IsCancellationRequested ?? false)
            {
                // Also checked after a reconnect round, so a cancelled saved token silences the
                // heartbeat.
                this.heartbeatTimer.Stop();
            }
        }

        protected override bool Initiate(CancellationToken ct)
        {
            try
            {
                // The method never awaits, so its task is already finished and Result does not
                // block further; false means cancelled or aborted.
                bool connectedSuccessfully = TryConnectingUntilSuccess(ct).Result;

                return connectedSuccessfully;
            }
            catch (Exception e)
            {
                Logger.Error("Unexpected error while Initiating: " + e.Message);
                return false;
            }
        }

        private async Task<bool> TryConnectingUntilSuccess(CancellationToken? ct = null)
        {
            RetryCount = 0;
            // Stops after four failures or once connected; e.g. three failures then a success ends
            // with Connected true and RetryCount 3 before reset.
            while (RetryCount < MaxRetries && (client.TcpClient == null || client.TcpClient.Connected == false))
            {
                // is it a required operation?
                if (ct?.IsCancellationRequested ?? false)
                {
                    break;
                }

                try
                {
                    ConnectionOk = false;

                    Logger.Debug(String.Format("Connecting to {0}:{1} ...", ipAddress, portNo));
                    // A failed connect throws into the catch, which counts the failure.
                    client.Connect(ipAddress, portNo);
                }
                catch (Exception ex)
                {
                    RetryCount++;

                    string message = String.Format("Unable to connect. Retrying #{0} after waiting {1} ms... Error message:", RetryCount, ConnectRetryInterval) + ex.Message;
                    Logger.Debug(message);

                    // Resets the client before the next try; this also stops the heartbeat and
                    // clears ConnectionOk.
                    DisconnectClient();

                    // Re-raises the current state with the retry message so listeners can show
                    // progress.
                    RaiseStatusChangeEvent(this.State, message);

                    // Blocks the calling thread for the full interval without checking
                    // cancellation.
                    Thread.Sleep(ConnectRetryInterval);
                }
            }

            if (client.TcpClient != null && client.TcpClient.Connected)
            {
                Logger.Debug(String.Format("Connected to {0}:{1}.", ipAddress, portNo));

                ConnectionOk = true;
                // Saved so the heartbeat can check for cancellation and reuse it on reconnect.
                initializedCancelationToken = ct;

                RetryCount = 0;

                // begin checking for connection
                heartbeatTimer.Start();
            }
            else
            {
                if (ct?.IsCancellationRequested ?? false)
                {
                    Logger.Debug("Connecting cancelled.");
                    return false;
                }

                // All retries failed, so abort.
                if (RetryCount >= MaxRetries)
                {
                    // After four failures, setting State to Aborted raises the status event.
                    State = adapters.AdapterStates.Aborted;
                    return false;
                }
            }

            // After a successful connect this returns true.
            return client.TcpClient.Connected;
        }

        protected override void CleanUp(AdapterStates stateAfter)
        {
            // Disconnects only a live connection.
            if (client?.TcpClient?.Connected ?? false)
            {
                DisconnectClient();
            }
            
            // The client is disposed on every stop, and Setup is where a new one is created.
            client.Dispose();
        }

        private void DisconnectClient()
        {
            try
            {
                // The heartbeat is stopped first so it does not probe a socket being closed.
                this.heartbeatTimer.Stop();
                client.Disconnect();
            }
            catch (Exception e)
            {
                Logger.Debug("Unexpected error while Initiating: " + e.Message);
            }
            finally
            {
                // Cleared even when Disconnect throws.
                ConnectionOk = false;
            }
        }

        private void Client_DataReceived(object sender, Message e)
        {
            try
            {
                // Each received string is queued as-is; ReadExisting concatenates them in arrival
                // order.
                _incomingQueue.Enqueue(e.MessageString);
            }
            catch (Exception)
            {
                // Stops the adapter as Faulted from the event thread.
                Stop(AdapterStates.Faulted);
            }
        }

        /// <summary>
        /// Start still runs this as a task, which returns at once.
        /// </summary>
        protected override void ReadSerialBytes_AsyncLoop(CancellationToken ct)
        {
            // no need to implement this because TCPClientAdapter uses Result Polling
        }

        protected override async void SendFromOutgoingQueue(CancellationToken ct)
        {
            try
            {
                while (!ct.IsCancellationRequested)
                {
                    StringBuilder sb = new StringBuilder();
                    while (this._outgoingQueue.TryDequeue(out string fragment) && !ct.IsCancellationRequested)
                    {
                        sb.Append(fragment);
                    }

                    // when data is ready to be written
                    if (sb.Length > 0)
                    {
                        foreach (var chunk in SerialCommunicationFunctions.ChunksUpto(sb.ToString(), WriteChunkSize))
                        {
                            if (ct.IsCancellationRequested)
                            {
                                break;
                            }

                            try
                            {
                                // An IOException here runs a full reconnect round on this thread
                                // before the next chunk; cancellation during that round ends the
                                // chunk loop.
                                client.Write(chunk);
                            }
                            catch (IOException)
                            {
                                // if the StreamWriter being used has been closed, the write still fails
                                TryConnectingUntilSuccess(ct);

                                // if the connection attempt has been discontinued due to CancellationToken
                                if (ct.IsCancellationRequested)
                                {
                                    break;
                                }
                            }
                        }
                    }

                    // delay before the next write attempt in the next iteration
                    if (sb.Length == 0)
                    {
                        // Sleeps 400 ms only when nothing was drained.
                        System.Threading.Thread.Sleep(SourceWriteSleepInterval);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any other exception ends the send loop for good; only a debug message records
                // it, and the adapter state is left as it was.
                System.Diagnostics.Debug.Print("Error in sending to output. " + ex.Message);
            }
        }
    }
}
