/*
 * Builds the serial channel's model and settings view, fills the view's baud rate and port lists,
 * and restores the list positions saved in user settings. Selections come back through
 * SetSerialPortName and SetBautrate. Each writes the value into the model and saves the list index
 * at once, so the next construction reselects the same entries. The model and view are exposed
 * through the common channel interface for the code that assembles connections.
 */
using System.IO.Ports;
using Selrelix.SOLLALIO.GUI.CommChannels.Model;
using Selrelix.SOLLALIO.GUI.CommChannels.View;
using Selrelix.SOLLALIO.GUI.View.CommChannels;

namespace Selrelix.SOLLALIO.GUI.CommChannels.Controller.SerialPort;

public class SerialPortUiController : ISerialPortUiController
{
  #region ctor
  public SerialPortUiController()
  {
    _serialConfigModel = new SerialConfigModel();
    _view = new SerialConfigView(this);
    _view.PopulateBautrates(_serialConfigModel.AvailableBautratesAsString);
    _view.SetBautrateSelectedIndex(SerialPortUiControllerSettings.Default.SelectedBautrateIndex);

    var ports = _serialConfigModel.AvailablePortnames;
    _view.PopulateSerialPortNames(ports);
    // If no serial port is found, the port list is disabled and left unselected instead of
    // applying a saved index.
    if (ports.Length == 0)
    {
      _view.SerialPortNamesCbEnabled(false);
      _view.SetSerialPortNamesSelectedIndex(-1);
    }
    else
    {
      _view.SetSerialPortNamesSelectedIndex(SerialPortUiControllerSettings.Default.SelectedPortNameIndex);
    }
  }
  #endregion

  #region ISerialPortUiController
  public void SetSerialPortName(string portName, int selectionIndex)
  {
    // Model
    _serialConfigModel.SelectedPortname = portName;

    // Settings
    SerialPortUiControllerSettings.Default.SelectedPortNameIndex = selectionIndex;
    SerialPortUiControllerSettings.Default.Save();
  }

  public void SetBautrate(int bautrate, int selectionIndex)
  {
    // Model
    _serialConfigModel.SelectedBautrate = bautrate;

    // Settings
    SerialPortUiControllerSettings.Default.SelectedBautrateIndex = selectionIndex;
    SerialPortUiControllerSettings.Default.Save();
  }
  #endregion

  #region ICommChannelControler interface impl
  public IUiOrbCommChannel UiOrbCommChannel => _view;

  public IOrbCommChanModel OrbCommChannelModel => _serialConfigModel;
  #endregion

  #region privat members
  private readonly SerialConfigView _view;
  private readonly SerialConfigModel _serialConfigModel;
  #endregion
}
