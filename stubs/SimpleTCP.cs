// Stand-in for the SimpleTCP library: a small TCP server and client over System.Net.Sockets with
// only the members that FENRATRA.communication's TCPServerAdapter and TCPClientAdapter use.
// Received bytes are decoded with StringEncoder and raised as DataReceived on a reader thread.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace SimpleTCP
{
    /// <summary>
    /// Text received from one connection.
    /// </summary>
    public class Message
    {
        public Message(string messageString)
        {
            MessageString = messageString;
        }

        public string MessageString { get; private set; }
    }

    /// <summary>
    /// Reads a connected socket until it closes, raising each received piece as text.
    /// </summary>
    internal static class SocketReader
    {
        public static Thread Start(TcpClient tcpClient, Func<Encoding> encoding, Action<Message> received, Action closed)
        {
            var thread = new Thread(() =>
            {
                var buffer = new byte[4096];
                var decoder = encoding().GetDecoder();
                try
                {
                    var stream = tcpClient.GetStream();
                    int count;
                    while ((count = stream.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        var chars = new char[decoder.GetCharCount(buffer, 0, count)];
                        decoder.GetChars(buffer, 0, count, chars, 0);
                        if (chars.Length > 0)
                        {
                            received(new Message(new string(chars)));
                        }
                    }
                }
                catch (Exception)
                {
                    // The socket was closed locally or reset by the peer.
                }
                closed();
            });
            thread.IsBackground = true;
            thread.Start();
            return thread;
        }
    }

    /// <summary>
    /// Listens on a port and keeps every accepted client; Broadcast writes to all of them.
    /// </summary>
    public class SimpleTcpServer
    {
        private TcpListener _listener;
        private readonly List<TcpClient> _clients = new List<TcpClient>();

        public byte Delimiter { get; set; } = 0x13;

        public Encoding StringEncoder { get; set; } = Encoding.UTF8;

        public event EventHandler<Message> DataReceived;
        public event EventHandler<TcpClient> ClientConnected;
        public event EventHandler<TcpClient> ClientDisconnected;

        public bool IsStarted => _listener != null;

        public int ConnectedClientsCount
        {
            get
            {
                lock (_clients)
                {
                    return _clients.Count;
                }
            }
        }

        /// <summary>
        /// Throws SocketException when the port is taken. With listenOnAllInterfaces false only
        /// the loopback interface is used.
        /// </summary>
        public void Start(int port, bool listenOnAllInterfaces)
        {
            var listener = new TcpListener(listenOnAllInterfaces ? IPAddress.Any : IPAddress.Loopback, port);
            listener.Start();
            _listener = listener;

            var acceptThread = new Thread(() => AcceptLoop(listener));
            acceptThread.IsBackground = true;
            acceptThread.Start();
        }

        private void AcceptLoop(TcpListener listener)
        {
            try
            {
                while (true)
                {
                    var tcpClient = listener.AcceptTcpClient();
                    lock (_clients)
                    {
                        _clients.Add(tcpClient);
                    }
                    ClientConnected?.Invoke(this, tcpClient);

                    SocketReader.Start(tcpClient, () => StringEncoder,
                        m => DataReceived?.Invoke(this, m),
                        () => RemoveClient(tcpClient));
                }
            }
            catch (Exception)
            {
                // Stop closed the listener.
            }
        }

        private void RemoveClient(TcpClient tcpClient)
        {
            bool removed;
            lock (_clients)
            {
                removed = _clients.Remove(tcpClient);
            }
            tcpClient.Close();
            if (removed)
            {
                ClientDisconnected?.Invoke(this, tcpClient);
            }
        }

        public void Stop()
        {
            _listener?.Stop();
            _listener = null;

            List<TcpClient> clients;
            lock (_clients)
            {
                clients = new List<TcpClient>(_clients);
            }
            clients.ForEach(RemoveClient);
        }

        /// <summary>
        /// A client whose write fails is dropped.
        /// </summary>
        public void Broadcast(string data)
        {
            var bytes = StringEncoder.GetBytes(data);
            List<TcpClient> clients;
            lock (_clients)
            {
                clients = new List<TcpClient>(_clients);
            }
            foreach (var tcpClient in clients)
            {
                try
                {
                    tcpClient.GetStream().Write(bytes, 0, bytes.Length);
                }
                catch (Exception)
                {
                    RemoveClient(tcpClient);
                }
            }
        }
    }

    /// <summary>
    /// One outgoing connection. TcpClient is null before Connect and after Disconnect.
    /// </summary>
    public class SimpleTcpClient : IDisposable
    {
        public Encoding StringEncoder { get; set; } = Encoding.UTF8;

        public event EventHandler<Message> DataReceived;

        public TcpClient TcpClient { get; private set; }

        /// <summary>
        /// Connects synchronously; throws SocketException when the server cannot be reached.
        /// </summary>
        public void Connect(string hostNameOrIpAddress, int port)
        {
            var tcpClient = new TcpClient();
            try
            {
                tcpClient.Connect(hostNameOrIpAddress, port);
            }
            catch
            {
                tcpClient.Close();
                throw;
            }
            TcpClient = tcpClient;
            SocketReader.Start(tcpClient, () => StringEncoder, m => DataReceived?.Invoke(this, m), () => { });
        }

        public void Disconnect()
        {
            TcpClient?.Close();
            TcpClient = null;
        }

        /// <summary>
        /// Throws IOException when not connected or when the link is broken.
        /// </summary>
        public void Write(string data)
        {
            var tcpClient = TcpClient;
            if (tcpClient == null)
            {
                throw new IOException("Not connected.");
            }
            var bytes = StringEncoder.GetBytes(data);
            try
            {
                tcpClient.GetStream().Write(bytes, 0, bytes.Length);
            }
            catch (Exception ex) when (ex is ObjectDisposedException || ex is InvalidOperationException)
            {
                // The client was closed or lost its connection.
                throw new IOException(ex.Message, ex);
            }
        }

        public void Dispose()
        {
            Disconnect();
        }
    }
}
