/*
 * Builds the USB channel's model and view, fills the view's baud rate and device lists, and
 * restores the saved list positions. The view answers each selection by calling SetUsbDevice or
 * SetBautrate, which update the model and save the index immediately. The model later puts the
 * device index, not the name, into its setup string.
 */
using Selrelix.SOLLALIO.GUI.CommChannels.Model;
using Selrelix.SOLLALIO.GUI.CommChannels.View;
using Selrelix.SOLLALIO.GUI.View.CommChannels;

namespace Selrelix.SOLLALIO.GUI.CommChannels.Controller.Usb;

public class UsbUiController : IUsbUiControler
{
  #region ctor
  public UsbUiController()
  {
    // The model is created first because the selection calls below call back into SetBautrate and
    // SetUsbDevice, which write to it.
    _model = new UsbConfigModel();
    _view = new UsbConfigView(this);
    _view.PopulateBautrates(_model.AvailableBautratesAsString);
    _view.SetBautrateSelectedIndex(UsbUiControllerSettings.Default.SelectedBautrateIndex);

    var deviceNames = _model.AvailableDeviceNames;
    _view.PopulateUsbDeviceNames(deviceNames);
    if (deviceNames.Length == 0)
    {
      _view.UsbDeviceNamesCbEnabled(false);
      _view.SetUsbDeviceNamesSelectedIndex(-1);
    }
    else
    {
      _view.SetUsbDeviceNamesSelectedIndex(UsbUiControllerSettings.Default.SelectedPortNameIndex);
    }
  }

  #endregion

  #region IUsbUiController

  public void SetUsbDevice(string usbDeviceName, int selectionIndex)
  {
    // Model
    _model.SelectedDeviceName = usbDeviceName;
    _model.SelectedDeviceIndex = selectionIndex;

    // Settings
    UsbUiControllerSettings.Default.SelectedPortNameIndex = selectionIndex;
    UsbUiControllerSettings.Default.Save();
  }

  public void SetBautrate(int bautrate, int selectionIndex)
  {
    // Model
    _model.SelectedBautrate = bautrate;

    // Settings
    UsbUiControllerSettings.Default.SelectedBautrateIndex = selectionIndex;
    UsbUiControllerSettings.Default.Save();
  }
  #endregion

  #region ICommChannelControler interface impl
  public IUiOrbCommChannel UiOrbCommChannel => _view;

  public IOrbCommChanModel OrbCommChannelModel => _model;
  #endregion

  #region privat members
  private readonly UsbConfigView _view;
  private readonly UsbConfigModel _model;
  #endregion
}
