using System;
using Selrelix.SOLLALIO.EmbeddedORB.Communication;

namespace Selrelix.SOLLALIO.GUI.ConnectionEstablisher.Model;

/// <summary>
/// Interface to controll a commandline connect establisher.
/// </summary>
public interface IConnectionEstablisherModel
{
  #region Properties
  /// <summary>
  /// gives the communication object with the established connection.
  /// </summary>
  ORB_Communication ConnectedOrbCommObj { get; }

  /// <summary>
  /// gives the current connection info
  /// </summary>
  string ConnectionInfo { get; }
  #endregion

  #region Methods
  /// <summary>
  /// Connects to ORB device over given communication channel
  /// </summary>
  /// <param name="commandLineString">string array [channelType connectionString] splitted command line</param>
  void Connect(string[] commandLineString);

  /// <summary>
  /// Disconnects from the connected ORB device
  /// </summary>
  void Disconnect();
  #endregion

  #region Events
  /// <summary>
  /// event to inform listeners about established connection
  /// </summary>
  event EventHandler? ConnectionEstablished;

  /// <summary>
  /// event to inform listeners about connection failures
  /// </summary>
  event EventHandler? ConnectionFailed;

  /// <summary>
  /// event to inform listeners about closed connections
  /// </summary>
  event EventHandler? ConnectionClosed;
  #endregion
}
