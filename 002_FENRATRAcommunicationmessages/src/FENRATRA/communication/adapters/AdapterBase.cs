using System;
using System.Collections.Concurrent;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Timers;
using System.Windows;
using FENRATRA.communication.adapters;
using FENRATRA.common;
using System.Threading;

namespace FENRATRA.communication.adapters
{
    /// <summary>
    /// Lifecycle of an adapter. Start moves it Configured to Starting to Started, and Stop moves it
    /// through Stopping to the state the caller passes, which is Stopped by default.
    /// </summary>
    public enum AdapterStates
    {
        Unknown,
        /// <summary>
        /// Signals that the adapter has been fully configured and
        /// is ready to receive setup, initialization instructions.
        /// </summary>
        Configured,
        /// <summary>
        /// Signals that the adapter is currently starting.
        /// </summary>
        Starting,
        /// <summary>
        /// Signals that the adapter started running.
        /// </summary>
        Started,
        /// <summary>
        /// Signals that the user or a process has stopped the adapter.
        /// </summary>
        Stopping,
        /// <summary>
        /// Signals that the adapter has been disconnected.
        /// </summary>
        Stopped,
        /// <summary>
        /// Signals that the adapter has been lost connection.
        /// </summary>
        Faulted,
        /// <summary>
        /// Signals that the connection has been lost due to an 
        /// unrecoverable error.
        /// </summary>
        Aborted
    }

    /// <summary>
    /// Carries the state that was reached plus an optional text. Message stays null when no text is
    /// given.
    /// </summary>
    public class AdapterEventArgs : EventArgs
    {
        public AdapterStates State { get; private set; } = AdapterStates.Unknown;
        public string Message { get; private set; }

        public AdapterEventArgs(AdapterStates state, string message = null)
        {
            State = state;
            if (message != null)
            {
                Message = message;
            }
        }
    }

    /// <summary>
    /// Shared lifecycle for every transport. Subclasses override Setup, Initiate, CleanUp and the
    /// two loop methods. Callers move text in and out through Write and ReadExisting, which only
    /// touch the two queues.
    /// </summary>
    public class AdapterBase : IAdapter
    {
        public delegate void StatusChanged(object sender, AdapterEventArgs e);
        public event StatusChanged OnStatusChange;

        /// <summary>
        /// Raised on whichever thread changes the state, so handlers that touch the UI have to
        /// marshal the call themselves.
        /// </summary>
        protected void RaiseStatusChangeEvent(AdapterStates state, string message = null)
        {
            if (OnStatusChange != null)
            {
                OnStatusChange(this, new AdapterEventArgs(state, message));
            }
        }

        #region Thread management
        Task ReadSerialTask = null;
        Task WriteSerialTask = null;

        CancellationTokenSource CTS_ReadSerial;
        CancellationTokenSource CTS_WriteSerial;

        CancellationToken ct_ReadSerial;
        CancellationToken ct_WriteSerial;

        private AdapterStates _state;

        /// <summary>
        /// The event fires only when the value actually changes, so setting the same state twice
        /// raises nothing.
        /// </summary>
        public AdapterStates State
        {
            get { return _state; }
            protected set
            {
                if (_state != value)
                {
                    _state = value;
                    // Signal that the state has been set
                    RaiseStatusChangeEvent(_state);
                }
            }
        }

        public int Timeout { get; set; }

        #endregion

        private bool _connectionOk = false;


        public event EventHandler<bool> ConnectionStateChanged;

        /// <summary>
        /// Tracks link health separately from State. ConnectionStateChanged fires only on a real
        /// change, for example a TCP server losing its last client while the adapter stays Started.
        /// </summary>
        public virtual bool ConnectionOk
        {
            get
            {
                return _connectionOk;
            }
            protected set
            {
                if (_connectionOk != value)
                {
                    _connectionOk = value;
                    if (ConnectionStateChanged != null)
                    {
                        ConnectionStateChanged(this, _connectionOk);
                    }
                }
            }
        }

        /// <summary>
        /// This is not the preferred way of clearing, this method may produce unreliable results.
        /// Currently, it is only used in the File Adapter Testing module.
        /// </summary>
        public virtual bool Clear()
        {
            return true;
        }

        /// <summary>
        /// Drains everything queued so far into one string. It returns an empty string when the
        /// queue is empty, and a message can arrive split across calls.
        /// </summary>
        public string ReadExisting()
        {
            StringBuilder sb = new StringBuilder();
            string str;
            while (this._incomingQueue.TryDequeue(out str))
            {
                sb.Append(str);
            }
            return sb.ToString();
        }

        public virtual bool Setup(string instrumentID)
        {
            throw new NotImplementedException();
        }


    protected void SignalConfigured()
        {
            this.State = AdapterStates.Configured;            
        }

        /// <summary>
        /// The token sources are recreated on every start, so the adapter can be restarted after
        /// Stop. The old sources are disposed first.
        /// </summary>
        public bool Start()
        {   
            this.State = AdapterStates.Starting;

            CTS_ReadSerial?.Dispose();
            CTS_ReadSerial = new CancellationTokenSource();
            ct_ReadSerial = CTS_ReadSerial.Token;

            CTS_WriteSerial?.Dispose();
            CTS_WriteSerial = new CancellationTokenSource();
            ct_WriteSerial = CTS_WriteSerial.Token;

            // Initiate gets the write token so that a connect retry loop can be cancelled by Stop.
            // When it fails, State stays at Starting and no loops are launched.
            bool isStarted = Initiate(ct_WriteSerial);
            if (!isStarted)
            {
                return false;
            }

            // The overrides are async void, so Task.Run finishes as soon as each body reaches its
            // first await or returns. Wait in Stop therefore does not guarantee that the loop has
            // exited.
            ReadSerialTask = Task.Run(() => ReadSerialBytes_AsyncLoop(ct_ReadSerial), ct_ReadSerial);
            WriteSerialTask = Task.Run(() => SendFromOutgoingQueue(ct_WriteSerial), ct_WriteSerial);

            this.State = AdapterStates.Started;

            return true;            
        }

        /// <summary>
        /// Cancels both loops, waits for them, and then lets the subclass release the link. A
        /// TaskCanceledException still counts as a clean stop; any other exception leaves the
        /// adapter Faulted.
        /// </summary>
        public bool Stop(AdapterStates stateAfter = AdapterStates.Stopped)
        {
            try
            {
                this.State = AdapterStates.Stopping;

                CTS_ReadSerial?.Cancel();
                CTS_WriteSerial?.Cancel();

                ReadSerialTask?.Wait();
                WriteSerialTask?.Wait();

                CleanUp(stateAfter);

                this.State = stateAfter;

                return true;
            }
            catch (Exception ex)
            {
                if (ex is TaskCanceledException)
                {
                    var s = String.Format("Task Cancelled: {0}\n", ((TaskCanceledException)ex).Task.Id);
                    Logger.Info(s);

                    State = stateAfter;
                    return true;
                }

                Logger.Error(("Task Exception: " + ex.GetType().Name + "\n"), ex);

                State = AdapterStates.Faulted;

                return false;
            }
            finally
            {
                // The sources are disposed here but not cleared. A second Stop will call Cancel on
                // disposed sources, which throws and is then logged as a fault.
                CTS_ReadSerial?.Dispose();
                CTS_WriteSerial?.Dispose();
            }
        }

        /// <summary>
        /// This only queues the data. Sending happens on the write loop, which may join it with
        /// other queued fragments and split the result into chunks.
        /// </summary>
        public void Write(string data)
        {
            _outgoingQueue.Enqueue(data);
        }

        protected virtual bool Initiate(CancellationToken ct)
        {
            throw new NotImplementedException("Initiate must be overridden!");
        }

        protected virtual void CleanUp(AdapterStates stateAfter)
        {
            throw new NotImplementedException("CleanUp must be overridden!");
        }

        /// <summary>
        /// Is the continuation of the Start() method. When the connection is ready and okay,
        /// this runs in an infinite loop and keeps reading bytes until 
        /// cancellation is requested or the connection is broken up due to some unexpected errors.
        /// This executes in separate threads.
        /// </summary>
        protected async virtual void ReadSerialBytes_AsyncLoop(CancellationToken ct)
        {
            throw new NotImplementedException("ReadSerialBytes_AsyncLoop must be overridden!");
        }

        /// <summary>
        /// Is the continuation of the Start() method. When the connection is ready and okay,
        /// this constently checks the outgoing queue for any messages and sends them 
        /// as they are received. This runs in an infinite loop until 
        /// cancellation is requested or the connection is broken up due to some unexpected errors.
        /// This executes in separate threads.
        /// </summary>
        protected async virtual void SendFromOutgoingQueue(CancellationToken ct)
        {
            throw new NotImplementedException("SendFromOutgoingQueue must be overridden!");
        }

        protected ConcurrentQueue<string> _incomingQueue = new ConcurrentQueue<string>();
        protected ConcurrentQueue<string> _outgoingQueue = new ConcurrentQueue<string>();


        /// <summary>
        /// The maximum number of characters per write when the send loops split outgoing text.
        /// </summary>
        public int WriteChunkSize { get; set; } = 500;

        /// <summary>
        /// The idle delay in milliseconds when a loop finds nothing to do. It trades latency
        /// against CPU use.
        /// </summary>
        public int SourceReadSleepInterval { get; set; } = 300;
        public int SourceWriteSleepInterval { get; set; } = 300;

        public virtual void ReadToEnd()
        {
        }

        public virtual void FlushOutput()
        {
        }
    }
}
