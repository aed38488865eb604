/*
 * Exercises ConfigParser by writing small settings files into a fresh temporary folder, parsing
 * them into the attributed fixture classes below and saving objects back to disk. The fixtures'
 * attributes set the option names, argument order, ranges, defaults and bool spellings the parser
 * must honour. Group stands for a section whose inner lines become Item objects until END. Write
 * feeds every test, and ParseError unwraps a reflection wrapper so assertions see the parser's own
 * message.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using IXNOZA.Config;
using IXNOZA.Media.Launcher;
using IXNOZA.Media.Launcher.Commands;
using Xunit;

namespace IXNOZA.Tests
{
    /// <summary>
    /// Order puts Key before Count, so the saved line ITEM "k 1" 2 reads back as Key "k 1" and
    /// Count 2.
    /// </summary>
    [ConfigSectionItem(Name = "item")]
    public class Item
    {
        [ConfigOption(Order = 1)]
        public string Key { get; set; }

        [ConfigOption(Order = 2)]
        public int Count { get; set; }
    }

    /// <summary>
    /// Title is the section's header argument, as in "GROUP first". The parser passes each inner
    /// item to AddItem, and the items come back through GetItems.
    /// </summary>
    public class Group : IConfigSection
    {
        /// <summary>
        /// Keeps items in the order they were added; GetItems hands out an array copy rather than
        /// the list itself.
        /// </summary>
        private readonly System.Collections.Generic.List<object> _items = new System.Collections.Generic.List<object>();

        [ConfigOption(Order = 1)]
        public string Title { get; set; }

        public void AddItem(object o) { _items.Add(o); }
        public object[] GetItems() { return _items.ToArray(); }
        /// <summary>
        /// The verb is ignored, so any line inside a GROUP section is read as an Item.
        /// </summary>
        public Type GetTypeFromVerb(string verb) { return typeof(Item); }
    }

    /// <summary>
    /// One property per typed option kind; the option name is the upper-cased property name (LEVEL,
    /// FLAGNOYES) unless Name overrides it, as GROUP does for Groups.
    /// </summary>
    public class Settings
    {
        /// <summary>
        /// With Min 1, Max 10 and Default 5, a file without LEVEL yields 5, "LEVEL 11" is rejected,
        /// and a save with writeDefaults off leaves out LEVEL when it is 5.
        /// </summary>
        [ConfigOptionInt(Min = 1, Max = 10, Default = 5)]
        public int Level { get; set; }

        [ConfigOptionDouble]
        public double Ratio { get; set; }

        /// <summary>
        /// WritingFormat picks how true is written: 1, On, True, Yes and Y for the five flags in
        /// the save test.
        /// </summary>
        [ConfigOptionBool(WritingFormat = BoolStringFormat.ZeroOne)]
        public bool FlagZeroOne { get; set; }
        [ConfigOptionBool(WritingFormat = BoolStringFormat.OffOn)]
        public bool FlagOffOn { get; set; }
        [ConfigOptionBool(WritingFormat = BoolStringFormat.FalseTrue)]
        public bool FlagFalseTrue { get; set; }
        [ConfigOptionBool(WritingFormat = BoolStringFormat.NoYes)]
        public bool FlagNoYes { get; set; }
        [ConfigOptionBool(WritingFormat = BoolStringFormat.NY)]
        public bool FlagNY { get; set; }

        /// <summary>
        /// Reading matches names regardless of case ("friday" gives Friday), while saving writes
        /// the enum name as declared ("Monday").
        /// </summary>
        [ConfigOptionEnum(EnumType = typeof(DayOfWeek))]
        public DayOfWeek Day { get; set; }

        /// <summary>
        /// Takes every argument after the verb, so "NAMES a \"b c\"" gives two names with the
        /// quoted space kept.
        /// </summary>
        [ConfigOptionStringArray]
        public string[] Names { get; set; }

        [ConfigOption(Name = "GROUP")]
        public Group[] Groups { get; set; }
    }

    /// <summary>
    /// Has no zero member; a file without GRADE still yields Low, as the typed-value test checks.
    /// </summary>
    public enum Grade
    {
        Low = 1,
        High = 2
    }

    /// <summary>
    /// Saved as a nested object whose arguments keep this order; a false On and a null Note must
    /// still hold their places so that Count 3 reads back as 3.
    /// </summary>
    public class Flagged
    {
        [ConfigOption(Order = 1)]
        public bool On { get; set; }

        [ConfigOption(Order = 2)]
        public string Note { get; set; }

        [ConfigOption(Order = 3)]
        public int Count { get; set; }
    }

    /// <summary>
    /// Flag has no option attribute, yet it is saved and read back in the edge round trip.
    /// </summary>
    public class Edge
    {
        [ConfigOptionStringArray]
        public string[] Names { get; set; }

        public Flagged Flag { get; set; }

        [ConfigOptionEnum(EnumType = typeof(Grade))]
        public Grade Grade { get; set; }
    }

    public class ConfigParserTests
    {
        /// <summary>
        /// Each call makes its own temporary folder, so files from different calls never clash
        /// although all are named t.conf.
        /// </summary>
        private static string Write(params string[] lines)
        {
            string f = Path.Combine(Helpers.TempDir(), "t.conf");
            File.WriteAllLines(f, lines);
            return f;
        }

        /// <summary>
        /// Record.Exception returns the thrown exception instead of failing. If nothing throws, e
        /// is null and reading Message fails the test.
        /// </summary>
        private static string ParseError(params string[] lines)
        {
            var e = Record.Exception(() => new ConfigParser().ParseFile<Settings>(Write(lines)));
            return (e is TargetInvocationException ? e.InnerException : e).Message;
        }

        [Fact]
        public void SectionsCollectTheirItemsUntilEnd()
        {
            // Lines up to the lowercase "end" belong to the command, indented comment included;
            // WIDTH and the four-argument RESOLUTION after it go to the top level, while inside
            // the command RESOLUTION takes two arguments.
            var c = new ConfigParser().ParseFile<ConfigFile>(Write(
                "COMMAND 3 \"two words\"",
                "TRIGGER mainplay",
                "  # a comment inside",
                "RESOLUTION 0 1000",
                "EXEC \"/bin/my tool\" \"\"\"{0}\"\"\"",
                "end",
                "WIDTH 1280",
                "RESOLUTION 0 1000 1280 720"));
            var cmd = c.Commands.Single();
            Assert.Equal("two words", cmd.Name);
            Assert.Equal(TriggerCondition.MainPlay, cmd.Trigger());
            Assert.Equal(new[] { "TRIGGER MAINPLAY", "RESOLUTION 0 1000" }, cmd.Conditions.Select(x => x.ToConfig()));
            // The outer quotes of """{0}""" delimit the argument and each doubled quote inside
            // becomes one quote, leaving "{0}" with its quotes.
            Assert.Equal("\"{0}\"", ((ExecutionCommandStep)cmd.Steps.Single()).Arguments);
            Assert.Equal(1280, c.Width);
            Assert.Equal(720, c.ResolutionTargets.Single().Height);

            // PLAY inside a command is refused as unsupported, and "0-1000" is a single argument
            // where RESOLUTION needs two.
            Assert.Contains("not supported", Assert.ThrowsAny<Exception>(() => new ConfigParser().ParseFile<ConfigFile>(Write("COMMAND 1 x", "PLAY"))).Message);
            Assert.Contains("RESOLUTION bad arguments list", Assert.ThrowsAny<Exception>(() => new ConfigParser().ParseFile<ConfigFile>(Write("COMMAND 1 x", "RESOLUTION 0-1000"))).Message);
            // A missing file surfaces as FileNotFoundException rather than as a parse message.
            Assert.Throws<FileNotFoundException>(() => new ConfigParser().ParseFile<ConfigFile>("/nonexistent.conf"));

            // A file that ends inside a section leaves nothing open for the next file.
            var parser = new ConfigParser();
            parser.ParseFile<Settings>(Write("GROUP g", "ITEM a 1"));
            // LEVEL must land on the new Settings object, not on the group left open by the
            // previous file.
            Assert.Equal(7, parser.ParseFile<Settings>(Write("LEVEL 7")).Level);
        }

        [Fact]
        public void TypedValuesAreCheckedForRangeAndFormat()
        {
            var s = new ConfigParser().ParseFile<Settings>(Write("LEVEL 10", "RATIO 1.5", "FLAGNOYES yes", "DAY friday", "NAMES a \"b c\""));
            Assert.Equal(10, s.Level);
            Assert.Equal(1.5, s.Ratio);
            Assert.True(s.FlagNoYes);
            Assert.Equal(DayOfWeek.Friday, s.Day);
            Assert.Equal(new[] { "a", "b c" }, s.Names);
            // A file holding only a comment leaves every option at its default.
            Assert.Equal(5, new ConfigParser().ParseFile<Settings>(Write("# only a comment")).Level);
            Assert.Equal(Grade.Low, new ConfigParser().ParseFile<Edge>(Write("# only a comment")).Grade);

            // Out-of-range numbers and unknown enum names report "bad argument value", unparseable
            // text reports "bad argument format", and "1,5" is refused, so only '.' separates
            // decimals here.
            Assert.StartsWith("LEVEL bad argument value '11'", ParseError("LEVEL 11"));
            Assert.StartsWith("LEVEL bad argument format 'x'", ParseError("LEVEL x"));
            Assert.StartsWith("RATIO bad argument format '1,5'", ParseError("RATIO 1,5"));
            Assert.StartsWith("FLAGOFFON bad argument 'maybe'", ParseError("FLAGOFFON maybe"));
            Assert.StartsWith("DAY bad argument value 'someday'", ParseError("DAY someday"));
            Assert.StartsWith("LEVEL missing argument", ParseError("LEVEL"));
        }

        [Theory]
        [InlineData("EXEC \"a b\" \"\"", new[] { "a b", "" })]
        [InlineData("SAY x\"\"y", new[] { "x\"y" })]
        [InlineData("SAY  one   two", new[] { "one", "two" })]
        public void SplitArgumentsHonoursQuotes(string line, string[] args)
        {
            // Args leaves out the verb: a quoted "" gives an empty argument, a doubled quote
            // inside a bare word gives one quote, and runs of spaces separate once.
            Assert.Equal(args, line.SplitArguments().Args);
        }

        [Fact]
        public void SplitArgumentsRejectsTextAfterAClosingQuote()
        {
            // Text directly after a closing quote, with no space, makes the whole line a
            // FormatException.
            Assert.Throws<FormatException>(() => "SAY \"a\"b".SplitArguments());
        }

        [Fact]
        public void SaveConfigFollowsItsRulesAndParsesBack()
        {
            // Without overwrite, SaveConfig returns false for an existing file and leaves its
            // contents as they were.
            string f = Write("existing");
            Assert.False(new ConfigParser().SaveConfig(f, new Settings()));
            Assert.Equal(new[] { "existing" }, File.ReadAllLines(f));

            var g = new Group { Title = "first" };
            g.AddItem(new Item { Key = "k 1", Count = 2 });
            var s = new Settings
            {
                Level = 5, Ratio = 2.5, Day = DayOfWeek.Monday, Names = new[] { "n" }, Groups = new[] { g },
                FlagZeroOne = true, FlagOffOn = true, FlagFalseTrue = true, FlagNoYes = true, FlagNY = true
            };
            // The expected lines run alphabetically by option name, LEVEL is left out because 5 is
            // its default, and the GROUP section writes its item and END in place.
            Assert.True(new ConfigParser().SaveConfig(f, s, overwrite: true, writeDefaults: false));
            Assert.Equal(new[] { "DAY Monday", "FLAGFALSETRUE True", "FLAGNOYES Yes", "FLAGNY Y", "FLAGOFFON On", "FLAGZEROONE 1",
                "GROUP first", "ITEM \"k 1\" 2", "END", "NAMES n", "RATIO 2.5" },
                File.ReadAllLines(f));

            // Level comes back as 5 through the default, since the saved file has no LEVEL line.
            var back = new ConfigParser().ParseFile<Settings>(f);
            Assert.Equal(5, back.Level);
            Assert.Equal(2.5, back.Ratio);
            Assert.True(back.FlagNY && back.FlagZeroOne);
            Assert.Equal("first", back.Groups.Single().Title);
            Assert.Equal(2, ((Item)back.Groups.Single().GetItems().Single()).Count);

            // Empty and quote-led arguments, and a nested object's default bool and null string,
            // read back in their places.
            var edge = new Edge { Names = new[] { "a", "", "\"q" }, Flag = new Flagged { Count = 3 }, Grade = Grade.High };
            Assert.True(new ConfigParser().SaveConfig(f, edge, overwrite: true, writeDefaults: false));
            var edgeBack = new ConfigParser().ParseFile<Edge>(f);
            // The leading quote of "\"q" and the empty name must both survive the round trip.
            Assert.Equal(new[] { "a", "", "\"q" }, edgeBack.Names);
            Assert.False(edgeBack.Flag.On);
            Assert.Equal(3, edgeBack.Flag.Count);
            Assert.Equal(Grade.High, edgeBack.Grade);
        }
    }
}
