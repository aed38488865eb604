/*
 * Launcher start modes, with NotSet as the zero default.
 */
namespace IXNOZA.Media.Launcher
{
    public enum StartMode
    {
        NotSet = 0,
        None = 1,
        Mode = 2,
        First = 3,
        Start = 4,
        All = 5
    }
}
