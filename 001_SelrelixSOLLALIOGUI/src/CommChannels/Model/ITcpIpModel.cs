using System;

namespace Selrelix.SOLLALIO.GUI.CommChannels.Model;

/// <summary>
/// Provides data to tcp ip config model
/// </summary>
public interface ITcpIpModel : IOrbCommChanModel
{
  #region Properties
  string IpAddress { get; set; }
  string Port { get; set; }
  bool Udp { get; set; }
  #endregion

  #region Events
  /// <summary>
  /// Raised on every IpAddress set; true means the value was accepted.
  /// </summary>
  event EventHandler<ValidationEventArgs> IpAddressValidationChecked;
  event EventHandler<ValidationEventArgs> PortValidationChecked;
  #endregion
}
