/*
 * The comparisons a string condition can apply, including negated forms.
 */
namespace IXNOZA.Media.Launcher.Commands
{
    public enum StringCondition
    {
        StartsWith = 0,
        EndsWith = 1,
        Contains = 2,
        NotContains = 3,
        EqualTo = 4,
        NotEqualTo = 5
    }
}
