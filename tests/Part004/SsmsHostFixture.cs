using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using SelsaRen.Stubs.Ssms.Host;
using SelsaRen.Stubs.SqlServer;
using Xunit.Abstractions;
using Xunit.Sdk;

namespace SelsaRen.Tests.Part004
{
    /// <summary>
    /// The SSMS stand-in host program with the add-in loaded, on a UI thread of its own, with the SQL
    /// Server stand-in behind its settings. The add-in keeps its commands in a static list, so one host
    /// serves the whole test class (SSMS, too, loads an add-in once a process).
    /// </summary>
    public sealed class SsmsHostFixture : IDisposable
    {
        private const int Timeout = 30000;
        private readonly Thread ui;
        private readonly string settings = Path.Combine(Path.GetTempPath(), "ssmshost-" + Guid.NewGuid().ToString("N") + ".xml");

        public SsmsHostFixture()
        {
            Sql = Support.Sql.Start();
            string sample = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ssmshost.xml"));
            File.WriteAllText(settings, sample.Replace("127.0.0.1,14330", Sql.DataSource));
            ManualResetEvent started = new ManualResetEvent(false);
            Exception error = null;
            ui = new Thread(() =>
            {
                try { Window = SsmsHostWindow.Start(settings); }
                catch (Exception ex) { error = ex; }
                started.Set();
                if (error == null) Application.Run(Window);
            }) { IsBackground = true };
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            if (!started.WaitOne(Timeout)) throw new TimeoutException("The host did not start.");
            if (error != null) throw error;
        }

        public SqlServerStandIn Sql { get; private set; }
        public SsmsHostWindow Window { get; private set; }

        /// <summary>Runs the function on the host's UI thread.</summary>
        public T Run<T>(Func<T> function)
        {
            IAsyncResult call = Window.BeginInvoke(function);
            if (!call.AsyncWaitHandle.WaitOne(Timeout)) throw new TimeoutException("The host did not answer.");
            return (T)Window.EndInvoke(call);
        }

        /// <summary>Runs the action on the UI thread; every dialog it opens is closed and its texts returned.</summary>
        public List<string> CloseDialogs(Action action)
        {
            return Run(() => Support.Ui.CloseDialogs(action));
        }

        public void Dispose()
        {
            if (Window != null && !Window.IsDisposed)
                Run(() => { Window.Close(); return 0; });
            ui.Join(Timeout);
            Sql.Stop();
            File.Delete(settings);
        }
    }

    /// <summary>Runs a class's tests in the order of their names (the host's close comes last).</summary>
    public class ByName : ITestCaseOrderer
    {
        public IEnumerable<TTestCase> OrderTestCases<TTestCase>(IEnumerable<TTestCase> testCases) where TTestCase : ITestCase
        {
            return testCases.OrderBy(c => c.TestMethod.Method.Name, StringComparer.Ordinal);
        }
    }

    /// <summary>Sends what this process and the processes it starts write to standard output into a file.</summary>
    internal sealed class StdoutToFile : IDisposable
    {
        [DllImport("libc", SetLastError = true)] private static extern int open(string path, int flags, int mode);
        [DllImport("libc")] private static extern int dup(int fd);
        [DllImport("libc")] private static extern int dup2(int fd, int fd2);
        [DllImport("libc")] private static extern int close(int fd);

        private readonly int saved;

        public StdoutToFile(string path)
        {
            Path = path;
            Console.Out.Flush();
            saved = dup(1);
            int fd = open(path, 0x241 /* O_WRONLY | O_CREAT | O_TRUNC */, 420 /* 0644 */);
            dup2(fd, 1);
            close(fd);
        }

        public string Path { get; private set; }

        /// <summary>The file's text once it holds the expected text, or after 15 seconds.</summary>
        public string WaitFor(string expected)
        {
            for (int i = 0; i < 300 && !File.ReadAllText(Path).Contains(expected); i++)
                Thread.Sleep(50);
            return File.ReadAllText(Path);
        }

        public void Dispose()
        {
            dup2(saved, 1);
            close(saved);
            File.Delete(Path);
        }
    }
}
