namespace IXNOZA.Media.Launcher {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Strings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Strings() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("IXNOZA.Media.Launcher.Strings", typeof(Strings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static string Condition_Filename {
            get {
                return ResourceManager.GetString("Condition_Filename", resourceCulture);
            }
        }
        
        internal static string Condition_Frequency {
            get {
                return ResourceManager.GetString("Condition_Frequency", resourceCulture);
            }
        }
        
        internal static string Condition_Mediainfo {
            get {
                return ResourceManager.GetString("Condition_Mediainfo", resourceCulture);
            }
        }
        
        internal static string Condition_Ratio {
            get {
                return ResourceManager.GetString("Condition_Ratio", resourceCulture);
            }
        }
        
        internal static string Condition_Resolution {
            get {
                return ResourceManager.GetString("Condition_Resolution", resourceCulture);
            }
        }

        internal static string DisplayMode_Computed {
            get {
                return ResourceManager.GetString("DisplayMode_Computed", resourceCulture);
            }
        }
        
        internal static string DisplayMode_MediaInfo {
            get {
                return ResourceManager.GetString("DisplayMode_MediaInfo", resourceCulture);
            }
        }
        
        internal static string DisplayMode_None {
            get {
                return ResourceManager.GetString("DisplayMode_None", resourceCulture);
            }
        }
        
        internal static string FrequencyTargetToString {
            get {
                return ResourceManager.GetString("FrequencyTargetToString", resourceCulture);
            }
        }
        
        internal static string MediaFileToString {
            get {
                return ResourceManager.GetString("MediaFileToString", resourceCulture);
            }
        }
        
        internal static string NoCountdownSet {
            get {
                return ResourceManager.GetString("NoCountdownSet", resourceCulture);
            }
        }
        
        internal static string NoDelayIfSet {
            get {
                return ResourceManager.GetString("NoDelayIfSet", resourceCulture);
            }
        }
        
        internal static string NoDisplayModeSet {
            get {
                return ResourceManager.GetString("NoDisplayModeSet", resourceCulture);
            }
        }
        
        internal static string OFF {
            get {
                return ResourceManager.GetString("OFF", resourceCulture);
            }
        }
        
        internal static string ON {
            get {
                return ResourceManager.GetString("ON", resourceCulture);
            }
        }
        
        internal static string ResolutionTargetToString {
            get {
                return ResourceManager.GetString("ResolutionTargetToString", resourceCulture);
            }
        }
        
        internal static string StartMode_All {
            get {
                return ResourceManager.GetString("StartMode_All", resourceCulture);
            }
        }
        
        internal static string StartMode_First {
            get {
                return ResourceManager.GetString("StartMode_First", resourceCulture);
            }
        }
        
        internal static string StartMode_Mode {
            get {
                return ResourceManager.GetString("StartMode_Mode", resourceCulture);
            }
        }
        
        internal static string StartMode_None {
            get {
                return ResourceManager.GetString("StartMode_None", resourceCulture);
            }
        }
        
        internal static string StartMode_Start {
            get {
                return ResourceManager.GetString("StartMode_Start", resourceCulture);
            }
        }

        internal static string Step_Exec {
            get {
                return ResourceManager.GetString("Step_Exec", resourceCulture);
            }
        }
        
        internal static string Step_Http {
            get {
                return ResourceManager.GetString("Step_Http", resourceCulture);
            }
        }
        
        internal static string Step_Path {
            get {
                return ResourceManager.GetString("Step_Path", resourceCulture);
            }
        }
        
        internal static string Step_Wait {
            get {
                return ResourceManager.GetString("Step_Wait", resourceCulture);
            }
        }
        
        internal static string StreamType_Audio {
            get {
                return ResourceManager.GetString("StreamType_Audio", resourceCulture);
            }
        }

        internal static string StreamType_General {
            get {
                return ResourceManager.GetString("StreamType_General", resourceCulture);
            }
        }

        internal static string StreamType_Text {
            get {
                return ResourceManager.GetString("StreamType_Text", resourceCulture);
            }
        }
        
        internal static string StreamType_Video {
            get {
                return ResourceManager.GetString("StreamType_Video", resourceCulture);
            }
        }

        internal static string strError {
            get {
                return ResourceManager.GetString("strError", resourceCulture);
            }
        }

        internal static string StringCondition_Contains {
            get {
                return ResourceManager.GetString("StringCondition_Contains", resourceCulture);
            }
        }
        
        internal static string StringCondition_EndsWith {
            get {
                return ResourceManager.GetString("StringCondition_EndsWith", resourceCulture);
            }
        }
        
        internal static string StringCondition_EqualTo {
            get {
                return ResourceManager.GetString("StringCondition_EqualTo", resourceCulture);
            }
        }
        
        internal static string StringCondition_NotContains {
            get {
                return ResourceManager.GetString("StringCondition_NotContains", resourceCulture);
            }
        }
        
        internal static string StringCondition_NotEqualTo {
            get {
                return ResourceManager.GetString("StringCondition_NotEqualTo", resourceCulture);
            }
        }
        
        internal static string StringCondition_StartsWith {
            get {
                return ResourceManager.GetString("StringCondition_StartsWith", resourceCulture);
            }
        }

        internal static string strWarning {
            get {
                return ResourceManager.GetString("strWarning", resourceCulture);
            }
        }

        internal static string Trigger_AllEndPlay {
            get {
                return ResourceManager.GetString("Trigger_AllEndPlay", resourceCulture);
            }
        }
        
        internal static string Trigger_AllPlay {
            get {
                return ResourceManager.GetString("Trigger_AllPlay", resourceCulture);
            }
        }
        
        internal static string Trigger_EndPlay {
            get {
                return ResourceManager.GetString("Trigger_EndPlay", resourceCulture);
            }
        }
        
        internal static string Trigger_Exit {
            get {
                return ResourceManager.GetString("Trigger_Exit", resourceCulture);
            }
        }
        
        internal static string Trigger_MainEndPlay {
            get {
                return ResourceManager.GetString("Trigger_MainEndPlay", resourceCulture);
            }
        }
        
        internal static string Trigger_MainPlay {
            get {
                return ResourceManager.GetString("Trigger_MainPlay", resourceCulture);
            }
        }
        
        internal static string Trigger_Mode {
            get {
                return ResourceManager.GetString("Trigger_Mode", resourceCulture);
            }
        }
        
        internal static string Trigger_Play {
            get {
                return ResourceManager.GetString("Trigger_Play", resourceCulture);
            }
        }
        
        internal static string Trigger_Start {
            get {
                return ResourceManager.GetString("Trigger_Start", resourceCulture);
            }
        }

        internal static string VActualVideoMode {
            get {
                return ResourceManager.GetString("VActualVideoMode", resourceCulture);
            }
        }
        
        internal static string VAnalyzingMediafile {
            get {
                return ResourceManager.GetString("VAnalyzingMediafile", resourceCulture);
            }
        }
        
        internal static string VApplyDelayWithCountdown {
            get {
                return ResourceManager.GetString("VApplyDelayWithCountdown", resourceCulture);
            }
        }
        
        internal static string VApplyDelayWithoutCountdown {
            get {
                return ResourceManager.GetString("VApplyDelayWithoutCountdown", resourceCulture);
            }
        }
        
        internal static string VCommands {
            get {
                return ResourceManager.GetString("VCommands", resourceCulture);
            }
        }
        
        internal static string VComputedConfig {
            get {
                return ResourceManager.GetString("VComputedConfig", resourceCulture);
            }
        }
        
        internal static string VDelayBeforePlayback {
            get {
                return ResourceManager.GetString("VDelayBeforePlayback", resourceCulture);
            }
        }
        
        internal static string VDisplayCountdownDuringDelay {
            get {
                return ResourceManager.GetString("VDisplayCountdownDuringDelay", resourceCulture);
            }
        }
        
        internal static string VDontSwitchVideo {
            get {
                return ResourceManager.GetString("VDontSwitchVideo", resourceCulture);
            }
        }
        
        internal static string VExitBecauseError {
            get {
                return ResourceManager.GetString("VExitBecauseError", resourceCulture);
            }
        }
        
        internal static string VFoundExecuteCommand {
            get {
                return ResourceManager.GetString("VFoundExecuteCommand", resourceCulture);
            }
        }
        
        internal static string VFoundFrequency {
            get {
                return ResourceManager.GetString("VFoundFrequency", resourceCulture);
            }
        }
        
        internal static string VFoundResolution {
            get {
                return ResourceManager.GetString("VFoundResolution", resourceCulture);
            }
        }
        
        internal static string VMediaFile {
            get {
                return ResourceManager.GetString("VMediaFile", resourceCulture);
            }
        }
        
        internal static string VOriginalVideoMode {
            get {
                return ResourceManager.GetString("VOriginalVideoMode", resourceCulture);
            }
        }
        
        internal static string VRequiredDisplay {
            get {
                return ResourceManager.GetString("VRequiredDisplay", resourceCulture);
            }
        }
        
        internal static string VRestoreAfterPlayback {
            get {
                return ResourceManager.GetString("VRestoreAfterPlayback", resourceCulture);
            }
        }
        
        internal static string VRunning {
            get {
                return ResourceManager.GetString("VRunning", resourceCulture);
            }
        }
        
        internal static string VSwitchVideo {
            get {
                return ResourceManager.GetString("VSwitchVideo", resourceCulture);
            }
        }
        
        internal static string VTargetedDisplay {
            get {
                return ResourceManager.GetString("VTargetedDisplay", resourceCulture);
            }
        }
        
        internal static string VTargetVideoMode {
            get {
                return ResourceManager.GetString("VTargetVideoMode", resourceCulture);
            }
        }
        
        internal static string VVerboseMode {
            get {
                return ResourceManager.GetString("VVerboseMode", resourceCulture);
            }
        }
        
        internal static string VVideoStreamNotFound {
            get {
                return ResourceManager.GetString("VVideoStreamNotFound", resourceCulture);
            }
        }
    }
}
