// JSON library stand-in (JSONObject): a thin layer over System.Text.Json with what moreGamesScript calls.
using System.Collections.Generic;
using System.Text.Json;

public class JSONObject
{
	public List<JSONObject> list = new List<JSONObject>();
	public string str;
	Dictionary<string, JSONObject> fields = new Dictionary<string, JSONObject>();

	public JSONObject(string text, int maxDepth, bool storeExcessLevels, bool strict)
		: this(JsonDocument.Parse(text).RootElement) { }

	/// <summary>
	/// Numbers and booleans land in str as raw text here; the JSONObject library keeps numbers in n
	/// instead.
	/// </summary>
	JSONObject(JsonElement e)
	{
		if (e.ValueKind == JsonValueKind.Array) foreach (JsonElement item in e.EnumerateArray()) list.Add(new JSONObject(item));
		else if (e.ValueKind == JsonValueKind.Object)
			foreach (JsonProperty p in e.EnumerateObject()) { var v = new JSONObject(p.Value); fields[p.Name] = v; list.Add(v); }
		else str = e.ValueKind == JsonValueKind.String ? e.GetString() : e.GetRawText();
	}

	public JSONObject this[int index] { get { return list[index]; } }
	public JSONObject GetField(string name) { JSONObject v; return fields.TryGetValue(name, out v) ? v : null; }
}
