/*
 * Lets the user pick a serial port, a USB device or an IP endpoint, and builds an
 * ORB_Communication for it, which other code reads through CommunicationInterface and
 * ConnectionInformation. On load it fills the serial and USB lists, then binds the tab,
 * selections, baud rate texts, parities, address, port and UDP flag to
 * ConnectionWindowSettings.Default, and it saves those settings when the form closes. Each connect
 * method first closes the current connection, then asks ORB_CommunicationFactory for a new one and
 * records a description string. The Connect buttons close the form on success and show a message
 * box on failure. createCommandLineConnection makes the same connections from program arguments,
 * without the window.
 */
using Selrelix.SOLLALIO.EmbeddedORB.Communication;
using Selrelix.SOLLALIO.EmbeddedORB.Communication.USB;
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Windows.Forms;

namespace Selrelix.SOLLALIO.GUI.ConnectionWindow
{
  /// <summary>
  /// Verbidungsfenster
  /// </summary>
  public partial class ConnectionWindow : Form
  {
    /// <summary>
    /// Only builds the controls; the lists and bindings are filled in ConnectionWindow_Load.
    /// </summary>
    public ConnectionWindow()
    {
      InitializeComponent();
    }
    // ausgewählte baudraten
    private static readonly int[] BaudRates = { 1200, 2400, 4800, 9600, 19200, 38400, 57600, 115200 };

    /// <summary>
    /// The names fill the parity combo boxes in this order, and the click handlers cast a combo's
    /// SelectedIndex straight to System.IO.Ports.Parity, so 0, 1 and 2 must keep matching None, Odd
    /// and Even there. Because this nested type hides that name inside the class, the rest of the
    /// class writes System.IO.Ports.Parity in full.
    /// </summary>
    public enum Parity : byte
    {
      None = 0,
      Odd = 1,
      Even = 2,
    }

    /// <summary>
    /// die gefundenen usb-devices
    /// </summary>
    private List<SerialPortUSB_Info> _usbDeviceList = new List<SerialPortUSB_Info>();

    /// <summary>
    /// liste der gefundenen USB
    /// </summary>
    public List<SerialPortUSB_Info> USB_Devices
    {
      get
      {
        // Returns the field itself; initUsb assigns whatever listAvailableDevices returns, so a
        // reference taken earlier may still point at the old list.
        return _usbDeviceList;
      }
    }

    // informationstext über die verbindung (für die Info Seite)
    private string _connectionInformation = "no connection";

    /// <summary>
    /// Holds "no connection" after closeConnection, the port name for serial, the device text for
    /// USB, "address[port]" for IP with " - UDP" appended for UDP, and an empty string when the -u
    /// option finds no device.
    /// </summary>
    public string ConnectionInformation { get { return _connectionInformation; } }

    /// <summary>
    /// Null until the first connect. closeConnection closes it without clearing the field, so
    /// CommunicationInterface keeps returning that object until a new connect replaces it.
    /// </summary>
    private ORB_Communication _orbCommunication;

    public ORB_Communication CommunicationInterface
    {
      get
      {
        return _orbCommunication;
      }
    }

    /// <summary>
    /// beendet die besteheende verbindung
    /// </summary>
    public void closeConnection()
    {
      if (_orbCommunication != null)
      {
        _connectionInformation = "no connection";
        _orbCommunication.close();
      }
    }

    /// <summary>
    /// füllt die serial-controls mit werten
    /// </summary>
    public void initSerial()
    {
      // alle ports
      guiCB_SerialSelectPort.Items.Clear();
      // The combo is Sorted, so the ports show in alphabetical order whatever order this returns.
      string[] ports = SerialPort.GetPortNames();
      foreach (string s in ports)
        guiCB_SerialSelectPort.Items.Add(s);

      // vordefinierte baudraten
      guiCB_SerialSelectBaudrate.Items.Clear();
      foreach (int baudrate in BaudRates)
        guiCB_SerialSelectBaudrate.Items.Add(baudrate);

      // vordefinierte paritäten
      guiCB_SerialSelectParity.Items.Clear();
      // The items are the enum names as text; only their positions matter when connecting.
      foreach (string parity in Enum.GetNames(typeof(Parity)))
      {
        guiCB_SerialSelectParity.Items.Add(parity);
      }

      // verbindung deaktivieren?
      if (SerialPort.GetPortNames().Length == 0)
        guiB_SerialConnect.Enabled = false;
      else
        guiB_SerialConnect.Enabled = true;
    }

    /// <summary>
    /// verbindung aufbauen
    /// </summary>
    public void connectSerial(string portName, Int32 baudRate, System.IO.Ports.Parity parity)
    {
      // The old connection is closed before the new one is tried, so a failing factory call leaves
      // the previous connection closed.
      this.closeConnection();
      try
      {
        _orbCommunication = ORB_CommunicationFactory.createSerial(portName, baudRate, parity);
        _connectionInformation = portName;
      }
      catch (Exception ex)
      {
        // Hands the failure to the caller; the Connect button handler turns it into a message box.
        throw ex;
      }

    }

    /// <summary>
    /// fuellt die USB-Controls mit werten
    /// </summary>
    public void initUsb()
    {
      // Any exception here, from listing devices or from filling the controls, removes the whole
      // USB tab.
      try
      {
        // usb devices
        guiCB_UsbSelectDevice.Items.Clear();
        // The combo is not sorted, so item positions match this list, and guiB_UsbConnect_Click
        // picks the device by the combo's SelectedIndex.
        _usbDeviceList = SerialPortUSB.listAvailableDevices();
        foreach (SerialPortUSB_Info usbDevice in _usbDeviceList)
          guiCB_UsbSelectDevice.Items.Add(usbDevice.ToString());

        // vordefinierte baudraten
        guiCB_UsbSelectBaudrate.Items.Clear();
        foreach (int baudrate in BaudRates)
          guiCB_UsbSelectBaudrate.Items.Add(baudrate);

        // vordefinierte paritäten
        guiCB_UsbSelectParity.Items.Clear();
        foreach (string parity in Enum.GetNames(typeof(Parity)))
        {
          guiCB_UsbSelectParity.Items.Add(parity);
        }

        // verbindung deaktivieren?
        if (_usbDeviceList.Count <= 0)
          guiB_UsbConnect.Enabled = false;
        else
          guiB_UsbConnect.Enabled = true;
      }
      catch
      {
        guiTC_ConnectionModes.TabPages.Remove(guiTP_USB);
      }

    }

    /// <summary>
    /// verbindung aufbauen
    /// </summary>
    /// <param name="deviceInformation"></param>
    /// <param name="baudRate"></param>
    /// <param name="parity"></param>
    public void connectUsb(SerialPortUSB_Info deviceInformation, Int32 baudRate, System.IO.Ports.Parity parity)
    {
      this.closeConnection();

      try
      {
        _orbCommunication = ORB_CommunicationFactory.createUSB(deviceInformation, baudRate, parity);
        _connectionInformation = deviceInformation.ToString();
      }
      catch (Exception ex)
      {
        throw ex;
      }
    }

    /// <summary>
    /// verbindung aufbauen
    /// </summary>
    /// <param name="address">IP adress eg "127.0.0.1"</param>
    /// <param name="port">IP port 4945</param>
    public void connectTCP_IP(string address, int port, bool udp)
    {
      this.closeConnection();
      string connectionInformation = address + "[" + port.ToString() + "]";

      if (udp)
      {
        _orbCommunication = ORB_CommunicationFactory.createUDP(address, port);
        connectionInformation += " - UDP";
      }
      else
        _orbCommunication = ORB_CommunicationFactory.createTCP(address, port);
      // Set only after the factory returns; there is no catch here, so a failure reaches the
      // caller with the text still at "no connection" if a connection had been open.
      _connectionInformation = connectionInformation;
    }

    /// <summary>
    /// parameter der kommando zeile auswerten und verbindung herstellen
    /// </summary>
    /// <param name="commandLineArgs"></param>
    /// <returns>pathToXML (addit. Parameter -x)</returns>
    public string createCommandLineConnection(string[] commandLineArgs)
    {
      // Stays null when no path follows the options or when the option is not recognised.
      string pathToXML = null;
      System.IO.Ports.Parity parity = System.IO.Ports.Parity.None;
      this.closeConnection();

      // Index 0 is skipped; the option is read from index 1.
      if (commandLineArgs.Length > 1)
      {
        int parameterCount = 0;

        if (commandLineArgs[1].Equals("-s"))
        { // "-s <PORT>"
          // Layout is -s, port, baud rate, optional parity, path. "-s COM3 9600 Even cfg.xml"
          // parses Even, raises the count to 5 and reads the path from index 5; "-s COM3 9600
          // cfg.xml" fails the parse, keeps 4, and reads cfg.xml from index 4.
          parameterCount = 4;
          // baudrate und port anhand der kommandzeile holen
          Int32 baudrate = Int32.Parse(commandLineArgs[3]);

          if (commandLineArgs.Length > 4)
            try
            {
              // Matching ignores case, so "even" works.
              parity = (System.IO.Ports.Parity)Enum.Parse(typeof(System.IO.Ports.Parity), commandLineArgs[4], true);
              parameterCount++;
            }
            catch { }


          if (commandLineArgs.Length > parameterCount)
            pathToXML = commandLineArgs[parameterCount];
          connectSerial(commandLineArgs[2], baudrate, parity);
        }
        else if (commandLineArgs[1].Equals("-u"))
        { // "-u <Baudrate> <Path to xml>"
          // Layout is -u, baud rate, optional parity, path; the same count shift as for -s picks
          // the path's index.
          parameterCount = 3;
          Int32 baudrate = Int32.Parse(commandLineArgs[2]);

          if (commandLineArgs.Length > 3)
            try
            {
              parity = (System.IO.Ports.Parity)Enum.Parse(typeof(System.IO.Ports.Parity), commandLineArgs[3], true);
              parameterCount++;
            }
            catch { }

          if (commandLineArgs.Length > parameterCount)
            pathToXML = commandLineArgs[parameterCount];
          var usbDevices = SerialPortUSB.listAvailableDevices();


          // With no device this throws nothing: the communication is null, the text is empty, and
          // the path is still returned.
          if ((usbDevices == null) || (usbDevices.Count == 0))
          {
            _orbCommunication = null;
            _connectionInformation = "";
            // für die Startphase mit usb gehen, sonst bleibt er stehen
          }
          else
            connectUsb(usbDevices[0], baudrate, parity);
        }
        else if (commandLineArgs[1].Equals("-ip"))
        { // "-ip <Address> <Port> <Path to xml>"
          // Layout is address at 2, port at 3, path at 4; no parity is read.
          parameterCount = 4;
          string address = commandLineArgs[2];
          int port = int.Parse(commandLineArgs[3]);
          
          if (commandLineArgs.Length > parameterCount)
            pathToXML = commandLineArgs[parameterCount];
          connectTCP_IP(address, port, false); // udp = false
        }
        else if (commandLineArgs[1].Equals("-udp"))
        { // "-udp <Address> <Port> <Path to xml>"
          // Same layout as -ip, but the connection is made over UDP.
          parameterCount = 4;
          string address = commandLineArgs[2];
          int port = int.Parse(commandLineArgs[3]);
          
          if (commandLineArgs.Length > parameterCount)
            pathToXML = commandLineArgs[parameterCount];
          connectTCP_IP(address, port, true); // udp = true
        }
      }
      return pathToXML;
    }

    #region Events
    /// <summary>
    /// The baud rate is read from the Text, so a rate typed in rather than picked is used too. The
    /// form closes only when connecting succeeds.
    /// </summary>
    private void guiB_SerialConnect_Click(object sender, EventArgs e)
    {
      try
      {
        connectSerial((string)guiCB_SerialSelectPort.SelectedItem,
                        Int32.Parse(guiCB_SerialSelectBaudrate.Text),
                        (System.IO.Ports.Parity)guiCB_SerialSelectParity.SelectedIndex);
        this.Close();
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message, "Connection error", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    /// <summary>
    /// The combo position indexes _usbDeviceList, which keeps the same order as the combo.
    /// </summary>
    private void guiB_UsbConnect_Click(object sender, EventArgs e)
    {
      try
      {
        connectUsb(_usbDeviceList[guiCB_UsbSelectDevice.SelectedIndex],
                    Int32.Parse(guiCB_UsbSelectBaudrate.Text),
                    (System.IO.Ports.Parity)guiCB_UsbSelectParity.SelectedIndex);
        this.Close();
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message, "Connection error", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    private void guiB_ConnectTCP_Click(object sender, EventArgs e)
    {
      try
      {
        // Int32.Parse throws for a port that is not a number; the catch below shows it.
        connectTCP_IP(guiTB_IP_Address.Text, Int32.Parse(guiTB_Port.Text), guiCB_UDP.Checked);
        this.Close();
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message, "Connection error", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    private void ConnectionWindow_FormClosed(object sender, FormClosedEventArgs e)
    {
      // Writes out the values the bindings from ConnectionWindow_Load have pushed into the
      // settings.
      ConnectionWindowSettings.Default.Save();
    }

    private void ConnectionWindow_Load(object sender, EventArgs e)
    {
      // The lists must be filled before the SelectedIndex bindings below restore saved positions.
      initSerial();
      initUsb();

      // restore
      if (this.guiTC_ConnectionModes.DataBindings.Count == 0)
      {
        // The guard stops the bindings from being added twice, which would throw because a
        // property can take only one binding.
        this.guiTC_ConnectionModes.DataBindings.Add(new Binding("SelectedIndex", ConnectionWindowSettings.Default, "TabIndex", true, DataSourceUpdateMode.OnPropertyChanged));
        // An empty list takes no saved index.
        if (guiCB_SerialSelectPort.Items.Count > 0)
          this.guiCB_SerialSelectPort.DataBindings.Add(new Binding("SelectedIndex", ConnectionWindowSettings.Default, "SerialPortIndex", true, DataSourceUpdateMode.OnPropertyChanged));
        // When the saved index selects nothing, the first port is chosen.
        if ((guiCB_SerialSelectPort.SelectedIndex == -1) && (guiCB_SerialSelectPort.Items.Count > 0))
          guiCB_SerialSelectPort.SelectedIndex = 0;
        // Bound to Text, so a typed baud rate is saved and restored as text.
        this.guiCB_SerialSelectBaudrate.DataBindings.Add(new Binding("Text", ConnectionWindowSettings.Default, "SerialBaudrateText", true, DataSourceUpdateMode.OnPropertyChanged));
        this.guiCB_SerialSelectParity.DataBindings.Add(new Binding("SelectedIndex", ConnectionWindowSettings.Default, "SerialParityIndex", true, DataSourceUpdateMode.OnPropertyChanged));

        // An empty list takes no saved index.
        if (guiCB_UsbSelectDevice.Items.Count > 0)
          this.guiCB_UsbSelectDevice.DataBindings.Add(new Binding("SelectedIndex", ConnectionWindowSettings.Default, "USB_PortIndex", true, DataSourceUpdateMode.OnPropertyChanged));
        // Same fallback to the first device as for serial ports.
        if ((guiCB_UsbSelectDevice.SelectedIndex == -1) && (guiCB_UsbSelectDevice.Items.Count > 0))
          guiCB_UsbSelectDevice.SelectedIndex = 0;
        this.guiCB_UsbSelectBaudrate.DataBindings.Add(new Binding("Text", ConnectionWindowSettings.Default, "USB_BaudrateText", true, DataSourceUpdateMode.OnPropertyChanged));
        this.guiCB_UsbSelectParity.DataBindings.Add(new Binding("SelectedIndex", ConnectionWindowSettings.Default, "USB_ParityIndex", true, DataSourceUpdateMode.OnPropertyChanged));

        this.guiTB_IP_Address.DataBindings.Add(new Binding("Text", ConnectionWindowSettings.Default, "IP_Address", true, DataSourceUpdateMode.OnPropertyChanged));

        this.guiTB_Port.DataBindings.Add(new Binding("Text", ConnectionWindowSettings.Default, "Port", true, DataSourceUpdateMode.OnPropertyChanged));
        // The UDP flag is saved along with the address and port.
        this.guiCB_UDP.DataBindings.Add(new Binding("Checked", ConnectionWindowSettings.Default, "UDP", true, DataSourceUpdateMode.OnPropertyChanged));

      }

    }



    #endregion
  }



}
