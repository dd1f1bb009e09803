/*
 * Coder property identifiers with no explicit values, so DefaultProp is 0 and each later member
 * counts up to EndMarker at 14.
 */
namespace SevenZip
{
    public enum CoderPropID
    {
        DefaultProp,
        DictionarySize,
        UsedMemorySize,
        Order,
        BlockSize,
        PosStateBits,
        LitContextBits,
        LitPosBits,
        NumFastBytes,
        MatchFinder,
        MatchFinderCycles,
        NumPasses,
        Algorithm,
        NumThreads,
        EndMarker
    }
}
