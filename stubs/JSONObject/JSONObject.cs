// Stand-in for the JSONObject library: a JSON tree parsed with System.Text.Json.
using System.Collections.Generic;
using System.Text.Json;

public class JSONObject {
	internal enum Type { NULL, STRING, NUMBER, OBJECT, ARRAY, BOOL }

	internal Type type = Type.NULL;
	public List<JSONObject> list = new List<JSONObject>();
	public List<string> keys = new List<string>();
	public string str;
	public float n;
	public bool b;

	public JSONObject (string json) {
		if (string.IsNullOrEmpty(json)) {
			return;
		}
		try {
			using (JsonDocument doc = JsonDocument.Parse(json, new JsonDocumentOptions { AllowTrailingCommas = true, CommentHandling = JsonCommentHandling.Skip })) {
				fill(doc.RootElement);
			}
		} catch (JsonException e) {
			UnityEngine.Debug.LogWarning("JSONObject could not parse: " + e.Message);
			type = Type.NULL;
			list.Clear();
			keys.Clear();
		}
	}

	private JSONObject (JsonElement e) {
		fill(e);
	}

	private void fill (JsonElement e) {
		switch (e.ValueKind) {
		case JsonValueKind.Object:
			type = Type.OBJECT;
			foreach (JsonProperty p in e.EnumerateObject()) {
				keys.Add(p.Name);
				list.Add(new JSONObject(p.Value));
			}
			break;
		case JsonValueKind.Array:
			type = Type.ARRAY;
			foreach (JsonElement item in e.EnumerateArray()) {
				list.Add(new JSONObject(item));
			}
			break;
		case JsonValueKind.String:
			type = Type.STRING;
			str = e.GetString();
			break;
		case JsonValueKind.Number:
			type = Type.NUMBER;
			n = (float)e.GetDouble();
			break;
		case JsonValueKind.True:
		case JsonValueKind.False:
			type = Type.BOOL;
			b = e.GetBoolean();
			break;
		default:
			type = Type.NULL;
			break;
		}
	}

	public bool IsNull {
		get { return type == Type.NULL; }
	}

	public int Count {
		get { return list.Count; }
	}

	public bool HasField (string name) {
		return type == Type.OBJECT && keys.IndexOf(name) >= 0;
	}

	public JSONObject this[string name] {
		get {
			if (type != Type.OBJECT) {
				return null;
			}
			int i = keys.IndexOf(name);
			return i >= 0 ? list[i] : null;
		}
	}

	public JSONObject this[int index] {
		get { return index >= 0 && index < list.Count ? list[index] : null; }
	}
}
