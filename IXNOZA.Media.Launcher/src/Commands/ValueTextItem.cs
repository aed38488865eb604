/*
 * Pairs a display text with a value, both plain strings.
 */
namespace IXNOZA.Media.Launcher.Commands
{
    public class ValueTextItem
    {
        public virtual string Text { get; set; }
        public virtual string Value { get; set; }
    }
}
