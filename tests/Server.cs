/*
 * Runs the data server as a python3 process on a free loopback port for the whole "server"
 * collection. It also gives the tests one STA thread with a Windows Forms synchronization context
 * for UI code. Ui queues a body onto that thread and blocks until the body ends, then rethrows any
 * exception it threw. Pump, called inside such a body, processes messages until a condition holds
 * and fails on exceptions that Application.ThreadException caught.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace tests
{
    /// <summary>
    /// The stand-in data server on a free port, with a draw every 3 seconds, for the whole run.
    /// </summary>
    public class Server : IDisposable
    {
        public const int Period = 3;
        public readonly string Url;
        private readonly Process process;

        public Server()
        {
            // Binding to port 0 lets the OS choose a free port. The listener is stopped so that
            // the server process can bind that port itself.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up from the test binaries' folder until it finds stubs/server.py.
            while (!File.Exists(Path.Combine(dir, "stubs", "server.py")))
            {
                dir = Path.GetDirectoryName(dir);
            }
            process = Process.Start(new ProcessStartInfo("python3",
                "\"" + Path.Combine(dir, "stubs", "server.py") + "\" --port " + port + " --period " + Period)
            { UseShellExecute = false });
            Url = "http://127.0.0.1:" + port + "/";
            // Waits up to 100 tries at 100 ms, about 10 seconds, for the server to answer
            // "lottery". The constructor returns after the last try either way.
            for (int i = 0; i < 100; i++)
            {
                try
                {
                    new WebClient().DownloadString(Url + "lottery");
                    break;
                }
                catch (WebException)
                {
                    Thread.Sleep(100);
                }
            }
        }

        public void Dispose()
        {
            process.Kill();
        }

        /// <summary>
        /// Runs a test's body on the one UI thread of the run, where the windows live.
        /// </summary>
        public static void Ui(Action body)
        {
            Exception error = null;
            ManualResetEventSlim done = new ManualResetEventSlim();
            queue.Add(() =>
            {
                try
                {
                    body();
                }
                catch (Exception e)
                {
                    error = e;
                }
                // Set runs after the catch, so Ui's Wait returns even when the body throws.
                done.Set();
            });
            done.Wait();
            if (error != null)
            {
                // ExceptionDispatchInfo rethrows with the body's own stack trace.
                ExceptionDispatchInfo.Capture(error).Throw();
            }
        }

        /// <summary>
        /// The static initializer starts the UI thread once, on first use of Server's statics.
        /// </summary>
        private static readonly BlockingCollection<Action> queue = StartUi();
        private static Exception uiError;

        private static BlockingCollection<Action> StartUi()
        {
            BlockingCollection<Action> actions = new BlockingCollection<Action>();
            Thread thread = new Thread(() =>
            {
                // With this context, async WebClient requests made by queued actions complete on
                // this thread while Pump processes messages.
                SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
                Application.ThreadException += (sender, e) => uiError = e.Exception;
                foreach (Action action in actions.GetConsumingEnumerable())
                {
                    action();
                }
            }) { IsBackground = true };
            // Windows Forms controls need an STA thread, and the apartment state must be set
            // before Start.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            return actions;
        }

        /// <summary>
        /// Pumps the UI thread's messages until done holds; an exception in a handler fails the test.
        /// </summary>
        public static void Pump(Func<bool> done, int seconds = 10)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            // The error is read and reset, so one test's handler exception doesn't fail the next
            // test.
            Exception error = uiError;
            uiError = null;
            Assert.Null(error);
            // Fails when the time runs out before done holds.
            Assert.True(done());
        }
    }

    /// <summary>
    /// Binds the "server" collection to a single Server instance shared by its test classes. Its
    /// Dispose kills the process after the run.
    /// </summary>
    [CollectionDefinition("server")]
    public class ServerCollection : ICollectionFixture<Server>
    {
    }
}
