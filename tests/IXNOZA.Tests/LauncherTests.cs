/*
 * Runs the built launcher as a separate mono process and checks what it ran and printed, then
 * checks ConfigManager's option merging and the element readers directly. Command builds a COMMAND
 * section whose EXEC step runs log.sh, which appends its arguments to steps.log in the launcher's
 * folder, so the log's line order shows which commands ran and when.
 */
using System.IO;
using IXNOZA.Config;
using IXNOZA.Media.Launcher;
using IXNOZA.Media.Launcher.Commands;
using Xunit;

namespace IXNOZA.Tests
{
    public class LauncherTests
    {
        /// <summary>
        /// The name joins trigger and preference, so Command(2, "MAINPLAY", "avi", ...) is named
        /// "MAINPLAY 2". An empty condition leaves a blank line inside the section.
        /// </summary>
        private static string Command(int preference, string trigger, string step, string condition = "")
        {
            return $"COMMAND {preference} \"{trigger} {preference}\"\nTRIGGER {trigger}\n{condition}\nEXEC /bin/sh \"log.sh {step}\"\nEND\n";
        }

        [Fact]
        public void LaunchRunsTheCommandsAtTheirTriggersAndSwitchesTheDisplay()
        {
            // The test commands are appended after the shipped settings, so those settings apply
            // too.
            string conf = File.ReadAllText(Helpers.ShippedConf)
                + Command(9999, "MAINPLAY", "player {0}")
                + Command(1, "MAINPLAY", "mainplay", "WAIT 10")
                + Command(2, "MAINPLAY", "avi", "FILENAME ENDSWITH .avi")
                + Command(1, "START", "start")
                + Command(1, "MODE", "mode")
                + Command(1, "ALLENDPLAY", "allendplay")
                + Command(1, "EXIT", "exit");
            var (dir, output) = Helpers.RunLauncher(conf, "--verbose --displaymode computed -w 1280 -h 720 -f 50 movie.mkv");

            // The avi command is listed in the verbose output, yet its FILENAME condition fails on
            // movie.mkv and it logs nothing. Among the MAINPLAY commands preference 1 logs before
            // 9999, whose {0} becomes the file name.
            Assert.Equal(new[] { "start", "mode", "mainplay", "player movie.mkv", "allendplay", "exit" },
                File.ReadAllLines(Path.Combine(dir, "steps.log")));
            Assert.Contains("Required display: 1280x720, 32 bits, 50 Hz", output);
            Assert.Contains("Display stand-in: set 1280x720 32 bits 50 Hz", output);
            Assert.Contains("*Command 'MAINPLAY 2' with preference 2:", output);
        }

        [Fact]
        public void MediaInfoModePicksTheTargetsFromTheVideoStream()
        {
            string conf = File.ReadAllText(Helpers.ShippedConf)
                + "RESOLUTION 1001 4000 1920 1080\nRESOLUTION 0 1000 1280 720\nFREQUENCY 24 60 60\nFREQUENCY 23 23.999 24\n";
            string sample = Path.Combine(Helpers.Root, "tests", "data", "sample.mkv");
            var (_, output) = Helpers.RunLauncher(conf, $"--verbose --displaymode mediainfo \"{sample}\"");
            // The sample's 640x360 at 23.976 fps falls in RESOLUTION 0 1000 and FREQUENCY 23
            // 23.999, giving 1280x720 at 24 Hz.
            Assert.Contains("640x360, ratio 1.778, 23.976 fps", output);
            Assert.Contains("Display stand-in: set 1280x720 32 bits 24 Hz", output);

            string audio = Path.Combine(Helpers.Root, "tests", "data", "audio.m4a");
            (_, output) = Helpers.RunLauncher(conf, $"--verbose --displaymode mediainfo \"{audio}\"");
            // A file without video changes no display setting.
            Assert.Contains("No video stream found", output);
            Assert.DoesNotContain("Display stand-in: set", output);
        }

        [Fact]
        public void CommandLineWinsOverTheFileAndTheFileOverTheDefaults()
        {
            var file = new ConfigFile { Width = 1000, Height = 700, DelayIF = StartMode.All, DisplayMode = DisplayMode.Computed };
            var opts = new Options { Width = 1280, DisplayMode = DisplayMode.None };
            // File values fill only what the command line left unset, then defaults fill the rest:
            // Width 1280 stays, Height 700 comes from the file, Frequency 60 and CountDown First
            // from the defaults. A DisplayMode of None given on the command line is kept over the
            // file's Computed.
            ConfigManager.ApplyConfigFile(opts, file);
            ConfigManager.ApplyConfigDefaults(opts);
            Assert.Equal(1280, opts.Width);
            Assert.Equal(700, opts.Height);
            Assert.Equal(60, opts.Frequency);
            Assert.Equal(StartMode.All, opts.DelayIF);
            Assert.Equal(StartMode.First, opts.CountDown);
            Assert.Equal(DisplayMode.None, opts.DisplayMode);
            Assert.True(ConfigManager.ValidateConfig(opts));

            var silent = new Options();
            ConfigManager.ApplyConfigFile(silent, file);
            Assert.Equal(DisplayMode.Computed, silent.DisplayMode);
            // Options with nothing applied fail validation.
            Assert.False(ConfigManager.ValidateConfig(new Options()));
        }

        [Fact]
        public void ConditionsAndStepsReadTheArgumentsTheyWrite()
        {
            var cases = new (CommandCondition, string)[]
            {
                (new RatioCommandCondition(), "RATIO 1.7 1.8"),
                (new FrequencyCommandCondition(), "FREQUENCY 23 24.5"),
                (new ResolutionCommandCondition(), "RESOLUTION 0 1920"),
                (new MediaInfoCommandCondition(), "MEDIAINFO VIDEO 1 Width EQUALTO 640"),
            };
            foreach (var (condition, line) in cases)
            {
                // SetCondition receives only the text after the verb.
                condition.SetCondition(line.Substring(line.IndexOf(' ') + 1));
                Assert.Equal(line, condition.ToConfig());
            }
            var exec = new ExecutionCommandStep();
            // With only a path given, the arguments are written as an empty quoted string.
            exec.SetParameters("/bin/true");
            Assert.Equal("EXEC \"/bin/true\" \"\"", exec.ToConfig());
        }

        [Fact]
        public void ShippedConfHoldsTheBuiltInDefaults()
        {
            var parsed = new ConfigParser().ParseFile<ConfigFile>(Helpers.ShippedConf);
            var defaults = new ConfigFile();
            ConfigManager.ApplyConfigDefaults(defaults);
            // The shipped file must equal the built-in defaults and already be in ToConfig's exact
            // form, line for line.
            Assert.Equal(defaults.ToConfig(), parsed.ToConfig());
            Assert.Equal(File.ReadAllLines(Helpers.ShippedConf), parsed.ToConfig());
        }
    }
}
