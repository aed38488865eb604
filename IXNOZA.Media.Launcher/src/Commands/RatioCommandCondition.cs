/*
 * Condition that passes when a media file's ratio lies in an inclusive Min–Max range. The range is
 * read from two space-separated numbers and written back with a dot as decimal separator.
 */
using System;
using System.Linq;
using IXNOZA.Config;

namespace IXNOZA.Media.Launcher.Commands
{
    public class RatioCommandCondition : CommandCondition
    {
        public RatioCommandCondition()
        {
            // With the -1 defaults, only a ratio of exactly -1 passes.
            this.Min = -1;
            this.Max = -1;
        }

        [ConfigOption(Order = 1)]
        public virtual double Min { get; set; }

        [ConfigOption(Order = 2)]
        public virtual double Max { get; set; }

        public override CommandElement Clone()
        {
            return new RatioCommandCondition
            {
                Min = this.Min,
                Max = this.Max,
            };
        }

        public override bool Evaluate(MediaFile file, TriggerCondition trigger)
        {
            // Without a file there is no ratio to test, so the condition fails.
            if(file == null)
                return false;
            // Inclusive at both ends: Min 1.77 and Max 1.78 accept both 1.77 and 1.78.
            return this.Min <= file.Ratio && this.Max >= file.Ratio;
        }

        public override void SetCondition(string arguments)
        {
            // Runs of spaces are dropped, and exactly two tokens are required.
            var l = arguments.Trim().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(x => x.Trim()).ToArray();
            if (l.Length == 2)
            {
                var m = 0d;
                var n = new System.Globalization.NumberFormatInfo();
                n.NumberDecimalSeparator = ".";
                // Commas become dots before parsing with a dot separator, so 1,85 and 1.85 give
                // the same value on any system culture.
                if (!Double.TryParse(l[0].Replace(",", "."), System.Globalization.NumberStyles.Number, n, out m))
                    throw new ArgumentException("RATIO condition MIN bad format.");
                var M = 0d;
                if (!Double.TryParse(l[1].Replace(",", "."), System.Globalization.NumberStyles.Number, n, out M))
                    throw new ArgumentException("RATIO condition MAX bad format.");
                // Both bounds are assigned only after both parse, so a bad MAX keeps the old
                // bounds.
                this.Min = m;
                this.Max = M;
            }
            else
                throw new ArgumentException("RATIO condition should contain 2 space separated arguments (MIN and MAX).");
        }

        public override string ToConfig()
        {
            // Always formats with a dot separator whatever the system culture, so 1.85 is written
            // as 1.85 and not 1,85, and SetCondition can parse the output.
            var c = new System.Globalization.NumberFormatInfo();
            c.NumberDecimalSeparator = ".";
            return string.Format("RATIO {0} {1}", this.Min.ToString(c), this.Max.ToString(c));
        }

        public override string ToVerbose()
        {
            return string.Format("Ratio condition (between {0} and {1})", this.Min, this.Max);
        }
    }
}
