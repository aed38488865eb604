/*
 * Condition that passes when a media file's frequency lies in an inclusive Min–Max range, set from
 * two space-separated numbers.
 */
using System;
using System.Linq;
using IXNOZA.Config;

namespace IXNOZA.Media.Launcher.Commands
{
    public class FrequencyCommandCondition : CommandCondition
    {
        public FrequencyCommandCondition()
        {
            // Both bounds default to -1, so until they are set only a frequency of exactly -1
            // passes.
            this.Min = -1;
            this.Max = -1;
        }

        [ConfigOption(Order = 1)]
        public virtual double Min { get; set; }

        [ConfigOption(Order = 2)]
        public virtual double Max { get; set; }

        public override CommandElement Clone()
        {
            return new FrequencyCommandCondition
                   {
                       Min = this.Min,
                       Max = this.Max,
                   };
        }

        public override bool Evaluate(MediaFile file, TriggerCondition trigger)
        {
            // Without a file there is nothing to measure, so the condition fails.
            if(file == null)
                return false;
            // Inclusive at both ends: Min 23.976 and Max 25 accept 25.
            return this.Min <= file.Frequency && this.Max >= file.Frequency;
        }

        public override void SetCondition(string arguments)
        {
            // Runs of spaces are dropped, and exactly two tokens are required.
            var l = arguments.Trim().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(x => x.Trim()).ToArray();
            if(l.Length == 2)
            {
                var m = 0d;
                var n = new System.Globalization.NumberFormatInfo();
                n.NumberDecimalSeparator = ".";
                // Commas become dots and the dot is the decimal separator, so 23,976 and 23.976
                // parse to the same value whatever the system culture.
                if(!Double.TryParse(l[0].Replace(",", "."), System.Globalization.NumberStyles.Number, n, out m))
                    throw new ArgumentException("FREQUENCY condition MIN bad format.");
                var M = 0d;
                if (!Double.TryParse(l[1].Replace(",", "."), System.Globalization.NumberStyles.Number, n, out M))
                    throw new ArgumentException("FREQUENCY condition MAX bad format.");
                // Both bounds are stored only after both parse, so a bad MAX keeps the previous
                // values.
                this.Min = m;
                this.Max = M;
            }
            else
                throw new ArgumentException("FREQUENCY condition should contain 2 space separated arguments (MIN and MAX).");
        }

        public override string ToConfig()
        {
            return string.Format("FREQUENCY {0} {1}", this.Min, this.Max);
        }

        public override string ToVerbose()
        {
            return string.Format("Frequency condition (between {0} and {1})", this.Min, this.Max);
        }
    }
}
