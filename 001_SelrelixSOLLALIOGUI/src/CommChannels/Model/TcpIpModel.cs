using System;
using System.Net;
using System.Net.Sockets;

namespace Selrelix.SOLLALIO.GUI.CommChannels.Model;

/// <summary>
/// This class encapsulates all data and method for tcp/ip communication
/// </summary>
internal class TcpIpModel : ITcpIpModel
{
  #region private members
  private string _ipAddress = IPAddress.Loopback.ToString();
  private string _port = "4945";
  private bool _udp { get; set; }
  #endregion

  #region Methods
  /// <summary>
  /// fire portvalidation
  /// </summary>
  /// <param name="valid">portnumber valid</param>
  private void FirePortValidation(bool valid)
  {
    // The event is raised on the caller's thread; with no subscriber the check result is dropped.
    if (PortValidationChecked is null)
      return;

    var ea = new ValidationEventArgs(valid);
    PortValidationChecked(this, ea);
  }

  /// <summary>
  /// fire ip address validation
  /// </summary>
  /// <param name="valid">ip address valid</param>
  private void FireIpAddressValidation(bool valid)
  {
    if (IpAddressValidationChecked is null)
      return;

    var ea = new ValidationEventArgs(valid);
    IpAddressValidationChecked(this, ea);
  }
  #endregion

  #region ITcpIpModel
  public string IpAddress
  {
    get => _ipAddress;
    set
    {
      var check = new IPAddress(IPAddress.Loopback.GetAddressBytes());
      // Only a parsable address is stored, in the form IPAddress gives back; on failure the old
      // value stays and the event reports false.
      if(IPAddress.TryParse(value, out check) == true)
      {
        _ipAddress = check.ToString();
        FireIpAddressValidation(true);
      }
      else
      {
        FireIpAddressValidation(false);
      }

    }
  }

  public string Port
  {
    get => _port;
    set
    {
      int check;
      // Any text that int.TryParse reads as a port number (0 to 65535) is stored in canonical
      // form, so "0080" becomes "80".
      if (int.TryParse(value, out check) == true && check >= IPEndPoint.MinPort && check <= IPEndPoint.MaxPort)
      {
        _port = check.ToString();
        FirePortValidation(true);
      }
      else
      {
        FirePortValidation(false);
      }
    }
  }

  public bool Udp
  {
    get => _udp;
    set => _udp = value;
  }

  public event EventHandler<ValidationEventArgs>? IpAddressValidationChecked;
  public event EventHandler<ValidationEventArgs>? PortValidationChecked;

  /// <summary>
  /// This methode create the setting string for the tcp/ip com channel
  /// </summary>
  /// <returns>string array [-tcp ipAddress port]</returns>
  public string[] CreateSetupString()
  {
    if (Udp)
    {
      return new string[] { string.Empty, "-tcp", IpAddress, Port, "UDP" };
    }

    return new string[] { string.Empty, "-tcp", IpAddress, Port };
  }
  #endregion
}
