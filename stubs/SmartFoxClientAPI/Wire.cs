// Working replacement of the SmartFoxServer 1.x client library: the wire codec shared with the
// server stand-in (stubs/SmartFoxServer). Our own format: one JSON object per line, UTF-8;
// field "t" names the message. SFSObjects travel as JSON objects (strings, numbers, bools, nested objects).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;
using System.Text.Json.Nodes;
using SmartFoxClientAPI.Data;

namespace SmartFoxClientAPI
{
    internal static class Wire
    {
        public static string Encode(JsonObject message)
        {
            return message.ToJsonString();
        }

        /// <summary>Reads the next message; null at the end of the stream. A line that is not a JSON object is skipped.</summary>
        public static JsonObject Read(TextReader reader)
        {
            while (true)
            {
                // Each message ends at a line break here, unlike the SmartFoxServer 1.x socket
                // protocol, where every message ends with a zero byte.
                string line = reader.ReadLine();
                if (line == null) return null;
                if (line.Trim().Length == 0) continue;
                try
                {
                    JsonObject message = JsonNode.Parse(line) as JsonObject;
                    if (message != null) return message;
                }
                catch (JsonException)
                {
                }
            }
        }

        public static string Str(JsonObject message, string key)
        {
            JsonNode node = message[key];
            if (node == null) return null;
            JsonValue value = node as JsonValue;
            if (value != null && value.GetValueKind() == JsonValueKind.String) return value.GetValue<string>();
            return node.ToJsonString();
        }

        public static int Int(JsonObject message, string key, int fallback)
        {
            JsonValue value = message[key] as JsonValue;
            if (value == null || value.GetValueKind() != JsonValueKind.Number) return fallback;
            return (int)value.GetValue<double>();
        }

        public static bool Bool(JsonObject message, string key)
        {
            JsonValue value = message[key] as JsonValue;
            return value != null && value.GetValueKind() == JsonValueKind.True;
        }

        /// <summary>A parameter of a "str" extension message, as text (numbers invariant, bools "true"/"false").</summary>
        public static string ParamToString(object value)
        {
            if (value == null) return "";
            if (value is bool) return (bool)value ? "true" : "false";
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        public static JsonNode ValueToJson(object value)
        {
            if (value == null) return null;
            if (value is string) return JsonValue.Create((string)value);
            if (value is bool) return JsonValue.Create((bool)value);
            if (value is SFSObject) return ObjToJson((SFSObject)value);
            if (value is sbyte || value is byte || value is short || value is ushort || value is int
                || value is uint || value is long || value is ulong || value is float || value is double || value is decimal)
            {
                double number = Convert.ToDouble(value, CultureInfo.InvariantCulture);
                if (double.IsNaN(number) || double.IsInfinity(number)) return JsonValue.Create(ParamToString(value));
                return JsonValue.Create(number);
            }
            return JsonValue.Create(ParamToString(value));
        }

        public static object JsonToValue(JsonNode node)
        {
            if (node == null) return null;
            if (node is JsonObject) return JsonToObj((JsonObject)node);
            if (node is JsonArray) return node.ToJsonString();
            JsonValue value = (JsonValue)node;
            switch (value.GetValueKind())
            {
                case JsonValueKind.String: return value.GetValue<string>();
                case JsonValueKind.Number: return value.GetValue<double>();
                case JsonValueKind.True: return true;
                case JsonValueKind.False: return false;
                default: return null;
            }
        }

        public static JsonObject ObjToJson(SFSObject obj)
        {
            JsonObject json = new JsonObject();
            foreach (KeyValuePair<string, object> entry in obj.Entries())
            {
                json[entry.Key] = ValueToJson(entry.Value);
            }
            return json;
        }

        public static SFSObject JsonToObj(JsonObject json)
        {
            SFSObject obj = new SFSObject();
            if (json == null) return obj;
            foreach (KeyValuePair<string, JsonNode> entry in json)
            {
                obj.Put(entry.Key, JsonToValue(entry.Value));
            }
            return obj;
        }

        /// <summary>Extension parameters: an ArrayList (or other list) becomes a JSON array, a Hashtable a JSON object.
        /// For "str" messages every value is sent as text.</summary>
        public static JsonNode ParamsToJson(object parameters, bool asText)
        {
            IDictionary dictionary = parameters as IDictionary;
            if (dictionary != null)
            {
                JsonObject json = new JsonObject();
                foreach (DictionaryEntry entry in dictionary)
                {
                    json[ParamToString(entry.Key)] = asText ? JsonValue.Create(ParamToString(entry.Value)) : ValueToJson(entry.Value);
                }
                return json;
            }
            JsonArray array = new JsonArray();
            IEnumerable list = parameters as IEnumerable;
            if (list != null && !(parameters is string))
            {
                foreach (object item in list)
                {
                    array.Add(asText ? JsonValue.Create(ParamToString(item)) : ValueToJson(item));
                }
            }
            else if (parameters != null)
            {
                array.Add(asText ? JsonValue.Create(ParamToString(parameters)) : ValueToJson(parameters));
            }
            return array;
        }

        public static JsonObject UserToJson(int id, string name)
        {
            return new JsonObject { ["id"] = id, ["name"] = name };
        }

        public static User JsonToUser(JsonObject json)
        {
            if (json == null) return null;
            return new User(Int(json, "id", -1), Str(json, "name"));
        }

        public static Room JsonToRoom(JsonObject json)
        {
            if (json == null) return null;
            return new Room(Int(json, "id", -1), Str(json, "name"), Bool(json, "priv"));
        }
    }
}
