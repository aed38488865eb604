/*
 * Maps a range of source video frame rates, Min to Max, to the display frequency to use, and
 * writes itself as a FREQUENCY line.
 */
using System;
using System.Globalization;

using IXNOZA.Config;

namespace IXNOZA.Media.Launcher
{
    public class FrequencyTarget
    {
        [ConfigOption(Order = 1)]
        public virtual double Min { get; set; }

        [ConfigOption(Order = 2)]
        public virtual double Max { get; set; }

        [ConfigOption(Order = 3)]
        public virtual int Frequency { get; set; }

        public virtual string ToConfig()
        {
            // A point as decimal separator keeps the line the same whatever the current culture,
            // e.g. Min 23, Max 23.999, Frequency 23 gives "FREQUENCY 23 23.999 23".
            NumberFormatInfo numberFormat = new NumberFormatInfo()
            {
                NumberDecimalSeparator = "."
            };
            return $"FREQUENCY {Min.ToString(numberFormat)} {Max.ToString(numberFormat)} {Frequency.ToString(numberFormat)}";
        }

        public override string ToString()
        {
            return String.Format(Strings.FrequencyTargetToString, Min, Max, Frequency);
        }
    }
}
