/*
 * Progress callback that receives input and output sizes as long counts.
 */
namespace SevenZip
{
    public interface ICodeProgress
    {
        void SetProgress(long inSize, long outSize);
    }
}
