/*
 * Reads a settings file into a Settings object with ConfigParser, prints its values and playlists,
 * and writes the settings back to a second file. The attribute on each Settings property gives the
 * parser its range, default, format or type, and PLAYLIST entries become Playlist objects that
 * hold their TRACK lines through the IConfigSection members. Exit code 2 means wrong arguments, 1
 * any failure while parsing or saving, 0 success.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IXNOZA.Config;

namespace ConfigExample
{
    public enum PlayMode
    {
        Once,
        Repeat,
        Random
    }

    /// <summary>
    /// One line of a PLAYLIST section: TRACK path seconds.
    /// </summary>
    [ConfigSectionItem(Name = "TRACK")]
    public class Track
    {
        [ConfigOption(Order = 1)]
        public string Path { get; set; }

        [ConfigOption(Order = 2)]
        public int Seconds { get; set; }
    }

    /// <summary>
    /// A PLAYLIST name line, then its TRACK lines, closed by END.
    /// </summary>
    public class Playlist : IConfigSection
    {
        public Playlist()
        {
            Items = new List<Track>();
        }

        [ConfigOption(Order = 1)]
        public string Name { get; set; }

        public List<Track> Items { get; private set; }

        /// <summary>
        /// The cast means any item that is not a Track throws InvalidCastException.
        /// </summary>
        public void AddItem(object o) { Items.Add((Track)o); }

        public object[] GetItems() { return Items.ToArray(); }

        public Type GetTypeFromVerb(string verb)
        {
            // The verb is upper-cased first, so "track" matches too; any other verb throws
            // NotSupportedException.
            if (verb.ToUpper() == "TRACK")
                return typeof(Track);
            throw new NotSupportedException(string.Format("PLAYLIST item '{0}' not supported", verb));
        }
    }

    public class Settings
    {
        /// <summary>
        /// Volume is bounded to 0 through 100, with 50 as its default.
        /// </summary>
        [ConfigOptionInt(Min = 0, Max = 100, Default = 50, Comment = "Volume in percent (0 to 100).")]
        public int Volume { get; set; }

        [ConfigOptionDouble(Default = 1)]
        public double Speed { get; set; }

        [ConfigOptionBool(WritingFormat = BoolStringFormat.OffOn)]
        public bool Shuffle { get; set; }

        [ConfigOptionEnum(EnumType = typeof(PlayMode))]
        public PlayMode Mode { get; set; }

        [ConfigOptionString]
        public string Title { get; set; }

        [ConfigOptionStringArray]
        public string[] Tags { get; set; }

        [ConfigOption(Name = "PLAYLIST")]
        public Playlist[] Playlists { get; set; }
    }

    class Program
    {
        static int Main(string[] args)
        {
            // Exactly two paths are required: the file to read and the file to write.
            if (args.Length != 2)
            {
                Console.Error.WriteLine("Usage: ConfigExample.exe <settings file to read> <settings file to write>");
                return 2;
            }
            var parser = new ConfigParser();
            // The handlers print one line per element as it is parsed and later saved.
            parser.ConfigElementParsed += (s, e) => Console.WriteLine("Parsed {0}", e.Argument);
            parser.ConfigElementSaved += (s, e) => Console.WriteLine("Saved {0}", e.Argument);
            try
            {
                Settings settings = parser.ParseFile<Settings>(args[0]);
                Console.WriteLine("Volume = {0}, Speed = {1}, Shuffle = {2}, Mode = {3}, Title = {4}, Tags = {5}",
                    settings.Volume, settings.Speed, settings.Shuffle, settings.Mode, settings.Title, string.Join(" | ", settings.Tags));
                foreach (Playlist p in settings.Playlists)
                    Console.WriteLine("Playlist {0}: {1}", p.Name, string.Join(", ", p.Items.Select(t => string.Format("{0} ({1} s)", t.Path, t.Seconds))));
                // Writing happens only after the whole file has been parsed and printed.
                parser.SaveConfig(args[1], settings, true, false);
                return 0;
            }
            catch (Exception e)
            {
                // The parser reaches some checks through reflection, which wraps their errors.
                Console.Error.WriteLine("Error: {0}", (e.InnerException ?? e).Message);
                return 1;
            }
        }
    }
}
