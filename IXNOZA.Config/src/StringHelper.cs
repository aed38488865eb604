/*
 * Splits one setting line into a ParsedLine, undoing the quoting that ParsedLine applies when
 * saving. The trimmed text is scanned once, character by character, and the inQuotes flag and the
 * builder carry the state of the current argument between characters. The first argument found
 * becomes Verb and the rest become Args.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace IXNOZA.Config
{
    /// <summary>
    /// Represent some tools for the IXNOZA.Config library.
    /// </summary>
    public static class StringHelper
    {
        /// <summary>
        /// Create a parsedLine object for this line.
        /// If the line is invalid, an exception FormatException is thrown.
        /// </summary>
        public static ParsedLine SplitArguments(this string s)
        {
            List<string> arguments = new List<string>();
            string text = s.Trim();
            bool inQuotes = false;
            StringBuilder stringBuilder = new StringBuilder();
            for (int i = 0; i < text.Length; i++)
            {
                if (text[i] == '"')
                {
                    // A quote opens a quoted argument only at the very start of an argument;
                    // anywhere else it escapes, closes, or is rejected below.
                    if (!inQuotes && stringBuilder.Length == 0)
                    {
                        inQuotes = true;
                        continue;
                    }
                    if (i + 1 < text.Length)
                    {
                        // A doubled quote gives one literal quote and skips the second, so c""d
                        // yields c"d.
                        if (text[i + 1] == '"')
                        {
                            stringBuilder.Append('"');
                            i++;
                            continue;
                        }
                        // A quote followed by a space ends the argument even when it is empty, so
                        // "" gives an empty argument; the space is consumed with it.
                        if (text[i + 1] == ' ')
                        {
                            arguments.Add(stringBuilder.ToString());
                            stringBuilder.Clear();
                            inQuotes = false;
                            i++;
                            continue;
                        }
                        throw new FormatException("bad argument value (Accepted values: text, use quotes delimiter for strings containing spaces, double quotes to escape quotes)");
                    }
                    // A quote as the last character closes the final argument, even an empty one.
                    arguments.Add(stringBuilder.ToString());
                    inQuotes = false;
                    stringBuilder.Clear();
                }
                else if (text[i] == ' ')
                {
                    if (inQuotes)
                    {
                        stringBuilder.Append(' ');
                    }
                    else if (stringBuilder.Length > 0)
                    {
                        arguments.Add(stringBuilder.ToString());
                        stringBuilder.Clear();
                    }
                }
                else
                {
                    stringBuilder.Append(text[i]);
                }
            }
            // Whatever is still pending is kept, including a quoted argument with no closing
            // quote.
            if (stringBuilder.Length > 0)
            {
                arguments.Add(stringBuilder.ToString());
            }
            ParsedLine parsedLine = new ParsedLine();
            // For example, set "a b" c gives Verb set and Args ["a b","c"]; with no arguments,
            // Verb stays null and Args keeps the constructor's empty array.
            if (arguments.Count > 0)
            {
                parsedLine.Verb = arguments[0];
                arguments.RemoveAt(0);
            }
            if (arguments.Count > 0)
            {
                parsedLine.Args = arguments.ToArray();
            }
            return parsedLine;
        }
    }
}
