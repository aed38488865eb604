/*
 * Defines the launcher's command-line options for the CommandLineParser library, which reads them
 * through the Option and Value attributes, and marks some of them with IXNOZA.Config attributes
 * for reading and writing a config file. ToConfig writes the current values back out as annotated
 * config lines, one uppercase key and value per setting. The settings cover playback delay, the
 * countdown, the display mode and the target display format. The media file path and the verbose
 * flag are parsed but never written to the config.
 */
using CommandLine;
using System;
using System.Collections.Generic;

namespace IXNOZA.Media.Launcher {
    public class Options {

        /// <summary>
        /// Nullable so that an option left off the command line stays null rather than 0; ToConfig
        /// then writes nothing after the key, giving "DELAY " instead of "DELAY 0".
        /// </summary>
        [Option('d', "delay",
            HelpText = "Delay before launching playback. (Default = 0)")]
        public int? Delay { get; set; }

        /// <summary>
        /// DelayIF and CountDown share the StartMode enum but are set independently;
        /// ConfigOptionEnum names that enum for the config layer, and ToConfig writes the member
        /// name upper-cased.
        /// </summary>
        [Option("delayif",
            HelpText = "Sets the delay application trigger (NONE = Never apply delay, MODE = (Default) Apply delay each time the display mode is changed (except on restore when exiting.), FIRST : Apply delay only on first display mode change, START = Apply delay only once on startup, ALWAYS = Apply delay on every video file playback)")]
        [IXNOZA.Config.ConfigOptionEnum(EnumType = typeof(StartMode))]
        public StartMode DelayIF { get; set; }

        [Option("countdown",
            HelpText = "Sets the count down display trigger (NONE = Never show count down, MODE = Show count down each time the display mode is changed (except on restore when exiting.), FIRST : (Default) Show count down only on first display mode change, START = Show count down only once on startup, ALWAYS = Show count down on every video file playback)")]
        [IXNOZA.Config.ConfigOptionEnum(EnumType = typeof(StartMode))]
        public StartMode CountDown { get; set; }

        [Option("displaymode",
            HelpText = "Sets the display settings selection mode (NONE = (Default) Doesn't change the display settings, COMPUTED = Always use the computed display settings (config file, overrided by command line options), MEDIAINFO = Use MediaInfo library to read media file video stream format and compute with SECTION RESOLUTION and SECTION FREQUENCY)")]
        [IXNOZA.Config.ConfigOptionEnum(EnumType = typeof(DisplayMode))]
        public DisplayMode DisplayMode { get; set; }

        #region Fréquence
        /// <summary>
        /// The config name DEFAULTFREQUENCY differs from the command-line name frequency and
        /// matches the key ToConfig writes for this value.
        /// </summary>
        [Option('f', "frequency",
            HelpText = "Refresh rate of the screen. (Default = 60)")]
        [IXNOZA.Config.ConfigOption(Name = "DEFAULTFREQUENCY")]
        public int? Frequency { get; set; }
        #endregion

        [Option('b', "bitdepth",
            HelpText = "Colour bitdepth of the screen (Default = 32. For Windows 8 and upper, should only be 32).")]
        public int? BitDepth { get; set; }

        [Option('o', "orientation",
            HelpText = "Orientation of the screen (0 = (Default) no rotation, 1 = 90° clockwise, 2 = 180° clockwise, 3 = 270° clockwise.")]
        public int? Orientation { get; set; }
        #region Largeur
        [Option('w', "width",
            HelpText = "Width of the screen in pixels. (Default = 1920)")]
        public int? Width { get; set; }
        #endregion

        #region Hauteur
        [Option('h', "height",
            HelpText = "Height of the screen in pixels. (Default = 1080)")]
        public int? Height { get; set; }
        #endregion

        #region RestoreSettings
        /// <summary>
        /// The ZeroOne writing format matches ToConfig, which writes true as 1 and false as 0, so
        /// "RESTOREDISPLAY 1" means the setting is on.
        /// </summary>
        [Option('r', "restoredisplay",
            HelpText = "Restores display settings after end of playback. (Default = ON)")]
        [IXNOZA.Config.ConfigOptionBool(WritingFormat = Config.BoolStringFormat.ZeroOne)]
        public bool? RestoreDisplay { get; set; }
        #endregion

        #region Display
        [Option("display",
            HelpText = "Display where settings should be applied (1 to 3, use Windows numbering, Default = 1).")]
        public int? Display { get; set; }
        #endregion

        #region ShowBlackScreen
        [Option("showblackscreen",
            HelpText = "Displays a black screen while execution, also used for printing countdown. Needed to display the countdown. Enabled by default.")]
        [IXNOZA.Config.ConfigOptionBool(WritingFormat = Config.BoolStringFormat.ZeroOne)]
        public bool? ShowBlackScreen { get; set; }
        #endregion

        /// <summary>
        /// Unlike the other switches it is not nullable and defaults to false, and ToConfig does
        /// not write it.
        /// </summary>
        [Option("verbose",
            Default = false,
            HelpText = "Writes a line of information on console for each action.")]
        public bool Verbose { get; set; }

        #region MediaFile
        /// <summary>
        /// Positional argument at index 0, so it is the first bare value on the command line;
        /// because it is Required, parsing fails when it is missing.
        /// </summary>
        [CommandLine.Value(0,
            MetaName = "mediafile",
            Required = true,
            HelpText = "Media file to play.")]
        public string MediaFile { get; set; }
        #endregion

        /// <summary>
        /// Builds the config file as an array of lines in a fixed order. Lines starting with # are
        /// comments and empty strings separate the sections. ShowBlackScreen and RestoreDisplay are
        /// read through .Value, so both must be non-null before this is called, or a Nullable
        /// InvalidOperationException is thrown. The nullable ints are formatted directly, so Delay
        /// = 5 gives "DELAY 5" and a null gives "DELAY ".
        /// </summary>
        public virtual string[] ToConfig() {
            // Each setting is written as its uppercase key followed by a single space and its
            // value, for example "SHOWBLACKSCREEN 1" when ShowBlackScreen is true.
            return new List<string>() {
                "#General rule: always use hyphens arround any string containing spaces.",
                "#              use double hyphens to specify empty argument.",
                "#              use double hyphens inside a string to escape hyphens.",
                "",
                "# Delay before launching playback.",
                string.Format("DELAY {0}", Delay),
                "",
                "# Sets the delay application trigger:",
                "# NONE : Never apply delay",
                "# MODE : Apply delay each time the display mode is changed (except on restore when exiting.)",
                "# FIRST : Apply delay only on first display mode change",
                "# START : Apply delay only once on startup",
                "# ALL : Apply delay on every video file playback",
                string.Format("DELAYIF {0}", Enum.GetName(typeof(StartMode), this.DelayIF).ToUpper()),
                "",
                "# Sets the countdown display trigger:",
                "# NONE : Never show count down",
                "# MODE : Show count down each time the display mode is changed (except on restore when exiting.)",
                "# FIRST : Show count down only on first display mode change",
                "# START : Show count down only once on startup",
                "# ALL : Show count down on every video file playback",
                "# Regardless of this setting, the count down will not be displayed if there is no delay applied.",
                string.Format("COUNTDOWN {0}", Enum.GetName(typeof(StartMode), this.CountDown).ToUpper()),
                "",
                "# Sets the display settings selection mode:",
                "# NONE : Doesn't change the display settings",
                "# COMPUTED : Always use the computed display settings (config file, overrided by command line options)",
                "# MEDIAINFO : Use MediaInfo library to read media file video stream format and compute with SECTION RESOLUTION and SECTION FREQUENCY.",
                string.Format("DISPLAYMODE {0}", Enum.GetName(typeof(DisplayMode), this.DisplayMode).ToUpper()),
                "",
                "# If enabled, displays a black screen (used also for delay and/or countdown) to provide smooth transitions.",
                "# If disabled, countdown won't be displayed regardless of the COUNTDOWN setting.",
                string.Format("SHOWBLACKSCREEN {0}", this.ShowBlackScreen.Value ? 1 : 0),
                "",
                "# Restores display settings after end of playback.",
                string.Format("RESTOREDISPLAY {0}", this.RestoreDisplay.Value ? 1 : 0),
                "",
                "# Display where settings should be applied (1 to 3, use Windows numbering).",
                string.Format("DISPLAY {0}", this.Display),
                "",
                "# Coulour bitdepth of the screen (For Windows 8 and upper, should only be 32).",
                string.Format("BITDEPTH {0}", BitDepth),
                "",
                "# Default display resolution, applied if no match is found in RESOLUTION list.",
                string.Format("WIDTH {0}",Width),
                string.Format("HEIGHT {0}",Height),
                "",
                "# Default display framerate, applied if no match is found in FREQUENCY list.",
                string.Format("DEFAULTFREQUENCY {0}", Frequency),
                "",
                "# Orientation of the screen (0 = No rotation, 1 = 90° clockwise, 2 = 180° clockwise, 3 = 270° clockwise.",
                string.Format("ORIENTATION {0}", Orientation),
                ""
            }.ToArray();
        }
    }

    
}
