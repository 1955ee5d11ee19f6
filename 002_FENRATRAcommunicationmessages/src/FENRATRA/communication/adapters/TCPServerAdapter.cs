/*
 * Runs adapter traffic as a TCP server through the SimpleTCP library, listening on a configured
 * port. Setup creates the SimpleTcpServer and hooks its events. Received strings go into the
 * incoming queue, and each client connect or disconnect recomputes ConnectionOk from the
 * connected-client count. Initiate starts listening. While the server is started, the write task
 * drains the outgoing queue only when a client is connected, and broadcasts it in chunks. CleanUp
 * stops the server.
 */
using FENRATRA.common;
using SimpleTCP;
using System;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace FENRATRA.communication.adapters
{
    public class TCPServerAdapter : AdapterBase, IAdapter
    {
        private SimpleTcpServer server = null;
        private string ipAddress = null;
        private int portNo = 0;

        public override bool Setup(string instrumentID)
        {
            try
            {
                this.SourceWriteSleepInterval = 400;

                server = new SimpleTcpServer();

                server.Delimiter = 0x13;
                server.StringEncoder = Encoding.UTF8;
                server.DataReceived += Server_Datareceived;
                // One handler serves connect and disconnect because it only reads the current
                // count; e.g. two clients with one leaving gives count 1, so ConnectionOk stays
                // true.
                server.ClientConnected += Server_ClientConnectionChanged;
                server.ClientDisconnected += Server_ClientConnectionChanged;

                portNo = TCPServerConnectionsData.CurentTCPServerData.SERVERPORT;
                this.Timeout = TCPServerConnectionsData.CurentTCPServerData.TIMEOUT;

                SignalConfigured();
                return true;
            }
            catch (Exception ex)
            {
                Logger.Debug("Unable to configure channel:" + ex.Message);
                return false;
            }
        }

        private void Server_ClientConnectionChanged(object sender, TcpClient e)
        {
            this.ConnectionOk = server.ConnectedClientsCount > 0;
        }

        protected override bool Initiate(CancellationToken ct)
        {
            ConnectionOk = false;
            try
            {
                server.Start(portNo, true);
                // True as soon as listening starts, before any client connects; the first connect
                // or disconnect event then ties it to the client count.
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
                    // Stops only a server that actually started, e.g. not after a failed Initiate.
                    if (this.server.IsStarted)
                    {
                        server.Stop();
                    }
                }
                catch (Exception e)
                {
                    Logger.Debug("Unexpected error while Initiating: " + e.Message);
                }
            }
            finally
            {
                // The server object is kept, so a later Start reuses it through Initiate.
                ConnectionOk = false;
            }
        }

        private void Server_Datareceived(object sender, Message e)
        {
            try
            {
                // Each received string is queued as-is for ReadExisting to concatenate.
                _incomingQueue.Enqueue(e.MessageString);
            }
            catch (Exception ex)
            {
                Logger.Debug("Unexpected error while DataReceived: " + ex.Message);
                // A queueing failure stops the adapter as Faulted.
                Stop(AdapterStates.Faulted);
            }
        }

        protected override void ReadSerialBytes_AsyncLoop(CancellationToken ct)
        {
            // no need to implement this because TCPServerAdapter uses Result Polling
        }

        protected override async void SendFromOutgoingQueue(CancellationToken ct)
        {
            try
            {
                // Ends once the server stops or cancellation is requested.
                while ((server?.IsStarted ?? false) && !ct.IsCancellationRequested)
                {
                    // Queued text stays in the queue until a client is connected, so nothing is
                    // broadcast with no listeners.
                    if (server.ConnectedClientsCount > 0)
                    {
                        StringBuilder sb = new StringBuilder();
                        while (this._outgoingQueue.TryDequeue(out string fragment) && !ct.IsCancellationRequested)
                        {
                            sb.Append(fragment);
                        }

                        // when data is ready to be written
                        if (sb.Length > 0)
                        {
                            // We only have 1 client,
                            // but to make this reusable for going multi-client in the future
                            // keep this either way.
                            foreach (var chunk in SerialCommunicationFunctions.ChunksUpto(sb.ToString(), WriteChunkSize))
                            {
                                if (ct.IsCancellationRequested)
                                {
                                    break;
                                }

                                // Broadcast sends each chunk to every connected client.
                                server.Broadcast(chunk);
                            }
                        }
                        // delay before the next write attempt in the next iteration
                        else
                        {
                            // Sleeps 400 ms when a client is connected but nothing was queued.
                            System.Threading.Thread.Sleep(SourceWriteSleepInterval);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception ends the send loop for good; only a debug message records it.
                System.Diagnostics.Debug.Print("Error in sending to output. " + ex.Message);
            }
        }
    }
}
