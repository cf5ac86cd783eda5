/*
 * Carries one flag that tells validation event subscribers whether the checked value was accepted.
 */
using System;

namespace Selrelix.SOLLALIO.GUI.CommChannels.Model;

public class ValidationEventArgs : EventArgs
{
  #region ctor
  public ValidationEventArgs(bool valid)
  {
    ValueValid = valid;
  }
  #endregion

  #region Properties
  public bool ValueValid { get; set; }
  #endregion
}
