namespace VirtualCamera.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("40001")]
        public int VirtualCamera_PortNumber {
            get {
                return ((int)(this["VirtualCamera_PortNumber"]));
            }
            set {
                this["VirtualCamera_PortNumber"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("FF408C140001")]
        public string VirtualCamera_SerialNumber {
            get {
                return ((string)(this["VirtualCamera_SerialNumber"]));
            }
            set {
                this["VirtualCamera_SerialNumber"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public global::VirtualCamera.Data.ColumnSettings[] DeviceView_VirtualCamera {
            get {
                return ((global::VirtualCamera.Data.ColumnSettings[])(this["DeviceView_VirtualCamera"]));
            }
            set {
                this["DeviceView_VirtualCamera"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public global::VirtualCamera.Data.ColumnSettings[] DeviceView_Blurprints {
            get {
                return ((global::VirtualCamera.Data.ColumnSettings[])(this["DeviceView_Blurprints"]));
            }
            set {
                this["DeviceView_Blurprints"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0")]
        public global::System.Drawing.Size MainForm_Size {
            get {
                return ((global::System.Drawing.Size)(this["MainForm_Size"]));
            }
            set {
                this["MainForm_Size"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LastFolder_Recording {
            get {
                return ((string)(this["LastFolder_Recording"]));
            }
            set {
                this["LastFolder_Recording"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool VirtualCamera_UseAdvancedRecording {
            get {
                return ((bool)(this["VirtualCamera_UseAdvancedRecording"]));
            }
            set {
                this["VirtualCamera_UseAdvancedRecording"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("50000")]
        public int RTP_Min_Port {
            get {
                return ((int)(this["RTP_Min_Port"]));
            }
            set {
                this["RTP_Min_Port"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("60999")]
        public int RTP_Max_Port {
            get {
                return ((int)(this["RTP_Max_Port"]));
            }
            set {
                this["RTP_Max_Port"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool Panels_ItemBar_Visible {
            get {
                return ((bool)(this["Panels_ItemBar_Visible"]));
            }
            set {
                this["Panels_ItemBar_Visible"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool Panels_Log_Visible {
            get {
                return ((bool)(this["Panels_Log_Visible"]));
            }
            set {
                this["Panels_Log_Visible"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool Panels_Details_Visible {
            get {
                return ((bool)(this["Panels_Details_Visible"]));
            }
            set {
                this["Panels_Details_Visible"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public global::VirtualCamera.Data.ColumnSettings[] CameraDetailControl_ColumnSettings {
            get {
                return ((global::VirtualCamera.Data.ColumnSettings[])(this["CameraDetailControl_ColumnSettings"]));
            }
            set {
                this["CameraDetailControl_ColumnSettings"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool VirtualCamera_StartOnLoad {
            get {
                return ((bool)(this["VirtualCamera_StartOnLoad"]));
            }
            set {
                this["VirtualCamera_StartOnLoad"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("399")]
        public int Panels_Log_Splitter {
            get {
                return ((int)(this["Panels_Log_Splitter"]));
            }
            set {
                this["Panels_Log_Splitter"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("268")]
        public int Panels_Details_Splitter {
            get {
                return ((int)(this["Panels_Details_Splitter"]));
            }
            set {
                this["Panels_Details_Splitter"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("138")]
        public int Panels_ItemBar_Splitter {
            get {
                return ((int)(this["Panels_ItemBar_Splitter"]));
            }
            set {
                this["Panels_ItemBar_Splitter"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool MainForm_MinimizeToTray {
            get {
                return ((bool)(this["MainForm_MinimizeToTray"]));
            }
            set {
                this["MainForm_MinimizeToTray"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool UserSettings_Upgrade {
            get {
                return ((bool)(this["UserSettings_Upgrade"]));
            }
            set {
                this["UserSettings_Upgrade"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LastFolder_Projects {
            get {
                return ((string)(this["LastFolder_Projects"]));
            }
            set {
                this["LastFolder_Projects"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("5")]
        public double MJPEG_Recording_Buffer_Time {
            get {
                return ((double)(this["MJPEG_Recording_Buffer_Time"]));
            }
            set {
                this["MJPEG_Recording_Buffer_Time"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1000")]
        public int MJPEG_Recording_Buffer_Max_Num_Frames {
            get {
                return ((int)(this["MJPEG_Recording_Buffer_Max_Num_Frames"]));
            }
            set {
                this["MJPEG_Recording_Buffer_Max_Num_Frames"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10")]
        public int MJPEG_Recording_Buffer_Max_Consecutive_Reads {
            get {
                return ((int)(this["MJPEG_Recording_Buffer_Max_Consecutive_Reads"]));
            }
            set {
                this["MJPEG_Recording_Buffer_Max_Consecutive_Reads"] = value;
            }
        }
    }
}
