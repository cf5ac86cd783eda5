/*
 * Extends the channel controller with USB device and baud rate setters that take list indexes.
 */
namespace Selrelix.SOLLALIO.GUI.CommChannels.Controller.Usb
{
  public interface IUsbUiControler : ICommChannelControler
  {
    #region Methods
    void SetUsbDevice(string usbDeviceName, int selectionIndex);
    void SetBautrate(int bautrate, int selectionIndex);
    #endregion
  }
}
