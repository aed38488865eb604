using System;

namespace IXNOZA.Config
{
    /// <summary>
    /// Represent an event that stock a string.
    /// </summary>
    public class ElementEventArgs : EventArgs
    {
        /// <summary>
        /// Get or set the data of the element event.
        /// </summary>
        public virtual string Argument { get; set; }
    }
}
