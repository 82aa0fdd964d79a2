/*
 * Runs an external program with its standard output and error redirected and delivers each line on
 * the caller's thread. Start launches the process and one background reader per stream. Each
 * reader queues (isError, line) pairs in the shared lines queue, pulses it, and counts openStreams
 * down when its stream ends. WaitUntilDone must follow Start: it drains the queue, raises
 * StdOutReceived or StdErrReceived for each line, then waits for the exit, disposes the process
 * and raises Completed. If the program cannot start, its error message comes out as a stderr line
 * and Cancelled is raised instead.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace renvavan.teltador.services.tools
{
    public delegate void DataReceivedHandler(object sender, DataReceivedEventArgs e);

    public class DataReceivedEventArgs : EventArgs
    {
        /// <summary>
        /// One output line, without its line ending, because the readers use ReadLine.
        /// </summary>
        public string Text;

        public DataReceivedEventArgs(string text)
        {
            Text = text;
        }
    }

    /// <summary>
    /// Runs a program and hands its output lines to the owner. The events are raised on the thread
    /// that waits in WaitUntilDone, which is the owner's. Where the system is not Windows, a .bat
    /// file is run by the shell, and backslashes in the paths become slashes.
    /// </summary>
    public class ProcessCaller
    {
        /// <summary>
        /// These three are read by Start, so they must be set before it is called.
        /// </summary>
        public string FileName = "";
        public string WorkingDirectory = "";
        public string Arguments = "";

        public event DataReceivedHandler StdOutReceived;
        public event DataReceivedHandler StdErrReceived;
        public event EventHandler Completed;
        public event EventHandler Cancelled;

        private ISynchronizeInvoke owner;
        private Process process;
        /// <summary>
        /// Key true marks a stderr line. The queue is also the monitor for Wait and Pulse, so every
        /// access holds its lock.
        /// </summary>
        private Queue<KeyValuePair<bool, string>> lines = new Queue<KeyValuePair<bool, string>>();
        /// <summary>
        /// Count of reader threads still reading: 2 after a successful Start and 0 otherwise.
        /// </summary>
        private int openStreams;

        public ProcessCaller(ISynchronizeInvoke owner)
        {
            this.owner = owner;
        }

        public void Start()
        {
            process = new Process();
            string fileName = FileName;
            string workingDirectory = WorkingDirectory;
            if (Environment.OSVersion.Platform == PlatformID.Unix)
            {
                // The paths are written the Windows way.
                fileName = fileName.Replace('\\', '/');
                workingDirectory = workingDirectory.Replace('\\', '/');
            }
            // The match is case-insensitive, so "RUN.BAT" also goes to the shell. For example,
            // "scripts/run.bat" with Arguments "-x" runs /bin/sh "scripts/run.bat" -x.
            if (Environment.OSVersion.Platform == PlatformID.Unix && fileName.EndsWith(".bat", StringComparison.InvariantCultureIgnoreCase))
            {
                process.StartInfo.FileName = "/bin/sh";
                process.StartInfo.Arguments = "\"" + fileName + "\" " + Arguments;
            }
            else
            {
                process.StartInfo.FileName = fileName;
                process.StartInfo.Arguments = Arguments;
            }
            process.StartInfo.WorkingDirectory = workingDirectory;
            // Redirecting the streams requires UseShellExecute to be false.
            process.StartInfo.UseShellExecute = false;
            process.StartInfo.CreateNoWindow = true;
            process.StartInfo.RedirectStandardOutput = true;
            process.StartInfo.RedirectStandardError = true;
            try
            {
                process.Start();
            }
            catch (Exception e)
            {
                // A null process tells WaitUntilDone that the start failed. openStreams stays at 0
                // on a fresh instance, so no pulse is needed and the waiter will not block.
                process = null;
                lock (lines)
                    lines.Enqueue(new KeyValuePair<bool, string>(true, e.Message));
                return;
            }
            // This is set before either reader starts, so each reader's decrement counts down from
            // 2.
            openStreams = 2;
            startReader(process.StandardOutput, false);
            startReader(process.StandardError, true);
        }

        private void startReader(StreamReader reader, bool isError)
        {
            Thread t = new Thread(delegate()
            {
                string line;
                // ReadLine returns null once the program closes the stream. The pulse after each
                // line wakes WaitUntilDone.
                while ((line = reader.ReadLine()) != null)
                {
                    lock (lines)
                    {
                        lines.Enqueue(new KeyValuePair<bool, string>(isError, line));
                        Monitor.Pulse(lines);
                    }
                }
                lock (lines)
                {
                    openStreams--;
                    // This pulse wakes the waiter even when a stream ends without a final line.
                    Monitor.Pulse(lines);
                }
            });
            // Background threads do not keep the application running.
            t.IsBackground = true;
            t.Start();
        }

        /// <summary>
        /// Blocks until the program ends and its output is read, raising the events meanwhile.
        /// </summary>
        public void WaitUntilDone()
        {
            while (true)
            {
                KeyValuePair<bool, string> item;
                lock (lines)
                {
                    // Monitor.Wait releases the lock while it waits, so the readers can still
                    // enqueue.
                    while (lines.Count == 0 && openStreams > 0)
                        Monitor.Wait(lines);
                    // The loop ends only when the queue is empty and both streams are closed, so
                    // every queued line is delivered first.
                    if (lines.Count == 0)
                        break;
                    item = lines.Dequeue();
                }
                // Handlers run outside the lock, so a slow handler does not hold up the readers.
                DataReceivedHandler h = item.Key ? StdErrReceived : StdOutReceived;
                if (h != null)
                    h(this, new DataReceivedEventArgs(item.Value));
            }

            // This branch is also taken when Start was never called or WaitUntilDone already ran,
            // and Cancelled is raised in those cases too.
            if (process == null)
            {
                if (Cancelled != null)
                    Cancelled(this, EventArgs.Empty);
                return;
            }
            // Both streams are already at their end here. After Dispose the instance holds no
            // process.
            process.WaitForExit();
            process.Dispose();
            process = null;
            if (Completed != null)
                Completed(this, EventArgs.Empty);
        }
    }
}
