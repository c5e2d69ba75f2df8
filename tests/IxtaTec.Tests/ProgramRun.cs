using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using ServiceStandIn;

namespace IxtaTec.Tests
{
    /// <summary>
    /// The program started as a user starts it, with no argument. Its folder is both its working
    /// directory, for settings.cfg, and its home, for the registry that Mono keeps in files there.
    /// </summary>
    sealed class ProgramRun : IDisposable
    {
        public readonly string Folder;
        Process process;

        public ProgramRun(string folder)
        {
            Folder = folder;
        }

        public void SetFirstRunDate(DateTime date)
        {
            string key = Path.Combine(Folder, ".mono", "registry", "CurrentUser", "software", "ixtatec");
            Directory.CreateDirectory(key);
            File.WriteAllText(Path.Combine(key, "values.xml"), "<values>\n<value name=\"FirstRunDate\"\ntype=\"string\">" + date + "</value>\n</values>\n");
        }

        public ProgramRun Start()
        {
            Ui.Flush();
            ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "IxtaTec.exe") + "\"");
            info.UseShellExecute = false;
            info.WorkingDirectory = Folder;
            info.RedirectStandardOutput = info.RedirectStandardError = true;
            info.EnvironmentVariables["HOME"] = Folder;
            process = Process.Start(info);
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();
            return this;
        }

        public bool Running
        {
            get { return !process.HasExited; }
        }

        public void Dispose()
        {
            if (!process.HasExited)
                process.Kill();
            process.WaitForExit();
        }
    }

    /// <summary>
    /// The service stand-in of stubs/ServiceStandIn, on the address that the program's settings name.
    /// </summary>
    sealed class StandIn : IDisposable
    {
        public readonly string Outbox;
        public readonly string Templates;
        readonly StandInServer server;

        public StandIn(string version)
        {
            string folder = Ui.TempFolder();
            Outbox = Path.Combine(folder, "outbox");
            Templates = Path.Combine(folder, "templates");
            Directory.CreateDirectory(Templates);
            server = new StandInServer(version, Outbox, Templates);
            server.Start();
        }

        /// <summary>
        /// Waits until the outbox holds this many requests, and returns what they say.
        /// </summary>
        public string[] WaitForOutbox(int count, int seconds = 10)
        {
            for (int i = 0; i < seconds * 10 && Directory.GetFiles(Outbox).Length < count; i++)
                Thread.Sleep(100);
            return Directory.GetFiles(Outbox).Select(File.ReadAllText).ToArray();
        }

        public void Dispose()
        {
            server.Stop();
        }
    }
}
