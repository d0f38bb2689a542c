/*
 * Holds process-wide settings as static fields; the receiver reads PipeName and the logger reads
 * HomeDir.
 */
namespace ExecuterLib
{
    public static class ExecuterConfig
    {
        public static string PipeName;
        public static string HomeDir;
        public static string OcxVersion;
        public static string LogLevel;
        public static int Timeout;
        public static string ExecuterMode = "";
    }
}
