namespace steeringWheelTraining;

using System.CodeDom.Compiler;
using System.Configuration;
using System.Diagnostics;
using System.Runtime.CompilerServices;

[CompilerGenerated]
[GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "18.4.0.0")]
internal sealed partial class Settings : ApplicationSettingsBase
{
    private static Settings defaultInstance = (Settings)(ApplicationSettingsBase)Synchronized((SettingsBase)new Settings());

    public static Settings Default => defaultInstance;

    [UserScopedSetting]
    [DebuggerNonUserCode]
    [DefaultSettingValue("False")]
    public bool HasGrantedMicrophonePermission {
        get {
            return (bool)((SettingsBase)this)["HasGrantedMicrophonePermission"];
        }
        set {
            ((SettingsBase)this)["HasGrantedMicrophonePermission"] = (object)value;
        }
    }
}
