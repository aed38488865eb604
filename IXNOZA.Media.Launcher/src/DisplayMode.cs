/*
 * Launcher display modes, with NotSet as the zero default.
 */
namespace IXNOZA.Media.Launcher
{
    public enum DisplayMode
    {
        NotSet = 0,
        None = 1,
        Computed = 2,
        MediaInfo = 3
    }
}
