/*
 * Contract for a byte window over a Stream, where a stream is attached and released and bytes,
 * match lengths at a distance, and the available count are read.
 */
using System.IO;

namespace SevenZip.Compression.LZ
{
    internal interface IInWindowStream
    {
        void SetStream(Stream inStream);

        void Init();

        void ReleaseStream();

        byte GetIndexByte(int index);

        uint GetMatchLen(int index, uint distance, uint limit);

        uint GetNumAvailableBytes();
    }
}
