namespace IXNOZA.Config
{
    /// <summary>
    /// Referentes for the serialisation of boolean values into string
    /// </summary>
    public enum BoolStringFormat
    {
        /// <summary>
        /// bool values are serialize to "0" if false and "1" if not.
        /// </summary>
        ZeroOne,
        /// <summary>
        /// bool values are serialize to "off" if false and "on" if not.
        /// </summary>
        OffOn,
        /// <summary>
        /// bool values are serialize to "false" if false and "true" if not.
        /// </summary>
        FalseTrue,
        /// <summary>
        /// bool values are serialize to "no" if false and "yes" if not.
        /// </summary>
        NoYes,
        /// <summary>
        /// bool values are serialize to "n" if false and "y" if not.
        /// </summary>
        NY
    }
}
