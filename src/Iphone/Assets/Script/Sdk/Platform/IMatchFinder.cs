/*
 * Extends the window contract with sizing through Create, match lookup into a distances array, and
 * skipping bytes.
 */
namespace SevenZip.Compression.LZ
{
    internal interface IMatchFinder : IInWindowStream
    {
        void Create(uint historySize, uint keepAddBufferBefore, uint matchMaxLen, uint keepAddBufferAfter);

        uint GetMatches(uint[] distances);

        void Skip(uint num);
    }
}
