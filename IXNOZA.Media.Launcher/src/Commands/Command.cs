/*
 * Represents one configured command: a preference, a name and a single list holding both its
 * conditions and its steps. Conditions and Steps are filtered views rebuilt from Items on every
 * read, and Steps is sorted by each step's Order. Evaluate combines every condition with AND for a
 * media file and trigger, Do runs the steps in order, and ToConfig writes the command back as a
 * COMMAND … END block. Reordering and removal of steps rely on step orders forming the contiguous
 * range 0 to count minus one, which AddItem, RemoveItem and OrderSteps maintain.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IXNOZA.Config;

namespace IXNOZA.Media.Launcher.Commands
{
    public class Command : IConfigSection
    {
        public Command()
        {
            this.Items = new List<CommandElement>();
        }

        [ConfigOption(Order = 1)]
        public virtual int Preference { get; set; }

        [ConfigOption(Order = 2)]
        public virtual string Name { get; set; }

        /// <summary>
        /// The setter is private, so callers can change the list but not replace it; Clone
        /// therefore fills the list the constructor created.
        /// </summary>
        public virtual List<CommandElement> Items { get; private set; }

        /// <summary>
        /// Deep copy: each element is copied by its own Clone override, and an element type without
        /// one throws NotImplementedException from the base class.
        /// </summary>
        public virtual Command Clone()
        {
            var c = new Command
                        {
                            Preference = this.Preference,
                            Name = this.Name,
                        };
            c.Items.AddRange(this.Items.Select(x => x.Clone()).ToArray());
            return c;
        }

        /// <summary>
        /// Swaps the step at order with the one above it. Example: with orders 0,1,2, StepUp(2)
        /// gives the old step 2 order 1 and the old step 1 order 2. Order 0 does nothing, and
        /// Single throws if the orders are not unique and contiguous.
        /// </summary>
        public virtual void StepUp(int order)
        {
            if (order > 0)
            {
                var downStep = this.Steps.Where(x => x.Order == order).Single();
                var upStep = this.Steps.Where(x => x.Order == (order - 1)).Single();
                downStep.Order = (order - 1);
                upStep.Order = order;
            }
        }

        /// <summary>
        /// Mirror of StepUp: swaps with the next step, and does nothing for the last order or
        /// beyond.
        /// </summary>
        public virtual void StepDown(int order)
        {
            if (order < (this.Steps.Length - 1))
            {
                var upStep = this.Steps.Where(x => x.Order == order).Single();
                var downStep = this.Steps.Where(x => x.Order == (order + 1)).Single();
                upStep.Order = (order + 1);
                downStep.Order = order;
            }
        }

        /// <summary>
        /// Only the first condition whose exact type is TriggerCommandCondition counts; with none,
        /// NotSet is returned.
        /// </summary>
        public virtual TriggerCondition Trigger()
        {
            var trigger = this.Conditions.Where(x => x.GetType() == typeof(TriggerCommandCondition)).FirstOrDefault() as TriggerCommandCondition;
            return (trigger == null) ? TriggerCondition.NotSet : trigger.Condition;
        }

        [ConfigOptionIgnore]
        public virtual CommandCondition[] Conditions
        {
            // Recomputed on each access, so the array is a snapshot and changing it does not
            // change Items.
            get { return this.Items.Where(x => x is CommandCondition).Select(x => x as CommandCondition).ToArray(); }
        }

        [ConfigOptionIgnore]
        public virtual CommandStep[] Steps
        {
            // Sorted by Order, not by position in Items, so list position only matters through the
            // Order values.
            get { return this.Items.Where(x => x is CommandStep).Select(x => x as CommandStep).OrderBy(x => x.Order).ToArray(); }
        }

        /// <summary>
        /// Runs every step in Order and records each step's ToString, which is its ToVerbose text,
        /// before running it. The bool from DoCommand is not checked, so later steps run whatever
        /// earlier ones return.
        /// </summary>
        public virtual string[] Do(MediaFile file, bool verbose)
        {
            var l = new List<string>();
            foreach (var s in this.Steps)
            {
                l.Add(s.ToString());
                s.DoCommand(file, verbose);
            }
            return l.ToArray();
        }

        /// <summary>
        /// Logical AND of all conditions; with no conditions the result is true. The &amp;=
        /// operator does not short-circuit, so every condition is evaluated, and an exception from
        /// any of them reaches the caller.
        /// </summary>
        public virtual bool Evaluate(MediaFile file = null, TriggerCondition trig = TriggerCondition.NotSet)
        {
            var e = true;
            foreach (var c in this.Conditions)
            {
                e &= c.Evaluate(file, trig);
            }
            return e;
        }

        /// <summary>
        /// Renumbers steps 0,1,2… either in their order within Items or, when ordered is true, in
        /// their current Order. Example: orders 0,2,5 with ordered true become 0,1,2.
        /// </summary>
        public virtual void OrderSteps(bool ordered = false)
        {
            var l = this.Items.Where(x => x is CommandStep).Select(x => x as CommandStep);
            if (ordered)
            {
                l = l.OrderBy(x => x.Order);
            }
            var o = 0;
            foreach (var s in l)
            {
                s.Order = o++;
            }
        }

        public virtual string[] ToConfig()
        {
            // Quote characters inside the name are doubled, so a name holding one quote is written
            // with two between the outer quotes.
            var l = new List<string>
                        {
                            String.Format("COMMAND {0} \"{1}\"", this.Preference, this.Name.Replace("\"", "\"\""))
                        };
            // Trigger conditions come first, then the other conditions, then the steps in Order,
            // and END closes the block.
            l.AddRange(this.Conditions.Where(x => x is TriggerCommandCondition).Select(x => x.ToConfig()).ToArray());
            l.AddRange(this.Conditions.Where(x => !(x is TriggerCommandCondition)).Select(x => x.ToConfig()).ToArray());
            l.AddRange(this.Steps.Select(x => x.ToConfig()).ToArray());
            l.Add("END");
            return l.ToArray();
        }

        public override string ToString()
        {
            // The trigger shown is the one Trigger() selects, upper-cased.
            return string.Format("{0} - {1} - {2} [{3} condition(s), {4} step(s)]"
                , this.Preference
                , this.Trigger().ToString().ToUpper()
                , this.Name
                , this.Conditions.Length
                , this.Steps.Length);
        }

        public virtual string ToVerbose()
        {
            var c = string.Join("\n", this.Conditions.Select(x => string.Format("Condition: {0}", x.ToVerbose())).ToArray());
            var s = string.Join("\n", this.Steps.Select(x => string.Format("Step: {0}", x.ToVerbose())).ToArray());
            // Empty condition or step lists are shown as "No condition" and "No step".
            return string.Format("*Command '{0}' with preference {1}:\n{2}\n{3}", this.Name, this.Preference, String.IsNullOrEmpty(c) ? "No condition" : c, String.IsNullOrEmpty(s) ? "No step" : s);
        }

        public virtual void AddItem(object o)
        {
            // Objects that are not a CommandElement are ignored without an error.
            CommandElement e = o as CommandElement;
            if (e != null)
            {
                var s = e as CommandStep;
                if (s != null)
                {
                    // A new step goes last: it takes the current step count as its Order, for
                    // example 3 when steps 0 to 2 exist.
                    s.Order = this.Steps.Length;
                }
                this.Items.Add(e);
            }
        }

        public virtual void RemoveItem(CommandElement e)
        {
            var s = e as CommandStep;
            // Removing a step compacts the remaining orders so StepUp and StepDown still find
            // contiguous values; removing order 1 from 0,1,2 leaves 0,1.
            this.Items.Remove(e);
            if (s != null)
            {
                this.OrderSteps(true);
            }
        }

        public object[] GetItems()
        {
            // Returns a new object array over the current items rather than the list itself.
            return this.Items.Select(x => (object)x).ToArray();
        }

        public Type GetTypeFromVerb(string verb)
        {
            // Verbs match regardless of case, so "exec" maps to ExecutionCommandStep; an unknown
            // verb throws NotSupportedException.
            switch(verb.ToUpper())
            {
                case "FILENAME":
                    return typeof(FilenameCommandCondition);
                case "FREQUENCY":
                    return typeof(FrequencyCommandCondition);
                case "MEDIAINFO":
                    return typeof(MediaInfoCommandCondition);
                case "RATIO":
                    return typeof(RatioCommandCondition);
                case "RESOLUTION":
                    return typeof(ResolutionCommandCondition);
                case "TRIGGER":
                    return typeof(TriggerCommandCondition);
                case "EXEC":
                    return typeof(ExecutionCommandStep);
                case "HTTP":
                    return typeof(HttpCommandStep);
                case "PATH":
                    return typeof(PathCommandStep);
                case "WAIT":
                    return typeof(WaitCommandStep);
                default:
                    throw new NotSupportedException(string.Format("Command option '{0}' not supported", verb));
            }
        }
    }
}
