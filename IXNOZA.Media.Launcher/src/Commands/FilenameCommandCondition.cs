/*
 * Condition that compares a media file's name with a pattern using one of six string operators,
 * ignoring case by upper-casing both sides. SetCondition reads an operator word followed by the
 * pattern. ToConfig writes the same FILENAME line back in that shape.
 */
using System;
using System.Linq;
using IXNOZA.Config;

namespace IXNOZA.Media.Launcher.Commands
{
    public class FilenameCommandCondition : CommandCondition
    {
        // command syntax:
        // 0           1        2
        // FILENAME    stringcondition   "filename pattern"

        public FilenameCommandCondition()
        {
            // With these defaults the condition is Contains with an empty pattern, which every
            // file name satisfies.
            this.Condition = StringCondition.Contains;
            this.Pattern = string.Empty;
        }

        [ConfigOptionEnum(EnumType = typeof(StringCondition), Order = 1)]
        public virtual StringCondition Condition { get; set; }

        [ConfigOption(Order = 2)]
        public virtual string Pattern { get; set; }

        public override CommandElement Clone()
        {
            return new FilenameCommandCondition
            {
                Condition = this.Condition,
                Pattern = this.Pattern,
            };
        }

        public override bool Evaluate(MediaFile file, TriggerCondition trigger)
        {
            // Without a file there is no name to test, so the condition fails.
            if (file == null)
                return false;
            switch (this.Condition)
            {
                case StringCondition.StartsWith:
                    return file.FileName.ToUpper().StartsWith(this.Pattern.ToUpper());
                case StringCondition.EndsWith:
                    return file.FileName.ToUpper().EndsWith(this.Pattern.ToUpper());
                case StringCondition.Contains:
                    return file.FileName.ToUpper().Contains(this.Pattern.ToUpper());
                case StringCondition.NotContains:
                    return !file.FileName.ToUpper().Contains(this.Pattern.ToUpper());
                case StringCondition.EqualTo:
                    return file.FileName.ToUpper().Equals(this.Pattern.ToUpper());
                case StringCondition.NotEqualTo:
                    return !file.FileName.ToUpper().Equals(this.Pattern.ToUpper());
                // Any operator value outside the six handled here fails the condition.
                default:
                    return false;
            }
        }

        public override void SetCondition(string arguments)
        {
            var p = arguments.Trim();
            // Only the first space separates the operator from the pattern, so the pattern may
            // contain spaces: "startswith The Movie" gives StartsWith and "The Movie". Input
            // without a space throws.
            var e = p.IndexOf(' ');
            if (e > 0)
            {
                StringCondition c;
                // The operator name is matched regardless of case.
                if (!Enum.TryParse(p.Substring(0, e), true, out c))
                    throw new ArgumentException("FILENAME condition operator bad value.");
                this.Condition = c;
                this.Pattern = p.Substring(e + 1).Trim();
            }
            else
                throw new ArgumentException("FILENAME condition should contain two arguments (trigger and pattern).");
        }

        public override string ToConfig()
        {
            // The operator is written upper-cased and the pattern unquoted, which is the form
            // SetCondition parses back.
            return string.Format("FILENAME {0} {1}"
                , Enum.GetName(typeof(StringCondition), this.Condition).ToUpper()
                , this.Pattern);
        }

        public override string ToVerbose()
        {
            return string.Format("Filename condition ({0} '{1}')"
                , this.Condition
                , this.Pattern);
        }
    }
}
