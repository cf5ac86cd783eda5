/*
 * Extends the channel controller with setters that take a chosen port or baud rate together with
 * its list index.
 */
namespace Selrelix.SOLLALIO.GUI.CommChannels.Controller.SerialPort
{
  public interface ISerialPortUiController : ICommChannelControler
  {
    #region Methods
    void SetSerialPortName(string portName, int selectionIndex);
    void SetBautrate(int bautrate, int selectionIndex);
    #endregion
  }
}
