/*
 * Sets coder options from parallel arrays of property IDs and matching values.
 */
namespace SevenZip
{
    public interface ISetCoderProperties
    {
        void SetCoderProperties(CoderPropID[] propIDs, object[] properties);
    }
}
