// Working replacement of the SmartFoxServer 1.x client library: SFSObject, a key/value object
// (strings, numbers, bools, nested SFSObjects) that crosses the wire.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace SmartFoxClientAPI.Data
{
    public class SFSObject
    {
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public void Put(string key, object value)
        {
            values[key] = value;
        }

        public string GetString(string key)
        {
            object value;
            if (!values.TryGetValue(key, out value) || value == null) return null;
            if (value is bool) return (bool)value ? "true" : "false";
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        public double GetNumber(string key)
        {
            object value;
            if (!values.TryGetValue(key, out value) || value == null) return 0;
            return Convert.ToDouble(value, CultureInfo.InvariantCulture);
        }

        public SFSObject GetObj(string key)
        {
            object value;
            values.TryGetValue(key, out value);
            return value as SFSObject;
        }

        public int Size()
        {
            return values.Count;
        }

        internal IEnumerable<KeyValuePair<string, object>> Entries()
        {
            return values;
        }
    }
}
