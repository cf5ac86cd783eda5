namespace Selrelix.SOLLALIO.GUI.View.CommChannels;

/// <summary>
/// Common interface for communication channel usercontrols
/// </summary>
public interface IUiOrbCommChannel
{
  #region Methods
  System.Windows.Forms.UserControl GetUserControl();
  #endregion

  #region Properties
  /// <summary>
  /// A short label for the channel, such as "USB".
  /// </summary>
  string ChannelName { get; }
  #endregion
}
