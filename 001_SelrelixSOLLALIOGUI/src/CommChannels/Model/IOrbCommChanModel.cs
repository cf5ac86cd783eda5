namespace Selrelix.SOLLALIO.GUI.CommChannels.Model;

/// <summary>
/// Common interface holds common methode for all communication channels
/// </summary>
public interface IOrbCommChanModel
{
  #region methods
  /// <summary>
  /// methode to create the settings string for the channel
  /// </summary>
  /// <returns>string array of channel settings</returns>
  string[] CreateSetupString();
  #endregion
}
