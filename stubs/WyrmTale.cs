// Stand-in for WyrmTale's JSON object: its text form and the fields the scoreboard reads and writes,
// with the work handed to System.Text.Json.
using System.Linq;
using System.Text.Json.Nodes;

namespace WyrmTale
{
    public class JSON
    {
        JsonObject data = new JsonObject();
        public string serialized
        {
            get => data.ToJsonString();
            set => data = JsonNode.Parse(string.IsNullOrEmpty(value) ? "{}" : value) as JsonObject ?? new JsonObject();
        }
        public object this[string key]
        {
            set => data[key] = JsonValue.Create(value);
        }
        public string ToString(string key) => data[key]?.ToString() ?? "";
        public int ToInt(string key) => data[key] is JsonValue v && v.TryGetValue(out int i) ? i : 0;
        public JSON[] ToArray(string key) =>
            (data[key] as JsonArray)?.OfType<JsonObject>().Select(o => new JSON { data = (JsonObject)o.DeepClone() }).ToArray() ?? new JSON[0];
    }
}
