using System;
using IXNOZA.Config;

namespace IXNOZA.Media.Launcher.Commands
{
    /// <summary>
    /// Condition with Trigger as argument.
    /// </summary>
    public class TriggerCommandCondition : CommandCondition
    {
        public TriggerCommandCondition()
        {
            // Do nothing.
        }

        /// <summary>
        /// Trigger condition expected.
        /// </summary>
        [ConfigOptionEnum(EnumType = typeof(TriggerCondition))]
        public virtual TriggerCondition Condition { get; set; }

        public override CommandElement Clone()
        {
            return new TriggerCommandCondition
                   {
                       Condition = Condition
                   };
        }

        /// <summary>
        /// Ignores the file entirely; only the current trigger is compared.
        /// </summary>
        public override bool Evaluate(MediaFile file, TriggerCondition trigger)
        {
            return (trigger == Condition);
        }

        public override void SetCondition(string arguments)
        {
            // Case-insensitive parse, so "endplay" matches EndPlay; numeric strings are also
            // accepted by Enum.TryParse.
            if (!Enum.TryParse(arguments, true, out TriggerCondition trigger))
            {
                throw new ArgumentException("TRIGGER condition bad value.");
            }
            Condition = trigger;
        }

        public override string ToConfig()
        {
            // Upper-cased name round-trips through the case-insensitive parse; an undefined value
            // is written as its number, which the parse also reads.
            return string.Format("TRIGGER {0}", Condition.ToString().ToUpper());
        }

        public override string ToVerbose()
        {
            return string.Format("Trigger condition on {0}", Condition);
        }
    }
}
