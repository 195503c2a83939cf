using System.CodeDom.Compiler;
using System.Configuration;
using System.Diagnostics;

namespace Genel.Properties;

[GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "17.0.3.0")]
public sealed class Settings1 : ApplicationSettingsBase
{
    private static Settings1 defaultInstance = (Settings1)SettingsBase.Synchronized(new Settings1());

    public static Settings1 Default
    {
        get
        {
            return defaultInstance;
        }
    }

    [UserScopedSetting]
    [DefaultSettingValue("True")]
    [DebuggerNonUserCode]
    public bool ClosedProperly
    {
        get
        {
            return (bool)this["ClosedProperly"];
        }
        set
        {
            this["ClosedProperly"] = value;
        }
    }
}
