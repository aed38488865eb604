/*
 * Holds one RESOLUTION rule made of a Min and Max pair plus the Width and Height to apply.
 * ToConfig writes the four values as a config line in the same order the ConfigOption attributes
 * number them.
 */
using System.Linq;
using IXNOZA.Config;

namespace IXNOZA.Media.Launcher {
    public class ResolutionTarget {
        [ConfigOption(Order = 1)]
        public virtual int Min { get; set; }
        [ConfigOption(Order = 2)]
        public virtual int Max { get; set; }
        [ConfigOption(Order = 3)]
        public virtual int Width { get; set; }
        [ConfigOption(Order = 4)]
        public virtual int Height { get; set; }

        /// <summary>
        /// For example, Min 0, Max 720, Width 1280 and Height 720 give "RESOLUTION 0 720 1280 720".
        /// </summary>
        public virtual string ToConfig() {
            return string.Format("RESOLUTION {0} {1} {2} {3}",
                this.Min, this.Max, this.Width, this.Height);
        }

        /// <summary>
        /// Uses a format string from the Strings resources rather than the config layout.
        /// </summary>
        public override string ToString() {
            return string.Format(Strings.ResolutionTargetToString, Min, Max, Width, Height);
        }
    }
}
