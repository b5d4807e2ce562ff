// Stand-in del plug-in Boomlagoon.JSON: solo lo que llaman los scripts. El análisis real lo hace
// System.Text.Json.
using System.Collections.Generic;
using System.Text.Json;

namespace Boomlagoon.JSON
{
    public class JSONValue
    {
        private JsonElement mElemento;

        internal JSONValue(JsonElement elemento)
        {
            mElemento = elemento;
        }

        public JSONValueType Type
        {
            get
            {
                switch (mElemento.ValueKind)
                {
                    case JsonValueKind.String:
                        return JSONValueType.String;
                    case JsonValueKind.Number:
                        return JSONValueType.Number;
                    case JsonValueKind.Object:
                        return JSONValueType.Object;
                    case JsonValueKind.Array:
                        return JSONValueType.Array;
                    case JsonValueKind.True:
                    case JsonValueKind.False:
                        return JSONValueType.Boolean;
                    default:
                        return JSONValueType.Null;
                }
            }
        }

        public string Str
        {
            get { return mElemento.ValueKind == JsonValueKind.String ? mElemento.GetString() : null; }
        }
    }

    public class JSONArray
    {
        private List<JSONValue> mValores = new List<JSONValue>();

        internal JSONArray(JsonElement elemento)
        {
            foreach (JsonElement e in elemento.EnumerateArray())
            {
                mValores.Add(new JSONValue(e));
            }
        }

        public int Length
        {
            get { return mValores.Count; }
        }

        public JSONValue this[int indice]
        {
            get { return mValores[indice]; }
        }
    }

    public class JSONObject
    {
        private Dictionary<string, JsonElement> mValores = new Dictionary<string, JsonElement>();

        /// <summary>
        /// Devuelve null si el texto no es un objeto JSON válido.
        /// </summary>
        public static JSONObject Parse(string texto)
        {
            try
            {
                using (JsonDocument documento = JsonDocument.Parse(texto))
                {
                    if (documento.RootElement.ValueKind != JsonValueKind.Object)
                    {
                        return null;
                    }
                    JSONObject o = new JSONObject();
                    foreach (JsonProperty p in documento.RootElement.EnumerateObject())
                    {
                        o.mValores[p.Name] = p.Value.Clone();
                    }
                    return o;
                }
            }
            catch (JsonException)
            {
                return null;
            }
        }

        public bool ContainsKey(string clave)
        {
            return mValores.ContainsKey(clave);
        }

        public string GetString(string clave)
        {
            return mValores.TryGetValue(clave, out JsonElement e) && e.ValueKind == JsonValueKind.String ? e.GetString() : null;
        }

        public JSONArray GetArray(string clave)
        {
            return mValores.TryGetValue(clave, out JsonElement e) && e.ValueKind == JsonValueKind.Array ? new JSONArray(e) : null;
        }
    }
}
