namespace Selrelix.SOLLALIO.GUI.ConnectionWindow;

[global::System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.4.0.0")]
public sealed class ConnectionWindowSettings : global::System.Configuration.ApplicationSettingsBase
{

    private static ConnectionWindowSettings defaultInstance = (ConnectionWindowSettings)global::System.Configuration.ApplicationSettingsBase.Synchronized(new ConnectionWindowSettings());

    public static ConnectionWindowSettings Default
    {
        get
        {
            return defaultInstance;
        }
    }

    [global::System.Configuration.UserScopedSettingAttribute()]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Configuration.DefaultSettingValueAttribute("0")]
    public int TabIndex
    {
        get
        {
            return ((int)(this["TabIndex"]));
        }
        set
        {
            this["TabIndex"] = value;
        }
    }
    
    [global::System.Configuration.UserScopedSettingAttribute()]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Configuration.DefaultSettingValueAttribute("0")]
    public int SerialPortIndex
    {
        get
        {
            return ((int)(this["SerialPortIndex"]));
        }
        set
        {
            this["SerialPortIndex"] = value;
        }
    }
    
    [global::System.Configuration.UserScopedSettingAttribute()]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Configuration.DefaultSettingValueAttribute("0")]
    public int USB_PortIndex
    {
        get
        {
            return ((int)(this["USB_PortIndex"]));
        }
        set
        {
            this["USB_PortIndex"] = value;
        }
    }
    
    [global::System.Configuration.UserScopedSettingAttribute()]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Configuration.DefaultSettingValueAttribute("127.0.0.1")]
    public string IP_Address
    {
        get
        {
            return ((string)(this["IP_Address"]));
        }
        set
        {
            this["IP_Address"] = value;
        }
    }
    
    [global::System.Configuration.UserScopedSettingAttribute()]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Configuration.DefaultSettingValueAttribute("4945")]
    public string Port
    {
        get
        {
            return ((string)(this["Port"]));
        }
        set
        {
            this["Port"] = value;
        }
    }
    
    [global::System.Configuration.UserScopedSettingAttribute()]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Configuration.DefaultSettingValueAttribute("False")]
    public bool UDP
    {
        get
        {
            return ((bool)(this["UDP"]));
        }
        set
        {
            this["UDP"] = value;
        }
    }
    
    [global::System.Configuration.UserScopedSettingAttribute()]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Configuration.DefaultSettingValueAttribute("0")]
    public int SerialParityIndex
    {
        get
        {
            return ((int)(this["SerialParityIndex"]));
        }
        set
        {
            this["SerialParityIndex"] = value;
        }
    }
    
    [global::System.Configuration.UserScopedSettingAttribute()]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Configuration.DefaultSettingValueAttribute("0")]
    public int USB_ParityIndex
    {
        get
        {
            return ((int)(this["USB_ParityIndex"]));
        }
        set
        {
            this["USB_ParityIndex"] = value;
        }
    }
    
    [global::System.Configuration.UserScopedSettingAttribute()]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Configuration.DefaultSettingValueAttribute("115200")]
    public string SerialBaudrateText
    {
        get
        {
            return ((string)(this["SerialBaudrateText"]));
        }
        set
        {
            this["SerialBaudrateText"] = value;
        }
    }
    
    [global::System.Configuration.UserScopedSettingAttribute()]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Configuration.DefaultSettingValueAttribute("115200")]
    public string USB_BaudrateText
    {
        get
        {
            return ((string)(this["USB_BaudrateText"]));
        }
        set
        {
            this["USB_BaudrateText"] = value;
        }
    }
}
