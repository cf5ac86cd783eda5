using Selrelix.SOLLALIO.GUI.CommChannels.Model;
using Selrelix.SOLLALIO.GUI.View.CommChannels;

namespace Selrelix.SOLLALIO.GUI.CommChannels.Controller;

/// <summary>
/// common interface to handle the communication channels in commandline connect controller
/// </summary>
public interface ICommChannelControler
{
  #region Properties
  /// <summary>
  /// The user control shown for this channel.
  /// </summary>
  IUiOrbCommChannel UiOrbCommChannel { get; }
  /// <summary>
  /// The model that builds the connect arguments for this channel.
  /// </summary>
  IOrbCommChanModel OrbCommChannelModel { get; }
  #endregion
}
