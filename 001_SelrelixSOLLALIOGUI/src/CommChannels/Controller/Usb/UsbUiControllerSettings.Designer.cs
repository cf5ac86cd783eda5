namespace Selrelix.SOLLALIO.GUI.CommChannels.Controller.Usb;



[System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "12.0.0.0")]
internal sealed partial class UsbUiControllerSettings : global::System.Configuration.ApplicationSettingsBase {
  private static UsbUiControllerSettings defaultInstance = ((UsbUiControllerSettings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new UsbUiControllerSettings())));

  public static UsbUiControllerSettings Default {
    get {
      return defaultInstance;
    }
  }

  [global::System.Configuration.UserScopedSettingAttribute()]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.Configuration.DefaultSettingValueAttribute("0")]
  public int SelectedPortNameIndex {
    get {
      return ((int)(this["SelectedPortNameIndex"]));
    }
    set {
      this["SelectedPortNameIndex"] = value;
    }
  }

  [global::System.Configuration.UserScopedSettingAttribute()]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.Configuration.DefaultSettingValueAttribute("0")]
  public int SelectedBautrateIndex {
    get {
      return ((int)(this["SelectedBautrateIndex"]));
    }
    set {
      this["SelectedBautrateIndex"] = value;
    }
  }
}
