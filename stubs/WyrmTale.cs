// Stand-in for WyrmTale's JSON object: its text form, with the work handed to System.Text.Json.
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
    }
}
