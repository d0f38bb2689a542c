/*
 * Starts a hidden Windows Forms host that reads positional command-line arguments into
 * ExecuterConfig and EngineLog settings, writes a PID file and enables end-user-defined characters
 * through GDI. After that it starts a RequestReceiver. The constructor does this configuration
 * before calling Run, so the settings are in place first.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using ExecuterLib;
using ExecuterLib.Receiver;
using Weldetix.Common;
using ExecuterUtility;

namespace ExecuterForm
{
    public partial class ExecuterForm : Form
    {

        [DllImport("gdi32.dll")]
        public static extern bool EnableEUDC(bool flag);

        public ExecuterForm(string[] args)
        {
            InitializeComponent();

            InitializeExecuter(args);

            RequestReceiver receiver = new RequestReceiver();
            receiver.Run();
        }

        private void InitializeExecuter(string[] args)
        {
            // Arguments are positional: pipe name, home dir, OCX version, log level, timeout, then
            // an optional mode. With fewer than five, nothing is configured and no PID file is
            // written, but the constructor still starts the receiver.
            if (args.Length < 5)
            {
                Trace.Write("[Executer] Illegal number of parameters.");
                return;
            }

            ExecuterConfig.PipeName = args[0];
            ExecuterConfig.HomeDir = args[1];
            ExecuterConfig.OcxVersion = args[2].ToUpper();
            ExecuterConfig.LogLevel = args[3];
            // If the timeout is not numeric, int.Parse throws a FormatException, and it escapes
            // the constructor.
            ExecuterConfig.Timeout = int.Parse(args[4]);

            if (args.Length > 5)
                ExecuterConfig.ExecuterMode = args[5];

            // The three agent modes log to a file. Any other mode value logs to a stream.
            if (ExecuterConfig.ExecuterMode.Equals("ClientAgent") || ExecuterConfig.ExecuterMode.Equals("RemoteAgent") || ExecuterConfig.ExecuterMode.Equals("ClientAgentLib"))
                EngineLog.Mode = "file";
            else
                EngineLog.Mode = "stream";
            // LogLevel is kept as a string in the config and parsed to an int only here.
            EngineLog.TraceLogLevel = int.Parse(ExecuterConfig.LogLevel);
            EngineLog.Info("[Executer] ============================ ReportingExecuter start ============================");
            EngineLog.Info("[Executer] PipeName=" + ExecuterConfig.PipeName);
            EngineLog.Info("[Executer] OcxVersion=" + ExecuterConfig.OcxVersion);
            EngineLog.Info("[Executer] HomeDir=" + ExecuterConfig.HomeDir);
            EngineLog.Info("[Executer] Timeout=" + ExecuterConfig.Timeout);
            EngineLog.Info("[Executer] LogLevel=" + ExecuterConfig.LogLevel);
            EngineLog.Info("[Executer] ExecuterMode=" + ExecuterConfig.ExecuterMode);

            PidFile.MakePidFile(ExecuterConfig.HomeDir, Process.GetCurrentProcess().Id.ToString());
            try
            {
                // If this call fails, it is logged as a warning and startup still completes.
                EnableEUDC(true);
            }
            catch(Exception ex)
            {
                EngineLog.Warn("[Executer] EUDC init fail. (" + ex.Message + ")");
            }
        }

        private void ExecuterForm_Load(object sender, EventArgs e)
        {
            // Zero opacity and no taskbar entry keep the form out of sight while it hosts the
            // receiver.
            Visible = false;
            ShowInTaskbar = false;
            Opacity = 0;
            TopMost = true;
        }
    }
}
