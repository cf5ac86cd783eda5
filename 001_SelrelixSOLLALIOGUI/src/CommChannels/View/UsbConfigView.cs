/*
 * Provides a user control for picking the USB device and baud rate. The controller fills both
 * drop-down lists and sets their starting positions through the public methods. Each applied
 * position, and each later change to a real entry, is reported back through the controller's
 * SetUsbDevice or SetBautrate. When nothing is selected, an empty name or a zero rate is reported.
 * Out-of-range positions fall back to no selection.
 */
using System;
using System.Windows.Forms;
using Selrelix.SOLLALIO.GUI.CommChannels.Controller.Usb;
using Selrelix.SOLLALIO.GUI.View.CommChannels;

namespace Selrelix.SOLLALIO.GUI.CommChannels.View;

public partial class UsbConfigView : UserControl, IUiOrbCommChannel
{
  private readonly IUsbUiControler _controler;

  public UsbConfigView(IUsbUiControler controler)
  {
    _controler = controler;
    InitializeComponent();
  }

  public UserControl GetUserControl()
  {
    return this;
  }

  public string ChannelName => "USB";

  public void PopulateUsbDeviceNames(string[] portNames)
  {
    guiCB_UsbSelectDevice.Items.AddRange(portNames);
  }

  public void PopulateBautrates(string[] bautRates)
  {
    guiCB_UsbSelectBaudrate.Items.AddRange(bautRates);
  }

  /// <summary>
  /// For example, a saved index of 3 with two devices becomes -1, which clears the selection and
  /// reports an empty name. An index below -1 would make the ComboBox throw.
  /// </summary>
  public void SetUsbDeviceNamesSelectedIndex(int index)
  {
    if (guiCB_UsbSelectDevice.Items.Count == 0)
    {
      guiCB_UsbSelectDevice.SelectedIndex = -1;
      _controler.SetUsbDevice(string.Empty, -1);
      return;
    }
    else if (guiCB_UsbSelectDevice.Items.Count >= 1)
    {
      if (index >= guiCB_UsbSelectDevice.Items.Count)
        index = -1;
      // Changing the position also raises SelectedIndexChanged, so a valid index can reach
      // SetUsbDevice twice with the same values.
      guiCB_UsbSelectDevice.SelectedIndex = index;
    }

    if (index > -1)
    {
      // Sets model to new value
      _controler.SetUsbDevice(guiCB_UsbSelectDevice.SelectedItem.ToString(), index);
    }
    else
    {
      _controler.SetUsbDevice(string.Empty, index);
    }
  }

  public void SetBautrateSelectedIndex(int index)
  {
    if (guiCB_UsbSelectBaudrate.Items.Count >= 1)
    {
      if (index >= guiCB_UsbSelectBaudrate.Items.Count)
        index = -1;
      guiCB_UsbSelectBaudrate.SelectedIndex = index;
    }

    if (guiCB_UsbSelectBaudrate.Items.Count == 0)
    {
      guiCB_UsbSelectBaudrate.SelectedIndex = -1;
      _controler.SetBautrate(0, -1);
    }
    else
    {
      if (index > -1)
      {
        // Sets model to new value
        _controler.SetBautrate(int.Parse(guiCB_UsbSelectBaudrate.SelectedItem.ToString()), index);
      }
      else
      {
        // A cleared baud rate selection is reported as rate 0.
        _controler.SetBautrate(int.Parse("0"), index);
      }
    }
  }

  public void UsbDeviceNamesCbEnabled(bool enable)
  {
    guiCB_UsbSelectDevice.Enabled = enable;
  }

  public void UsbDeviceBaudratesCbEnabled(bool enable)
  {
    guiCB_UsbSelectBaudrate.Enabled = enable;
  }

  /// <summary>
  /// Ignores -1, where SelectedItem is null, so clearing the list reports nothing from here.
  /// </summary>
  private void guiCB_UsbSelectDevice_SelectedIndexChanged(object sender, EventArgs e)
  {
    // Sets model to new value
    if (guiCB_UsbSelectDevice.SelectedIndex > -1)
      _controler.SetUsbDevice(guiCB_UsbSelectDevice.SelectedItem.ToString(), guiCB_UsbSelectDevice.SelectedIndex);
  }

  private void guiCB_UsbSelectBaudrate_SelectedIndexChanged(object sender, EventArgs e)
  {
    // Sets model to new value
    if (guiCB_UsbSelectBaudrate.SelectedIndex > -1)
      _controler.SetBautrate(int.Parse(guiCB_UsbSelectBaudrate.SelectedItem.ToString()), guiCB_UsbSelectBaudrate.SelectedIndex);
  }
}
