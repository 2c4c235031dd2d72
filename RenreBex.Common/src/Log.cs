using System;
using System.Configuration;
using System.IO;

namespace RenreBex.Common
{
    /// <summary>
    /// The one application log. Entries go to the file named by the appSetting LogFile, or to
    /// standard error when none is set.
    /// </summary>
    public sealed class Log
    {
        private static readonly Log instance = new Log();
        private static readonly object sync = new object();

        private Log() { }

        public static Log Instance { get { return instance; } }

        public void Write(Exception ex)
        {
            Write(ex, LogType.ERROR);
        }

        public void Write(Exception ex, LogType type)
        {
            Write(ex == null ? string.Empty : ex.ToString(), type);
        }

        public void Write(string message)
        {
            Write(message, LogType.INFO);
        }

        public void Write(string message, LogType type)
        {
            string line = string.Format("{0:u} [{1}] {2}", DateTime.Now, type, message);
            lock (sync)
            {
                string file = ConfigurationManager.AppSettings["LogFile"];
                if (string.IsNullOrEmpty(file)) Console.Error.WriteLine(line);
                else File.AppendAllText(file, line + Environment.NewLine);
            }
        }
    }
}
