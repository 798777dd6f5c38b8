// Stand-in for Prime31's JSON string extension: dictionaryFromJson reads a JSON object into a dictionary whose
// values' ToString() give their text (a nested array or object as JSON); text that is no JSON object gives null.
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

namespace Prime31
{
	public static class JsonExtensions
	{
		public static Dictionary<string, object> dictionaryFromJson(this string json)
		{
			try { return JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(json).ToDictionary(p => p.Key, p => (object)p.Value); }
			catch (JsonException) { return null; }
		}
	}
}
