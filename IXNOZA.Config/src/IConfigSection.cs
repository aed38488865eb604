using System;

namespace IXNOZA.Config
{
    /// <summary>
    /// Represent providing data about a setting element.
    /// </summary>
    public interface IConfigSection
    {
        /// <summary>
        /// Allow a parser to add an object into the list for latter use.
        /// </summary>
        void AddItem(object o);

        /// <summary>
        /// Allow a parser to get all objects previously added.
        /// </summary>
        object[] GetItems();

        /// <summary>
        /// Get the parser type of a verb.
        /// </summary>
        Type GetTypeFromVerb(string verb);
    }
}
