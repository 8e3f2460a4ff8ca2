/*
 * Stands in for the trace logger the program writes its errors to. The program reaches it only
 * through CoreGlobals.traceLog and calls nothing but ErrorFormat(format, args), so this Logger
 * writes each such call as one time-stamped line to a plain text log file in the user's temp
 * folder.
 */
using System;
using System.Globalization;
using System.IO;

namespace TracerX
{
    public class Logger
    {
        private readonly object writeLock = new object();

        /// <summary>
        /// Logs to "<process name>.log" in the user's temp folder.
        /// </summary>
        public Logger()
        {
            FileName = Path.Combine(Path.GetTempPath(), Path.GetFileNameWithoutExtension(AppDomain.CurrentDomain.FriendlyName) + ".log");
        }

        /// <summary>
        /// The log file the lines are appended to.
        /// </summary>
        private string FileName { get; }

        /// <summary>
        /// Appends one line: the local time, ERROR, and the formatted message. Calls may come from
        /// any thread.
        /// </summary>
        public void ErrorFormat(string format, params object[] args)
        {
            string line = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture)
                + " ERROR " + string.Format(format, args) + Environment.NewLine;
            lock (writeLock)
            {
                File.AppendAllText(FileName, line);
            }
        }
    }
}
