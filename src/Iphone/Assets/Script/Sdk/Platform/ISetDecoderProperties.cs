/*
 * Configures a decoder from a raw byte array of properties.
 */
namespace SevenZip
{
    public interface ISetDecoderProperties
    {
        void SetDecoderProperties(byte[] properties);
    }
}
