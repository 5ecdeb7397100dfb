using System;
using System.IO;
using System.Runtime.CompilerServices;

namespace ZenveLia
{
    /// <summary>
    /// Writes the program's trace to DalveBex.log in the temporary folder. Nothing is written
    /// before Init or after UnInit.
    /// </summary>
    public static class LogHelper
    {
        private static readonly object _Lock = new object();
        private static StreamWriter _Writer;

        public static void Init()
        {
            lock (_Lock)
            {
                if (_Writer == null)
                {
                    _Writer = new StreamWriter(Path.Combine(Path.GetTempPath(), "DalveBex.log"), true);
                    _Writer.AutoFlush = true;
                }
            }
        }

        public static void UnInit()
        {
            lock (_Lock)
            {
                if (_Writer != null)
                {
                    _Writer.Dispose();
                    _Writer = null;
                }
            }
        }

        /// <summary>
        /// One line: time, calling class and method, text. For example
        /// "2026-12-13 15:30:00.123 CPUDataAccess.ToGetData Enter".
        /// </summary>
        public static void WriteWithMethod(string text, [CallerMemberName] string method = "", [CallerFilePath] string file = "")
        {
            lock (_Lock)
            {
                if (_Writer != null)
                {
                    _Writer.WriteLine("{0:yyyy-MM-dd HH:mm:ss.fff} {1}.{2} {3}", DateTime.Now, Path.GetFileNameWithoutExtension(file), method, text);
                }
            }
        }
    }
}
