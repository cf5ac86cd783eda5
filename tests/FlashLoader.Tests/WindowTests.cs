/*
 * Drives FlashLoaderMain end to end against StandIn devices. Each test opens the window and
 * connects through its connection dialog, then clicks toolbar items and buttons. It waits, pumping
 * messages, until the window is idle and the expected message, mode label or device state appears.
 * Private fields and methods are reached by reflection through Ui.Get and Ui.Call. Modal dialogs
 * are filled in by Ui.WhenOpen callbacks registered before the click that opens them. Each result
 * is checked both on the device's own state and in what the window shows.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DeviceStandIn;
using FlashLoader.View;
using Selrelix.SOLLALIO.EmbeddedORB;
using Selrelix.SOLLALIO.EmbeddedORB.Communication;
using Selrelix.SOLLALIO.GUI.ConnectionWindow;
using Xunit;

namespace FlashLoader.Tests
{
    public class WindowTests
    {
        /// <summary>
        /// Opens the window and connects through its connection dialog (TCP/IP tab, or USB), then
        /// reads the default timing values as the window's Load does once a connection is set.
        /// </summary>
        private static FlashLoaderMain Open(StandIn standIn, bool usb = false)
        {
            var form = new FlashLoaderMain();
            form.Show();
            // Registered before the open-connection click, because that click shows the dialog
            // modally and returns only after the callback has connected.
            Ui.WhenOpen<ConnectionWindow>(dialog =>
            {
                // Tab 1 is USB and tab 2 is TCP/IP.
                Ui.Find<TabControl>(dialog, "guiTC_ConnectionModes").SelectedIndex = usb ? 1 : 2;
                if (usb)
                {
                    Ui.Find<ComboBox>(dialog, "guiCB_UsbSelectDevice").SelectedIndex = 0;
                    Ui.Find<ComboBox>(dialog, "guiCB_UsbSelectBaudrate").SelectedItem = 115200;
                    Ui.Find<Button>(dialog, "guiB_UsbConnect").PerformClick();
                    return;
                }
                Ui.Find<TextBox>(dialog, "guiTB_IP_Address").Text = "127.0.0.1";
                Ui.Find<TextBox>(dialog, "guiTB_Port").Text = standIn.Port.ToString();
                Ui.Find<Button>(dialog, "guiB_ConnectTCP").PerformClick();
            });
            Ui.Get<ToolStripButton>(form, "guiTSB_OpenConnection").PerformClick();
            // The newest message confirms the link before the timing defaults are loaded.
            Assert.Equal("Connection opened!", Messages(form).Last());
            Ui.Call(form, "ScanForDefaultValues");
            Ui.Call(form, "SetDefaultValues");
            Ui.Call(form, "UpdateTimingSettings");
            // Written as hex with a 0x prefix, e.g. address 0x21 gives 0x21, because a bare hex
            // string would be read as decimal.
            Ui.Get<ToolStripTextBox>(form, "guiTSTB_Address").Text = "0x" + standIn.Device.Address.ToString("X");
            return form;
        }

        /// <summary>
        /// Items are reversed, so Last() is the box's first item, which the tests treat as the
        /// newest message.
        /// </summary>
        private static string[] Messages(FlashLoaderMain form) => Ui.Get<ListBox>(form, "guiLB_Messages").Items.Cast<string>().Reverse().ToArray();

        private static string Mode(FlashLoaderMain form) => Ui.Get<ToolStripStatusLabel>(form, "guiTSL_Mode").Text;

        /// <summary>
        /// An enabled top tool strip panel is taken as the sign that no operation is running.
        /// </summary>
        private static bool Idle(FlashLoaderMain form) => Ui.Get<ToolStripContainer>(form, "guiTSC_MainContainer").TopToolStripPanel.Enabled;

        /// <summary>Clicks a toolbar button or a button and waits until the window is idle again.</summary>
        private static void Click(FlashLoaderMain form, string name, Func<bool> done)
        {
            // Read as object because the field may be a toolbar item or a plain Button, and the
            // two have different PerformClick methods.
            var item = Ui.Get<object>(form, name);
            if (item is ToolStripItem toolStripItem)
                toolStripItem.PerformClick();
            else
                ((Button)item).PerformClick();
            // Waiting on done alone could return while the operation is still running; the field
            // name labels a timeout.
            Ui.Until(() => Idle(form) && done(), name);
        }

        private static void Detect(FlashLoaderMain form, string mode = "TARGET : BootLoader")
        {
            // Detection counts as finished once a Device detected message exists and the mode
            // label shows the expected mode, BootLoader unless another is given.
            Click(form, "guiTSB_DetectDevice", () => Messages(form).Any(m => m.StartsWith("Device detected")) && Mode(form) == mode);
        }

        /// <summary>
        /// Polls the task while pumping messages, since the task's work may need the UI thread.
        /// </summary>
        private static void Await(Task task) => Ui.Until(() => task.IsCompleted, "task");

        [Fact]
        public void DetectDevice_ShowsModeDeviceIdAndApplication_BehindAddressAndPrefix()
        {
            // The device sits at 0x21 behind prefix Node1, so detection has to use both the
            // address and the prefix.
            var standIn = new StandIn("Node1", 0x21).WithApplication(DeviceMode.BootLoader);
            standIn.Device.DeviceId = 255;
            Ui.Run(() =>
            {
                var form = Open(standIn);
                var prefix = Ui.Get<ToolStripTextBox>(form, "guiTSTB_LocationPrefix");
                Assert.True(prefix.Bounds.Width > 10, "prefix box is " + prefix.Bounds.Width + " px wide");
                prefix.Text = "Node1";

                Detect(form);

                Assert.Contains("Device detected: BootLoader DeviceStandIn 1.0 [0x21]", Messages(form));
                // The device id label fills in later, so it is polled; 255 shows in hex and
                // decimal as 0xFF / 255.
                Ui.Until(() => Ui.Get<Label>(form, "guiL_DeviceId").Text == "Device Id: 0xFF / 255", "device id");
                // Application info is shown as name [version, build].
                Assert.Equal("DemoApp [1.2.0, 42]", Ui.Get<Label>(form, "guiL_ApplicationInformation").Text);
                form.Close();
            });
        }

        [Fact]
        public void ForceBootLoader_StartApplication_StartBootLoader()
        {
            var standIn = new StandIn().WithApplication(DeviceMode.Application);
            Ui.Run(() =>
            {
                var form = Open(standIn);

                // Force flash moves a device that is running its application into the boot loader.
                Click(form, "guiTSB_ForceFlash", () => Mode(form) == "TARGET : BootLoader");
                Assert.Equal(DeviceMode.BootLoader, standIn.Device.Mode);

                Click(form, "guiB_StartApplication", () => Mode(form) == "TARGET : Application");
                Assert.Equal(DeviceMode.Application, standIn.Device.Mode);
                // Starting the application runs detection again, so the newest message is a fresh
                // detect line in Application mode.
                Assert.Equal("Device detected: Application DeviceStandIn 1.0 [0x10]", Messages(form).Last());
                // The boot loader's Applications object is not kept for the application.
                Assert.False(Ui.Get<FlashLoader.Util.FlashControl.FlashControl>(form, "_flashControl").AppSwitchPossible);

                Click(form, "guiB_StartBootLoader", () => Mode(form) == "TARGET : BootLoader");
                Assert.Equal(DeviceMode.BootLoader, standIn.Device.Mode);
                form.Close();
            });
        }

        [Fact]
        public void WriteApplication_WithProgress_ThenErase()
        {
            var standIn = new StandIn().WithApplication(DeviceMode.BootLoader, "0.1.0", "1");
            Ui.Run(() =>
            {
                var form = Open(standIn);
                Detect(form);
                var progress = Ui.Get<ProgressBar>(form, "guiPB_MainProgress");
                var seen = 0;
                // WriteApplication is private and returns a Task; it is started by reflection with
                // the file path instead of through a file dialog.
                var write = (Task)Ui.Call(form, "WriteApplication", Files.Bta());
                // The highest progress seen is kept because the bar may drop after finishing; the
                // wait ends only when the task is done and 100 was reached.
                Ui.Until(() => { seen = Math.Max(seen, progress.Value); return write.IsCompleted && seen == 100; }, "write");

                Assert.Null(write.Exception);
                // The default Bta has 20 packets, and its build 42 replaces the device's build 1.
                Assert.Equal(20, standIn.Device.Application.Count);
                Assert.Equal("42", standIn.Device.ApplicationInfo.Value.BuildNr);

                // Erasing is done once the newest message has moved past the erasing notice.
                Click(form, "guiB_EraseApplication", () => Messages(form).Last() != "Erasing Application...");
                Assert.Contains("Done!", Messages(form));
                Assert.Null(standIn.Device.ApplicationInfo);
                Assert.Equal("No Application Info", Ui.Get<Label>(form, "guiL_ApplicationInformation").Text);
                form.Close();
            });
        }

        [Fact]
        public void Cancel_StopsADetectionThatFindsNoDevice()
        {
            var standIn = new StandIn();
            Ui.Run(() =>
            {
                var form = Open(standIn);
                // No device answers at 0x99, since the StandIn is at 0x10, so detection keeps
                // waiting.
                Ui.Get<ToolStripTextBox>(form, "guiTSTB_Address").Text = "0x99";
                // Clicked directly rather than through Click, because the window does not go idle
                // until the detection is canceled.
                Ui.Get<ToolStripButton>(form, "guiTSB_DetectDevice").PerformClick();
                Ui.Until(() => Ui.Get<Panel>(form, "guiP_CancelMode").Visible, "cancel panel");

                // Cancel ends the detection with a Canceled failure, and the mode falls back to
                // Unknown.
                Click(form, "guiB_Cancel", () => Messages(form).Contains("Detection failed: Canceled"));
                Assert.Equal("TARGET : Unknown", Mode(form));
                form.Close();
            });
        }

        [Fact]
        public void DeviceTypesAndDeviceIdDialogs_WriteWithThePassword()
        {
            var standIn = new StandIn();
            // All ten type bytes start at 1, so only the two edited entries should change.
            standIn.Device.DeviceTypes = Enumerable.Repeat((byte)0x01, 10).ToArray();
            standIn.Device.DeviceId = 5;
            Ui.Run(() =>
            {
                var form = Open(standIn);
                Detect(form);

                Ui.WhenOpen<DeviceTypesForm>(dialog =>
                {
                    var first = Ui.Find<TextBox>(dialog, "guiTB_AppTypes_0");
                    // Waits for the dialog to read the types from the device; a value of 1 is
                    // shown as 0x1.
                    Ui.Until(() => first.Text == "0x1", "device types shown");
                    first.Text = "0x4C";
                    Ui.Find<TextBox>(dialog, "guiTB_AppTypes_1").Text = "0x4B";
                    Ui.Find<TextBox>(dialog, "guiTB_Autorisation").Text = StandIn.Password;
                    // The password box acts on Enter; its private KeyPress handler is called
                    // directly with an Enter key.
                    Ui.Call(dialog, "guiTB_Autorisation_KeyPress", dialog, new KeyPressEventArgs((char)Keys.Enter));
                });
                Ui.Get<ToolStripButton>(form, "guiTSB_DeviceTypes").PerformClick();
                Ui.Until(() => Messages(form).Last() == "Done!", "device types written");
                // The first two bytes are replaced and the other eight keep their value of 1.
                Assert.Equal(new byte[] { 0x4C, 0x4B, 1, 1, 1, 1, 1, 1, 1, 1 }, standIn.Device.DeviceTypes);

                Ui.WhenOpen<DeviceIdForm>(dialog =>
                {
                    Ui.Until(() => Ui.Find<TextBox>(dialog, "guiTB_OldDeviceId").Text == "5", "device id shown");
                    // 0x12345678 is entered, but the device keeps 0x345678, the low three bytes,
                    // and the label shows it as 0x345678 / 3430008.
                    Ui.Find<TextBox>(dialog, "guiTB_NewDeviceId").Text = "0x12345678";
                    Ui.Find<TextBox>(dialog, "guiTB_Autorisation").Text = StandIn.Password;
                    Ui.Call(dialog, "guiTB_Autorisation_KeyPress", dialog, new KeyPressEventArgs((char)Keys.Enter));
                });
                Ui.Get<ToolStripButton>(form, "guiTSB_DeviceId").PerformClick();
                Ui.Until(() => Ui.Get<Label>(form, "guiL_DeviceId").Text == "Device Id: 0x345678 / 3430008", "device id label");
                Assert.Equal(0x345678u, standIn.Device.DeviceId);
                form.Close();
            });
        }

        [Fact]
        public void Backup_IsWrittenAndErased_AndItsApplicationLoadsFromExternalFlash()
        {
            var standIn = new StandIn().WithApplication(DeviceMode.BootLoader, "0.1.0", "1");
            // Built before the UI run: a boot sector followed by a .bta.
            var backup = Files.Backup();
            Ui.Run(() =>
            {
                var form = Open(standIn);
                Detect(form);

                // WriteBackup is awaited by pumping; the device's file system must then hold the
                // image byte for byte.
                Await((Task)Ui.Call(form, "WriteBackup", backup));
                Assert.Equal(File.ReadAllBytes(backup), standIn.Device.FileSystem);

                // The load dialog lists the applications found in the backup; the single one is
                // selected and its label handler run directly before loading.
                Ui.WhenOpen<LoadFromFlashForm>(dialog =>
                {
                    var apps = Ui.Find<ComboBox>(dialog, "SelectedAppComboBox");
                    Ui.Until(() => apps.Items.Count == 1, "applications listed");
                    apps.SelectedIndex = 0;
                    Ui.Call(dialog, "AppNameToLabel", apps, EventArgs.Empty);
                    Ui.Find<Button>(dialog, "LoadToDeviceButton").PerformClick();
                });
                // Loading writes the application named in the backup and restarts the device; the
                // message before the last names that application.
                Click(form, "guiB_WriteApplicationExtFlash", () => Messages(form).Last().StartsWith("Done! Device is restarting"));
                Assert.Equal("Writing Application DemoApp...", Messages(form)[Messages(form).Length - 2]);
                Assert.Equal("42", standIn.Device.ApplicationInfo.Value.BuildNr);
                // The restart is checked on the device itself, which ends up running the
                // application.
                Ui.Until(() => standIn.Device.Mode == DeviceMode.Application, "restart into the application");

                // The backup is erased from the boot loader, so the device is forced back into it
                // first.
                Click(form, "guiTSB_ForceFlash", () => Mode(form) == "TARGET : BootLoader");
                Ui.Get<ToolStripButton>(form, "guiTSB_EraseBackup").PerformClick();
                Ui.Until(() => Messages(form).Last() == "Done!", "backup erased");
                Assert.Empty(standIn.Device.FileSystem);
                form.Close();
            });
        }

        [Fact]
        public void SettingsMenu_AppliesTimeoutSyncAndLatency_AndRejectsBadValues()
        {
            using (var pty = new PtyPair())
            {
                // The device serves on the pty's device end, and the window connects through the
                // USB tab to the loader end.
                var standIn = new StandIn(serialPort: pty.DeviceEnd);
                Environment.SetEnvironmentVariable("D2XX_STANDIN_PORTS", pty.LoaderEnd);
                Ui.Run(() =>
                {
                    var form = Open(standIn, usb: true);
                    var orb = Ui.Get<EmbeddedORBClient>(form, "_orb");
                    // The USB link exposes synchronisation and latency through
                    // ORB_CommunicationLatency.
                    var link = (ORB_CommunicationLatency)orb.CommunicationInterface;
                    var menu = Ui.Get<ToolStripSplitButton>(form, "guiTSSB_SettingsMenu");
                    var timeout = Ui.Get<ToolStripTextBox>(form, "guiTSTB_Timeout");
                    var sync = Ui.Get<ToolStripTextBox>(form, "guiTSTB_CommSync");
                    var latency = Ui.Get<ToolStripTextBox>(form, "guiTSTB_CommLatency");

                    // Opening the drop-down shows the current values, here the defaults 500, 0 and
                    // 10.
                    menu.ShowDropDown();
                    Assert.Equal(new[] { "500", "0", "10" }, new[] { timeout.Text, sync.Text, latency.Text });
                    timeout.Text = "750";
                    sync.Text = "3";
                    latency.Text = "20";
                    // Values are applied when the drop-down closes.
                    menu.HideDropDown();
                    Assert.Equal(new[] { 750, 3, 20 }, new[] { orb.Timeout, link.Synchronization, link.LatencyTime });

                    menu.ShowDropDown();
                    // A zero timeout, a negative sync and a non-numeric latency are all rejected:
                    // the link keeps 750, 3 and 20, the boxes are reset to them and the timeout
                    // error is logged.
                    timeout.Text = "0";
                    sync.Text = "-1";
                    latency.Text = "x";
                    menu.HideDropDown();
                    Assert.Equal(new[] { 750, 3, 20 }, new[] { orb.Timeout, link.Synchronization, link.LatencyTime });
                    Assert.Equal(new[] { "750", "3", "20" }, new[] { timeout.Text, sync.Text, latency.Text });
                    Assert.Contains("Error setting ORB timeout: Timeout must be greater 0", Messages(form));

                    // A detect afterwards checks that the link still works with the new settings.
                    Detect(form);
                    form.Close();
                });
            }
        }

        [Fact]
        public void DefaultValuesFile_PresentMissingAndMalformed()
        {
            // Shared config file in the build folder; its text is saved and written back in
            // finally so later tests get the shipped defaults.
            var path = Path.Combine(Files.Bin, "config", "timevalues.btml");
            var shipped = File.ReadAllText(path);
            var standIn = new StandIn();
            try
            {
                Ui.Run(() =>
                {
                    var form = Open(standIn);
                    var orb = Ui.Get<EmbeddedORBClient>(form, "_orb");
                    // The shipped file gives a 500 timeout.
                    Assert.Equal(500, orb.Timeout);

                    // A file with all three values is applied, so the timeout becomes 900.
                    File.WriteAllText(path, "<timevalues><timeout>900</timeout><commsync>2</commsync><commlatency>15</commlatency></timevalues>");
                    Ui.Call(form, "ScanForDefaultValues");
                    Ui.Call(form, "SetDefaultValues");
                    Assert.Equal(900, orb.Timeout);

                    // A missing file, a file lacking commsync and commlatency, and malformed XML
                    // each count as a failed load.
                    foreach (var content in new[] { null, "<timevalues><timeout>900</timeout></timevalues>", "<timevalues><timeout>x</timeout>" })
                    {
                        // Setting a marker value before each case shows that the failed load left
                        // the timeout alone.
                        orb.Timeout = 1234;
                        if (content == null)
                            File.Delete(path);
                        else
                            File.WriteAllText(path, content);
                        Ui.Call(form, "ScanForDefaultValues");
                        Ui.Call(form, "SetDefaultValues");
                        Assert.Equal(1234, orb.Timeout);
                        Assert.Equal("Loading default config values failed", Messages(form).Last());
                    }
                    form.Close();
                });
            }
            finally
            {
                File.WriteAllText(path, shipped);
            }
        }
    }
}
