namespace Selrelix.SOLLALIO.GUI.CommChannels.Model;

/// <summary>
/// Provides data to serila config model
/// </summary>
public interface ISerialConfigModel : IOrbCommChanModel
{
  #region Properties
  string[] AvailablePortnames { get; }
  /// <summary>
  /// Both baud rate lists come from one setting in the same order, so an index matches in either.
  /// </summary>
  int[] AvailableBautrates { get; }
  string[] AvailableBautratesAsString { get; }
  string SelectedPortname { get; set; }
  int SelectedBautrate { get; set; }
  #endregion
}
