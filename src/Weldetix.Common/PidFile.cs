/*
 * Writes the given pid text to executer.pid in a directory, replacing any earlier content.
 */
using System.IO;

namespace Weldetix.Common
{
    public static class PidFile
    {
        public static void MakePidFile(string dir, string pid)
        {
            File.WriteAllText(Path.Combine(dir, "executer.pid"), pid);
        }
    }
}
