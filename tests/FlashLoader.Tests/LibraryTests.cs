/*
 * Drives the connection library's dialogs and models against a StandIn device served on loopback
 * TCP. For serial and USB, the device instead sits on a socat pty pair whose loader end is
 * announced through the D2XX_STANDIN_PORTS environment variable. Window code runs inside Ui.Run on
 * the single UI thread. Modal dialogs are filled in by a Ui.WhenOpen callback registered before
 * the call that shows them, because ShowDialog blocks until the dialog closes. Setup strings and
 * command lines share one layout: a leading slot, a mode flag, then that mode's arguments.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Selrelix.SOLLALIO.EmbeddedORB.Communication;
using Selrelix.SOLLALIO.GUI.CommChannels.Controller.Usb;
using Selrelix.SOLLALIO.GUI.CommChannels.Model;
using Selrelix.SOLLALIO.GUI.CommChannels.View;
using Selrelix.SOLLALIO.GUI.ConnectionEstablisher.Controller;
using Selrelix.SOLLALIO.GUI.ConnectionEstablisher.Model;
using Selrelix.SOLLALIO.GUI.ConnectionEstablisher.View;
using Selrelix.SOLLALIO.GUI.ConnectionWindow;
using Selrelix.SOLLALIO.GUI.Util;
using Xunit;

namespace FlashLoader.Tests
{
    public class LibraryTests
    {
        [Fact]
        public void ConnectionWindow_TcpAndUsbTabs_Connect()
        {
            // Serves on a loopback TCP port for the TCP tab.
            var standIn = new StandIn();
            using (var pty = new PtyPair())
            {
                // A second device serves on the pty's device end, so a connection opened on the
                // loader end through the USB tab has something answering; only its serving
                // matters, so the object is not kept.
                new StandIn(serialPort: pty.DeviceEnd);
                // USB devices are taken from this variable; with a single entry, device index 0 is
                // the loader end of the pty.
                Environment.SetEnvironmentVariable("D2XX_STANDIN_PORTS", pty.LoaderEnd);
                Ui.Run(() =>
                {
                    var window = new ConnectionWindow();
                    Ui.WhenOpen<ConnectionWindow>(dialog =>
                    {
                        // Index 2 is the TCP/IP tab and index 1 the USB tab, as both dialogs in
                        // these tests use them.
                        Ui.Find<TabControl>(dialog, "guiTC_ConnectionModes").SelectedIndex = 2;
                        Ui.Find<TextBox>(dialog, "guiTB_IP_Address").Text = "127.0.0.1";
                        Ui.Find<TextBox>(dialog, "guiTB_Port").Text = standIn.Port.ToString();
                        Ui.Find<Button>(dialog, "guiB_ConnectTCP").PerformClick();
                    });
                    // Blocks in a modal loop; the WhenOpen timer ticks inside that loop, fills the
                    // tab and clicks connect, after which the dialog closes and ShowDialog
                    // returns.
                    window.ShowDialog();
                    Assert.IsType<ORB_CommunicationTCP>(window.CommunicationInterface);
                    Assert.Equal($"127.0.0.1[{standIn.Port}]", window.ConnectionInformation);

                    // The same window is shown a second time; the earlier timer has already
                    // stopped, so a new callback is needed.
                    Ui.WhenOpen<ConnectionWindow>(dialog =>
                    {
                        Ui.Find<TabControl>(dialog, "guiTC_ConnectionModes").SelectedIndex = 1;
                        Ui.Find<ComboBox>(dialog, "guiCB_UsbSelectDevice").SelectedIndex = 0;
                        Ui.Find<ComboBox>(dialog, "guiCB_UsbSelectBaudrate").SelectedItem = 115200;
                        Ui.Find<Button>(dialog, "guiB_UsbConnect").PerformClick();
                    });
                    window.ShowDialog();
                    Assert.IsType<ORB_CommunicationSerial>(window.CommunicationInterface);
                    Assert.Contains(pty.LoaderEnd, window.ConnectionInformation);
                    // Closes the serial link before the using block disposes the pty pair and
                    // kills socat.
                    window.closeConnection();
                });
            }
        }

        [Fact]
        public void ConnectionWindow_CommandLine_TakesEachModeAndItsParity()
        {
            var standIn = new StandIn();
            using (var pty = new PtyPair())
            {
                Environment.SetEnvironmentVariable("D2XX_STANDIN_PORTS", pty.LoaderEnd);
                Ui.Run(() =>
                {
                    var window = new ConnectionWindow();

                    // Arguments mirror a process command line: the first entry is skipped, then
                    // -ip, address, port and an optional configuration path, which is what the
                    // call returns.
                    Assert.Equal("cfg.xml", window.createCommandLineConnection(new[] { "x", "-ip", "127.0.0.1", standIn.Port.ToString(), "cfg.xml" }));
                    Assert.IsType<ORB_CommunicationTCP>(window.CommunicationInterface);
                    // -udp with no trailing path returns null, yet still connects and replaces the
                    // TCP interface.
                    Assert.Null(window.createCommandLineConnection(new[] { "x", "-udp", "127.0.0.1", standIn.Port.ToString() }));
                    Assert.IsType<ORB_CommunicationUDP>(window.CommunicationInterface);
                    // A parity word is taken, so the path comes after it; anything else is the path.
                    Assert.Equal("cfg.xml", window.createCommandLineConnection(new[] { "x", "-s", pty.LoaderEnd, "115200", "even", "cfg.xml" }));
                    // For -s the connection information is exactly the port name.
                    Assert.Equal(pty.LoaderEnd, window.ConnectionInformation);
                    Assert.Equal("cfg.xml", window.createCommandLineConnection(new[] { "x", "-s", pty.LoaderEnd, "115200", "cfg.xml" }));
                    // -u takes no port name: the baud rate comes straight after the flag, then
                    // parity and the path.
                    Assert.Equal("cfg.xml", window.createCommandLineConnection(new[] { "x", "-u", "115200", "odd", "cfg.xml" }));
                    Assert.IsType<ORB_CommunicationSerial>(window.CommunicationInterface);
                    window.closeConnection();
                    // An unknown flag connects nothing and returns null; after closeConnection the
                    // information reads "no connection".
                    Assert.Null(window.createCommandLineConnection(new[] { "x", "-other" }));
                    Assert.Equal("no connection", window.ConnectionInformation);
                });
            }
        }

        [Fact]
        public void ConnectionEstablisher_ShowsTheLinkInGreen_OrConnectionFailed()
        {
            var standIn = new StandIn();
            Ui.Run(() =>
            {
                var model = new ConnectionEstablisherModel();
                // The channels are found in the library's own file, whatever the current folder.
                var folder = Environment.CurrentDirectory;
                // The finally restores the working directory for later tests even if the
                // controller's constructor throws.
                Environment.CurrentDirectory = System.IO.Path.GetTempPath();
                ConnectionEstablisherController controller;
                try { controller = new ConnectionEstablisherController(model); }
                finally { Environment.CurrentDirectory = folder; }
                // The controller's constructor opens its view, so exactly one such form is
                // expected among the open forms.
                var view = Application.OpenForms.OfType<ConnectionEstablisherView>().Single();
                Ui.Find<ComboBox>(view, "gui_CB_ConnectionChannel").SelectedItem = "TCP/IP";
                Ui.Find<TextBox>(view, "guiTB_IP_Address").Text = "127.0.0.1";
                var port = Ui.Find<TextBox>(view, "guiTB_Port");
                // Status-strip labels are ToolStripItems, not Controls, so Controls.Find cannot
                // reach them; the label is taken from the strip's Items by name.
                var status = ((StatusStrip)view.Controls.Find("statusStrip1", true).Single()).Items["guiTLSTRP_LB_EstablishedConnectionInfo"];

                port.Text = standIn.Port.ToString();
                Ui.Find<Button>(view, "gui_BT_Connect").PerformClick();
                Assert.Equal($"TCP 127.0.0.1:{standIn.Port}", status.Text);
                Assert.Equal(Color.LightGreen, status.BackColor);
                Assert.NotNull(controller.CommunicationInterface);

                // A port that was just freed has no listener, so the connect fails and the label
                // turns red.
                port.Text = StandIn.FreePort().ToString();
                Ui.Find<Button>(view, "gui_BT_Connect").PerformClick();
                Assert.Equal("connection failed", status.Text);
                Assert.Equal(Color.Red, status.BackColor);
                view.Close();
            });
        }

        [Fact]
        public void UsbChannel_SelectionPastTheListOrClearedLeavesNoChoice()
        {
            // Two colon-separated entries give a device list of two, so index 1 is the last valid
            // device and index 2 is past the end.
            Environment.SetEnvironmentVariable("D2XX_STANDIN_PORTS", "/tmp/ttyA:/tmp/ttyB");
            Ui.Run(() =>
            {
                var controller = new UsbUiController();
                var view = (UsbConfigView)controller.UiOrbCommChannel;
                // Valid choices are made first, so the later out-of-range ones have to replace a
                // real selection.
                view.SetUsbDeviceNamesSelectedIndex(1);
                view.SetBautrateSelectedIndex(1);

                view.SetUsbDeviceNamesSelectedIndex(2);
                view.SetBautrateSelectedIndex(99);
                // A device index past the list comes out as -1 and a baud index past the list as 0
                // in the setup string.
                Assert.Equal(new[] { "", "-usb", "-1", "0" }, controller.OrbCommChannelModel.CreateSetupString());

                view.SetBautrateSelectedIndex(1);
                // Clearing the baud selection with -1 also yields baud 0, even right after a valid
                // pick.
                view.SetBautrateSelectedIndex(-1);
                Assert.Equal("0", controller.OrbCommChannelModel.CreateSetupString()[3]);
            });
        }

        [Fact]
        public void ConnectionEstablisherModel_ConnectsWithEachChannelsSetupString()
        {
            var standIn = new StandIn();
            using (var pty = new PtyPair())
            {
                Environment.SetEnvironmentVariable("D2XX_STANDIN_PORTS", pty.LoaderEnd);
                // One model per channel kind: TCP, UDP (the same TCP model with Udp set), serial
                // on the loader end, and USB device 0 from the variable.
                var channels = new IOrbCommChanModel[]
                {
                    new TcpIpModel { IpAddress = "127.0.0.1", Port = standIn.Port.ToString() },
                    new TcpIpModel { IpAddress = "127.0.0.1", Port = standIn.Port.ToString(), Udp = true },
                    new SerialConfigModel { SelectedPortname = pty.LoaderEnd, SelectedBautrate = 115200 },
                    new UsbConfigModel { SelectedDeviceIndex = 0, SelectedBautrate = 115200 }
                };
                var model = new ConnectionEstablisherModel();
                foreach (var channel in channels)
                {
                    var established = false;
                    // The handler is added and removed per channel, so each flag records only its
                    // own Connect call.
                    EventHandler onEstablished = (sender, e) => established = true;
                    model.ConnectionEstablished += onEstablished;
                    // Connect is called again for each channel with no Disconnect in between, and
                    // each call is expected to raise ConnectionEstablished.
                    model.Connect(channel.CreateSetupString());
                    model.ConnectionEstablished -= onEstablished;
                    // The setup string is the failure message, naming the channel that did not
                    // connect.
                    Assert.True(established, string.Join(" ", channel.CreateSetupString()));
                    Assert.NotNull(model.ConnectedOrbCommObj);
                }
                model.Disconnect();
                Assert.Equal("No connection established", model.ConnectionInfo);
            }
        }

        [Fact]
        public void TcpIpModel_StoresOnlyValidAddressesAndPorts()
        {
            var model = new TcpIpModel();
            var results = new System.Collections.Generic.List<bool>();
            // Both events fire on every assignment, valid or not, so four assignments give four
            // results in order.
            model.IpAddressValidationChecked += (sender, e) => results.Add(e.ValueValid);
            model.PortValidationChecked += (sender, e) => results.Add(e.ValueValid);

            model.IpAddress = "10.0.0.7";
            // An invalid address raises the event with false and leaves the stored value
            // unchanged.
            model.IpAddress = "not an address";
            // The port is stored normalised: 0080 becomes 80.
            model.Port = "0080";
            model.Port = "port";

            Assert.Equal(new[] { true, false, true, false }, results);
            Assert.Equal("10.0.0.7", model.IpAddress);
            Assert.Equal("80", model.Port);
            Assert.Equal(new[] { "", "-tcp", "10.0.0.7", "80" }, model.CreateSetupString());
        }

        [Fact]
        public void AddressParser_ReadsHexWithEitherPrefixAndDecimal()
        {
            // Hex needs a 0x or 0X prefix, with digits in either case; without it the text is read
            // as decimal, so 1F throws FormatException.
            Assert.Equal(0x1Fu, AddressParser.parseAddress("0x1F"));
            Assert.Equal(0x1Fu, AddressParser.parseAddress("0X1f"));
            Assert.Equal(42u, AddressParser.parseAddress("42"));
            Assert.Throws<FormatException>(() => AddressParser.parseAddress("1F"));
        }
    }
}
