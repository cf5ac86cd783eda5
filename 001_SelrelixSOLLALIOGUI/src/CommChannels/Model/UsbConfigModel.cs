/*
 * Holds the USB channel's choices and supplies the lists to choose from. Device labels are queried
 * from the D2XX driver on every read, and baud rates are read from the shared communication
 * settings. CreateSetupString turns the chosen device index and baud rate into channel arguments.
 */
using System.Collections.Generic;
using System.Linq;
using Selrelix.SOLLALIO.EmbeddedORB.Communication.Defaults;
using Selrelix.SOLLALIO.EmbeddedORB.Communication.USB;

namespace Selrelix.SOLLALIO.GUI.CommChannels.Model;

/// <summary>
/// This class encapsulates all data and method for usb communication
/// </summary>
internal class UsbConfigModel : IUsbConfigModel
{
  #region private members
  private string _selectedUsbDeviceName = string.Empty;
  #endregion

  #region ctor
  public UsbConfigModel()
  {
  }
  #endregion

  #region IUsbConfigModel
  public string[] AvailableDeviceNames
  {
    get
    {
      var deviceInfo = D2XX_Driver.listAvailableDevices();

      var names = new List<string>();
      foreach (var info in deviceInfo)
      {
        // For example, description "X", serial "A1" and location 5 give "X [A1 @ 5]".
        var name = $"{info.Description} [{info.SerialNumber} @ {info.LocationId.ToString()}]";
        names.Add(name);
      }

      return names.ToArray();
    }
  }

  public int[] AvailableBautrates
  {
    get
    {
      var autratesNumber = new List<int>();
      foreach (var autrateNumber in CommunicationSettings.Default.SerialPortBautrates)
      {
        // int.Parse throws on any non-numeric entry; the default list yields 1200 through 115200.
        autratesNumber.Add(int.Parse(autrateNumber));
      }

      return autratesNumber.ToArray();
    }
  }

  public string[] AvailableBautratesAsString => CommunicationSettings.Default.SerialPortBautrates.Cast<string>().ToList().ToArray();

  public string SelectedDeviceName
  {
    get => _selectedUsbDeviceName;
    set => _selectedUsbDeviceName = value;
  }

  public int SelectedDeviceIndex { get; set; }

  public int SelectedBautrate { get; set; }

  /// <summary>
  /// This methode create the setting string for the usb com channel
  /// </summary>
  /// <returns>string array [-usb index baudrate]</returns>
  public string[] CreateSetupString()
  {
    // Index 0 at 115200 gives "", "-usb", "0", "115200"; after SetUsbDevice with index -1, the
    // index reads "-1".
    return new[] { string.Empty, "-usb", SelectedDeviceIndex.ToString(), SelectedBautrate.ToString() };
  }
  #endregion
}
