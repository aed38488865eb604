/*
 * Fills in and checks launch settings held in an Options object. Both fill methods write a setting
 * only while it is still unset (null, or NotSet for the enum settings), so the first one to run
 * wins: calling ApplyConfigFile before ApplyConfigDefaults lets file values take precedence over
 * the built-in defaults, while the reverse order would leave the file unused. ValidateConfig then
 * confirms that the enum settings ended up with a value.
 */
using System;

using IXNOZA.Media.Info;

namespace IXNOZA.Media.Launcher
{
    public static class ConfigManager
    {
        /// <summary>
        /// Built-in fallbacks: for example a missing Width and Height become 1920 by 1080, and a
        /// missing Frequency becomes 60.
        /// </summary>
        public static void ApplyConfigDefaults(Options opts)
        {
            if (!opts.Delay.HasValue)
                opts.Delay = 0;
            if (opts.DelayIF == StartMode.NotSet)
                opts.DelayIF = StartMode.Mode;
            if (opts.CountDown == StartMode.NotSet)
                opts.CountDown = StartMode.First;
            // An unset display mode becomes None, which leaves the display settings alone.
            if (opts.DisplayMode == DisplayMode.NotSet)
                opts.DisplayMode = DisplayMode.None;
            if (!opts.Frequency.HasValue)
                opts.Frequency = 60;
            if (!opts.BitDepth.HasValue)
                opts.BitDepth = 32;
            if (!opts.Orientation.HasValue)
                opts.Orientation = 0;
            if (!opts.Width.HasValue)
                opts.Width = 1920;
            if (!opts.Height.HasValue)
                opts.Height = 1080;
            if (!opts.RestoreDisplay.HasValue)
                opts.RestoreDisplay = true;
            if (!opts.ShowBlackScreen.HasValue)
                opts.ShowBlackScreen = true;
            if (!opts.Display.HasValue)
                opts.Display = 1;
        }

        /// <summary>
        /// The file's own value may itself be unset, in which case the setting stays unset and
        /// ApplyConfigDefaults can still fill it.
        /// </summary>
        public static void ApplyConfigFile(Options opts, ConfigFile configFile)
        {
            if (!opts.Delay.HasValue)
                opts.Delay = configFile.Delay;
            if (opts.DelayIF == StartMode.NotSet)
                opts.DelayIF = configFile.DelayIF;
            if (opts.CountDown == StartMode.NotSet)
                opts.CountDown = configFile.CountDown;
            if (opts.DisplayMode == DisplayMode.NotSet)
                opts.DisplayMode = configFile.DisplayMode;
            if (!opts.Frequency.HasValue)
                opts.Frequency = configFile.Frequency;
            if (!opts.BitDepth.HasValue)
                opts.BitDepth = configFile.BitDepth;
            if (!opts.Orientation.HasValue)
                opts.Orientation = configFile.Orientation;
            if (!opts.Width.HasValue)
                opts.Width = configFile.Width;
            if (!opts.Height.HasValue)
                opts.Height = configFile.Height;
            if (!opts.RestoreDisplay.HasValue)
                opts.RestoreDisplay = configFile.RestoreDisplay;
            if (!opts.ShowBlackScreen.HasValue)
                opts.ShowBlackScreen = configFile.ShowBlackScreen;
            if (!opts.Display.HasValue)
                opts.Display = configFile.Display;
        }

        public static bool ValidateConfig(Options opts)
        {
            // Checks only the three enum settings, in this order, and reports just the first one
            // found NotSet before returning false; the nullable settings are not checked here.
            if (opts.DelayIF == StartMode.NotSet)
                Console.Error.WriteLine(Strings.NoDelayIfSet);
            else if (opts.CountDown == StartMode.NotSet)
                Console.Error.WriteLine(Strings.NoCountdownSet);
            else if (opts.DisplayMode == DisplayMode.NotSet)
                Console.Error.WriteLine(Strings.NoDisplayModeSet);
            else return true;

            return false;
        }
    }
}
