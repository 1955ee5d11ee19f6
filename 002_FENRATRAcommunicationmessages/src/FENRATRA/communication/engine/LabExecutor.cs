/*
 * Runs a half-duplex conversation over a serial, TCP server, TCP client or file link and turns the
 * incoming text into result batches for the host application. The calls must come in order:
 * Configure stores the callbacks, SetupChannel builds the adapter and sets the timer intervals,
 * OpenChannel picks the message processor and starts five worker threads, and CloseChannel stops
 * them. Read feeds the incoming data into receptions and queues the finished ones.
 * ProcessReceptions turns those into results and responses, TransmitReceptions sends the responses
 * through the outgoing queue that Write drains, and ProcessResults passes the results to the host.
 * The threads share static queues, each locked on itself, and one line state that moves between
 * Receiving and Sending only by way of Idle.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using FENRATRA.common;
using FENRATRA.communication.adapters;
using FENRATRA.communication.messages.AbbottArhitectASTM.processing;
using FENRATRA.communication.messages.AbbottArhitectHL7.processing;
using FENRATRA.communication.messages.AbxPentraXL80ASTM.processing;
using FENRATRA.communication.messages.AclTop530.processing;
using FENRATRA.communication.messages.AdviaCentaurCP.processing;
using FENRATRA.communication.messages.OblerelnDorviniaDxH690T.processing;
using FENRATRA.communication.messages.BioRadD10.processing;
using FENRATRA.communication.messages.ClinitekAdvantus.processing;
using FENRATRA.communication.messages.CobasC303.processing;
using FENRATRA.communication.messages.DorviniaDxH900.processing;
using FENRATRA.communication.messages.DiagonCoagM.processing;
using FENRATRA.communication.messages.DiruiCS1200.processing;
using FENRATRA.communication.messages.DiruiFUS1000.processing;
using FENRATRA.communication.messages.DiruiH100.processing;
using FENRATRA.communication.messages.DiruiH500.processing;
using FENRATRA.communication.messages.DocUReaderASTM.processing;
using FENRATRA.communication.messages.DocUReaderText.processing;
using FENRATRA.communication.messages.ErbaEC90.processing;
using FENRATRA.communication.messages.ErmaEl120.processing;
using FENRATRA.communication.messages.Immulite2000.processing;
using FENRATRA.communication.messages.Konelab.processing;
using FENRATRA.communication.messages.Laura.processing;
using FENRATRA.communication.messages.LifotronicH8.processing;
using FENRATRA.communication.messages.LabUMatASTM.processing;
using FENRATRA.communication.messages.LabUMatHL7.processing;
using FENRATRA.communication.messages.Liason.processing;
using FENRATRA.communication.messages.MaglumiX8ASTM.processing;
using FENRATRA.communication.messages.MaglumiXseriesHL7.processing;
using FENRATRA.communication.messages.Mythic22.processing;
using FENRATRA.communication.messages.Mythic70.processing;
using FENRATRA.communication.messages.MindrayAU2600Pro.processing;
using FENRATRA.communication.messages.MindrayBC53xx.processing;
using FENRATRA.communication.messages.MindrayBsSeries.processing;
using FENRATRA.communication.messages.MindrayC3100.processing;
using FENRATRA.communication.messages.MindrayH1600.processing;
using FENRATRA.communication.messages.MindrayEU5600.processing;
using FENRATRA.communication.messages.MindrayEU5600Pro.processing;
using FENRATRA.communication.messages.MinividasCube.processing;
using FENRATRA.communication.messages.MinilitePlus.processing;
using FENRATRA.communication.messages.MNChip.processing;
using FENRATRA.communication.messages.RaytoRAC050.processing;
using FENRATRA.communication.messages.ReactifU100.processing;
using FENRATRA.communication.messages.SysmexUc1000.processing;
using FENRATRA.communication.messages.SysmexXNText.processing;
using FENRATRA.communication.messages.SysmexXSseriesASTM.processing;
using FENRATRA.communication.messages.ThrombolyserCompactX.processing;
using FENRATRA.communication.messages.TosohHLC723GX.processing;
using FENRATRA.communication.messages.UriSedMini.Processing;
using FENRATRA.communication.messages.Urit51xx.processing;
using FENRATRA.communication.messages.Urit80xx.processing;
using FENRATRA.communication.messages.UritCa331.processing;
using FENRATRA.communication.messages.Urometer720.processing;
using FENRATRA.communication.messages.Uryxxon300.processing;
using FENRATRA.communication.messages.WesailWsSi1000.processing;
using FENRATRA.communication.messages.WondFo.processing;
using FENRATRA.communication.messages.YhloiFlash1200.processing;
using FENRATRA.communication.messages.Yumizen550E.processing;
using FENRATRA.communication.messages.Yumizen550EBi.processing;

namespace FENRATRA.communication.engine
{
    /// <summary>
    /// All queues, timers, the line state and the current adapter and processor are static, so
    /// every LabExecutor instance shares one link; only _config and the thread handles belong to an
    /// instance.
    /// </summary>
    public class LabExecutor
    {
        /// <summary>
        /// Tags each line handed to the configured log function: In for data read from the link,
        /// Out for data written to it, Info for the engine's own events.
        /// </summary>
        public enum CommDirection
        {
            In,
            Out,
            Info
        }

        /// <summary>
        /// The line is half duplex. SetCommunicationState lets Receiving and Sending be entered or
        /// left only through Idle, so Read and TransmitReceptions never drive the link in opposite
        /// directions at once.
        /// </summary>
        enum CommunicationState
        {
            Idle,
            Receiving,
            Sending
        }
        /// <summary>
        /// OpenChannel creates these threads and CloseChannel joins them; each one loops while
        /// _continue is true.
        /// </summary>
        Thread readThread;
        Thread writeThread;
        Thread receptionProcessingThread;
        Thread receptionTransmittingThread;
        Thread resultsProcessingThread;

        /// <summary>
        /// Holds no data here; it serves only as the lock object for SetCommunicationState.
        /// </summary>
        static Queue<char> _door = new Queue<char>();
        /// <summary>
        /// The reception that Read is filling right now. It is null between messages and is created
        /// when data arrives while the line is not Sending.
        /// </summary>
        static IReceptionBase reception = null;
        /// <summary>
        /// The response that TransmitReceptions is sending. While the line is Sending, Read passes
        /// the instrument's replies to it, and the restart timer ends it on expiry.
        /// </summary>
        static IReceptionBase currentTransmission = null;

        /// <summary>
        /// Messages waiting for Write. Read, StartTransmittingCurrentReception and the restart
        /// timer all add to it, and every access takes the lock on the queue.
        /// </summary>
        static Queue<OutgoingMessage> _outgoing = new Queue<OutgoingMessage>();
        /// <summary>
        /// Finished receptions waiting for ProcessReceptions, filled by Read and by
        /// AddPatientForManualReception.
        /// </summary>
        static Queue<IReceptionBase> _receptionsToProcess = new Queue<IReceptionBase>();
        /// <summary>
        /// Responses waiting for TransmitReceptions, filled by ProcessReceptions and by Read when a
        /// send times out.
        /// </summary>
        static Queue<IReceptionBase> _receptionsToTransmit = new Queue<IReceptionBase>();
        /// <summary>
        /// Results waiting for ProcessResults, which hands them to the host in batches.
        /// </summary>
        static Queue<ResultItem> _resultsToProcess = new Queue<ResultItem>();

        /// <summary>
        /// Assigned only inside SetCommunicationState; the other code reads it without taking a
        /// lock.
        /// </summary>
        static CommunicationState currentCommunicationState = CommunicationState.Idle;
        /// <summary>
        /// Started when a reception finishes and no other follows. Its tick returns the line to
        /// Idle, so TransmitReceptions cannot send until the pause has passed. The interval comes
        /// from the processor.
        /// </summary>
        static System.Timers.Timer cooldownTimer = new System.Timers.Timer();
        /// <summary>
        /// The interval is the configured Timeout. Expiry only raises _timeoutOccured, and Read
        /// acts on that flag the next time a read returns no data.
        /// </summary>
        static System.Timers.Timer responseWaitTimer = new System.Timers.Timer();
        /// <summary>
        /// The interval is the adapter's own Timeout. It starts when a timed-out transmission is
        /// queued again; on expiry it sends the protocol's end-of-transmission text and marks the
        /// transmission TimedOut.
        /// </summary>
        static System.Timers.Timer restartTransmitTimer = new System.Timers.Timer();
        /// <summary>
        /// Keeps transmitAwaitInProgress true for WaitBeforeSendingNext milliseconds after a
        /// completed transmission. This holds back the next transmission.
        /// </summary>
        static System.Timers.Timer waitBeforeTransmitNextTimer = new System.Timers.Timer();
        /// <summary>
        /// While true, TransmitReceptions skips its pass even when the line is Idle.
        /// </summary>
        static bool transmitAwaitInProgress = false;
        /// <summary>
        /// Set by OpenChannel and cleared by CloseChannel. Read, ProcessReceptions and
        /// AddPatientForManualReception all use it, so they need an open channel.
        /// </summary>
        static IReceptionProcessor CurrentProcessor;
        /// <summary>
        /// Set by SetupChannel; it stays in place after CloseChannel.
        /// </summary>
        static IAdapter CurrentAdapter;
        /// <summary>
        /// Set on a timer thread. Read clears it when it handles the timeout, and Write clears it
        /// before starting a new response wait, so an old expiry is not counted against a new
        /// message.
        /// </summary>
        static bool _timeoutOccured = false;
        /// <summary>
        /// The loop condition for all five worker threads. It becomes true only after the adapter
        /// reports a good connection, and false at the start of CloseChannel.
        /// </summary>
        private static bool _continue = false;

        private LabExecutorConfig _config;

        /// <summary>
        /// Must run before SetupChannel and OpenChannel, because they subscribe _config callbacks,
        /// and before any logging, because sendToLog reads _config.
        /// </summary>
        public void Configure(LabExecutorConfig config)
        {
            _config = config;
        }

        /// <summary>
        /// Returns the log function's answer, or true when none is set; the callers in this class
        /// ignore the return value.
        /// </summary>
        private bool sendToLog(string message, CommDirection direction)
        {
            if (_config.LogFunction != null)
            {
                return _config.LogFunction(message, direction);
            }
            return true;
        }

        /// <summary>
        /// False before SetupChannel has chosen an adapter; after that the adapter's own flag
        /// decides.
        /// </summary>
        public bool ConnectionOk => CurrentAdapter != null && CurrentAdapter.ConnectionOk;

        /// <summary>
        /// Builds one reception per patient id with the processor's GetNewReception and queues each
        /// one straight to ProcessReceptions, which bypasses Read and the line state. A null list
        /// and an empty list both return 0, and duplicate ids give separate receptions; for
        /// example, ["A","A","B"] queues three and returns 3.
        /// </summary>
        public int AddPatientForManualReception(List<string> patientIdList)
        {
            if (patientIdList != null)
            {
                var addedReceptions = patientIdList.Select(p => CurrentProcessor.GetNewReception(p))
                    .ToList();

                addedReceptions.ForEach(r => SafeEnqueueReceptionToProcess(r));

                return addedReceptions.Count;
            }

            return 0;
        }

        /// <summary>
        /// Needs a successful SetupChannel first, since it starts CurrentAdapter. The body contains
        /// no await, so it runs fully on the caller's thread before the returned task completes.
        /// </summary>
        public async System.Threading.Tasks.Task<bool> OpenChannel(int protocolId)
        {
            try
            {
                // An unknown protocol id throws here, and the general catch below turns that into
                // false.
                CurrentProcessor = GetProcessor(protocolId);
                // Queries that the processor detects are passed to the host's callback.
                CurrentProcessor.OnQueryReceivedHandler += _config.OnQueryReceived;


                cooldownTimer.Interval = CurrentProcessor.CoolDownTimerInterval;
                // The timers are System.Timers.Timer instances with no synchronizing object, so
                // these handlers run on thread-pool threads, at the same time as the worker loops.
                cooldownTimer.Elapsed += CooldownTimer_Tick;

                responseWaitTimer.Elapsed += ResponseWaitTimer_Elapsed;
                restartTransmitTimer.Elapsed += RestartTransmitTimer_Elapsed;
                waitBeforeTransmitNextTimer.Elapsed += WaitBeforeTransmitNextTimer_Elapsed;

                // If the adapter does not report a good connection, no thread starts and _continue
                // keeps its previous value.
                CurrentAdapter.Start();

                if (CurrentAdapter.ConnectionOk)
                {
                    // Set before the threads start, so that their while loops do not end on the
                    // first check.
                    _continue = true;
                    // The five loops: Read parses input, Write sends output, ProcessReceptions
                    // builds results and responses, TransmitReceptions sends responses, and
                    // ProcessResults delivers results.
                    readThread = new Thread(Read);
                    this.readThread.Start();

                    writeThread = new Thread(Write);
                    this.writeThread.Start();

                    receptionProcessingThread = new Thread(ProcessReceptions);
                    this.receptionProcessingThread.Start();

                    receptionTransmittingThread = new Thread(TransmitReceptions);
                    this.receptionTransmittingThread.Start();

                    resultsProcessingThread = new Thread(ProcessResults);
                    this.resultsProcessingThread.Start();

                    return true;
                }
                else
                {
                    // The adapter started but reports no connection; the caller sees only the
                    // false return.
                    Logger.Debug("Failed to open channel.");
                    return false;
                }
            }
            catch (UnauthorizedAccessException)
            {
                // An access denial while starting the adapter is reported to the user in a modal
                // dialog instead of the log.
                MessageBox.Show("Portul este deja in folosinta!");
                return false;
            }
            catch (Exception E)
            {
                Logger.Debug("Unable to open channel:" + E.Message);
                return false;
            }
        }

        /// <summary>
        /// Stopping the timer makes it fire only once per start. Clearing the flag lets
        /// TransmitReceptions take the next response on its next pass.
        /// </summary>
        private void WaitBeforeTransmitNextTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            waitBeforeTransmitNextTimer.Stop();
            transmitAwaitInProgress = false;
            sendToLog($"Stopped waiting for the response.", CommDirection.Info);
        }

        /// <summary>
        /// Runs when a retried transmission has not completed within the adapter timeout.
        /// </summary>
        private void RestartTransmitTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            restartTransmitTimer.Stop();

            lock (_outgoing)
            {
                // Protocols with no end-of-transmission text (null or empty) send nothing here.
                if (!string.IsNullOrEmpty(currentTransmission.EndOfTransmissionMessage))
                {
                    _outgoing.Enqueue(new OutgoingMessage()
                    {
                        Message = currentTransmission.EndOfTransmissionMessage,
                        RequiresResponse = false
                    });
                }
            }
            // Leaving Responding releases the wait loop in TransmitReceptions. Because the state
            // is not Complete, no wait-before-next period starts.
            currentTransmission.State = ReceptionState.TimedOut;
        }

        /// <summary>
        /// Does no work itself; the recovery runs on the Read thread, so the reception objects are
        /// changed from only one place.
        /// </summary>
        private void ResponseWaitTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            responseWaitTimer.Stop();
            _timeoutOccured = true;
        }

        /// <summary>
        /// Creates a new adapter on each call; an enum value with no case throws.
        /// </summary>
        private IAdapter GetCommunicationAdapter(CommunicationAdapters adapterId)
        {
            switch (adapterId)
            {
                case CommunicationAdapters.Serial:
                    return new SerialAdapter();

                case CommunicationAdapters.TCPServer:
                    return new TCPServerAdapter();
                case CommunicationAdapters.TCPClient:
                    return new TCPClientAdapter();
                case CommunicationAdapters.File:
                    return new FileAdapter();
                default:
                    throw new ArgumentOutOfRangeException(nameof(adapterId));
            }
        }

        /// <summary>
        /// Maps the configured protocol id to a message processor. Several ids share one processor
        /// type (for example 11 and 13–18 all give Urometer720), and each instance keeps its own
        /// DeviceId. An id with no case, such as 0, 27, 41 or anything above 76, throws.
        /// </summary>
        private IReceptionProcessor GetProcessor(int deviceId)
        {
            switch (deviceId)
            {
                // Ids 2 and 5 both create the DocUReaderASTM processor; the instances differ only
                // in the DeviceId they carry.
                case 2: return new FENRATRA.communication.messages.DocUReaderASTM.processing.ReceptionProcessor() { DeviceId = deviceId };
                case 3: return new FENRATRA.communication.messages.AbxPentraXL80ASTM.processing.ReceptionProcessor() { DeviceId = deviceId };
                case 4: return new FENRATRA.communication.messages.DocUReaderText.processing.ReceptionProcessor() { DeviceId = deviceId };
                case 5: return new FENRATRA.communication.messages.DocUReaderASTM.processing.ReceptionProcessor() { DeviceId = deviceId };
                case 6: return new FENRATRA.communication.messages.SysmexXSseriesASTM.processing.ReceptionProcessor() { DeviceId = deviceId };
                case 1:
                case 7:
                    return new FENRATRA.communication.messages.Konelab.processing.ReceptionProcessor() { DeviceId = deviceId };
                case 8: return new FENRATRA.communication.messages.UriSedMini.Processing.ReceptionProcessor() { DeviceId = deviceId };
                case 9: return new FENRATRA.communication.messages.DiruiH100.processing.ReceptionProcessor() { DeviceId = deviceId };
                case 10: return new FENRATRA.communication.messages.ReactifU100.processing.ReceptionProcessor() { DeviceId = deviceId };
                case 11: return new FENRATRA.communication.messages.Urometer720.processing.ReceptionProcessor() { DeviceId = deviceId };
                case 12: return new FENRATRA.communication.messages.Mythic22.processing.ReceptionProcessor() { DeviceId = deviceId };
                case 13: 
                case 14:
                case 15:
                case 16:
                case 17:
                case 18: return new FENRATRA.communication.messages.Urometer720.processing.ReceptionProcessor() { DeviceId = deviceId };
                case 19: return new FENRATRA.communication.messages.Uryxxon300.processing.ReceptionProcessor() { DeviceId = deviceId };
                case 20:
                case 21: return new FENRATRA.communication.messages.ThrombolyserCompactX.processing.ReceptionProcessor() { DeviceId = deviceId };
                case 22:
                case 23:return new FENRATRA.communication.messages.MindrayBsSeries.processing.ReceptionProcessor() { DeviceId = deviceId };
                case 24:
                case 25:
                case 28:return new FENRATRA.communication.messages.MindrayBC53xx.processing.ReceptionProcessor() { DeviceId = deviceId };
                case 26:
                case 29:return new FENRATRA.communication.messages.Urit51xx.processing.ReceptionProcessor() { DeviceId = deviceId };
                case 30:
                case 31: return new FENRATRA.communication.messages.Urit80xx.processing.ReceptionProcessor() { DeviceId = deviceId };
                case 32: return new FENRATRA.communication.messages.MaglumiXseriesHL7.processing.ReceptionProcessor() { DeviceId = deviceId };
                case 33: return new FENRATRA.communication.messages.LabUMatHL7.processing.ReceptionProcessor() { DeviceId = deviceId };
                case 34: return new FENRATRA.communication.messages.MaglumiX8ASTM.processing.ReceptionProcessor() { DeviceId = deviceId };
                case 35: return new FENRATRA.communication.messages.MindrayH1600.processing.ReceptionProcessor() { DeviceId = deviceId };
                case 36: return new FENRATRA.communication.messages.MindrayEU5600.processing.ReceptionProcessor() { DeviceId = deviceId };
                case 37: return new FENRATRA.communication.messages.MindrayAU2600Pro.processing.ReceptionProcessor() { DeviceId = deviceId };
                case 38: return new FENRATRA.communication.messages.SysmexCA600.processing.ReceptionProcessor() { DeviceId = deviceId };
                case 39: return new FENRATRA.communication.messages.SysmexXNText.processing.ReceptionProcessor() { DeviceId = deviceId };
                case 40: return new FENRATRA.communication.messages.AdviaCentaurCP.processing.ReceptionProcessor() { DeviceId = deviceId };
                case 42: return new FENRATRA.communication.messages.ErbaEC90.processing.ReceptionProcessor() { DeviceId = deviceId };
                case 43: return new FENRATRA.communication.messages.DiruiH500.processing.ReceptionProcessor() { DeviceId = deviceId };
                case 44: return new FENRATRA.communication.messages.UritCa331.processing.ReceptionProcessor() { DeviceId = deviceId };
                case 45: return new FENRATRA.communication.messages.CobasC303.processing.ReceptionProcessor() { DeviceId = deviceId };
                case 46: return new FENRATRA.communication.messages.Mythic70.processing.ReceptionProcessor() { DeviceId = deviceId };
                case 47: return new FENRATRA.communication.messages.LabUMatASTM.processing.ReceptionProcessor() { DeviceId = deviceId };
                case 48: return new FENRATRA.communication.messages.BioRadD10.processing.ReceptionProcessor() { DeviceId = deviceId };
                case 49: return new FENRATRA.communication.messages.DiagonCoagM.processing.ReceptionProcessor() { DeviceId = deviceId };
                case 50: return new FENRATRA.communication.messages.MindrayC3100.processing.ReceptionProcessor() { DeviceId = deviceId };
                case 51: return new FENRATRA.communication.messages.Liason.processing.ReceptionProcessor() { DeviceId = deviceId };
                case 52: return new FENRATRA.communication.messages.MNChip.processing.ReceptionProcessor() { DeviceId = deviceId };
                case 53: return new FENRATRA.communication.messages.WondFo.processing.ReceptionProcessor() { DeviceId = deviceId };
                case 54: return new FENRATRA.communication.messages.WesailWsSi1000.processing.ReceptionProcessor() { DeviceId = deviceId };
                case 55: return new FENRATRA.communication.messages.SysmexUc1000.processing.ReceptionProcessor() { DeviceId = deviceId };
                case 56: return new FENRATRA.communication.messages.TosohHLC723GX.processing.ReceptionProcessor() { DeviceId = deviceId };
                case 57: return new FENRATRA.communication.messages.RaytoRAC050.processing.ReceptionProcessor() { DeviceId = deviceId };
                case 58: return new FENRATRA.communication.messages.DorviniaDxH900.processing.ReceptionProcessor() { DeviceId = deviceId };
                case 59: return new FENRATRA.communication.messages.Immulite2000.processing.ReceptionProcessor() { DeviceId = deviceId };
                case 60: return new FENRATRA.communication.messages.MinilitePlus.processing.ReceptionProcessor() { DeviceId = deviceId };
                case 61: return new FENRATRA.communication.messages.ClinitekAdvantus.processing.ReceptionProcessor() { DeviceId = deviceId };
                case 62: return new FENRATRA.communication.messages.DiruiFUS1000.processing.ReceptionProcessor() { DeviceId = deviceId };
                case 63: return new FENRATRA.communication.messages.YhloiFlash1200.processing.ReceptionProcessor() { DeviceId = deviceId };
                case 64: return new FENRATRA.communication.messages.OblerelnDorviniaDxH690T.processing.ReceptionProcessor() { DeviceId = deviceId };
                case 65: return new FENRATRA.communication.messages.AclTop530.processing.ReceptionProcessor() { DeviceId = deviceId };
                case 66: return new FENRATRA.communication.messages.AbbottArhitectASTM.processing.ReceptionProcessor() { DeviceId = deviceId };
                case 67: return new FENRATRA.communication.messages.AbbottArhitectHL7.processing.ReceptionProcessor() { DeviceId = deviceId };
                case 68: return new FENRATRA.communication.messages.MindrayEU5600Pro.processing.ReceptionProcessor() { DeviceId = deviceId };
                case 69: return new FENRATRA.communication.messages.Yumizen550E.processing.ReceptionProcessor() { DeviceId = deviceId };
                case 70:
                case 71: return new FENRATRA.communication.messages.MinividasCube.processing.ReceptionProcessor() { DeviceId = deviceId };
                case 72: return new FENRATRA.communication.messages.DiruiCS1200.processing.ReceptionProcessor() { DeviceId = deviceId };
                case 73: return new FENRATRA.communication.messages.LifotronicH8.processing.ReceptionProcessor() { DeviceId = deviceId };
                case 74: return new FENRATRA.communication.messages.Yumizen550EBi.processing.ReceptionProcessor() { DeviceId = deviceId };
                case 75: return new FENRATRA.communication.messages.Laura.processing.ReceptionProcessor() { DeviceId = deviceId };
                case 76: return new FENRATRA.communication.messages.ErmaEl120.processing.ReceptionProcessor() { DeviceId = deviceId };
                // OpenChannel's general catch logs this exception and returns false.
                default: throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Picks the adapter by exact, case-sensitive match on CommunicationType ("Serial", "TCP",
        /// "File") and, for TCP, on TcpCommunicationType ("SERVER", "CLIENT"). It stores that
        /// adapter's settings in a static holder before calling Setup. When nothing matches,
        /// CurrentAdapter keeps whatever an earlier call left; if that is null, Setup throws and
        /// the method returns false.
        /// </summary>
        public bool SetupChannel(LabAdapterConfiguration adapterConfig)
        {
            try
            {
                // Stored before any check, so it is in place even when the setup then fails.
                DeviceDataManager.SpecialCommunicationData = adapterConfig.SpecialCommunicationData;
                if (adapterConfig.CommunicationType == "Serial")
                {
                    CurrentAdapter = GetCommunicationAdapter(CommunicationAdapters.Serial);

                    // Only the settings that belong to the chosen link type are stored; the other
                    // values in adapterConfig are not copied anywhere.
                    SerialConnectionData.CurrentSerialData = new SerialConnnData
                    {
                        SERIALPORT = adapterConfig.SerialPort,
                        BAUDRATE = adapterConfig.BaudRate,
                        PARITY = adapterConfig.Parity,
                        DATABITS = adapterConfig.DataBits,
                        STOPBIT = adapterConfig.StopBit,
                        FLOWCONTROL = adapterConfig.FlowControl,
                        TIMEOUT = adapterConfig.Timeout
                    };
                }

                if (adapterConfig.CommunicationType == "TCP")
                {
                    if (adapterConfig.TcpCommunicationType == "SERVER")
                    {
                        CurrentAdapter = GetCommunicationAdapter(CommunicationAdapters.TCPServer);

                        TCPServerConnectionsData.CurentTCPServerData = new TCPServerConnData
                        {
                            SERVERPORT = adapterConfig.ServerPort,
                            TIMEOUT = adapterConfig.Timeout
                        };
                    }

                    if (adapterConfig.TcpCommunicationType == "CLIENT")
                    {
                        CurrentAdapter = GetCommunicationAdapter(CommunicationAdapters.TCPClient);

                        TCPClientConnectionsData.CurentTCPClientData = new TCPClientConnData
                        {
                            SERVERADDRESS = adapterConfig.ServerAddress,
                            SERVERPORT = adapterConfig.ServerPort,
                            TIMEOUT = adapterConfig.Timeout
                        };
                    }
                }

                if (adapterConfig.CommunicationType == "File")
                {
                    CurrentAdapter = GetCommunicationAdapter(CommunicationAdapters.File);
                    FileConnectionData.CurentFileData = new FileCommData()
                        { ResultFolder = adapterConfig.ResultFolder, WorklistFolder = adapterConfig.WorklistFolder };
                }

                // On failure, no events are wired and the timer intervals are left as they were.
                if (!CurrentAdapter.Setup(adapterConfig.InstrumentId))
                {
                    return false;
                }
                // Connection and status changes from the adapter go straight to the host callbacks
                // and do not pass through this class.
                CurrentAdapter.ConnectionStateChanged += _config.OnConnectionStateChanged;
                CurrentAdapter.OnStatusChange += _config.OnAdapterStatusChange;

                // System.Timers.Timer rejects an Interval of zero or less by throwing, and the
                // catch here turns that into false. Both intervals must be set before OpenChannel
                // starts the threads.
                responseWaitTimer.Interval = adapterConfig.Timeout;
                restartTransmitTimer.Interval = CurrentAdapter.Timeout;
                return true;
            }
            catch (Exception E)
            {
                Logger.Debug("Unable to start channel:" + E.Message);
                return false;
            }
        }

        /// <summary>
        /// Returns true and does nothing when the channel is not open. Otherwise it stops the
        /// adapter and then waits on each thread. Join has no timeout, so the method returns only
        /// after every loop has seen _continue false.
        /// </summary>
        public bool CloseChannel()
        {
            try
            {
                if (!_continue)
                {
                    return true;
                }
                // Cleared first, so that each worker loop ends after its current pass.
                _continue = false;

                CurrentAdapter.ConnectionStateChanged -= _config.OnConnectionStateChanged;

                // The adapter stops before the joins, so the threads are not left feeding a live
                // link while they wind down.
                CurrentAdapter.Stop(AdapterStates.Stopped);
                readThread.Join();
                receptionProcessingThread.Join();
                receptionTransmittingThread.Join();
                resultsProcessingThread.Join();
                writeThread.Join();

                // Work still pending in the queues is discarded, so a reopened channel starts
                // empty. Results that have not been delivered yet stay queued. The unfinished
                // reception and the running timers go too: left over, the next channel's first
                // data would be added to the old reception, or a late tick would end its own.
                reception = null;
                cooldownTimer.Stop();
                responseWaitTimer.Stop();
                lock (_outgoing)
                {
                    _outgoing.Clear();
                }


                lock (_receptionsToProcess)
                {
                    _receptionsToProcess.Clear();
                }

                lock (_receptionsToTransmit)
                {
                    _receptionsToTransmit.Clear();
                }

                // Removing these handlers keeps the next OpenChannel from attaching them a second
                // time.
                cooldownTimer.Elapsed -= CooldownTimer_Tick;
                responseWaitTimer.Elapsed -= ResponseWaitTimer_Elapsed;
                restartTransmitTimer.Elapsed -= RestartTransmitTimer_Elapsed;

                // After this line, AddPatientForManualReception and any late use of the processor
                // would throw a NullReferenceException.
                CurrentProcessor = null;
                  
                return true;
            }
            catch (Exception E)
            {
                Logger.Debug("Unable to close channel:" + E.Message);
                return false;
            }

        }

        /// <summary>
        /// Ends the pause after a reception. The move to Idle is always allowed, so this call never
        /// throws.
        /// </summary>
        private void CooldownTimer_Tick(object sender, EventArgs e)
        {
            cooldownTimer.Stop();
            SetCommunicationState(CommunicationState.Idle);
        }

        /// <summary>
        /// Sends every queued message in FIFO order. The whole queue is drained under the _outgoing
        /// lock, so producers wait until a pass has finished; the idle sleep runs after the lock.
        /// </summary>
        public void Write()
        {
            while (_continue)
            {
                try
                {
                    lock (_outgoing)
                    {
                        while (_outgoing.Count > 0)
                        {
                            var outgoingMessage = _outgoing.Dequeue();
                            // Output that the adapter still holds is discarded before this message
                            // when the message asks for it.
                            if (outgoingMessage.ClearOutputBeforeSending)
                            {
                                CurrentAdapter.Clear();
                            }

                            CurrentAdapter.Write(outgoingMessage.Message);
                            sendToLog(outgoingMessage.Message, CommDirection.Out);
                            // The response timer runs only for messages that need an answer while
                            // this side is Sending; replies sent during Receiving are timed by
                            // Read instead.
                            if (currentCommunicationState == CommunicationState.Sending && outgoingMessage.RequiresResponse)
                            {
                                _timeoutOccured = false;
                                responseWaitTimer.Start();
                            }
                            else
                            {
                                // The pause runs inside the _outgoing lock, so producers wait
                                // through it and the messages that follow are spaced by at least
                                // this many milliseconds.
                                if (outgoingMessage.WaitAfterSend > 0)
                                {
                                    Thread.Sleep(outgoingMessage.WaitAfterSend);
                                }
                            }
                        }
                    }
                    // A message queued just after a pass waits up to this interval before it is
                    // written.
                    Thread.Sleep(IdleThreadSleepInterval);
                }
                catch (System.TimeoutException)
                {
                }
            }
        }

        /// <summary>
        /// The idle pause in milliseconds for Write, ProcessReceptions, ProcessResults and
        /// TransmitReceptions, and the settle time TransmitReceptions waits before returning to
        /// Idle.
        /// </summary>
        private const int IdleThreadSleepInterval = 100;

        /// <summary>
        /// Each pass reads whatever the adapter holds, or reuses the saved text when
        /// goToNextReception is set. Data goes to the open reception while Receiving, or to
        /// currentTransmission while Sending. A pass with no data is the only place where an
        /// expired response timer is handled.
        /// </summary>
        public void Read()
        {
            string s = null;
            var goToNextReception = false;
            while (_continue)
            {
                try
                {
                    // Leftover text from the last pass is parsed again without a new read, so no
                    // data is lost while a new reception or state is prepared.
                    s = goToNextReception ? s : CurrentAdapter.ReadExisting();
                    goToNextReception = false;
                    if (!string.IsNullOrEmpty(s))
                    {

                        // Never switches to Receiving while Sending, because that switch would
                        // throw. If the line is already Receiving, for example during a cooldown
                        // after the last reception, only a new reception is created.
                        if (reception == null && currentCommunicationState != CommunicationState.Sending)
                        {
                            SetCommunicationState(CommunicationState.Receiving);
                            cooldownTimer.Stop();
                            reception = CurrentProcessor.GetNewReception();
                        }

                        if (currentCommunicationState == CommunicationState.Receiving)
                        {
                            lock (reception)
                            {
                                var readAgain = false;

                                // Runs once for the text just read and again for each leftover
                                // part. For example, if one read holds two messages and the first
                                // completes with the second as RemainingInput, the second pass
                                // feeds that remainder to a new reception.
                                do
                                {
                                    // Any incoming data counts as activity, so the response wait
                                    // is cancelled.
                                    if (responseWaitTimer.Enabled)
                                    {
                                        responseWaitTimer.Stop();
                                    }

                                    string displayText;
                                    var outgoingMessage = reception.AddString(s, out displayText);

                                    // When leftover text is replayed, the reply that AddString
                                    // builds is dropped by nulling its Message, so only the pass
                                    // over a fresh read can send anything.
                                    if (readAgain && outgoingMessage != null)
                                    {
                                        outgoingMessage.Message = null;
                                    }

                                    if (displayText != null)
                                    {
                                        sendToLog(displayText, CommDirection.In);
                                    }

                                    if (!string.IsNullOrEmpty(outgoingMessage?.Message))
                                    {

                                        // The timer is restarted after the reply is queued, so the
                                        // wait for the instrument's next data counts from now.
                                        responseWaitTimer.Stop();

                                        lock (_outgoing)
                                        {
                                            _outgoing.Enqueue(outgoingMessage);
                                        }

                                        responseWaitTimer.Start();
                                    }
                                    else
                                    {
                                        // Matches only when the whole read is exactly "\x04". A
                                        // multi-block text reception then ends right here without
                                        // being queued for processing, and the do loop is left.
                                        if (s == "\x04")
                                        {
                                            responseWaitTimer.Stop();
                                            sendToLog(s, CommDirection.In);
                                            if (reception is FENRATRA.communication.messages.protocols.MultipleBlockText.ReceptionBase)
                                            {
                                                SetCommunicationState(CommunicationState.Idle);
                                                reception = null;
                                                break;
                                            }
                                        }

                                        // With no reply to send, the wait is restarted for text
                                        // protocols and for receptions still in Listening, so a
                                        // line that goes silent there ends in a receive timeout.
                                        if (reception is FENRATRA.communication.messages.protocols.Text.ReceptionBase ||
                                            reception.State == ReceptionState.Listening)
                                        {
                                            responseWaitTimer.Start();
                                        }
                                    }

                                    // A reception in Processing is complete: it is queued and then
                                    // replaced by a new reception, or closed.
                                    if (reception.State == ReceptionState.Processing)
                                    {
                                        SafeEnqueueReceptionToProcess(reception);
                                        sendToLog("Enqueued a reception", CommDirection.Info);

                                        if (reception.FollowedByAnother)
                                        {
                                            if (reception.SupportsRemainingInput)
                                            {
                                                var remainingInput = ((IReceptionWithRemainingInput) reception).RemainingInput;
                                                readAgain = !string.IsNullOrEmpty(remainingInput);
                                                s = remainingInput;
                                            }

                                            // The new reception is created even when there is no
                                            // leftover text, so the next read goes to it without
                                            // another Idle check.
                                            reception = CurrentProcessor.GetNewReception();
                                            sendToLog("Created a new reception from remainingInput", CommDirection.Info);
                                        }
                                        else
                                        {
                                            // Closing starts the cooldown but keeps the line in
                                            // Receiving until the tick, so a transmission cannot
                                            // start right after the last message.
                                            responseWaitTimer.Stop();
                                            reception = null;
                                            readAgain = false;
                                            cooldownTimer.Start();
                                        }
                                    }
                                    else
                                    {
                                        // A reception that is still in progress ends the replay
                                        // loop; it waits for the next read.
                                        readAgain = false;
                                    }
                                } while (readAgain); 
                            }
                        }

                        if (currentCommunicationState == CommunicationState.Sending && currentTransmission == null)
                        {
                            // The pause after the last transmission. The data is kept and parsed
                            // again once the line is back to Idle.
                            goToNextReception = true;
                            Thread.Sleep(10);
                        }
                        else if (currentCommunicationState == CommunicationState.Sending)
                        {
                            // The instrument's replies to a transmission go to that transmission,
                            // not to a reception.
                            lock (currentTransmission)
                            {
                                responseWaitTimer.Stop();
                                // Stops the response wait first, because any reply counts as an
                                // answer to the message that needed one.
                                var outgoingMessage = currentTransmission.AddString(s, out var displayText);

                                if (!string.IsNullOrEmpty(outgoingMessage?.Message))
                                {
                                    // Only the raw text that produced a reply is logged here;
                                    // other text received while Sending is not logged.
                                    sendToLog(s, CommDirection.In);
                                    lock (_outgoing)
                                    {
                                        _outgoing.Enqueue(outgoingMessage);
                                    }

                                    // A reply that ends the transmission completes it here. This
                                    // releases TransmitReceptions from its wait loop, and stops the
                                    // restart timer of a retry, which would end a later transmission.
                                    if (currentTransmission.EndsTransmission &&
                                        currentTransmission.State == ReceptionState.Responding)
                                    {
                                        restartTransmitTimer.Stop();
                                        currentTransmission.State = ReceptionState.Complete;
                                    }
                                }

                                // A Complete transmission hands the line back. Any text left after
                                // the transmission's last reply is saved for the next pass and
                                // given a new reception; the state passes through Idle because
                                // Sending to Receiving would throw.
                                if (currentTransmission.State == ReceptionState.Complete)
                                {
                                    if (!string.IsNullOrEmpty(outgoingMessage?.RemainingInput))
                                    {
                                        s = outgoingMessage.RemainingInput;
                                        goToNextReception = true;
                                        reception = CurrentProcessor.GetNewReception();
                                        sendToLog("Created a new reception from remainingInput", CommDirection.Info);

                                        SetCommunicationState(CommunicationState.Idle);
                                        SetCommunicationState(CommunicationState.Receiving);
                                    }
                                    else
                                    {
                                        SetCommunicationState(CommunicationState.Idle);
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // Timeouts are checked only when a read returns no data, so steady traffic
                        // postpones their handling.
                        if (_timeoutOccured)
                        {
                            _timeoutOccured = false;
                            // A receive timeout logs the unfinished text and discards the partial
                            // reception; nothing from it reaches ProcessReceptions.
                            if (currentCommunicationState == CommunicationState.Receiving)
                            {
                                lock (reception)
                                {
                                    sendToLog("Receiving timed out.", CommDirection.Info);
                                    sendToLog("Received incomplete message: " + reception.PeekUnfinishedMessage(), CommDirection.Info);
                                    reception = null;
                                    SetCommunicationState(CommunicationState.Idle);
                                }
                            }

                            // After the branch above the line is Idle, so at most one of these two
                            // branches runs for a timeout.
                            if (currentCommunicationState == CommunicationState.Sending)
                            {
                                 lock (currentTransmission)
                                {
                                    sendToLog($"Sending timed out. Retry count: {currentTransmission.CurrentRetries}", CommDirection.Info);
                                    // The transmission rewinds its outgoing messages. If it is
                                    // still Responding, it is queued to be sent again, and the
                                    // restart timer limits how long that retry may take.
                                    currentTransmission.RestoreOutgoingMessages();
                                    if (currentTransmission.State == ReceptionState.Responding)
                                    {
                                        SafeEnqueueReceptionToTransmit(currentTransmission);
                                        restartTransmitTimer.Start();
                                    }
                                }
                            }
                        }
                    }
                }
                catch (System.TimeoutException)
                {
                    // A read timeout from the adapter is only logged; the loop goes on with the
                    // next read.
                    sendToLog($"Receiving timed out.", CommDirection.Info);
                }

                catch (Exception e1)
                {
                    // Any other error is logged and the loop goes on, so one bad message does not
                    // stop the reader.
                    sendToLog("Unexpected error: " + e1.Message, LabExecutor.CommDirection.Info);
                }
            }

            // Runs once the loop ends at close. The open reception and the current transmission
            // are dropped only when a reception was in progress.
            if (reception != null)
            {
                lock (reception)
                {
                    reception = null;
                    currentTransmission = null;
                    sendToLog("Disconnect button pressed.", LabExecutor.CommDirection.Info);
                    SetCommunicationState(CommunicationState.Idle);
                }
            }
        }

        /// <summary>
        /// Holding the _outgoing lock means the flush never runs in the middle of a Write pass.
        /// Failures are logged and not passed on.
        /// </summary>
        public void FlushOutput()
        {
            try
            {
                lock (_outgoing)
                {
                    CurrentAdapter.FlushOutput();
                }
            }
            catch (Exception ex)
            {
                Logger.Error("Unable to flush outgoing file", ex);
            }
        }

        /// <summary>
        /// Takes no lock. Failures are logged and not passed on.
        /// </summary>
        public void ReadToEnd()
        {
            try
            {

                CurrentAdapter.ReadToEnd();
            }
            catch (Exception ex)
            {
                Logger.Error("Unable to flush outgoing file", ex);
            }
        }

        /// <summary>
        /// Takes at most one reception per pass and then sleeps 100 ms, so about ten receptions per
        /// second are handled; 25 queued receptions take about 2.5 s.
        /// </summary>
        public static void ProcessReceptions()
        {
            while (_continue)
            {
                try
                {
                    var reception = SafeDequeueReceptionToProcess();
                    if (reception != null)
                    {
                        // results must not be null, because Any() on null throws; that exception
                        // would go to the dialog below.
                        var response = CurrentProcessor.Process(reception, out var results);

                        // Only a response in Responding is queued for sending; others are dropped
                        // here.
                        if (response != null && response.State == ReceptionState.Responding)
                        {
                            SafeEnqueueReceptionToTransmit(response);
                        }

                        if (results.Any())
                        {
                            SafeEnqueueResultsToSave(results);
                        }
                    }
                    Thread.Sleep(IdleThreadSleepInterval);
                }
                catch (Exception e1)
                {
                    Logger.Debug("Device ccommunication - DataSave - UNEXPECTED ERROR!"+ e1.Message);
                    // MessageBox.Show is modal, so this thread stops processing until the user
                    // dismisses the dialog.
                    MessageBox.Show("Eroare neasteptata: " + e1.Message);
                }
            }

        }

        /// <summary>
        /// Each pass takes every queued result and calls OnResultsReceived on this thread with
        /// lists of MaxResultBatchCount, then once with the rest. With 7 results and a maximum of
        /// 3, the calls get 3, 3 and 1. A maximum of zero or less never equals the count, so all 7
        /// go in one call.
        /// </summary>
        public void ProcessResults()
        {
            while (_continue)
            {
                try
                {
                    var res = new List<ResultItem>();
                    var rs = SafeDequeueResultsToProcess();
                    while (rs != null)
                    {
                        res.Add(rs);
                        if (res.Count() == _config.MaxResultBatchCount)
                        {
                            _config.OnResultsReceived(res);
                            res = new List<ResultItem>();
                        }
                        rs = SafeDequeueResultsToProcess();
                    }

                    if (res.Any())
                    {
                        _config.OnResultsReceived(res);
                    }
                    Thread.Sleep(IdleThreadSleepInterval);
                }
                catch (Exception e1)
                {
                    // The results taken in the failing pass are not put back, and the modal dialog
                    // holds this thread until it is closed.
                    MessageBox.Show(e1.Message);
                }
            }
        }

        /// <summary>
        /// Returns null for an empty queue; the calling loops take null as "nothing to do".
        /// </summary>
        private static IReceptionBase SafeDequeueReceptionToProcess()
        {
            lock (_receptionsToProcess)
            {
                if (_receptionsToProcess.Count > 0)
                {
                    return _receptionsToProcess.Dequeue();
                }

                return null;
            }
        }

        /// <summary>
        /// The lock pairs with the dequeue above, because Read, ProcessReceptions and the host
        /// thread all reach this queue.
        /// </summary>
        private static void SafeEnqueueReceptionToProcess(IReceptionBase reception)
        {
            lock (_receptionsToProcess)
            {
                _receptionsToProcess.Enqueue(reception);
            }
        }

        /// <summary>
        /// Returns null when the queue is empty, which ends ProcessResults' inner drain loop.
        /// </summary>
        private static ResultItem SafeDequeueResultsToProcess()
        {
            lock (_resultsToProcess)
            {
                if (_resultsToProcess.Count > 0)
                {
                    return _resultsToProcess.Dequeue();
                }

                return null;
            }
        }

        /// <summary>
        /// The whole list is added under one lock, so the results of one reception stay together
        /// and in order.
        /// </summary>
        private static void SafeEnqueueResultsToSave(List<ResultItem> results)
        {
            lock (_resultsToProcess)
            {
                results.ForEach(r => _resultsToProcess.Enqueue(r));
            }
        }

        /// <summary>
        /// Returns null when the queue is empty, which ends TransmitReceptions' inner loop.
        /// </summary>
        private static IReceptionBase SafeDequeueReceptionToTransmit()
        {
            lock (_receptionsToTransmit)
            {
                if (_receptionsToTransmit.Count > 0)
                {
                    return _receptionsToTransmit.Dequeue();
                }

                return null;
            }
        }

        /// <summary>
        /// Used by ProcessReceptions for new responses and by Read to queue a timed-out
        /// transmission again.
        /// </summary>
        private static void SafeEnqueueReceptionToTransmit(IReceptionBase reception)
        {
            lock (_receptionsToTransmit)
            {
                _receptionsToTransmit.Enqueue(reception);
            }
        }

        /// <summary>
        /// Starts a pass only when the line is Idle and no wait-before-next period is running. It
        /// then keeps the line in Sending and sends queued responses one after another. Each one
        /// waits in Responding until Read completes it, StartTransmittingCurrentReception completes
        /// it, or the restart timer marks it TimedOut.
        /// </summary>
        public void TransmitReceptions()
        {
            while (_continue)
            {
                try
                {
                    if (currentCommunicationState== CommunicationState.Idle && !transmitAwaitInProgress)
                    {
                        currentTransmission = SafeDequeueReceptionToTransmit();
                        while (currentTransmission != null)
                        {
                            try
                            {
                                // Throws while the line is Receiving, because Receiving to Sending
                                // is not allowed.
                                SetCommunicationState(CommunicationState.Sending);
                            }
                            catch (ArgumentException)
                            {
                                // The line is receiving; the transmission is queued again for a
                                // later pass.
                                SafeEnqueueReceptionToTransmit(currentTransmission);
                                currentTransmission = null;
                                break;
                            }
                            // The state is set before the messages are queued, because
                            // StartTransmittingCurrentReception may set Complete at once and that
                            // must not be overwritten.
                            currentTransmission.State = ReceptionState.Responding;
                            StartTransmittingCurrentReception();
                            // Polls every 10 ms; closing the channel also ends the wait.
                            while (_continue && currentTransmission.State == ReceptionState.Responding)
                            {
                                Thread.Sleep(10);
                            }

                            lock (currentTransmission)
                            {
                                // A completed transmission that asks for a pause returns the line
                                // to Idle and blocks new passes until the wait timer clears
                                // transmitAwaitInProgress; the break below then ends this pass.
                                if (currentTransmission.State == ReceptionState.Complete && currentTransmission.WaitBeforeSendingNext > 0)
                                {
                                    sendToLog( $"Sent a reception, waiting for the response for {currentTransmission.WaitBeforeSendingNext} ms..", CommDirection.Info);
                                    transmitAwaitInProgress = true;
                                    waitBeforeTransmitNextTimer.Interval = currentTransmission.WaitBeforeSendingNext;
                                    waitBeforeTransmitNextTimer.Start();
                                    SetCommunicationState(CommunicationState.Idle);
                                }

                                // While still Sending, the next response is sent without giving
                                // the line back.
                                if (currentCommunicationState == CommunicationState.Sending)
                                {
                                    currentTransmission = SafeDequeueReceptionToTransmit();
                                }
                                else
                                {
                                    break;
                                }
                            }
                        }
                        // Reached when the queue ran dry while Sending. Waits briefly before going
                        // Idle; during that time Read keeps incoming data aside.
                        if (currentCommunicationState == CommunicationState.Sending)
                        {
                            responseWaitTimer.Stop();
                            Thread.Sleep(IdleThreadSleepInterval);
                            SetCommunicationState(CommunicationState.Idle);    
                        }
                    }
                    // Passes are at least 300 ms apart, so a response queued while the line is
                    // busy waits for a later pass.
                    Thread.Sleep(300);
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Queues the transmission's messages in order until the first one that needs a response.
        /// That message is queued but stays at the head of the transmission's own list, and the
        /// state remains Responding. If no message needs a response, everything is queued and the
        /// transmission is Complete at once. For example, [A, B needs response, C] queues A and B
        /// and leaves C for later.
        /// </summary>
        private static void StartTransmittingCurrentReception()
        {
            // Holding the _outgoing lock keeps other producers from putting messages between
            // these, and Write sends them only once the whole group is queued.
            lock (_outgoing)
            {
                var msg = currentTransmission.PeekOutgoingMessage();
                while (msg != null)
                {
                    _outgoing.Enqueue(msg);
                    if (msg.RequiresResponse)
                    {
                        return;
                    }
                    currentTransmission.RemoveCurrentOutgoingMessage();
                    msg = currentTransmission.PeekOutgoingMessage();
                }

                currentTransmission.State = ReceptionState.Complete;
            }
        }

        /// <summary>
        /// Setting the current state again does nothing. Any change into or out of Idle is applied
        /// and logged. Receiving to Sending and Sending to Receiving throw an ArgumentException,
        /// which TransmitReceptions catches to retry later.
        /// </summary>
        private void SetCommunicationState(CommunicationState newState)
        {
            lock (_door)
            {
                if (currentCommunicationState == newState)
                {
                    return;
                }

                if (currentCommunicationState == CommunicationState.Idle || newState == CommunicationState.Idle)
                {
                    currentCommunicationState = newState;
                    sendToLog("Communication State changed to " + newState, CommDirection.Info);
                }
                else
                {
                    throw new ArgumentException("Cannot directly switch communication direction!");
                }
            }
        }
    }
}
