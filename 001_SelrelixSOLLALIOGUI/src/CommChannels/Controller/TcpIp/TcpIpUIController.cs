/*
 * Connects the TCP/IP model to its settings view. The saved address, port and UDP flag are pushed
 * through the model's setters, which validate them, and the view is then filled from the model.
 * Validation results come back as model events. A valid value clears the field's red background
 * and is saved in the model's canonical form. An invalid value turns the field red and leaves both
 * the model value and the setting unchanged. The finalizer detaches these event handlers.
 */
using System.Drawing;
using Selrelix.SOLLALIO.GUI.CommChannels.Model;
using Selrelix.SOLLALIO.GUI.View.CommChannels;

namespace Selrelix.SOLLALIO.GUI.CommChannels.Controller.TcpIp;

internal class TcpIpUiController : ITcpIpUiControler
{
  #region ctor
  public TcpIpUiController()
  {
    _model = new TcpIpModel();
    _view = new TCP_IpConfigView(this, _model);
    // These setters run before BindModelEvents, so their validation events find no subscriber. An
    // unparsable saved address such as "abc" just leaves the model at loopback, which is why the
    // background colors are set explicitly below.
    SetIpAddress(TcpIpUiControllerSettings.Default.IpAddress);
    SetPort(TcpIpUiControllerSettings.Default.Port);
    SetUdp(TcpIpUiControllerSettings.Default.UdpChecked);
    _view.UpdateAllModelData();
    _view.SetIpAddressBackgColor(SystemColors.Window);
    _view.SetIpPortBackgColor(SystemColors.Window);
    BindModelEvents();
    _view.Show();
  }

  /// <summary>
  /// dtor
  /// </summary>
  ~TcpIpUiController()
  {
    ReleaseModelEvents();
  }
  #endregion

  #region Methods
  private void BindModelEvents()
  {
    _model.IpAddressValidationChecked += a_oModel_IpAddressValidationChecked;
    _model.PortValidationChecked += a_oModel_PortValidationChecked;
  }

  private void ReleaseModelEvents()
  {
    _model.IpAddressValidationChecked -= a_oModel_IpAddressValidationChecked;
    _model.PortValidationChecked -= a_oModel_PortValidationChecked;
  }

  private void a_oModel_PortValidationChecked(object? sender, ValidationEventArgs e)
  {
    if (e.ValueValid == true)
    {
      _view.SetIpPortBackgColor(SystemColors.Window);
      TcpIpUiControllerSettings.Default.Port = _model.Port;
      TcpIpUiControllerSettings.Default.Save();
    }
    else
    {
      _view.SetIpPortBackgColor(Color.Red);
    }
  }

  private void a_oModel_IpAddressValidationChecked(object? sender, ValidationEventArgs e)
  {
    if (e.ValueValid == true)
    {
      _view.SetIpAddressBackgColor(SystemColors.Window);
      TcpIpUiControllerSettings.Default.IpAddress = _model.IpAddress;
      TcpIpUiControllerSettings.Default.Save();
    }
    else
    {
      _view.SetIpAddressBackgColor(Color.Red);
    }
  }
  #endregion

  #region ICommChannelControler interface impl
  public IUiOrbCommChannel UiOrbCommChannel => _view;

  public IOrbCommChanModel OrbCommChannelModel => _model;
  #endregion

  #region ITcpIpUiControler
  public void SetIpAddress(string ipAddress)
  {
    _model.IpAddress = ipAddress;
  }

  public void SetPort(string port)
  {
    _model.Port = port;
  }

  /// <summary>
  /// Unlike the address and port, the UDP flag has no validation and is saved on every call.
  /// </summary>
  public void SetUdp(bool udp)
  {
    _model.Udp = udp;
    TcpIpUiControllerSettings.Default.UdpChecked = _model.Udp;
    TcpIpUiControllerSettings.Default.Save();
  }
  #endregion

  #region privat members
  private readonly TCP_IpConfigView _view;
  private readonly TcpIpModel _model;
  #endregion
}
