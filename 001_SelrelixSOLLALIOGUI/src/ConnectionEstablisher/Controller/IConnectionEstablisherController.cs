using Selrelix.SOLLALIO.EmbeddedORB.Communication;

namespace Selrelix.SOLLALIO.GUI.ConnectionEstablisher.Controller;

/// <summary>
/// Interface to controll a commandline connect establisher.
/// </summary>
public interface IConnectionEstablisherController
{
  #region Properties
  /// <summary>
  /// gives the communication object with the established connection.
  /// </summary>
  ORB_Communication CommunicationInterface { get; }
  #endregion

  #region Methods
  /// <summary>
  /// sets the channel to establish
  /// </summary>
  void SetChannel(string name, int selectionIndex);

  /// <summary>
  /// connects to the selected channel (if any selected)
  /// </summary>
  void Connect();
  #endregion
}
