namespace Selrelix.SOLLALIO.EmbeddedORB.Communication.Defaults;



[System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "12.0.0.0")]
public sealed partial class CommunicationSettings : global::System.Configuration.ApplicationSettingsBase {
  private static CommunicationSettings defaultInstance = ((CommunicationSettings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new CommunicationSettings())));

  public static CommunicationSettings Default {
    get {
      return defaultInstance;
    }
  }

  [global::System.Configuration.ApplicationScopedSettingAttribute()]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w3.or" +
      "g/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">\r\n  <str" +
      "ing>1200</string>\r\n  <string>2400</string>\r\n  <string>4800</string>\r\n  <string>9" +
      "600</string>\r\n  <string>19200</string>\r\n  <string>38400</string>\r\n  <string>576" +
      "00</string>\r\n  <string>115200</string>\r\n</ArrayOfString>")]
  public global::System.Collections.Specialized.StringCollection SerialPortBautrates {
    get {
      return ((global::System.Collections.Specialized.StringCollection)(this["SerialPortBautrates"]));
    }
  }
}
