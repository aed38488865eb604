/*
 * Common base for command conditions and steps. Clone, ToConfig and ToVerbose throw
 * NotImplementedException unless overridden, and ToString returns ToVerbose, so it has the same
 * requirement.
 */
using System;

namespace IXNOZA.Media.Launcher.Commands
{
    public abstract class CommandElement
    {
        public virtual CommandElement Clone()
        {
            throw new NotImplementedException("CommandElement.Clone");
        }

        public virtual string ToConfig()
        {
            throw new NotImplementedException("CommandElement.ToConfig");
        }

        public override string ToString()
        {
            return this.ToVerbose();
        }

        public virtual string ToVerbose()
        {
            throw new NotImplementedException("CommandElement.ToVerbose");
        }
    }
}
