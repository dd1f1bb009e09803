/*
 * Five kinds of command-line switch, implicitly numbered from Simple at zero.
 */
namespace SevenZip.CommandLineParser
{
    public enum SwitchType
    {
        Simple,

        PostMinus,

        LimitedPostString,

        UnLimitedPostString,

        PostChar
    }
}
