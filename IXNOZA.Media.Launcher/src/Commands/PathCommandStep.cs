/*
 * A command step that, when run, sets the program's next execution path to a configured directory.
 * SetParameters takes the trimmed argument text as Path, and ToConfig writes it back after the
 * PATH keyword. DoCommand expands %APPPATH% and stores the result in the shared Program._sPath
 * field.
 */
using System;
using System.IO;
using System.Reflection;

namespace IXNOZA.Media.Launcher.Commands
{
    /// <summary>
    /// Command step with path as argument.
    /// </summary>
    public class PathCommandStep : CommandStep
    {
        public PathCommandStep()
        {
            // Do nothing.
        }

        public virtual string Path { get; set; }

        public override CommandElement Clone()
        {
            return new PathCommandStep
                   {
                       Order = Order, Path = Path
                   };
        }

        public override bool DoCommand(MediaFile file, bool verbose)
        {
            if(verbose)
            {
                Console.WriteLine(string.Format("Change next execution path to '{0}'", Path));
            }
            // System.IO.Path is fully qualified because the Path property hides the type inside
            // this class. For example, "%APPPATH%\tools" with the executable in C:\App becomes
            // "C:\App\tools"; the stored Path itself is left unchanged.
            Program._sPath = Path.Replace("%APPPATH%", System.IO.Path.GetDirectoryName(Assembly.GetEntryAssembly().Location));
            return true;
        }

        public override void SetParameters(string parameters)
        {
            // Input that is blank or only whitespace is rejected, so Path keeps its old value.
            string arguments = parameters.Trim();
            if (arguments.Length > 0)
            {
                Path = arguments;
            }
            else
            {
                throw new ArgumentException("PathCommandStep.SetParameters: parameters should not be empty.");
            }
        }

        public override string ToConfig()
        {
            return string.Format("PATH {0}", Path);
        }

        public override string ToVerbose()
        {
            return string.Format("Path step to '{0}'", Path);
        }
    }
}
