// Stands in for LitJson's JsonReader and JsonToken: a token-by-token reader of JSON text over Newtonsoft.Json's reader.
using System.IO;
using NJ = Newtonsoft.Json;

namespace LitJson
{
    public enum JsonToken { None, ObjectStart, PropertyName, ObjectEnd, ArrayStart, ArrayEnd, Int, Long, Double, String, Boolean, Null }

    public class JsonReader
    {
        readonly NJ.JsonTextReader reader;

        public JsonToken Token { get; private set; }
        public object Value { get; private set; }

        public JsonReader(string json)
        {
            reader = new NJ.JsonTextReader(new StringReader(json)) { DateParseHandling = NJ.DateParseHandling.None, FloatParseHandling = NJ.FloatParseHandling.Double };
        }

        public bool Read()
        {
            do
            {
                if (!reader.Read()) { Token = JsonToken.None; Value = null; return false; }
            } while (reader.TokenType == NJ.JsonToken.Comment);
            Value = reader.Value;
            switch (reader.TokenType)
            {
                case NJ.JsonToken.StartObject: Token = JsonToken.ObjectStart; break;
                case NJ.JsonToken.EndObject: Token = JsonToken.ObjectEnd; break;
                case NJ.JsonToken.StartArray: Token = JsonToken.ArrayStart; break;
                case NJ.JsonToken.EndArray: Token = JsonToken.ArrayEnd; break;
                case NJ.JsonToken.PropertyName: Token = JsonToken.PropertyName; break;
                case NJ.JsonToken.String: Token = JsonToken.String; break;
                case NJ.JsonToken.Boolean: Token = JsonToken.Boolean; break;
                case NJ.JsonToken.Float: Token = JsonToken.Double; break;
                case NJ.JsonToken.Integer:
                    long n = System.Convert.ToInt64(reader.Value);
                    if (n >= int.MinValue && n <= int.MaxValue) { Token = JsonToken.Int; Value = (int)n; }
                    else { Token = JsonToken.Long; Value = n; }
                    break;
                default: Token = JsonToken.Null; Value = null; break;
            }
            return true;
        }
    }
}
