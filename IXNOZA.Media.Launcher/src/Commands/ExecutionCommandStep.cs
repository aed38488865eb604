/*
 * Runs an external program as a command step and waits for it to exit. SetParameters splits a
 * config line into an executable path and argument text. It accepts either a quoted path, which
 * may contain spaces, or a plain path that ends at the first space. At run time the arguments pass
 * through String.Format with the media file name as {0}. The process starts without the shell,
 * using Program._sPath as its working directory.
 */
using System;
using System.Diagnostics;
using System.Linq;
using IXNOZA.Config;

namespace IXNOZA.Media.Launcher.Commands
{
    public class ExecutionCommandStep : CommandStep
    {
        // command syntax:
        // 0             1               2
        // EXEC          "exe path"      "exe arg"

        [ConfigOption(Order = 1)]
        public virtual string ExecutablePath { get; set; }

        [ConfigOption(Order = 2)]
        public virtual string Arguments { get; set; }

        public override CommandElement Clone()
        {
            return new ExecutionCommandStep
            {
                Order = this.Order,
                ExecutablePath = this.ExecutablePath,
                Arguments = this.Arguments,
            };
        }

        public override bool DoCommand(MediaFile file, bool verbose)
        {
            var result = 0;
            try
            {
                var p = new ProcessStartInfo();
                p.UseShellExecute = false;
                p.WorkingDirectory = Program._sPath;
                p.FileName = this.ExecutablePath;
                // With a file, {0} in Arguments becomes its name: arguments -open {0} with file
                // a.mkv give -open a.mkv. Any other brace in Arguments makes String.Format throw,
                // and the catch below turns that into a warning.
                p.Arguments = (file == null) ? this.Arguments : String.Format(this.Arguments, file.FileName);
                if(verbose)
                    Console.WriteLine(string.Format("Launch '{0} {1}' in '{2}'", p.FileName, p.Arguments, p.WorkingDirectory));
                using (var process = System.Diagnostics.Process.Start(p))
                {
                    // Blocks until the program exits, so a program that never ends stalls the
                    // remaining steps.
                    process.WaitForExit();
                    result = process.ExitCode;
                    if (verbose)
                        Console.WriteLine(string.Format("Execution exit code: {0}", process.ExitCode));
                }
            }
            catch (Exception e)
            {
                // Any failure, such as a missing executable, is printed as a warning and not
                // rethrown.
                Console.Error.WriteLine(String.Format("Warning: {0}", e.Message));
            }
            return result != 0;
        }

        public override void SetParameters(string parameters)
        {
            var p = parameters.Trim();
            if (p.Length > 0)
            {
                // Quoted mode: the path runs up to the next quote, so "my app.exe" -x {0} gives
                // the path my app.exe and the arguments -x {0}. A missing closing quote throws.
                if (p[0] == '"') // quoted mode
                {
                    var end = p.IndexOf('"', 1);
                    if (end > 0)
                    {
                        // A closing quote at the very end means there are no arguments.
                        if (end == (p.Length - 1))
                        {
                            this.ExecutablePath = p.Substring(1, p.Length - 2);
                            this.Arguments = string.Empty;
                        }
                        else
                        {
                            this.ExecutablePath = p.Substring(1, end - 1);
                            this.Arguments = p.Substring(end + 1).Trim();
                        }
                    }
                    else
                        throw new ArgumentException("ExecutionCommandStep.SetParameters: parameters bad format.");
                }
                else // unquoted mode
                {
                    // Unquoted mode: the path ends at the first space, and the arguments are the
                    // rest of the text after it, trimmed, so player -f {0} gives the path player
                    // and the arguments -f {0}.
                    var a = p.Split(new Char[] { ' ' }).Select(x => x.Trim()).ToArray();
                    this.ExecutablePath = a[0];
                    if (a.Length > 1)
                    {
                        this.Arguments = p.Substring(this.ExecutablePath.Length).Trim();
                    }
                    else
                        this.Arguments = string.Empty;
                }
            }
            else
                throw new ArgumentException("ExecutionCommandStep.SetParameters: parameters should not be empty.");
        }

        public override string ToConfig()
        {
            // Both values are wrapped in quotes, with any inner quotes doubled.
            return string.Format("EXEC \"{0}\" \"{1}\""
                , this.ExecutablePath.Replace("\"", "\"\"")
                , this.Arguments.Replace("\"", "\"\"")
                );
        }

        public override string ToVerbose()
        {
            return string.Format("Execution step on '{0}' executable with arguments '{1}'"
                , this.ExecutablePath
                , this.Arguments);
        }
    }
}
