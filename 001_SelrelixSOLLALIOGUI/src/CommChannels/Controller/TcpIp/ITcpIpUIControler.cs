/*
 * Extends the channel controller with setters for the address, the port text and the UDP flag.
 */
namespace Selrelix.SOLLALIO.GUI.CommChannels.Controller.TcpIp
{
  public interface ITcpIpUiControler : ICommChannelControler
  {
    #region Public methods
    void SetIpAddress(string ipAddress);
    void SetPort(string port);
    void SetUdp(bool udp);
    #endregion
  }
}
