/*
 * Launches a media file after optionally switching a monitor's display mode to suit it, and runs
 * user-configured commands around the playback. Main loads a .conf file beside the executable,
 * orders its steps, opens a settings dialog when there are no arguments, then parses the command
 * line into Options and hands them to RunOptionsAndReturnExitCode. That method merges config
 * values and defaults into the options and validates them. It then runs start commands, and for
 * each media file it computes a target mode, switches if the target differs from the current mode,
 * waits, and runs play and end-play commands. Afterwards it restores the original mode and runs
 * exit commands; the static flags _bFirstPlay and _bFirstModeChange carry trigger state across
 * files, and the optional black countdown form is shared by the delay step and closed at the end.
 */
using CommandLine;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using IXNOZA.Media;
using IXNOZA.Media.Display;
using IXNOZA.Media.Info;

namespace IXNOZA.Media.Launcher {
    /// <summary>
    /// Runs the playback sequence: start commands, per-file mode switch and delay, media commands,
    /// restore, exit commands.
    /// </summary>
    class Program {
        /// <summary>
        /// Set at the start of Main to the entry assembly's folder, before anything that can throw.
        /// </summary>
        public static string _sPath;
        /// <summary>
        /// Parsed once in Main and then read by RunOptionsAndReturnExitCode for options, commands
        /// and the resolution and frequency targets.
        /// </summary>
        private static IXNOZA.Media.Launcher.ConfigFile _configFile;
        /// <summary>
        /// True until the first file has passed its media commands; drives the START trigger.
        /// </summary>
        private static bool _bFirstPlay;
        /// <summary>
        /// True until the first real mode switch; drives the FIRST trigger.
        /// </summary>
        private static bool _bFirstModeChange;
        /// <summary>
        /// Created only when ShowBlackScreen is true; Delay and the final cleanup test it for null,
        /// so null means no black screen.
        /// </summary>
        private static frmCount _countForm;

        #region Show window in front screen on multimonitor with no topmost
        /// <summary>
        /// Moves the black screen onto the chosen monitor without making it topmost.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32", EntryPoint = "SetWindowPos")]
        public static extern long SetWindowPos(IntPtr hwnd, int hWndInsertAfter, int x, int y, int cx, int cy, int wFlags);
        #endregion

        /// <summary>
        /// Everything after the first three assignments sits in one try block, so any exception
        /// from reading the config, the dialog or the run is printed as an error line rather than
        /// ending the process abnormally.
        /// </summary>
        private static void Main(string[] args) {
            _sPath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location);
            // Both flags start true because the trigger checks read them before the first file
            // clears them.
            _bFirstPlay = true;
            _bFirstModeChange = true;
            try {
                string sAsmPath = System.Reflection.Assembly.GetEntryAssembly().Location;
                string sAsmDir = System.IO.Path.GetDirectoryName(sAsmPath);
                string sConfigFilename = String.Format("{0}.conf", System.IO.Path.GetFileNameWithoutExtension(sAsmPath));
                // The config file sits beside the executable and takes its name, e.g. Launcher.exe
                // reads Launcher.conf.
                System.IO.FileInfo file = new System.IO.FileInfo(String.Format("{0}{1}{2}", sAsmDir, System.IO.Path.DirectorySeparatorChar, sConfigFilename));
                IXNOZA.Config.ConfigParser config = new IXNOZA.Config.ConfigParser();
                // Any exception from parsing lands in the catch below, which prints it and skips
                // the rest of Main.
                _configFile = config.ParseFile<IXNOZA.Media.Launcher.ConfigFile>(file.FullName);
                // Steps are ordered once here, before the settings dialog or any command can run.
                _configFile.OrderSteps();


                // With no arguments the settings dialog opens; parsing still runs afterwards and
                // fails because the media file is required.
                if (args.Length == 0) {
                    // Visual styles and text rendering must be set before any window is created,
                    // which is why they come just ahead of the dialog.
                    Application.EnableVisualStyles();
                    Application.SetCompatibleTextRenderingDefault(false);
                    IXNOZA.Media.Launcher.ConfigForms.frmConfig frm = new IXNOZA.Media.Launcher.ConfigForms.frmConfig(_configFile, file.FullName);
                    frm.ShowDialog();
                }

                // WithParsed runs the whole launch sequence; on failure the parser has already
                // written help or errors to Console.Out through HelpWriter.
                new CommandLine.Parser(with => {
                    with.CaseInsensitiveEnumValues = true;
                    with.HelpWriter = Console.Out;
                    // Case-sensitive names keep -h as height, separate from help handling, while
                    // enum values like "mediainfo" still parse in any case.
                    with.EnableDashDash = false;
                    with.CaseSensitive = true;
                }).ParseArguments<Options>(args)
                    .WithParsed<Options>(opts => RunOptionsAndReturnExitCode(opts))
                    .WithNotParsed(errs => HandleParseError(errs));
            } catch (Exception err) {
                Console.Error.WriteLine(String.Format(IXNOZA.Media.Launcher.Strings.strError, err.Message));
            }
        }

        /// <summary>
        /// Does nothing, so after a parse failure Main simply returns with only the parser's own
        /// output on the console.
        /// </summary>
        private static void HandleParseError(IEnumerable<CommandLine.Error> errs) {

        }

        /// <summary>
        /// Returns nothing; when validation fails it prints one error line and skips straight to
        /// closing the countdown form.
        /// </summary>
        private static void RunOptionsAndReturnExitCode(Options opts) {
            // The config file fills options first, then defaults fill what is still null;
            // reversing these would let defaults hide config values.
            IXNOZA.Media.Launcher.ConfigManager.ApplyConfigFile(opts, _configFile);
            IXNOZA.Media.Launcher.ConfigManager.ApplyConfigDefaults(opts);

            // Only a valid configuration runs commands or touches the display.
            if (IXNOZA.Media.Launcher.ConfigManager.ValidateConfig(opts)) {
                if (opts.ShowBlackScreen == true) {
                    _countForm = new frmCount();
                    // Display is 1-based as in Windows numbering, hence the -1 when indexing.
                    int iScreen = Math.Min(Screen.AllScreens.Length, opts.Display.Value);
                    // Example: Display 3 with two monitors clamps to 2 and uses AllScreens[1];
                    // WorkingArea excludes the taskbar.
                    System.Drawing.Rectangle rScreen = Screen.AllScreens[iScreen - 1].WorkingArea;
                    // Insert-after 0 keeps the window at the top of the normal z-order, and flags
                    // 0 let both position and size apply, so the form fills the working area.
                    SetWindowPos(_countForm.Handle, 0, rScreen.Left, rScreen.Top, rScreen.Width, rScreen.Height, 0);
                    // Show, not ShowDialog, so the run continues while the form stays visible.
                    _countForm.Show();
                }

                if (opts.Verbose) {
                    Console.WriteLine(Strings.VComputedConfig);
                    // Orientation holds a quarter-turn count, so a value of 1 prints as 90
                    // degrees.
                    Console.WriteLine(String.Format(Strings.VRequiredDisplay, opts.Width, opts.Height, opts.BitDepth, opts.Frequency, opts.Orientation * 90));
                    Console.WriteLine(String.Format(Strings.VTargetedDisplay, opts.Display));
                    Console.WriteLine(String.Format(Strings.VRestoreAfterPlayback, opts.RestoreDisplay == true ? Strings.ON : Strings.OFF));
                    Console.WriteLine(String.Format(Strings.VDelayBeforePlayback, opts.Delay, opts.DelayIF));
                    Console.WriteLine(String.Format(Strings.VDisplayCountdownDuringDelay, opts.CountDown));
                    Console.WriteLine(String.Format(Strings.VVerboseMode, opts.Verbose ? Strings.ON : Strings.OFF));
                    Console.WriteLine(String.Format(Strings.VMediaFile, opts.MediaFile));
                    Console.WriteLine();
                    Console.WriteLine(Strings.VCommands);
                    // Lists every configured command, whatever its trigger.
                    foreach (IXNOZA.Media.Launcher.Commands.Command cmd in _configFile.Commands) {
                        Console.WriteLine(cmd.ToVerbose());
                    }
                    Console.WriteLine();
                    Console.WriteLine(Strings.VRunning);
                }

                #region Exec start commands
                // Start commands run once, before any file, in ascending Preference; OrderBy is
                // stable, so equal preferences keep config order, and the file argument is null
                // because no media file is involved yet.
                foreach (IXNOZA.Media.Launcher.Commands.Command cmd in from c in _configFile.Commands
                                                                   where c.Evaluate(trig: IXNOZA.Media.Launcher.Commands.TriggerCondition.Start)
                                                                   orderby c.Preference ascending
                                                                   select c) {
                    if (opts.Verbose) {
                        Console.WriteLine(Strings.VFoundExecuteCommand, cmd.ToString());
                    }
                    cmd.Do(null, opts.Verbose);
                } 
                #endregion

                List<MediaFile> lFiles = new List<MediaFile>();
                // The list holds just the command-line file, marked as main media, so MainPlay and
                // MainEndPlay triggers apply to it rather than Play and EndPlay.
                lFiles.Add(new MediaFile() { FileName = opts.MediaFile, MainMedia = true });

                // Read before any change, so the restore step can return to it.
                DisplaySettings original = DisplayManager.GetCurrentMode(GetDeviceName(opts));
                // current follows the mode last applied, starting from the mode read above.
                DisplaySettings current = original;

                DisplaySettings target = new DisplaySettings();
                target.Width = opts.Width.Value;
                target.Height = opts.Height.Value;
                target.BitCount = opts.BitDepth.Value;
                // The option's integer becomes the enum, so 0 to 3 mean 0, 90, 180 and 270
                // degrees.
                target.Orientation = (IXNOZA.Media.Display.Orientation)opts.Orientation.Value;
                target.Frequency = opts.Frequency.Value;

                // Replaces the computed target so hasChanges is false and the mode is left alone.
                if (opts.DisplayMode == DisplayMode.None)
                    target = original;

                foreach (MediaFile file in lFiles) {
                    // In this mode width, height and frequency may be replaced from the video,
                    // while bit depth and orientation keep their option values.
                    if (opts.DisplayMode == DisplayMode.MediaInfo) {
                        if (opts.Verbose) {
                            Console.WriteLine(String.Format(Strings.VAnalyzingMediafile, file.FileName));
                        }

                        // Stored on the file, together with the measured size and frame rate
                        // below, before any command is evaluated for this file.
                        MediaFileInfo info = new MediaInfoWrapper().Read(file.FileName);
                        file.Info = info;
                        // With no video stream the target becomes the current mode, so no switch
                        // happens for this file.
                        if (info.VideoStreams.Count == 0) {
                            // Printed even when verbose is off.
                            Console.WriteLine(Strings.VVideoStreamNotFound);
                            target = current;
                        } else {
                            // Only the first video stream decides the mode.
                            VideoStream videoInfo = info.VideoStreams[0];
                            file.Width = videoInfo.Width;
                            file.Height = videoInfo.Height;
                            file.Frequency = videoInfo.FrameRate;

                            if (opts.Verbose) {
                                Console.WriteLine(file.ToString());
                            }

                            //Video resolution
                            ResolutionTarget rt = _configFile.ResolutionTargets.Where(x => x.Min <= videoInfo.Width && x.Max >= videoInfo.Width).FirstOrDefault();
                            // The first target in list order whose inclusive Min to Max range
                            // holds the video width wins; e.g. a 1920-wide video with a 1281 to
                            // 1920 target takes that target's Width and Height, and no match keeps
                            // the option values; video height is not consulted.
                            if (rt != null) {
                                target.Width = rt.Width;
                                target.Height = rt.Height;
                                if (opts.Verbose) {
                                    Console.WriteLine(String.Format(Strings.VFoundResolution, rt.ToString()));
                                }
                            }
                            //Video framerate
                            FrequencyTarget fr = _configFile.FrequencyTargets.Where(x => x.Min <= videoInfo.FrameRate && x.Max >= videoInfo.FrameRate).FirstOrDefault();
                            // Same rule for frame rate: e.g. a 23.976 fps video with a 23 to 24
                            // target takes that target's Frequency, and no match keeps the option
                            // frequency.
                            if (fr != null) {
                                target.Frequency = fr.Frequency;
                                if (opts.Verbose) {
                                    Console.WriteLine(String.Format(Strings.VFoundFrequency, fr.ToString()));
                                }
                            }
                        }
                    }
                    if (opts.Verbose) {
                        Console.WriteLine(String.Format(Strings.VActualVideoMode, current.ToString()));
                        Console.WriteLine(String.Format(Strings.VTargetVideoMode, target.ToString()));
                    }

                    // Decides whether mode commands, a switch, and the MODE/FIRST triggers apply
                    // to this file.
                    bool hasChanges = !target.Equals(current);

                    if (hasChanges) {
                        #region exec mode commands
                        // Mode commands run before the switch and receive the file.
                        foreach (var cmd in from c in _configFile.Commands where c.Evaluate(file, IXNOZA.Media.Launcher.Commands.TriggerCondition.Mode) orderby c.Preference ascending select c) {
                            if (opts.Verbose) {
                                Console.WriteLine(Strings.VFoundExecuteCommand, cmd.ToString());
                            }
                            cmd.Do(file, opts.Verbose);
                        }
                        #endregion

                        #region Delay
                        // FIRST must be evaluated before _bFirstModeChange is cleared below.
                        bool delay =
                            opts.DelayIF == StartMode.All ||
                            opts.DelayIF == StartMode.Mode ||
                            (opts.DelayIF == StartMode.Start && _bFirstPlay) ||
                            (opts.DelayIF == StartMode.First && _bFirstModeChange);
                        // Example: with DelayIF First and CountDown Start, the first file that
                        // needs a switch still has both flags true, so it waits Delay seconds with
                        // the countdown shown.
                        bool countdown =
                            opts.CountDown == StartMode.All ||
                            opts.CountDown == StartMode.Mode ||
                            (opts.CountDown == StartMode.Start && _bFirstPlay) ||
                            (opts.CountDown == StartMode.First && _bFirstModeChange);
                        #endregion

                        if (opts.Verbose) {
                            Console.WriteLine(Strings.VSwitchVideo);
                        }
                        // SetDisplayMode prints a warning instead of throwing, so the steps below
                        // run whether or not the switch took effect.
                        SetDisplayMode(target, GetDeviceName(opts));
                        // Tracking the applied mode lets later files and the restore step skip
                        // identical switches.
                        current = target;
                        // Cleared only after the delay and countdown decisions above, so FIRST
                        // matches the first switch alone.
                        _bFirstModeChange = false;

                        // A false delay passes 0; Delay then waits nothing but still sets the
                        // countdown flag and shows 0 on the form.
                        Delay(opts, delay ? opts.Delay.Value : 0, countdown);
                    } else {
                        if (opts.Verbose) {
                            Console.WriteLine(Strings.VDontSwitchVideo);
                        }
                        #region Delay
                        // Without a mode change only ALL and START can still cause a delay.
                        bool delay =
                            opts.DelayIF == StartMode.All ||
                            (opts.DelayIF == StartMode.Start && _bFirstPlay);
                        bool countdown =
                            opts.CountDown == StartMode.All ||
                            (opts.CountDown == StartMode.Start && _bFirstPlay);
                        #endregion
                        Delay(opts, delay ? opts.Delay.Value : 0, countdown);
                    }

                    #region exec media commands
                    // A main file matches MainPlay, other files Play, and every file also matches
                    // AllPlay; since both tests are on one Where item, a command matching both
                    // still runs once per file.
                    foreach (var cmd in from c in _configFile.Commands where c.Evaluate(file, (file.MainMedia ? IXNOZA.Media.Launcher.Commands.TriggerCondition.MainPlay : IXNOZA.Media.Launcher.Commands.TriggerCondition.Play)) || c.Evaluate(file, IXNOZA.Media.Launcher.Commands.TriggerCondition.AllPlay) orderby c.Preference ascending select c) {
                        if (opts.Verbose) {
                            Console.WriteLine(Strings.VFoundExecuteCommand, cmd.ToString());
                        }
                        cmd.Do(file, opts.Verbose);
                    }
                    #endregion
                    // Cleared after media commands so START applies only to the first file.
                    _bFirstPlay = false;

                    #region exec end media commands
                    // End-play commands follow right after the play commands, with the same main,
                    // other and all pattern.
                    foreach (var cmd in from c in _configFile.Commands where c.Evaluate(file, (file.MainMedia ? IXNOZA.Media.Launcher.Commands.TriggerCondition.MainEndPlay : IXNOZA.Media.Launcher.Commands.TriggerCondition.EndPlay)) || c.Evaluate(file, IXNOZA.Media.Launcher.Commands.TriggerCondition.AllEndPlay) orderby c.Preference ascending select c) {
                        if (opts.Verbose) {
                            Console.WriteLine(Strings.VFoundExecuteCommand, cmd.ToString());
                        }
                        cmd.Do(file, opts.Verbose);
                    }
                    #endregion
                }

                // RestoreDisplay is compared with true, so a null value counts as off.
                if (opts.RestoreDisplay == true) {
                    if (opts.Verbose) {
                        Console.WriteLine(String.Format(Strings.VOriginalVideoMode, original.ToString()));
                    }
                    // Compared with current, not target, so a run that never switched does not
                    // switch back.
                    if (!original.Equals(current)) {

                        if (opts.Verbose) {
                            Console.WriteLine(Strings.VSwitchVideo);
                        }
                        SetDisplayMode(original, GetDeviceName(opts));
                    } else {
                        if (opts.Verbose) {
                            Console.WriteLine(Strings.VDontSwitchVideo);
                        }
                    }
                }

                #region exec exit commands
                // Exit commands run after the restore step, with a null file.
                foreach (IXNOZA.Media.Launcher.Commands.Command cmd in from c in _configFile.Commands
                                                                   where c.Evaluate(trig: IXNOZA.Media.Launcher.Commands.TriggerCondition.Exit)
                                                                   orderby c.Preference ascending
                                                                   select c) {
                    if (opts.Verbose) {
                        Console.WriteLine(Strings.VFoundExecuteCommand, cmd.ToString());
                    }
                    cmd.Do(null, opts.Verbose);
                } 
                #endregion
            } else {
                // On this path no start, media or exit command runs and the display is untouched.
                Console.Error.WriteLine(Strings.VExitBecauseError);
            }

            #region clean count
            // The form exists only when the black screen was shown; closing it also runs after a
            // failed validation.
            if (_countForm != null) {
                // Closing here removes the black screen after the exit commands have run.
                _countForm.Close();
            } 
            #endregion
        }

        /// <summary>
        /// Blocks one second per step, counting duration down to 1 on the form, then shows 0; zero
        /// or negative duration returns at once.
        /// </summary>
        private static void Delay(Options opts, int duration, bool countdown) {
            if (opts.Verbose) {
                Console.WriteLine(String.Format(countdown ? Strings.VApplyDelayWithCountdown : Strings.VApplyDelayWithoutCountdown, duration));
            }
            if (_countForm != null) {
                // Set even for a zero duration, so the form reflects the latest call.
                _countForm.ShowCountdown = countdown;
            }
            // Example: duration 3 shows 3, 2 and 1, one second each, about three seconds in all.
            for (int i = duration; i > 0; i--) {
                if (_countForm != null) {
                    _countForm.Value = i;
                }
                System.Threading.Thread.Sleep(1000);
            }
            if (_countForm != null) {
                _countForm.Value = 0;
            }
        }
        #region DisplayMode
        /// <summary>
        /// Display 2 gives \\.\Display2; the number goes in unchanged, so it is 1-based like the
        /// monitor index used for the black screen.
        /// </summary>
        private static string GetDeviceName(Options opts) {
            return String.Format("\\\\.\\Display{0}", opts.Display);
        }
        /// <summary>
        /// A failed mode change is reported as a warning and playback continues in the current
        /// mode.
        /// </summary>
        private static void SetDisplayMode(DisplaySettings set, string deviceName) {
            // Only the mode change itself is guarded; a failure leaves the caller's current
            // variable already set to the requested mode.
            try {
                DisplayManager.SetDisplayMode(set, deviceName);
            } catch (Exception err) {
                Console.Error.WriteLine(String.Format(IXNOZA.Media.Launcher.Strings.strWarning, err.Message));
            }
        }
        #endregion
    }
}
