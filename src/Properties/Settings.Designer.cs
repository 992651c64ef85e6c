namespace ralnelin.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "8.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("ralnelin.xml")]
        public string FilePath {
            get {
                return ((string)(this["FilePath"]));
            }
            set {
                this["FilePath"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Standart")]
        public global::ralnelin.enExportType ExportType {
            get {
                return ((global::ralnelin.enExportType)(this["ExportType"]));
            }
            set {
                this["ExportType"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("5")]
        public decimal MaxFileLength {
            get {
                return ((decimal)(this["MaxFileLength"]));
            }
            set {
                this["MaxFileLength"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool IsExportMCInfo {
            get {
                return ((bool)(this["IsExportMCInfo"]));
            }
            set {
                this["IsExportMCInfo"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool IsExportDataTable {
            get {
                return ((bool)(this["IsExportDataTable"]));
            }
            set {
                this["IsExportDataTable"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool IsLegendTable {
            get {
                return ((bool)(this["IsLegendTable"]));
            }
            set {
                this["IsLegendTable"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("DateTimeInRows")]
        public global::ralnelin.enMCIDShowStyle ShowStyleDataTable {
            get {
                return ((global::ralnelin.enMCIDShowStyle)(this["ShowStyleDataTable"]));
            }
            set {
                this["ShowStyleDataTable"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("3")]
        public int DeviderLinesCount {
            get {
                return ((int)(this["DeviderLinesCount"]));
            }
            set {
                this["DeviderLinesCount"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool IsUsePunktirLine {
            get {
                return ((bool)(this["IsUsePunktirLine"]));
            }
            set {
                this["IsUsePunktirLine"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("30")]
        public decimal DeviderLength {
            get {
                return ((decimal)(this["DeviderLength"]));
            }
            set {
                this["DeviderLength"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool AutoSizeConfigParameterColumn {
            get {
                return ((bool)(this["AutoSizeConfigParameterColumn"]));
            }
            set {
                this["AutoSizeConfigParameterColumn"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10")]
        public decimal CongifParameterColumnWidth {
            get {
                return ((decimal)(this["CongifParameterColumnWidth"]));
            }
            set {
                this["CongifParameterColumnWidth"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool AutoSizeConfigColumn {
            get {
                return ((bool)(this["AutoSizeConfigColumn"]));
            }
            set {
                this["AutoSizeConfigColumn"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10")]
        public decimal CongifColumnWidth {
            get {
                return ((decimal)(this["CongifColumnWidth"]));
            }
            set {
                this["CongifColumnWidth"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ShowAdditionCharacters {
            get {
                return ((bool)(this["ShowAdditionCharacters"]));
            }
            set {
                this["ShowAdditionCharacters"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool AutoSizeDataColumn {
            get {
                return ((bool)(this["AutoSizeDataColumn"]));
            }
            set {
                this["AutoSizeDataColumn"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("30")]
        public decimal DataColumnWidth {
            get {
                return ((decimal)(this["DataColumnWidth"]));
            }
            set {
                this["DataColumnWidth"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2")]
        public int NAPoint {
            get {
                return ((int)(this["NAPoint"]));
            }
            set {
                this["NAPoint"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool IntervalDateTime {
            get {
                return ((bool)(this["IntervalDateTime"]));
            }
            set {
                this["IntervalDateTime"] = value;
            }
        }
    }
}
