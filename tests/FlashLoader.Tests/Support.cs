/*
 * Shared helpers for the tests. StandIn runs a device on a free loopback port, Files writes sample
 * .bta and backup images to the temp folder, and Cli runs the command line in-process or as a Mono
 * process. PtyPair links two pseudo-terminals through socat, and Ui runs window code on one STA
 * thread. Tests share environment variables, the working directory, a config file and that single
 * UI thread, so the assembly attribute turns off parallel test runs. Ui.Run queues each test onto
 * the UI thread and blocks the xUnit thread until the test finishes, then rethrows any failure.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DeviceStandIn;
using FlashLoader.Console;
using FlashLoader.Util.Data.ApplicationFile;
using SOLLALIO.StdInterfaces.FlashControl;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FlashLoader.Tests
{
    /// <summary>A device stand-in served in this process on a free loopback port.</summary>
    public sealed class StandIn
    {
        /// <summary>
        /// Shared by each device and by the tests that type it into authorisation boxes.
        /// </summary>
        public const string Password = "secret";

        public StandIn(string prefix = "", uint address = 0x10, string serialPort = null)
        {
            // The port is picked before the device is built so Serve listens where Port says; a
            // non-null serialPort makes the device answer on that pty end as well.
            Port = FreePort();
            Device = new Device(address, prefix, Password);
            Device.Serve(Port, serialPort);
        }

        public Device Device { get; }
        public int Port { get; }

        /// <summary>A device holding the sample application, in the given mode.</summary>
        public StandIn WithApplication(DeviceMode mode, string version = "1.2.0", string buildNr = "42")
        {
            // Ten type bytes; the application type 0x4C set below equals the first of them.
            Device.DeviceTypes = new byte[] { 0x4C, 0x4B, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF };
            Device.ApplicationInfo = new sApplicationInfo("DemoApp", version, buildNr, 0x4C);
            Device.Mode = mode;
            // Returns this so construction and setup chain in one expression.
            return this;
        }

        public static int FreePort()
        {
            // Port 0 makes the OS assign a free port; the listener is stopped at once so the
            // caller can bind that port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }
    }

    public static class Files
    {
        public static readonly string Bin = AppDomain.CurrentDomain.BaseDirectory;

        /// <summary>A .bta made with the first commit's ApplicationFile.saveFile.</summary>
        public static string Bta(string version = "1.2.0", string buildNr = "42", byte type = 0x4C, int packets = 20)
        {
            // Default version 1.2.0 and build 42 match what WithApplication reports, so tests can
            // check a write by build number.
            var file = new ApplicationFile { ApplicationName = "DemoApp", ApplicationVersion = version, ApplicationBuildNr = buildNr, ApplicationType = type };
            for (var i = 0; i < packets; i++)
                file.ApplicationDataPackets.Add(new byte[118]);
            // A GUID in the name keeps files from separate calls apart.
            var path = Path.Combine(Path.GetTempPath(), $"DemoApp-{Guid.NewGuid():N}.bta");
            file.saveFile(path);
            return path;
        }

        /// <summary>A backup image: a 512-byte boot sector ending in 0x55 0xAA, then a .bta image.</summary>
        public static string Backup()
        {
            var bta = File.ReadAllBytes(Bta());
            // The sector is 512 bytes, all zero except its last two, followed by the whole .bta;
            // e.g. a 3000-byte .bta gives a 3512-byte image.
            var image = new byte[512 + bta.Length];
            image[510] = 0x55;
            image[511] = 0xAA;
            Buffer.BlockCopy(bta, 0, image, 512, bta.Length);
            var path = Path.Combine(Path.GetTempPath(), $"Backup-{Guid.NewGuid():N}.bin");
            File.WriteAllBytes(path, image);
            return path;
        }
    }

    public static class Cli
    {
        /// <summary>Runs the command line as Program does, capturing what it prints.</summary>
        public static (ExitCode Code, string Output) Run(params string[] args)
        {
            // The program name goes first, so the list has the same layout as a real command line.
            var list = new List<string> { "FlashLoader.exe" };
            list.AddRange(args);
            var output = new StringWriter();
            var console = System.Console.Out;
            // Output goes to a StringWriter and is restored in finally, so a throwing command
            // still leaves the console working for later tests.
            System.Console.SetOut(output);
            try
            {
                return (new CommandManager("Flashloader").ParseAndExecute(list).ExitCode, output.ToString());
            }
            finally
            {
                System.Console.SetOut(console);
            }
        }

        /// <summary>The connection and short timings for a stand-in on TCP.</summary>
        public static string[] Tcp(StandIn standIn, params string[] command)
        {
            // Connection flags come first, then shortened timings so failing waits end quickly,
            // then the command itself.
            var args = new List<string> { "-tcp", "127.0.0.1", standIn.Port.ToString(), "-TIMEOUT", "300", "-MAX_APP_STARTUP_TIME", "800" };
            args.AddRange(command);
            return args.ToArray();
        }

        /// <summary>Starts FlashLoader.exe as its own process under Mono.</summary>
        public static Process Start(string arguments)
        {
            // The path is quoted so a folder with spaces still passes as one argument; both
            // streams are redirected so the caller can read them.
            var info = new ProcessStartInfo("mono", $"\"{Path.Combine(Files.Bin, "FlashLoader.exe")}\" {arguments}")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };
            return Process.Start(info);
        }
    }

    /// <summary>A socat pseudo-terminal pair; serial use needs the pty shim preloaded.</summary>
    public sealed class PtyPair : IDisposable
    {
        private readonly Process _socat;

        public PtyPair()
        {
            // Eight hex characters of a GUID keep the pair's names unique; the D and L suffixes
            // mark the device and loader ends.
            var name = Path.Combine(Path.GetTempPath(), "tty" + Guid.NewGuid().ToString("N").Substring(0, 8));
            DeviceEnd = name + "D";
            LoaderEnd = name + "L";
            // socat creates two linked raw ptys without echo and puts symlinks at the two names.
            _socat = Process.Start(new ProcessStartInfo("socat", $"pty,raw,echo=0,link={DeviceEnd} pty,raw,echo=0,link={LoaderEnd}") { UseShellExecute = false });
            // Polls up to 100 times 50 ms, about 5 seconds, for both links, and returns even if
            // they never appear.
            for (var i = 0; i < 100 && !(File.Exists(DeviceEnd) && File.Exists(LoaderEnd)); i++)
                Thread.Sleep(50);
        }

        public string DeviceEnd { get; }
        public string LoaderEnd { get; }

        public void Dispose()
        {
            // Kill throws InvalidOperationException when socat has already exited; that case is
            // ignored.
            try { _socat.Kill(); } catch (InvalidOperationException) { }
        }
    }

    /// <summary>Runs window code on one thread that keeps its own message pump (Mono's WinForms wants one UI thread).</summary>
    public static class Ui
    {
        /// <summary>
        /// Static, so every test feeds the one UI thread.
        /// </summary>
        private static readonly BlockingCollection<Action> Work = new BlockingCollection<Action>();

        static Ui()
        {
            // The thread runs queued actions one at a time for the life of the process; being a
            // background thread, it does not keep the process alive.
            var thread = new Thread(() => { foreach (var action in Work.GetConsumingEnumerable()) action(); }) { IsBackground = true };
            // The apartment state has to be set before Start, and WinForms needs STA.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        public static void Run(Action test)
        {
            Exception failure = null;
            using (var done = new ManualResetEventSlim())
            {
                // The catch hands the exception to the calling thread and finally always signals,
                // so a throwing test still releases Wait.
                Work.Add(() =>
                {
                    try { test(); }
                    catch (Exception ex) { failure = ex; }
                    finally { done.Set(); }
                });
                done.Wait();
            }
            if (failure != null)
                throw new Exception("UI test failed", failure);
        }

        /// <summary>Pumps messages until the condition holds; fails after the timeout.</summary>
        public static void Until(Func<bool> condition, string what, int timeout = 30000)
        {
            var watch = Stopwatch.StartNew();
            // The condition is checked before any pumping, so one that already holds returns at
            // once.
            while (!condition())
            {
                if (watch.ElapsedMilliseconds > timeout)
                    throw new TimeoutException("Timed out waiting for " + what);
                // DoEvents lets timers, invokes and repaints run while the test, itself on the UI
                // thread, waits.
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>Does the action once the first open form of type T shows up (for modal dialogs).</summary>
        public static void WhenOpen<T>(Action<T> action) where T : Form
        {
            // A WinForms timer ticks from the UI thread's message loop, including ShowDialog's
            // modal loop, so the action runs while the dialog is up; this has to be called before
            // the call that opens the dialog.
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                foreach (Form form in Application.OpenForms)
                    if (form is T dialog && dialog.Visible)
                    {
                        // Stopped before the action so ticks during an action that pumps messages
                        // do not start it again.
                        timer.Stop();
                        action(dialog);
                        return;
                    }
            };
            timer.Start();
        }

        /// <summary>
        /// Searches all nested children; Single throws if the name matches no control or more than
        /// one.
        /// </summary>
        public static T Find<T>(Control owner, string name) where T : Control => (T)owner.Controls.Find(name, true).Single();

        public static T Get<T>(object owner, string field)
        {
            // Reads a non-public instance field by name through reflection, for controls the form
            // does not expose.
            return (T)owner.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        public static object Call(object owner, string method, params object[] args)
        {
            // Finds a public or non-public instance method by name and invokes it, passing back
            // its return value, such as a Task.
            return owner.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).Invoke(owner, args);
        }
    }
}
