/*
 * Base for runnable command steps. Order holds the step's position within its command and is left
 * out of config output. DoCommand and SetParameters throw NotImplementedException unless
 * overridden.
 */
using System;
using IXNOZA.Config;

namespace IXNOZA.Media.Launcher.Commands
{
    public abstract class CommandStep : CommandElement
    {
        [ConfigOptionIgnore]
        public virtual int Order { get; set; }
        
        public virtual bool DoCommand(MediaFile file, bool verbose)
        {
            throw new NotImplementedException("CommandStep.DoCommand");
        }

        public virtual void SetParameters(string parameters)
        {
            throw new NotImplementedException("CommandStep.SetParameters");
        }
    }
}
