/*
 * Contract for objects that write their coder properties to a stream.
 */
using System.IO;

namespace SevenZip
{
    public interface IWriteCoderProperties
    {
        void WriteCoderProperties(Stream outStream);
    }
}
