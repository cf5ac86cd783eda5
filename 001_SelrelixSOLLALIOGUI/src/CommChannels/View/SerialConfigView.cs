/*
 * Holds the serial port and baud-rate drop-down lists of a channel panel and passes each selection
 * to an ISerialPortUiController. The controller fills the lists through the Populate methods and
 * sets the starting choice through the Set…SelectedIndex methods. User changes come back through
 * the SelectedIndexChanged handlers that InitializeComponent wires up. The port goes to the
 * controller as its text, and the baud rate goes as the item text parsed to int, each with its
 * list index.
 */
using System;
using System.Windows.Forms;
using Selrelix.SOLLALIO.GUI.CommChannels.Controller.SerialPort;
using Selrelix.SOLLALIO.GUI.View.CommChannels;

namespace Selrelix.SOLLALIO.GUI.CommChannels.View;

/// <summary>
/// The serial twin of UsbConfigView: port and baud rate pickers that report every change to the
/// controller.
/// </summary>
public partial class SerialConfigView : UserControl, IUiOrbCommChannel
{
  private readonly ISerialPortUiController _controler;

  public SerialConfigView(ISerialPortUiController controler)
  {
    _controler = controler;
    InitializeComponent();
  }

  public UserControl GetUserControl()
  {
    return this;
  }

  public string ChannelName => "Serial";

  public void PopulateSerialPortNames(string[] portNames)
  {
    // Appends without clearing, so a second call lists the names again.
    guiCB_SerialSelectPort.Items.AddRange(portNames);
  }

  public void PopulateBautrates(string[] bautRates)
  {
    guiCB_SerialSelectBaudrate.Items.AddRange(bautRates);
  }

  /// <summary>
  /// An index past the end of the list becomes -1; the controller always gets the shown selection.
  /// </summary>
  public void SetSerialPortNamesSelectedIndex(int index)
  {
    // With three items, index 5 becomes -1, so the list shows nothing and the controller gets an
    // empty name with -1. Setting SelectedIndex raises SelectedIndexChanged only on a change, and
    // that handler reports too. This direct call means even an unchanged or cleared selection
    // reaches the controller.
    if (index >= guiCB_SerialSelectPort.Items.Count)
      index = -1;
    guiCB_SerialSelectPort.SelectedIndex = index;
    _controler.SetSerialPortName(index > -1 ? guiCB_SerialSelectPort.SelectedItem.ToString() : string.Empty, index);
  }

  public void SetBautrateSelectedIndex(int index)
  {
    if (index >= guiCB_SerialSelectBaudrate.Items.Count)
      index = -1;
    guiCB_SerialSelectBaudrate.SelectedIndex = index;
    // -1 reports baud rate 0, and an item text that is not a whole number makes int.Parse throw.
    _controler.SetBautrate(index > -1 ? int.Parse(guiCB_SerialSelectBaudrate.SelectedItem.ToString()) : 0, index);
  }

  public void SerialPortNamesCbEnabled(bool enable)
  {
    guiCB_SerialSelectPort.Enabled = enable;
  }

  private void guiCB_SerialSelectPort_SelectedIndexChanged(object sender, EventArgs e)
  {
    // A cleared selection (-1) is not reported here.
    if (guiCB_SerialSelectPort.SelectedIndex > -1)
      _controler.SetSerialPortName(guiCB_SerialSelectPort.SelectedItem.ToString(), guiCB_SerialSelectPort.SelectedIndex);
  }

  private void guiCB_SerialSelectBaudrate_SelectedIndexChanged(object sender, EventArgs e)
  {
    if (guiCB_SerialSelectBaudrate.SelectedIndex > -1)
      _controler.SetBautrate(int.Parse(guiCB_SerialSelectBaudrate.SelectedItem.ToString()), guiCB_SerialSelectBaudrate.SelectedIndex);
  }
}
