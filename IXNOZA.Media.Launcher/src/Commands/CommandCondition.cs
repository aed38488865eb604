/*
 * Base for command conditions: Evaluate tests a media file and trigger, SetCondition parses text
 * arguments, and both throw NotImplementedException unless overridden.
 */
using System;

namespace IXNOZA.Media.Launcher.Commands
{
    public abstract class CommandCondition : CommandElement
    {
        public virtual bool Evaluate(MediaFile file, TriggerCondition trigger)
        {
            throw new NotImplementedException("CommandCondition.Evaluate");
        }

        public virtual void SetCondition(string arguments)
        {
            throw new NotImplementedException("CommandCondition.SetCondition");
        }
    }
}
