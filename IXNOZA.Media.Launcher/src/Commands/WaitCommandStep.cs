/*
 * Step that pauses the calling thread for a number of milliseconds, read from a single integer
 * argument.
 */
using System;
using IXNOZA.Config;

namespace IXNOZA.Media.Launcher.Commands
{
    public class WaitCommandStep : CommandStep
    {
        // command syntax:
        // 0         1
        // WAIT      time in ms

        public WaitCommandStep() { }

        /// <summary>
        /// Milliseconds to wait; 0 unless set.
        /// </summary>
        public virtual int Duration { get; set; }

        public override CommandElement Clone()
        {
            return new WaitCommandStep
            {
                Order = this.Order,
                Duration = this.Duration,
            };
        }

        public override bool DoCommand(MediaFile file, bool verbose)
        {
            if (verbose)
                Console.WriteLine(string.Format("Waiting {0} ms", this.Duration));
            // Blocks the thread running the command, so later steps start only after the pause.
            System.Threading.Thread.Sleep(this.Duration);
            // This step always reports success.
            return true;
        }

        public override void SetParameters(string parameters)
        {
            var p = parameters.Trim();
            if (p.Length > 0)
            {
                var d = 0;
                // Int32.TryParse accepts a sign, and Thread.Sleep waits forever for -1 and throws
                // for other negative values. Text that is not a whole number, such as 1.5, throws
                // here.
                if (Int32.TryParse(p, out d))
                    this.Duration = d;
                else
                    throw new ArgumentException("WaitCommandStep.SetParameters: parameters should not be empty, and should contain one numeric value.");
            }
            else
                throw new ArgumentException("WaitCommandStep.SetParameters: parameters should not be empty, and should contain one numeric value.");
        }

        public override string ToConfig()
        {
            return string.Format("WAIT {0}", this.Duration);
        }

        public override string ToVerbose()
        {
            return string.Format("Wait step for {0} ms", this.Duration);
        }
    }
}
