// Stand-in for LotusAPI's Json, JsonUtils and TicToc: JSON values over Newtonsoft.Json, and a timer.
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace LotusAPI
{
    /// <summary>
    /// A JSON value; a missing key gives a null value.
    /// </summary>
    public class Json
    {
        private readonly JToken _token;

        public Json(JToken token)
        {
            _token = token;
        }

        public static Json FromObject(object obj) => new Json(obj == null ? JValue.CreateNull() : JToken.FromObject(obj));

        public bool IsNull => _token == null || _token.Type == JTokenType.Null;

        public IEnumerable<string> GetKeys() => (_token as JObject)?.Properties().Select(p => p.Name) ?? Enumerable.Empty<string>();

        public Json this[string key] => new Json((_token as JObject)?[key]);

        public int[] GetInt32Array() => _token.ToObject<int[]>();

        public T ToObject<T>() => _token.ToObject<T>();

        public override string ToString() => _token?.ToString(Formatting.None) ?? "null";
    }

    public static class JsonUtils
    {
        /// <summary>
        /// The object read from a JSON file; null when there is no path. Public instance members
        /// are read, as the flags ask.
        /// </summary>
        public static T Read<T>(string path, BindingFlags flags) where T : class
        {
            if (string.IsNullOrEmpty(path)) return null;
            return JsonConvert.DeserializeObject<T>(File.ReadAllText(path));
        }

        public static T Read<T>(Json json) => json.ToObject<T>();
    }

    /// <summary>
    /// Started when made; ToString gives the milliseconds since then.
    /// </summary>
    public class TicToc
    {
        private readonly Stopwatch _sw = Stopwatch.StartNew();

        public override string ToString() => $"{_sw.ElapsedMilliseconds} ms";
    }
}
