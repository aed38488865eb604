/*
 * Events a trigger condition compares against; NotSet is the zero default.
 */
namespace IXNOZA.Media.Launcher.Commands
{
    public enum TriggerCondition
    {
        NotSet = 0,
        Start = 1,
        Mode = 2,
        AllPlay = 3,
        Play = 4,
        MainPlay = 5,
        AllEndPlay = 6,
        EndPlay = 7,
        MainEndPlay = 8,
        Exit = 9
    }
}
