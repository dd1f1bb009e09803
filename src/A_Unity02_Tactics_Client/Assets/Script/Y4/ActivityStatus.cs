/*
 * Plain enum whose values follow declaration order: unfinish 0, finish 1, geted 2.
 */
namespace Y4
{
    public enum ActivityStatus
    {
        unfinish,
        finish,
        geted,
    }
}
