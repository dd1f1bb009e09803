// Stands in for LitJson's JsonMapper: JSON text to JsonData or to a typed object and back, through Newtonsoft.Json.
using Newtonsoft.Json;

namespace LitJson
{
    public static class JsonMapper
    {
        public static JsonData ToObject(string json) { return JsonData.Parse(json); }

        public static T ToObject<T>(string json) { return JsonConvert.DeserializeObject<T>(json); }

        public static string ToJson(object obj)
        {
            var data = obj as JsonData;
            return data != null ? data.ToJson() : JsonConvert.SerializeObject(obj);
        }
    }
}
