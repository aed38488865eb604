/*
 * Identifies whether a command element is a condition or a step.
 */
namespace IXNOZA.Media.Launcher.Commands
{
    public enum CommandElementType
    {
        Condition = 0,
        Step = 1
    }
}
