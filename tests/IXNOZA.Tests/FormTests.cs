/*
 * Drives the launcher's WinForms dialogs without showing them: tests build frmAddCommandElement,
 * frmCommands and frmConfig, set their private controls through Helpers.Field and SetText, and
 * press buttons with Helpers.Click. An accepted dialog ends with DialogResult OK and an element
 * whose ToConfig line is checked. A rejected one keeps DialogResult None and paints the bad field
 * red. One test swaps the Strings resource manager for marked texts, and the settings tests save a
 * file that ConfigParser must read back.
 */
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using IXNOZA.Config;
using IXNOZA.Media.Launcher;
using IXNOZA.Media.Launcher.Commands;
using IXNOZA.Media.Launcher.ConfigForms;
using Xunit;

namespace IXNOZA.Tests
{
    public class FormTests
    {
        /// <summary>
        /// Opens the element dialog, picks the kind, fills the panel ("field=text", or
        /// "field=#index" for a list) and clicks OK.
        /// </summary>
        private static frmAddCommandElement AddElement(CommandElementType type, string kind, params string[] fields)
        {
            // A null element makes the dialog create a new one. FindString matches the first item
            // starting with kind, ignoring case, and gives -1 when nothing matches.
            var f = new frmAddCommandElement(type, null);
            var lstType = Helpers.Field<ComboBox>(f, "lstType");
            lstType.SelectedIndex = lstType.FindString(kind);
            // The panel is read only after the kind is picked, so the fields filled belong to that
            // kind's panel.
            Fill(Helpers.Field<ctlCommandElement>(f, "_ctl"), fields);
            Helpers.Click(f, "btnOk");
            return f;
        }

        /// <summary>
        /// Splitting at the first '=' only lets values hold '='. A value starting with '#' always
        /// selects a list index, so such text cannot be typed through Fill.
        /// </summary>
        private static void Fill(object o, string[] fields)
        {
            foreach (var field in fields.Select(x => x.Split(new[] { '=' }, 2)))
            {
                if (field[1].StartsWith("#"))
                    Helpers.Field<ComboBox>(o, field[0]).SelectedIndex = int.Parse(field[1].Substring(1));
                else
                    Helpers.SetText(o, field[0], field[1]);
            }
        }

        [Fact]
        public void EachKindIsAddedThroughItsPanel()
        {
            // Each case gives the dialog type, the list text to pick, the field settings and the
            // line the element must write. For example, "23,5" typed into FREQUENCY is accepted
            // and written as 23.5, and list indexes 2 and 2 on MEDIAINFO give AUDIO and CONTAINS.
            var cases = new[]
            {
                (CommandElementType.Condition, "FILENAME", new[] { "lstCondition=#1", "txtPattern=.mkv" }, "FILENAME ENDSWITH .mkv"),
                (CommandElementType.Condition, "FREQUENCY", new[] { "txtMin=23,5", "txtMax=24" }, "FREQUENCY 23.5 24"),
                (CommandElementType.Condition, "MEDIAINFO", new[] { "lstType=#2", "txtIndex=1", "txtProperty=Format", "lstCondition=#2", "txtValue=AAC" }, "MEDIAINFO AUDIO 1 Format CONTAINS AAC"),
                (CommandElementType.Condition, "RATIO", new[] { "txtMin=1.7", "txtMax=1.8" }, "RATIO 1.7 1.8"),
                (CommandElementType.Condition, "RESOLUTION", new[] { "txtMin=0", "txtMax=1000" }, "RESOLUTION 0 1000"),
                (CommandElementType.Step, "EXEC", new[] { "txtFilename=/bin/echo", "txtArguments={0}" }, "EXEC \"/bin/echo\" \"{0}\""),
                (CommandElementType.Step, "HTTP", new[] { "txtURL=http://127.0.0.1/{0}" }, "HTTP http://127.0.0.1/{0}"),
                (CommandElementType.Step, "PATH", new[] { "txtPath=%APPPATH%" }, "PATH %APPPATH%"),
                (CommandElementType.Step, "WAIT", new[] { "txtDuration=500" }, "WAIT 500"),
            };
            foreach (var (type, kind, fields, expected) in cases)
            {
                var f = AddElement(type, kind, fields);
                // OK shows the panel accepted the fields; the element's line then checks that each
                // field reached its property.
                Assert.Equal(DialogResult.OK, f.DialogResult);
                Assert.Equal(expected, f.CommandElement.ToConfig());
            }
        }

        [Fact]
        public void PanelsMarkBadInputRedAndKeepTheDialogOpen()
        {
            // Each case sets one bad field: empty text, a word where a number is needed, zero for
            // an index or duration, or a decimal for a resolution.
            var cases = new[]
            {
                (CommandElementType.Condition, "FILENAME", "txtPattern", ""),
                (CommandElementType.Condition, "FREQUENCY", "txtMin", "fast"),
                (CommandElementType.Condition, "MEDIAINFO", "txtIndex", "0"),
                (CommandElementType.Condition, "MEDIAINFO", "txtProperty", ""),
                (CommandElementType.Condition, "RATIO", "txtMax", "wide"),
                (CommandElementType.Condition, "RESOLUTION", "txtMax", "12.5"),
                (CommandElementType.Step, "EXEC", "txtFilename", ""),
                (CommandElementType.Step, "HTTP", "txtURL", ""),
                (CommandElementType.Step, "PATH", "txtPath", ""),
                (CommandElementType.Step, "WAIT", "txtDuration", "abc"),
                (CommandElementType.Step, "WAIT", "txtDuration", "0"),
            };
            foreach (var (type, kind, field, text) in cases)
            {
                var f = AddElement(type, kind, field + "=" + text);
                Assert.Equal(DialogResult.None, f.DialogResult);
                // The red field is read from the panel inside the dialog, not from the dialog
                // itself.
                Assert.Equal(Color.Red, Helpers.Field<Control>(Helpers.Field<ctlCommandElement>(f, "_ctl"), field).BackColor);
            }
        }

        [Fact]
        public void EditingAnElementKeepsItsKind()
        {
            // Editing an existing element disables the kind list and changes that same object in
            // place, as Assert.Same checks.
            var r = new RatioCommandCondition { Min = 1, Max = 2 };
            var f = new frmAddCommandElement(CommandElementType.Condition, r);
            var lstType = Helpers.Field<ComboBox>(f, "lstType");
            Assert.False(lstType.Enabled);
            Assert.Equal("RATIO", ((ValueTextItem)lstType.SelectedItem).Value);
            Helpers.SetText(Helpers.Field<ctlCommandElement>(f, "_ctl"), "txtMax", "2.4");
            Helpers.Click(f, "btnOk");
            Assert.Same(r, f.CommandElement);
            Assert.Equal("RATIO 1 2.4", r.ToConfig());

            // A stream type the list does not hold (MEDIAINFO 42 in the file) must be picked first.
            var odd = new MediaInfoCommandCondition { StreamType = (MediaInfoLib.StreamKind)42, PropertyName = "Format" };
            var fo = new frmAddCommandElement(CommandElementType.Condition, odd);
            // OK is refused while no stream type is picked, so DialogResult stays None.
            Helpers.Click(fo, "btnOk");
            Assert.Equal(DialogResult.None, fo.DialogResult);
        }

        [Fact]
        public void CommandEditorMovesStepsAndRefusesABadPreference()
        {
            // One trigger condition and three WAIT steps of 1, 2 and 3.
            var c = new Command { Preference = 1, Name = "n" };
            c.AddItem(new TriggerCommandCondition { Condition = TriggerCondition.MainPlay });
            foreach (int d in new[] { 1, 2, 3 })
                c.AddItem(new WaitCommandStep { Duration = d });
            var f = new frmCommands(c);
            var lstSteps = Helpers.Field<ListBox>(f, "lstSteps");
            // Moving the third step up gives 1, 3, 2 with the selection following to index 1;
            // moving the first down then gives 3, 1, 2.
            lstSteps.SelectedIndex = 2;
            Helpers.Click(f, "btnStepUp");
            Assert.Equal(1, lstSteps.SelectedIndex);
            lstSteps.SelectedIndex = 0;
            Helpers.Click(f, "btnStepDown");
            Assert.Equal(new[] { "WAIT 3", "WAIT 1", "WAIT 2" }, c.Steps.Select(x => x.ToConfig()));

            // An edited step keeps its place, and can still be moved.
            lstSteps.SelectedIndex = 1;
            // Registered before the click, because btnStepEdit opens the dialog with ShowDialog,
            // which blocks until the timer fills the duration and presses OK.
            Helpers.OnDialog<frmAddCommandElement>(d =>
            {
                Helpers.SetText(Helpers.Field<ctlCommandElement>(d, "_ctl"), "txtDuration", "10");
                Helpers.Click(d, "btnOk");
            });
            Helpers.Click(f, "btnStepEdit");
            Assert.Equal(new[] { "WAIT 3", "WAIT 10", "WAIT 2" }, c.Steps.Select(x => x.ToConfig()));
            Assert.Equal(1, lstSteps.SelectedIndex);
            Helpers.Click(f, "btnStepDown");
            Assert.Equal(new[] { "WAIT 3", "WAIT 2", "WAIT 10" }, c.Steps.Select(x => x.ToConfig()));

            // The trigger change is made alongside the bad preference; after the fix, OK saves
            // both preference 7 and the trigger at index 8, which is Exit.
            Fill(f, new[] { "txtPreference=-1", "lstTrigger=#8" });
            Helpers.Click(f, "btnOk");
            Assert.Equal(DialogResult.None, f.DialogResult);
            Assert.Equal(Color.Red, Helpers.Field<TextBox>(f, "txtPreference").BackColor);
            Fill(f, new[] { "txtPreference=7" });
            Helpers.Click(f, "btnOk");
            Assert.Equal(DialogResult.OK, f.DialogResult);
            // The first config line is the header, with the name quoted.
            Assert.Equal("COMMAND 7 \"n\"", c.ToConfig()[0]);
            Assert.Equal(TriggerCondition.Exit, c.Trigger());

            // A trigger the list does not hold (TRIGGER 42 in the file) is kept on OK.
            var odd = new Command { Preference = 1, Name = "odd" };
            odd.AddItem(new TriggerCommandCondition { Condition = (TriggerCondition)42 });
            var fo = new frmCommands(odd);
            // OK succeeds without touching the trigger list, and the unlisted trigger value is
            // left on the command.
            Helpers.Click(fo, "btnOk");
            Assert.Equal(DialogResult.OK, fo.DialogResult);
            Assert.Equal((TriggerCondition)42, odd.Trigger());
        }

        /// <summary>
        /// Hands out every text with a mark in front, as a translation whose texts do not start
        /// with the keyword would.
        /// </summary>
        private class TranslatedStrings : ResourceManager
        {
            /// <summary>
            /// The English manager that every marked text is read from.
            /// </summary>
            private readonly ResourceManager _english;
            public TranslatedStrings(ResourceManager english) { _english = english; }
            /// <summary>
            /// Only this overload is replaced; each text comes back as the English one with the
            /// mark in front.
            /// </summary>
            public override string GetString(string name, CultureInfo culture) { return "» " + _english.GetString(name, culture); }
        }

        [Fact]
        public void TranslatedListTextsStillShowAndSaveTheStoredValues()
        {
            // The English manager is read through the property before the cached field is
            // replaced, so it can be put back in finally and later tests see the plain texts
            // again.
            var strings = typeof(Options).Assembly.GetType("IXNOZA.Media.Launcher.Strings");
            var field = strings.GetField("resourceMan", BindingFlags.NonPublic | BindingFlags.Static);
            var english = (ResourceManager)strings.GetProperty("ResourceManager", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            field.SetValue(null, new TranslatedStrings(english));
            try
            {
                var c = new Command { Preference = 1, Name = "n" };
                c.AddItem(new TriggerCommandCondition { Condition = TriggerCondition.MainEndPlay });
                var f = new frmCommands(c);
                // The item's Value stays the keyword while its shown text carries the mark.
                Assert.Equal("MAINENDPLAY", ((ValueTextItem)Helpers.Field<ComboBox>(f, "lstTrigger").SelectedItem).Value);

                var m = new MediaInfoCommandCondition { StreamType = MediaInfoLib.StreamKind.Text, PropertyName = "Format", Condition = StringCondition.NotContains, PropertyValue = "x" };
                var e = new frmAddCommandElement(CommandElementType.Condition, m);
                Assert.Equal("MEDIAINFO", ((ValueTextItem)Helpers.Field<ComboBox>(e, "lstType").SelectedItem).Value);
                Helpers.Click(e, "btnOk");
                Assert.Equal(DialogResult.OK, e.DialogResult);
                // The written line has stream index 1 although the element was built without one.
                Assert.Equal("MEDIAINFO TEXT 1 Format NOTCONTAINS x", m.ToConfig());
            }
            finally
            {
                field.SetValue(null, english);
            }
        }

        [Fact]
        public void SettingsDialogSavesWhatTheFileReadsBack()
        {
            // Starts from the shipped settings so only the changes below differ from the defaults.
            var config = new ConfigParser().ParseFile<ConfigFile>(Helpers.ShippedConf);
            var c = new Command { Preference = 5, Name = "all kinds" };
            // One condition or step of every kind, so the saved command covers each writer and
            // reader.
            foreach (CommandElement e in new CommandElement[]
            {
                new TriggerCommandCondition { Condition = TriggerCondition.MainPlay },
                new FilenameCommandCondition { Condition = StringCondition.NotContains, Pattern = "trailer" },
                new FrequencyCommandCondition { Min = 23, Max = 24.5 },
                new MediaInfoCommandCondition { StreamType = MediaInfoLib.StreamKind.Video, PropertyName = "Width", PropertyValue = "640" },
                new RatioCommandCondition { Min = 1.7, Max = 1.8 },
                new ResolutionCommandCondition { Min = 0, Max = 1000 },
                new PathCommandStep { Path = "%APPPATH%" },
                new ExecutionCommandStep { ExecutablePath = "/bin/echo", Arguments = "\"{0}\"" },
                new HttpCommandStep { URL = "http://127.0.0.1/{0}" },
                new WaitCommandStep { Duration = 10 },
            })
                c.AddItem(e);
            config.AddCommand(c);
            string file = Path.Combine(Helpers.TempDir(), "IXNOZAMediaLauncher.conf");

            // The dialog is given the path it saves to when OK is pressed.
            var f = new frmConfig(config, file);
            // List index 4 gives StartMode.All and index 2 gives DisplayMode.MediaInfo, as the
            // read-back checks.
            Fill(f, new[] { "txtDelay=3", "lstDelayIf=#4", "lstDisplayMode=#2", "txtWidth=1280",
                "txtResMin=0", "txtResMax=1000", "txtResWidth=1280", "txtResHeight=720" });
            // Two resolution targets are added and the first is then deleted, leaving only 1001 to
            // 4000 at 1920x1080.
            Helpers.Click(f, "btnResolutionAdd");
            Fill(f, new[] { "txtResMin=1001", "txtResMax=4000", "txtResWidth=1920", "txtResHeight=1080" });
            Helpers.Click(f, "btnResolutionAdd");
            Helpers.Field<ListBox>(f, "lstResolutions").SelectedIndex = 0;
            Helpers.Click(f, "btnResolutionDel");
            Fill(f, new[] { "txtFreqMin=23", "txtFreqMax=23.999", "txtFreqFrequency=24" });
            Helpers.Click(f, "btnFrequencyAdd");
            Helpers.Click(f, "btnOk");
            Assert.Equal(DialogResult.OK, f.DialogResult);

            var back = new ConfigParser().ParseFile<ConfigFile>(file);
            Assert.Equal(3, back.Delay);
            Assert.Equal(StartMode.All, back.DelayIF);
            Assert.Equal(DisplayMode.MediaInfo, back.DisplayMode);
            Assert.Equal(1280, back.Width);
            Assert.Equal("RESOLUTION 1001 4000 1920 1080", back.ResolutionTargets.Single().ToConfig());
            Assert.Equal("FREQUENCY 23 23.999 24", back.FrequencyTargets.Single().ToConfig());
            // The whole command, conditions and steps in order, must read back to the same lines.
            Assert.Equal(c.ToConfig(), back.Commands.Single().ToConfig());
        }

        [Fact]
        public void SettingsDialogWritesNothingOnABadFieldOrCancel()
        {
            var config = new ConfigParser().ParseFile<ConfigFile>(Helpers.ShippedConf);
            string file = Path.Combine(Helpers.TempDir(), "IXNOZAMediaLauncher.conf");
            var f = new frmConfig(config, file);
            // A non-numeric width makes OK refuse and mark the field, and Cancel afterwards must
            // leave no file at the path.
            Helpers.SetText(f, "txtWidth", "abc");
            Helpers.Click(f, "btnOk");
            Assert.Equal(DialogResult.None, f.DialogResult);
            Assert.Equal(Color.Red, Helpers.Field<TextBox>(f, "txtWidth").BackColor);
            Helpers.Click(f, "btnCancel");
            Assert.Equal(DialogResult.Cancel, f.DialogResult);
            Assert.False(File.Exists(file));
        }
    }
}
