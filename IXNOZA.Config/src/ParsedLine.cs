using System;
using System.Collections.Generic;
using System.Linq;

namespace IXNOZA.Config
{
    /// <summary>
    /// This structure store the value of a parsed line of a setting file.
    /// </summary>
    public class ParsedLine
    {
        /// <summary>
        /// Set, if existing, the name of the key set in the line.
        /// </summary>
        public virtual string Verb { get; set; }

        /// <summary>
        /// Put all the arguments set after the verb.
        /// </summary>
        public virtual string[] Args { get; set; }

        /// <summary>
        /// If the line start with the CommentMark and have text after, this property get the text after the comment mark.
        /// </summary>
        public virtual string Comment { get; set; }

        /// <summary>
        /// Get or set the value that determine if a blank need to be written before a setting line when saving.
        /// </summary>
        public virtual bool BlankLineBefore { get; set; }

        /// <summary>
        /// Create an empty instance with the fefault value.
        /// </summary>
        public ParsedLine()
        {
            // Starts with an empty array so Args.Length can be read before any arguments are set.
            Args = new string[0];
            BlankLineBefore = false;
        }

        /// <summary>
        /// Return the current line in an array of string ready to be write to a file.
        /// </summary>
        public virtual string[] ToCompleteString(string CommentMark)
        {
            // A line with no arguments writes nothing, so a comment or blank line above a verb
            // without arguments is dropped too.
            if (Args.Length == 0)
            {
                return new string[0];
            }
            List<string> lines = new List<string>();
            if (BlankLineBefore)
            {
                lines.Add(string.Empty);
            }
            if (!string.IsNullOrEmpty(Comment))
            {
                // Each line of a multi-line comment gets its own mark, and "\r" is removed so
                // "a\r\nb" gives "# a" and "# b".
                lines.AddRange((from x in Comment.Split(new char[1] { '\n' })
                                select string.Format("{0} {1}", CommentMark, x.Replace("\r", ""))));
            }
            // An argument that is empty, has a space or starts with a quote is quoted, and quotes
            // are doubled whether or not it is quoted, so say "hi" becomes "say ""hi""".
            lines.Add(string.Format("{0} {1}", Verb, string.Join(" ", (from x in Args
                                                                       select (x.Length > 0 && !x.Contains(' ') && !x.StartsWith("\"")) ? x.Replace("\"", "\"\"") : string.Format("\"{0}\"", x.Replace("\"", "\"\""))).ToArray())).Trim());
            return lines.ToArray();
        }

        /// <summary>
        /// Return a single-line string ready to be depsay for the user in the setting file.
        /// </summary>
        public override string ToString()
        {
            // Unlike ToCompleteString, this result is not trimmed, so a line with no arguments
            // still ends with a space.
            return string.Format("{0} {1}", Verb, string.Join(" ", (from x in Args
                                                                    select (x.Length > 0 && !x.Contains(' ') && !x.StartsWith("\"")) ? x.Replace("\"", "\"\"") : string.Format("\"{0}\"", x.Replace("\"", "\"\""))).ToArray()));
        }
    }
}
