/*
 * A condition that matches a media file whose width lies within an inclusive Min to Max range.
 * SetCondition parses two space-separated integers into the bounds, and ToConfig writes them after
 * the RESOLUTION keyword. Evaluate checks the file's Width against them and ignores the trigger.
 */
using System;
using System.Linq;
using IXNOZA.Config;

namespace IXNOZA.Media.Launcher.Commands
{
    public class ResolutionCommandCondition : CommandCondition
    {
        /// <summary>
        /// Both bounds start at 0, so until they are set only a width of 0 matches.
        /// </summary>
        public ResolutionCommandCondition()
        {
            Min = 0;
            Max = 0;
        }

        [ConfigOption(Order = 1)]
        public virtual int Min { get; set; }

        [ConfigOption(Order = 2)]
        public virtual int Max { get; set; }

        public override CommandElement Clone()
        {
            return new ResolutionCommandCondition
                   {
                       Min = Min, Max = Max
                   };
        }

        public override bool Evaluate(MediaFile file, TriggerCondition trigger)
        {
            if (file == null)
            {
                return false;
            }
            else
            {
                // Both ends are inclusive: with Min 0 and Max 1920, a width of 1920 passes and
                // 1921 fails. A Min above Max matches nothing.
                return (Min <= file.Width && file.Width <= Max);
            }
        }

        public override void SetCondition(string arguments)
        {
            // Reads the "MIN MAX" form that ToConfig writes, e.g. "0 1920".
            string[] arrArgument = arguments.Trim().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Select((x) => x.Trim()).ToArray();
            // Repeated spaces collapse because empty entries are removed, so "0   1920" still
            // yields two values. The bounds are assigned only after both parse, so a bad MAX
            // leaves the old values in place.
            if (arrArgument.Length == 2)
            {
                if (!int.TryParse(arrArgument[0], out int min))
                {
                    throw new ArgumentException("RESOLUTION condition MIN bad format.");
                }
                if (!int.TryParse(arrArgument[1], out int max))
                {
                    throw new ArgumentException("RESOLUTION condition MAX bad format.");
                }
                Min = min;
                Max = max;
            }
            else
            {
                throw new ArgumentException("RESOLUTION condition should contain 2 space separated arguments (MIN and MAX).");
            }
        }

        /// <summary>
        /// Writes "MIN MAX", the form the settings file parser binds to Min and Max.
        /// </summary>
        public override string ToConfig()
        {
            return string.Format("RESOLUTION {0} {1}", Min, Max);
        }

        public override string ToVerbose()
        {
            return string.Format("Resolution condition (between {0} and {1})", Min, Max);
        }
    }
}
