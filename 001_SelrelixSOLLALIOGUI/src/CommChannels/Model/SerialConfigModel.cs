using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using Selrelix.SOLLALIO.EmbeddedORB.Communication.Defaults;

namespace Selrelix.SOLLALIO.GUI.CommChannels.Model;

/// <summary>
/// This class encapsulates all data and method for serial port communication
/// </summary>
internal class SerialConfigModel : ISerialConfigModel
{
  #region private members
  private string _selectedPortName = string.Empty;
  #endregion

  #region ctor
  public SerialConfigModel()
  {
  }
  #endregion

  #region ISerialConfigModel
  /// <summary>
  /// Port names are read afresh on each get, so the list shows the ports present at that moment.
  /// </summary>
  public string[] AvailablePortnames => SerialPort.GetPortNames();

  /// <summary>
  /// Every entry of the setting must be a decimal integer; int.Parse throws FormatException
  /// otherwise.
  /// </summary>
  public int[] AvailableBautrates
  {
    get
    {
      var autratesNumber = new List<int>();
      foreach (var autrateNumber in CommunicationSettings.Default.SerialPortBautrates)
      {
        autratesNumber.Add(int.Parse(autrateNumber));
      }

      return autratesNumber.ToArray();
    }
  }

  public string[] AvailableBautratesAsString => CommunicationSettings.Default.SerialPortBautrates.Cast<string>().ToList().ToArray();

  public string SelectedPortname
  {
    get => _selectedPortName;
    set => _selectedPortName = value;
  }

  public int SelectedBautrate { get; set; }

  /// <summary>
  /// This methode create the setting string for the serial com channel
  /// </summary>
  /// <returns>string array [-serial portname baudrate]</returns>
  public string[] CreateSetupString()
  {
    // The result is a leading empty element, then the switch, port and rate; COM3 at 9600 gives
    // ["", "-serial", "COM3", "9600"].
    return new[] { string.Empty, "-serial", SelectedPortname, SelectedBautrate.ToString() };
  }
  #endregion
}
