// Stand-in for LitJson (JsonMapper, JsonData), handing on to Newtonsoft.Json.
using System.Globalization;
using Newtonsoft.Json.Linq;

namespace LitJson
{
    public static class JsonMapper
    {
        public static JsonData ToObject(string json) { return new JsonData(JToken.Parse(json)); }
    }

    public class JsonData
    {
        readonly JToken token;
        internal JsonData(JToken token) { this.token = token; }

        public int Count { get { return ((JContainer)token).Count; } }
        public JsonData this[int index] { get { return new JsonData(((JArray)token)[index]); } }
        public JsonData this[string key]
        {
            get
            {
                JToken t = ((JObject)token)[key];
                if (t == null) throw new System.Collections.Generic.KeyNotFoundException(key);
                return new JsonData(t);
            }
        }

        public static explicit operator int(JsonData data) { return (int)data.token; }

        public override string ToString()
        {
            JValue v = token as JValue;
            // Objects and arrays give their JSON text here, where LitJson's JsonData.ToString
            // gives a fixed type label instead.
            if (v == null) return token.ToString();
            return v.Value == null ? "" : System.Convert.ToString(v.Value, CultureInfo.InvariantCulture);
        }
    }
}
