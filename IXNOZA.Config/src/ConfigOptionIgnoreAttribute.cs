using System;

namespace IXNOZA.Config
{
    /// <summary>
    /// Marks the property as unable to be set with Option().
    /// </summary>
    public class ConfigOptionIgnoreAttribute : Attribute
    {

    }

    /// <summary>
    ///  Marks a class as a section/group in the config file with the given name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class ConfigSectionItemAttribute : Attribute
    {
        /// <summary>
        /// No constructor sets Name, so it stays null unless the attribute names it.
        /// </summary>
        public virtual string Name { get; set; }
    }
}
