/*
 * Writes timestamped, level-tagged lines, appending them to executer.log under HomeDir when Mode
 * is "file" and writing to standard output otherwise.
 */
using System;
using System.IO;

using ExecuterLib;

namespace ExecuterUtility
{
    public static class EngineLog
    {
        public static string Mode;
        public static int TraceLogLevel;
        private static readonly object writeLock = new object();

        public static void Warn(string message)
        {
            Write(2, "WARN", message);
        }

        public static void Info(string message)
        {
            Write(3, "INFO", message);
        }

        private static void Write(int level, string levelName, string message)
        {
            // Lower numbers are more severe; for example, TraceLogLevel 2 keeps Warn (2) and drops
            // Info (3).
            if (level > TraceLogLevel)
                return;
            string line = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " [" + levelName + "] " + message;
            // This serializes writes from the receiver thread and other callers, so appends to the
            // file do not collide.
            lock (writeLock)
            {
                if (Mode == "file")
                    File.AppendAllText(Path.Combine(ExecuterConfig.HomeDir, "executer.log"), line + Environment.NewLine);
                else
                    Console.WriteLine(line);
            }
        }
    }
}
