using System;

namespace IXNOZA.Config
{
    /// <summary>
    /// The CustomAttribute that manage the behavior of the parser
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class ConfigSettingsAttribute : Attribute
    {
        /// <summary>
        /// This property get or set the value that indicate if the file need to write a blank line between the setting after saving
        /// </summary>
        public virtual bool BlankLineBetweenOptions { get; set; }

        /// <summary>
        /// This property get or set the value that indicate the token that need to be used to determine a comment line
        /// </summary>
        public virtual string CommentMark { get; set; }

        /// <summary>
        /// Create an instance with the default values for both properties.
        /// </summary>
        public ConfigSettingsAttribute()
        {
            // Blank lines are not written between settings unless a class sets this to true.
            BlankLineBetweenOptions = false;
            // A comment line starts with "#" unless the attribute sets another mark.
            CommentMark = "#";
        }
    }
}
