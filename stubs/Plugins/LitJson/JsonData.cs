// Stands in for LitJson's JsonData: a JSON value (object, array, string, number, bool) read and written through Newtonsoft.Json.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using NJ = Newtonsoft.Json;

namespace LitJson
{
    public class JsonData
    {
        object value;
        List<JsonData> list;
        OrderedDictionary<string, JsonData> dict;

        public JsonData() { }
        JsonData(object value) { this.value = value; }

        public static implicit operator JsonData(string value) { return new JsonData(value); }

        public bool IsArray { get { return list != null; } }

        public int Count
        {
            get
            {
                if (list != null) return list.Count;
                if (dict != null) return dict.Count;
                throw new InvalidOperationException("JSON value is neither an array nor an object");
            }
        }

        /// <summary>
        /// Only an array can be indexed by position here. LitJson's JsonData also returns an
        /// object's value at that position.
        /// </summary>
        public JsonData this[int index] { get { if (list == null) throw new InvalidOperationException("JSON value is not an array"); return list[index]; } }

        public JsonData this[string key]
        {
            get { return Object()[key]; }
            set { Object()[key] = value; }
        }

        OrderedDictionary<string, JsonData> Object()
        {
            if (dict == null)
            {
                if (list != null || value != null) throw new InvalidOperationException("JSON value is not an object");
                dict = new OrderedDictionary<string, JsonData>();
            }
            return dict;
        }

        // Strings and numbers give their plain value (no quotes); arrays and objects give their JSON text.
        public override string ToString()
        {
            if (value is double) return ((double)value).ToString("R", CultureInfo.InvariantCulture);
            if (value != null) return Convert.ToString(value, CultureInfo.InvariantCulture);
            // Arrays and objects give their JSON text here. LitJson's JsonData gives the fixed
            // words "JsonData array" or "JsonData object".
            return ToJson();
        }

        public string ToJson()
        {
            var sw = new StringWriter(CultureInfo.InvariantCulture);
            using (var w = new NJ.JsonTextWriter(sw)) Write(this, w);
            return sw.ToString();
        }

        static void Write(JsonData d, NJ.JsonWriter w)
        {
            if (d == null || (d.value == null && d.list == null && d.dict == null)) w.WriteNull();
            else if (d.list != null) { w.WriteStartArray(); foreach (var e in d.list) Write(e, w); w.WriteEndArray(); }
            else if (d.dict != null) { w.WriteStartObject(); foreach (var p in d.dict) { w.WritePropertyName(p.Key); Write(p.Value, w); } w.WriteEndObject(); }
            else w.WriteValue(d.value);
        }

        internal static JsonData Parse(string json)
        {
            var r = new NJ.JsonTextReader(new StringReader(json.TrimStart('\uFEFF'))) { DateParseHandling = NJ.DateParseHandling.None, FloatParseHandling = NJ.FloatParseHandling.Double };
            if (!Next(r)) throw new NJ.JsonReaderException("empty JSON text");
            return Read(r);
        }

        static bool Next(NJ.JsonTextReader r)
        {
            while (r.Read()) if (r.TokenType != NJ.JsonToken.Comment) return true;
            return false;
        }

        static JsonData Read(NJ.JsonTextReader r)
        {
            switch (r.TokenType)
            {
                case NJ.JsonToken.StartObject:
                    var o = new JsonData { dict = new OrderedDictionary<string, JsonData>() };
                    while (Next(r) && r.TokenType == NJ.JsonToken.PropertyName)
                    {
                        string key = (string)r.Value;
                        Next(r);
                        o.dict[key] = Read(r);
                    }
                    return o;
                case NJ.JsonToken.StartArray:
                    var a = new JsonData { list = new List<JsonData>() };
                    while (Next(r) && r.TokenType != NJ.JsonToken.EndArray) a.list.Add(Read(r));
                    return a;
                case NJ.JsonToken.Null:
                case NJ.JsonToken.Undefined:
                    return null;
                case NJ.JsonToken.Integer:
                case NJ.JsonToken.Float:
                case NJ.JsonToken.String:
                case NJ.JsonToken.Boolean:
                    return new JsonData(r.Value is System.Numerics.BigInteger ? (double)(System.Numerics.BigInteger)r.Value : r.Value);
                default:
                    throw new NJ.JsonReaderException("unexpected JSON token " + r.TokenType + " at " + r.Path);
            }
        }
    }
}
