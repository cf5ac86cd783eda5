/*
 * Holds the USB channel data: the device and baud rate lists offered for selection, plus the
 * chosen device name, index and baud rate.
 */
namespace Selrelix.SOLLALIO.GUI.CommChannels.Model
{
  public interface IUsbConfigModel : IOrbCommChanModel
  {
    #region Properties
    string[] AvailableDeviceNames { get; }
    int[] AvailableBautrates { get; }

    string[] AvailableBautratesAsString { get; }
    string SelectedDeviceName { get; set; }
    int SelectedDeviceIndex { get; set; }
    int SelectedBautrate { get; set; }
    #endregion
  }
}
