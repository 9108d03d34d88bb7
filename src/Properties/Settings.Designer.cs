namespace RowConfigurator.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "12.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }

        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int lastaddr {
            get {
                return ((int)(this["lastaddr"]));
            }
            set {
                this["lastaddr"] = value;
            }
        }

        [global::System.Configuration.DefaultSettingValueAttribute("57600")]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int baudrate {
            get {
                return ((int)(this["baudrate"]));
            }
            set {
                this["baudrate"] = value;
            }
        }

        [global::System.Configuration.DefaultSettingValueAttribute("DRAVORIO_USB_ROW_FTDI_Controller_1")]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string lastlink {
            get {
                return ((string)(this["lastlink"]));
            }
            set {
                this["lastlink"] = value;
            }
        }

        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int lastConnType {
            get {
                return ((int)(this["lastConnType"]));
            }
            set {
                this["lastConnType"] = value;
            }
        }
    }
}

namespace DRAVORIO.Common.Helpers
{
    /// <summary>
    /// Strongly typed encoding selection
    /// </summary>
    internal enum TEXTENCODING
    {
        ASCII = 0,
        UTF_8 = 1,
        UNI16_BE = 2,
        UNI16_LE = 3
    }
    #region Константы

    /// <summary>
    /// Общие константы
    /// </summary>
    internal struct CommonConstants
    {
        public const string ConfigSubFolder = @"Config";
        public const string LogsSubFolder = @"Logs";
        public const string LicenseSubFolder = @"Licenses";

    }
    #endregion
}
