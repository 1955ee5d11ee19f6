/*
 * Carries adapter traffic through folders on disk instead of a live link. Setup reads folder and
 * pattern settings from the current file connection data, and Initiate makes sure both folders
 * exist. The write task started by the base Start then calls FlushOutput repeatedly, appending
 * everything queued through Write to the worklist file. Incoming data has no read loop: a caller
 * must invoke ReadToEnd to pull matching result files into the incoming queue, which ReadExisting
 * then drains. Clear resets the worklist file to empty.
 */
using FENRATRA.common;
using System;
using System.IO;
using System.Text;
using System.Threading;

namespace FENRATRA.communication.adapters
{
    /// <summary>
    /// Default file input/output folders depend on runtiem parameters.
    /// </summary>
    public class FileAdapter : AdapterBase, IAdapter
    {        
        /// <summary>
        /// Folder the worklist file is written into; Initiate creates it if absent.
        /// </summary>
        private string worklistFilePath = null;

        private string resultFilePath = null;
        private string resultFilePattern = null;
        private string worklistFilePattern = null;

        /// <summary>
        /// Folder and worklist pattern joined by Path.Combine and used as a literal file name for
        /// every write, e.g. folder "out" with pattern "list.txt" gives "out" + separator +
        /// "list.txt".
        /// </summary>
        private string worklistFile = null;

        /// <summary>
        /// Text whose append failed, kept so the next flush writes it ahead of newer queued text.
        /// </summary>
        private string unsentOutput = null;

        private string worklistFolder = null;
        private string resultFolder = null;

        public override bool Setup(string instrumentID)
        {
            try
            {
                worklistFilePath = FileConnectionData.CurentFileData.WorklistFolder;
                resultFilePath = FileConnectionData.CurentFileData.ResultFolder;
                resultFilePattern = FileConnectionData.CurentFileData.ResultPattern;
                worklistFilePattern = FileConnectionData.CurentFileData.WorklistPattern;

                // All three values become 1000 ms, replacing the base default of 300; the write
                // interval paces FlushOutput's polling.
                this.Timeout = 1000;
                SourceReadSleepInterval = 1000;
                SourceWriteSleepInterval = 1000;

                // Path.Combine throws on a null folder or pattern, so missing settings land in the
                // catch and Setup returns false without signalling Configured.
                worklistFile = Path.Combine(worklistFilePath, worklistFilePattern);

                worklistFolder = worklistFilePath;
                resultFolder = resultFilePath;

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
            // Cleared first so any early return leaves the adapter marked as not connected.
            ConnectionOk = false;
            try
            {                                
                if (!Directory.Exists(worklistFolder))
                {
                    try
                    {
                        Directory.CreateDirectory(worklistFolder);
                    }
                    catch (Exception ex)
                    {
                        Logger.Error("Unable to create worklist folder: " + ex.Message);
                        return false;
                    }
                }

                if (!Directory.Exists(resultFolder))
                {
                    try
                    {
                        Directory.CreateDirectory(resultFolder);
                    }
                    catch (Exception ex)
                    {
                        Logger.Error("Unable to create worklist folder: " + ex.Message);
                        return false;
                    }
                }

                // Only reached once both folders exist.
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
                }
                catch (Exception e)
                {
                    Logger.Debug("Unexpected error while Cleanup: " + e.Message);
                }
            }
            finally
            {
                // In the finally block, so ConnectionOk is false after every stop.
                ConnectionOk = false;
            }
        }

        /// <summary>
        /// Start still runs this as a task, but it returns at once; only ReadToEnd fills the
        /// incoming queue.
        /// </summary>
        protected override void ReadSerialBytes_AsyncLoop(CancellationToken ct)
        {
            // no need to implement this because FileAdapter doesn't use Result Polling
        }

        protected override void SendFromOutgoingQueue(CancellationToken ct)
        {
            // 'while' loop has to be nside the method,
            // so this will run on a different thread
            while (!ct.IsCancellationRequested)
            {
                // Each FlushOutput call sleeps SourceWriteSleepInterval when nothing was written
                // or the write failed, so the loop only spins without pause while data keeps
                // arriving.
                FlushOutput();
            }
        }

        public override bool Clear()
        {
            try
            {
                // Delete then WriteAllText leaves an existing zero-length worklist file; any IO
                // error is logged and Clear returns false.
                if (File.Exists(worklistFile))
                {
                    File.Delete(worklistFile);

                }
                File.WriteAllText(worklistFile, "");
                return true;
            }
            catch (Exception e)
            {
                Logger.Error("Unable to clear or delete worklist file [" + worklistFile + "]", e);
                return false;
            }
        }

        /// <summary>
        /// Reads each matching result file and queues its text followed by a single 0x1A character
        /// as a file boundary. The file is deleted before its text is queued, so a file that fails
        /// to read or delete stays on disk for the next pass and is not queued twice.
        /// </summary>
        public override void ReadToEnd()
        {
            // GetFiles sits outside the per-file try, so a missing result folder or bad pattern
            // throws to the caller.
            foreach (var resultFile in Directory.GetFiles(resultFolder, resultFilePattern))
            {
                try
                {
                    string str = File.ReadAllText(resultFile, Encoding.UTF8);
                    File.Delete(resultFile);

                    _incomingQueue.Enqueue(str);
                    _incomingQueue.Enqueue(((char)0x1a).ToString());
                }
                catch (Exception e)
                {
                    Logger.Error("Unable to read or delete result file [" + resultFile + "]", e);
                }
            }
        }

        public override void FlushOutput()
        {
            // Get data from the outgoing queue
            StringBuilder sb = new StringBuilder();
            string str;

            // Leftover text goes first to keep order: if "A" failed and Write("B") followed, the
            // next flush appends "AB".
            if (unsentOutput != null)
            {
                sb.Append(unsentOutput);
                unsentOutput = null;
            }

            while (this._outgoingQueue.TryDequeue(out str))
            {
                sb.Append(str);
            }

            if (sb.Length > 0)
            {
                // When there is data to write, write to the file.
                try
                {
                    // AppendAllText creates the file when it does not exist.
                    File.AppendAllText(worklistFile, sb.ToString(), Encoding.UTF8);
                }
                catch (Exception e)
                {
                    // The whole batch, including earlier leftovers, is kept for the next call,
                    // then the loop pauses before retrying.
                    unsentOutput = sb.ToString();
                    Logger.Error("Unable to write worklist file [" + worklistFile + "]", e);
                    System.Threading.Thread.Sleep(SourceWriteSleepInterval);
                }
            }
            else
            {
                // sleep some time to prevent resource starvation
                System.Threading.Thread.Sleep(SourceWriteSleepInterval);
            }

        }
    }
}
