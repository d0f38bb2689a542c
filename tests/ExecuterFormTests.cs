/*
 * These xUnit tests build ExecuterForm from argument arrays, each using a fresh temporary home
 * directory. They check the pid and log files in ClientAgent mode and console logging filtered by
 * log level otherwise. They also check that too few arguments write no pid file and that each line
 * sent over the pipe is logged.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Pipes;
using System.Threading;

using ExecuterLib;
using Xunit;

public class ExecuterFormTests
{
    static string NewHomeDir()
    {
        // A unique directory keeps files from other tests or runs from satisfying the asserts.
        string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        return dir;
    }

    [Fact]
    public void AgentModeWritesPidFileAndLogFile()
    {
        string home = NewHomeDir();
        new ExecuterForm.ExecuterForm(new[] { "p" + Path.GetFileName(home), home, "v1", "3", "30", "ClientAgent" });

        Assert.Equal(Process.GetCurrentProcess().Id.ToString(), File.ReadAllText(Path.Combine(home, "executer.pid")));
        Assert.Contains("[Executer] PipeName=", File.ReadAllText(Path.Combine(home, "executer.log")));
    }

    [Fact]
    public void OtherModeLogsToStandardOutputUpToLogLevel()
    {
        TextWriter stdout = Console.Out;
        // ExecuterConfig fields are static and persist between tests in one process, so the mode
        // is cleared first.
        ExecuterConfig.ExecuterMode = "";
        foreach (string logLevel in new[] { "3", "2" })
        {
            string home = NewHomeDir();
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            new ExecuterForm.ExecuterForm(new[] { "p" + Path.GetFileName(home), home, "v1", logLevel, "30" });
            Console.SetOut(stdout);

            // With level 3, Info passes the filter and the line appears; with 2, it is dropped.
            Assert.Equal(logLevel == "3", output.ToString().Contains("[Executer] PipeName="));
            Assert.False(File.Exists(Path.Combine(home, "executer.log")));
        }
    }

    [Fact]
    public void TooFewArgumentsWritesNoPidFile()
    {
        string home = NewHomeDir();
        new ExecuterForm.ExecuterForm(new[] { "p" + Path.GetFileName(home), home });

        Assert.False(File.Exists(Path.Combine(home, "executer.pid")));
    }

    [Fact]
    public void ReceiverLogsEachRequestLine()
    {
        string home = NewHomeDir();
        // Deriving the pipe name from the unique directory keeps pipes from different tests apart.
        string pipeName = "p" + Path.GetFileName(home);
        new ExecuterForm.ExecuterForm(new[] { pipeName, home, "v1", "3", "30", "ClientAgent" });
        using (NamedPipeClientStream client = new NamedPipeClientStream(".", pipeName, PipeDirection.Out))
        {
            client.Connect(5000);
            using (StreamWriter writer = new StreamWriter(client))
                writer.Write("first\nsecond\n");
        }

        string log = "";
        // The receiver logs on its own thread, so the test polls up to 100 times at 100 ms, about
        // ten seconds.
        for (int i = 0; i < 100 && !log.Contains("Request=second"); i++)
        {
            Thread.Sleep(100);
            log = File.ReadAllText(Path.Combine(home, "executer.log"));
        }
        Assert.Contains("[Receiver] Request=first", log);
        Assert.Contains("[Receiver] Request=second", log);
    }
}
