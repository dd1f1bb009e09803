// Stands in for the LZMA SDK's decoder (SevenZip.Compression.LZMA.Decoder); the decoding is done by SharpCompress.
using System.IO;
using SharpCompress.Compressors.LZMA;

namespace SevenZip.Compression.LZMA
{
    public class Decoder
    {
        byte[] properties;

        public void SetDecoderProperties(byte[] properties)
        {
            if (properties == null || properties.Length < 5) throw new InvalidDataException("LZMA properties need 5 bytes");
            this.properties = (byte[])properties.Clone();
        }

        // Decodes the raw LZMA stream following the header (already read by the caller) into outStream.
        // inSize is not trusted (callers pass the whole input's length); outSize -1 means "until the end mark".
        // progress is object: the SDK's ICodeProgress lives in the game's own sources, which this library cannot reference.
        public void Code(Stream inStream, Stream outStream, long inSize, long outSize, object progress)
        {
            if (properties == null) throw new InvalidDataException("SetDecoderProperties was not called");
            // The progress argument is never called here, whereas the SDK's decoder reports
            // progress through it.
            using (var lzma = LzmaStream.Create(properties, inStream, -1, outSize, true))
                lzma.CopyTo(outStream);
        }
    }
}
