// Stand-in for the Boomlagoon JSON library (JSONValue, JSONObject, JSONArray); System.Text.Json parses and writes.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace Boomlagoon.JSON
{
	public class JSONValue
	{
		public JSONValueType Type { get; private set; }
		public string Str { get; set; }
		public double Number { get; set; }
		public JSONObject Obj { get; set; }
		public JSONArray Array { get; set; }
		public bool Boolean { get; set; }

		public JSONValue(string str) { Type = JSONValueType.String; Str = str; }
		public JSONValue(double number) { Type = JSONValueType.Number; Number = number; }
		public JSONValue(bool boolean) { Type = JSONValueType.Boolean; Boolean = boolean; }
		public JSONValue(JSONObject obj) { Type = JSONValueType.Object; Obj = obj; }
		public JSONValue(JSONArray array) { Type = JSONValueType.Array; Array = array; }

		public static implicit operator JSONValue(string str) { return new JSONValue(str); }
		public static implicit operator JSONValue(double number) { return new JSONValue(number); }
		public static implicit operator JSONValue(bool boolean) { return new JSONValue(boolean); }
		public static implicit operator JSONValue(JSONObject obj) { return new JSONValue(obj); }
		public static implicit operator JSONValue(JSONArray array) { return new JSONValue(array); }

		public override string ToString() { return Text(Write); }

		internal void Write(Utf8JsonWriter w)
		{
			switch (Type)
			{
				case JSONValueType.String: w.WriteStringValue(Str); break;
				case JSONValueType.Number: w.WriteNumberValue(Number); break;
				case JSONValueType.Boolean: w.WriteBooleanValue(Boolean); break;
				case JSONValueType.Object: Obj.Write(w); break;
				case JSONValueType.Array: Array.Write(w); break;
				default: w.WriteNullValue(); break;
			}
		}

		internal static JSONValue From(JsonElement e)
		{
			switch (e.ValueKind)
			{
				case JsonValueKind.String: return e.GetString();
				case JsonValueKind.Number: return e.GetDouble();
				case JsonValueKind.True: return true;
				case JsonValueKind.False: return false;
				case JsonValueKind.Object: return JSONObject.From(e);
				case JsonValueKind.Array: return JSONArray.From(e);
				default: return new JSONValue((string)null) { Type = JSONValueType.Null };
			}
		}

		// The root element of the text when it is of that kind, else null (text that is not JSON included).
		internal static JSONValue Parse(string text, JsonValueKind kind)
		{
			try
			{
				using (JsonDocument doc = JsonDocument.Parse(text ?? ""))
				{
					return doc.RootElement.ValueKind == kind ? From(doc.RootElement) : null;
				}
			}
			catch (JsonException)
			{
				return null;
			}
		}

		// Compact JSON; strings keep their characters (only what JSON requires is escaped).
		internal static string Text(System.Action<Utf8JsonWriter> write)
		{
			MemoryStream stream = new MemoryStream();
			using (Utf8JsonWriter w = new Utf8JsonWriter(stream, new JsonWriterOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping }))
			{
				write(w);
			}
			return Encoding.UTF8.GetString(stream.ToArray());
		}
	}

	public class JSONObject : IEnumerable<KeyValuePair<string, JSONValue>>
	{
		// Keys keep their insertion order; adding a key already there replaces its value in place.
		private OrderedDictionary<string, JSONValue> values = new OrderedDictionary<string, JSONValue>();

		public static JSONObject Parse(string text)
		{
			JSONValue v = JSONValue.Parse(text, JsonValueKind.Object);
			return v == null ? null : v.Obj;
		}

		internal static JSONObject From(JsonElement e)
		{
			JSONObject obj = new JSONObject();
			foreach (JsonProperty p in e.EnumerateObject())
				obj.Add(p.Name, JSONValue.From(p.Value));
			return obj;
		}

		public JSONValue this[string key]
		{
			get { JSONValue v; return values.TryGetValue(key, out v) ? v : null; }
			set { values[key] = value; }
		}

		public void Add(string key, JSONValue value) { values[key] = value; }
		public bool ContainsKey(string key) { return values.ContainsKey(key); }
		public void Remove(string key) { values.Remove(key); }

		// A value that is not a string reads as its JSON text (a number 5 as "5").
		public string GetString(string key)
		{
			JSONValue v = this[key];
			// The Boomlagoon library returns the value's Str here instead, so a value that is not
			// a string gives null there rather than its JSON text.
			return v == null ? "" : v.Type == JSONValueType.String ? v.Str : v.ToString();
		}

		public double GetNumber(string key) { JSONValue v = this[key]; return v == null ? double.NaN : v.Number; }
		public bool GetBoolean(string key) { JSONValue v = this[key]; return v != null && v.Boolean; }
		public JSONObject GetObject(string key) { JSONValue v = this[key]; return v == null ? null : v.Obj; }
		public JSONArray GetArray(string key) { JSONValue v = this[key]; return v == null ? null : v.Array; }

		public IEnumerator<KeyValuePair<string, JSONValue>> GetEnumerator() { return values.GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }

		public override string ToString() { return JSONValue.Text(Write); }

		internal void Write(Utf8JsonWriter w)
		{
			w.WriteStartObject();
			foreach (KeyValuePair<string, JSONValue> pair in values)
			{
				w.WritePropertyName(pair.Key);
				if (pair.Value == null) w.WriteNullValue(); else pair.Value.Write(w);
			}
			w.WriteEndObject();
		}
	}

	public class JSONArray : IEnumerable<JSONValue>
	{
		private List<JSONValue> values = new List<JSONValue>();

		public static JSONArray Parse(string text)
		{
			JSONValue v = JSONValue.Parse(text, JsonValueKind.Array);
			return v == null ? null : v.Array;
		}

		internal static JSONArray From(JsonElement e)
		{
			JSONArray array = new JSONArray();
			foreach (JsonElement item in e.EnumerateArray())
				array.Add(JSONValue.From(item));
			return array;
		}

		public JSONValue this[int index]
		{
			get { return values[index]; }
			set { values[index] = value; }
		}

		public int Length { get { return values.Count; } }
		public void Add(JSONValue value) { values.Add(value); }

		public IEnumerator<JSONValue> GetEnumerator() { return values.GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }

		public override string ToString() { return JSONValue.Text(Write); }

		internal void Write(Utf8JsonWriter w)
		{
			w.WriteStartArray();
			foreach (JSONValue v in values)
			{
				if (v == null) w.WriteNullValue(); else v.Write(w);
			}
			w.WriteEndArray();
		}
	}
}
