using System;
using System.IO;
using System.Linq;
using ProtoBuf.Meta;

namespace Y4
{
    // Writes and reads the protocol classes in the protobuf wire format.
    public class Y4Serializer
    {
        static Y4Serializer()
        {
            // Config table rows sent in a response have no contract of their own: their properties go in name order.
            MetaType row = RuntimeTypeModel.Default.Add(typeof(DictSpecialCp), false);
            foreach (string name in typeof(DictSpecialCp).GetProperties().Select(p => p.Name).OrderBy(n => n, StringComparer.Ordinal))
            {
                row.Add(name);
            }
        }

        public void Serialize(Stream dest, object value)
        {
            RuntimeTypeModel.Default.Serialize(dest, value);
        }

        public object Deserialize(Stream source, object value, Type type)
        {
            return RuntimeTypeModel.Default.Deserialize(source, value, type);
        }
    }
}
