using System;
using FENRATRA.common;
using FENRATRA.communication.messages.protocols.ASTM;

namespace FENRATRA.communication.adapters
{
    /// <summary>
    /// Contract every instrument adapter implements. The order runs Setup, then Start, then reading
    /// and writing, then Stop, with Clear preparing a fresh start.
    /// </summary>
    public interface IAdapter
    {
        /// <summary>
        /// Central control function of Adapter
        /// </summary>
        /// <param name="instrumentID">This parameter is used in each Adapter to identify
        /// itself and perform the setup steps accordingly. In HL7 Client Adapter, instrumentID
        /// is used as the Remote Server name.</param>
        /// <returns>True if setup is successful.</returns>
        bool Setup(string instrumentID);

        /// <summary>
        /// Performs steps to start adapter when setup is completed. This function
        /// is used in each adapter to indicate the adapter is up and running.
        /// </summary>
        /// <returns>True if the start is successful</returns>
        bool Start();

        /// <summary>
        /// Performs all the steps to stop the adapter smoothly.
        /// Important streams should be closed properly. 
        /// Adapter should be freed from all previous connections.
        /// </summary>
        /// <returns>True if stop is successful</returns>
        bool Stop(AdapterStates stateAfter = AdapterStates.Stopped);

        /// <summary>
        /// Clears all the important streams and objetcs for a fresh start.
        /// </summary>
        bool Clear();

        /// <summary>
        /// Main communication adapter that is used for reading.
        /// </summary>
        void ReadToEnd();

        /// <summary>
        /// Writes the output to the peripheral object 
        /// </summary>
        void FlushOutput();

        /// <summary>
        /// Adapter State 
        /// </summary>
        AdapterStates State { get; }

        /// <summary>
        /// Reads the existing stream without looking forward
        /// </summary>
        string ReadExisting();

        /// <summary>
        /// Sends data over the instrument link. Write chunk size and write sleep interval may pace
        /// the sending.
        /// </summary>
        void Write(string data);

        /// <summary>
        /// Timeout for receiving a message.
        /// </summary>
        int Timeout { get; set; }

        /// <summary>
        /// The amount of data to write during each sleep interval
        /// </summary>
        int WriteChunkSize { get; set; }

        /// <summary>
        /// Pause between reads from the source, so a read loop does not spin while no data is
        /// waiting.
        /// </summary>
        int SourceReadSleepInterval { get; set; }

        /// <summary>
        /// Pause between written chunks, so output is paced in pieces of WriteChunkSize.
        /// </summary>
        int SourceWriteSleepInterval { get; set; }

        /// <summary>
        /// Raised on adapter status changes. The handler signature is the delegate declared in
        /// AdapterBase.
        /// </summary>
        event AdapterBase.StatusChanged OnStatusChange;

        /// <summary>
        /// The bool argument carries the new link state, matching ConnectionOk.
        /// </summary>
        event EventHandler<bool> ConnectionStateChanged;
        bool ConnectionOk { get; }
    }
}
