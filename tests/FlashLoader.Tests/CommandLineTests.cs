using System;
using System.IO;
using System.Linq;
using System.Threading;
using DeviceStandIn;
using FlashLoader.Console;
using Xunit;

namespace FlashLoader.Tests
{
    public class CommandLineTests
    {
        [Fact]
        public void Help_ListsConnectionOptionsSettingsAndCommands()
        {
            // The output is read to the end before waiting, so the child cannot block on a full
            // redirected stdout pipe while the test waits for it to exit.
            var process = Cli.Start("-HELP");
            var output = process.StandardOutput.ReadToEnd();

            Assert.True(process.WaitForExit(60000));
            Assert.Equal(0, process.ExitCode);
            // The usage lines are matched with their tab separators, so any change to the help
            // layout must be mirrored here.
            Assert.Contains("-serial\t<PortName>\t<Baudrate>", output);
            Assert.Contains("-tcp\t<IpAddress>\t<Port>\t[UDP]", output);
            Assert.Contains("-usb\t<DeviceIndex>\t<Baudrate>", output);
            Assert.Contains("-REMOTE_ORB_ADDRESS", output);
            Assert.Contains("-SET_DEVICE_TYPES", output);
        }

        [Fact]
        public void ConnectionOptions_ReachTheAddressedDeviceBehindItsPrefix()
        {
            var standIn = new StandIn("Node1", 0x21);
            standIn.Device.DeviceId = 77;

            var found = Cli.Run(Cli.Tcp(standIn, "-REMOTE_ORB_ADDRESS", "0x21", "-LOCATION_PREFIX", "Node1", "-RETRIES", "1", "-GET_DEVICE_ID"));
            var otherAddress = Cli.Run(Cli.Tcp(standIn, "-REMOTE_ORB_ADDRESS", "0x22", "-LOCATION_PREFIX", "Node1", "-GET_DEVICE_ID"));
            var noPrefix = Cli.Run(Cli.Tcp(standIn, "-GET_DEVICE_ID"));

            Assert.Equal(ExitCode.Success, found.Code);
            Assert.Contains("DeviceId: 77", found.Output);
            Assert.NotEqual(ExitCode.Success, otherAddress.Code);
            Assert.NotEqual(ExitCode.Success, noPrefix.Code);
        }

        [Fact]
        public void Detection_WaitsUpToMaxAppStartupTimeForADeviceThatAnswersLate()
        {
            var port = StandIn.FreePort();
            var device = new Device(0x10, "", StandIn.Password) { DeviceId = 3 };
            // The device starts serving only after 1500 ms. That is five times the 300 ms request
            // timeout but well inside the 6000 ms startup limit, so success shows detection goes
            // on past a single timeout, up to the startup limit.
            var late = new Thread(() => { Thread.Sleep(1500); device.Serve(port); });
            late.Start();

            // UDP is chosen because sending needs no listener. A TCP client connects when it is
            // created and fails at once when nothing listens on the port yet.
            var (code, output) = Cli.Run("-tcp", "127.0.0.1", port.ToString(), "UDP", "-TIMEOUT", "300", "-MAX_APP_STARTUP_TIME", "6000", "-GET_DEVICE_ID");

            Assert.Equal(ExitCode.Success, code);
            Assert.Contains("DeviceId: 3", output);
        }

        [Fact]
        public void ConnectionArgumentsThatFitNoChannel_EndWithExitCode2()
        {
            // Each string lacks a usable channel: no connection option, -tcp without a port, and a
            // baud rate that is not a number. The last is USB index 7, which lies past the end of
            // the device list whether D2XX_STANDIN_PORTS is unset (no devices) or holds the two
            // entries the pty test sets.
            foreach (var arguments in new[] { "-GET_APP_INFO", "-tcp 127.0.0.1 -GET_APP_INFO", "-serial /dev/null fast -GET_APP_INFO", "-usb 7 115200 -GET_APP_INFO" })
            {
                var process = Cli.Start(arguments);
                Assert.True(process.WaitForExit(60000));
                Assert.Equal(2, process.ExitCode);
            }
        }

        [Fact]
        public void GetAppInfo_PrintsTheStoredInfo()
        {
            var standIn = new StandIn().WithApplication(DeviceMode.BootLoader);

            var (code, output) = Cli.Run(Cli.Tcp(standIn, "-GET_APP_INFO"));

            Assert.Equal(ExitCode.Success, code);
            Assert.Contains("sApplicationInfo.Name = DemoApp", output);
            Assert.Contains("sApplicationInfo.BuildNr = 42", output);
        }

        [Fact]
        public void ValuesNeverWritten_GiveTheirOwnExitCodes()
        {
            var standIn = new StandIn();

            Assert.Equal(ExitCode.AppInfoNotSet, Cli.Run(Cli.Tcp(standIn, "-GET_APP_INFO")).Code);
            Assert.Equal(ExitCode.DeviceTypesNotSet, Cli.Run(Cli.Tcp(standIn, "-GET_DEVICE_TYPES")).Code);
            Assert.Equal(ExitCode.DeviceIdNotSet, Cli.Run(Cli.Tcp(standIn, "-GET_DEVICE_ID")).Code);
            Assert.Equal(ExitCode.DeviceTypesNotSet, Cli.Run(Cli.Tcp(standIn, "-WRITE_APP", Files.Bta())).Code);
        }

        [Fact]
        public void WriteApp_WritesEveryPacketAndTheInfo_FromApplicationMode()
        {
            // The device starts in application mode with version 0.9.0 and build 7. After the
            // write it holds the 20 packets and build 42 from the default Bta file, and it has
            // been switched to the boot loader.
            var standIn = new StandIn().WithApplication(DeviceMode.Application, "0.9.0", "7");

            var (code, output) = Cli.Run(Cli.Tcp(standIn, "-WRITE_APP", Files.Bta()));

            Assert.Equal(ExitCode.Success, code);
            Assert.Contains("New ApplicationInfo: DemoApp [1.2.0, 42]", output);
            Assert.Equal(20, standIn.Device.Application.Count);
            Assert.Equal("42", standIn.Device.ApplicationInfo.Value.BuildNr);
            Assert.Equal(DeviceMode.BootLoader, standIn.Device.Mode);
        }

        [Fact]
        public void WriteApp_ForAnotherDeviceType_WritesNothing()
        {
            var standIn = new StandIn().WithApplication(DeviceMode.BootLoader);

            // A file built for type 0x10 is refused with ProgramError before anything is written:
            // the old info stays and no packet arrives.
            var (code, _) = Cli.Run(Cli.Tcp(standIn, "-WRITE_APP", Files.Bta(type: 0x10)));

            Assert.Equal(ExitCode.ProgramError, code);
            Assert.Equal("DemoApp", standIn.Device.ApplicationInfo.Value.Name);
            Assert.Empty(standIn.Device.Application);
        }

        [Fact]
        public void UpdateApp_WritesOnlyWhenVersionOrBuildDiffer()
        {
            // These are compared against the default file (1.2.0, build 42). Same matches both,
            // otherBuild differs only in build 41, and otherVersion only in version 1.1.0. The one
            // file is reused for all three runs.
            var same = new StandIn().WithApplication(DeviceMode.BootLoader);
            var otherBuild = new StandIn().WithApplication(DeviceMode.BootLoader, buildNr: "41");
            var otherVersion = new StandIn().WithApplication(DeviceMode.BootLoader, version: "1.1.0");
            var file = Files.Bta();

            var notNeeded = Cli.Run(Cli.Tcp(same, "-UPDATE_APP", file));
            Assert.Equal(ExitCode.Success, Cli.Run(Cli.Tcp(otherBuild, "-UPDATE_APP", file)).Code);
            Assert.Equal(ExitCode.Success, Cli.Run(Cli.Tcp(otherVersion, "-UPDATE_APP", file)).Code);

            Assert.Equal(ExitCode.Success, notNeeded.Code);
            Assert.Contains("BTA File update not needed", notNeeded.Output);
            Assert.Empty(same.Device.Application);
            Assert.Equal(20, otherBuild.Device.Application.Count);
            Assert.Equal("42", otherBuild.Device.ApplicationInfo.Value.BuildNr);
            Assert.Equal("1.2.0", otherVersion.Device.ApplicationInfo.Value.Version);
        }

        [Fact]
        public void Erase_RemovesTheApplicationInfo()
        {
            var standIn = new StandIn().WithApplication(DeviceMode.Application);

            var (code, output) = Cli.Run(Cli.Tcp(standIn, "-ERASE"));

            Assert.Equal(ExitCode.Success, code);
            Assert.Contains("Erase ApplicationInfo complete", output);
            // Erasing leaves the stored info null, not an emptied record.
            Assert.Null(standIn.Device.ApplicationInfo);
        }

        [Fact]
        public void StartApp_RunsTheStoredApplication()
        {
            var standIn = new StandIn().WithApplication(DeviceMode.BootLoader);

            var (code, output) = Cli.Run(Cli.Tcp(standIn, "-START_APP"));

            Assert.Equal(ExitCode.Success, code);
            Assert.Contains("Device Application successful started", output);
            Assert.Equal(DeviceMode.Application, standIn.Device.Mode);
        }

        [Fact]
        public void StartApp_WithoutApplication_IsAProgramError()
        {
            var standIn = new StandIn();

            Assert.Equal(ExitCode.ProgramError, Cli.Run(Cli.Tcp(standIn, "-START_APP")).Code);
            Assert.Equal(DeviceMode.BootLoader, standIn.Device.Mode);
        }

        [Fact]
        public void DeviceTypes_AreWrittenPaddedWithFF_AndReadBack()
        {
            var standIn = new StandIn();

            // The list is split over two arguments, with its braces stuck to the option and to the
            // last value, and the upper-case 0X prefix is accepted. The device then holds the two
            // types followed by eight 0xFF bytes, ten in all.
            var set = Cli.Run(Cli.Tcp(standIn, "-SET_DEVICE_TYPES{0x4C", "0X4B}", StandIn.Password));
            var get = Cli.Run(Cli.Tcp(standIn, "-GET_DEVICE_TYPES"));

            Assert.Equal(ExitCode.Success, set.Code);
            Assert.Equal(new byte[] { 0x4C, 0x4B, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF }, standIn.Device.DeviceTypes);
            Assert.Equal(ExitCode.Success, get.Code);
            Assert.Contains("DeviceTypes: { 0x4C 0x4B 0xFF", get.Output);
        }

        [Fact]
        public void SetDeviceTypes_RejectsBadListsAndWrongPassword()
        {
            var standIn = new StandIn();
            // Eleven entries exceed the ten slots. Like a value above 0xFF and a missing password,
            // this is refused as InvalidCmdLineArgs. A wrong password passes the argument check
            // and fails as ProgramError. None of the four writes the types.
            var eleven = "-SET_DEVICE_TYPES{" + string.Join(" ", Enumerable.Repeat("0x01", 11)) + "}";

            Assert.Equal(ExitCode.InvalidCmdLineArgs, Cli.Run(Cli.Tcp(standIn, eleven, StandIn.Password)).Code);
            Assert.Equal(ExitCode.InvalidCmdLineArgs, Cli.Run(Cli.Tcp(standIn, "-SET_DEVICE_TYPES{0x4C", "0x100}", StandIn.Password)).Code);
            Assert.Equal(ExitCode.InvalidCmdLineArgs, Cli.Run(Cli.Tcp(standIn, "-SET_DEVICE_TYPES{0x4C}")).Code);
            Assert.Equal(ExitCode.ProgramError, Cli.Run(Cli.Tcp(standIn, "-SET_DEVICE_TYPES{0x4C}", "wrong")).Code);
            Assert.Null(standIn.Device.DeviceTypes);
        }

        [Fact]
        public void DeviceId_IsWrittenWithThePassword_AndReadBack()
        {
            var standIn = new StandIn();

            // A wrong password fails and leaves the id unset, so the later read can only show 1234
            // if the correct-password run wrote it.
            var wrong = Cli.Run(Cli.Tcp(standIn, "-SET_DEVICE_ID", "1234", "wrong"));
            Assert.Null(standIn.Device.DeviceId);
            // Without a password the id is not split into an id and a password.
            Assert.Equal(ExitCode.InvalidCmdLineArgs, Cli.Run(Cli.Tcp(standIn, "-SET_DEVICE_ID", "1234")).Code);
            var set = Cli.Run(Cli.Tcp(standIn, "-SET_DEVICE_ID", "1234", StandIn.Password));
            var get = Cli.Run(Cli.Tcp(standIn, "-GET_DEVICE_ID"));

            Assert.Equal(ExitCode.ProgramError, wrong.Code);
            Assert.Equal(ExitCode.Success, set.Code);
            Assert.Equal(1234u, standIn.Device.DeviceId);
            Assert.Contains("DeviceId: 1234", get.Output);
        }

        [Fact]
        public void Reset_RestartsIntoTheBootLoader()
        {
            var standIn = new StandIn().WithApplication(DeviceMode.Application);

            var (code, output) = Cli.Run(Cli.Tcp(standIn, "-RESET", "SOFT"));

            Assert.Equal(ExitCode.Success, code);
            Assert.Contains("Reset < SOFT >", output);
            Assert.Equal(DeviceMode.BootLoader, standIn.Device.Mode);
        }

        [Fact]
        public void ResetTypes_ByNameAndDigit_IdleAndDeliveryKeepTheApplication()
        {
            var standIn = new StandIn().WithApplication(DeviceMode.Application);

            Assert.Equal(ExitCode.Success, Cli.Run(Cli.Tcp(standIn, "-RESET", "0")).Code);
            Assert.Equal(ExitCode.Success, Cli.Run(Cli.Tcp(standIn, "-RESET", "DELIVERY")).Code);
            Assert.Equal(DeviceMode.Application, standIn.Device.Mode);
            Assert.Equal(ExitCode.ProgramError, Cli.Run(Cli.Tcp(standIn, "-RESET", "soft")).Code);
            Assert.Equal(DeviceMode.Application, standIn.Device.Mode);
            Assert.Equal(ExitCode.Success, Cli.Run(Cli.Tcp(standIn, "-RESET", "3")).Code);
            Assert.Equal(DeviceMode.BootLoader, standIn.Device.Mode);
        }

        [Fact]
        public void SerialAndUsb_ReachTheDeviceOnAPty()
        {
            // One pty pair each: a run's link stays open until its process ends.
            using (var serialPty = new PtyPair())
            using (var usbPty = new PtyPair())
            {
                // Distinct ids show which pty each run actually reached.
                new StandIn(serialPort: serialPty.DeviceEnd).Device.DeviceId = 9;
                new StandIn(serialPort: usbPty.DeviceEnd).Device.DeviceId = 8;
                // The child process inherits this variable. /dev/null comes first, so -usb 1 must
                // pick the second entry, the usb pty, to read id 8.
                Environment.SetEnvironmentVariable("D2XX_STANDIN_PORTS", "/dev/null:" + usbPty.LoaderEnd);

                // Sync characters and latency are given to the serial run only; the -usb run sets
                // neither.
                var serial = Cli.Run("-serial", serialPty.LoaderEnd, "115200", "-SYNC_CHARS", "2", "-LATENCY_TIME", "5", "-TIMEOUT", "300", "-MAX_APP_STARTUP_TIME", "800", "-GET_DEVICE_ID");
                var usb = Cli.Run("-usb", "1", "115200", "-TIMEOUT", "300", "-MAX_APP_STARTUP_TIME", "800", "-GET_DEVICE_ID");

                Assert.Contains("DeviceId: 9", serial.Output);
                Assert.Contains("DeviceId: 8", usb.Output);
            }
        }

        [Fact]
        public void SyncCharsAndLatencyTime_ReachTheSerialLink()
        {
            using (var pty = new PtyPair())
            {
                // Eight bytes cover the first frame's four sync characters, start byte, two length
                // bytes and first payload byte. The loop keeps reading because one read on a pty
                // may return fewer bytes.
                var received = new byte[8];
                var first = 0L;
                var watch = System.Diagnostics.Stopwatch.StartNew();
                var reader = new Thread(() =>
                {
                    using (var device = new FileStream(pty.DeviceEnd, FileMode.Open, FileAccess.ReadWrite))
                    {
                        var count = device.Read(received, 0, received.Length);
                        first = watch.ElapsedMilliseconds;
                        while (count < received.Length)
                            count += device.Read(received, count, received.Length - count);
                    }
                }) { IsBackground = true };
                reader.Start();

                // Only sync characters: -LATENCY_TIME is absent and must not clear them.
                Cli.Run("-serial", pty.LoaderEnd, "115200", "-SYNC_CHARS", "4", "-TIMEOUT", "100", "-MAX_APP_STARTUP_TIME", "100", "-GET_DEVICE_ID");
                // Join bounds the wait in case fewer than eight bytes arrive. The reader is a
                // background thread, so a stuck read does not keep the test host alive.
                Assert.True(reader.Join(5000));
                Assert.Equal(new byte[] { 0x55, 0x55, 0x55, 0x55, 0xA5 }, received.Take(5).ToArray());

                // The second run gets a fresh buffer and reader, which needs only the time of the
                // first byte.
                received = new byte[8];
                reader = new Thread(() =>
                {
                    using (var device = new FileStream(pty.DeviceEnd, FileMode.Open, FileAccess.ReadWrite))
                    {
                        device.Read(received, 0, 1);
                        first = watch.ElapsedMilliseconds;
                    }
                }) { IsBackground = true };
                // The watch restarts just before the run, so first is measured from the launch
                // with process start-up included. With -LATENCY_TIME 1500 the first write comes at
                // least that late, whatever start-up adds.
                watch.Restart();
                reader.Start();
                Cli.Run("-serial", pty.LoaderEnd, "115200", "-LATENCY_TIME", "1500", "-TIMEOUT", "100", "-MAX_APP_STARTUP_TIME", "100", "-GET_DEVICE_ID");
                Assert.True(reader.Join(10000));
                Assert.True(first >= 1500, $"first byte after {first} ms");
            }
        }
    }
}
