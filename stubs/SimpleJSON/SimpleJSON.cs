// Stand-in for the SimpleJSON library (no registry here serves it): reads and writes objects,
// arrays and integers; a missing key reads as a node whose AsInt is 0.
using System.Collections.Generic;
using System.Linq;

namespace SimpleJSON
{
    public class JSONNode
    {
        public virtual JSONNode this[string key] { get { return new JSONNode(); } }
        public virtual JSONNode this[int index] { get { return new JSONNode(); } }
        public virtual int Count { get { return 0; } }
        public virtual int AsInt { get { return 0; } }
        public JSONArray AsArray { get { return this as JSONArray; } }

        public virtual void Add(string key, JSONNode item) { }
        public virtual void Add(JSONNode item) { }

        public static implicit operator JSONNode(int value) { return new JSONNumber(value); }

        public override string ToString() { return "null"; }
    }

    public class JSONNumber : JSONNode
    {
        readonly int value;

        public JSONNumber(int value) { this.value = value; }

        public override int AsInt { get { return value; } }
        public override string ToString() { return value.ToString(System.Globalization.CultureInfo.InvariantCulture); }
    }

    public class JSONObject : JSONNode
    {
        readonly List<KeyValuePair<string, JSONNode>> items = new List<KeyValuePair<string, JSONNode>>();

        public override JSONNode this[string key] { get { return items.Where(i => i.Key == key).Select(i => i.Value).FirstOrDefault() ?? new JSONNode(); } }
        public override int Count { get { return items.Count; } }

        public override void Add(string key, JSONNode item)
        {
            items.RemoveAll(i => i.Key == key);
            items.Add(new KeyValuePair<string, JSONNode>(key, item));
        }

        public override string ToString() { return "{" + string.Join(",", items.Select(i => "\"" + i.Key + "\":" + i.Value)) + "}"; }
    }

    public class JSONArray : JSONNode
    {
        readonly List<JSONNode> items = new List<JSONNode>();

        public override JSONNode this[int index] { get { return index >= 0 && index < items.Count ? items[index] : new JSONNode(); } }
        public override int Count { get { return items.Count; } }

        public override void Add(JSONNode item) { items.Add(item); }

        public override string ToString() { return "[" + string.Join(",", items) + "]"; }
    }

    public static class JSON
    {
        public static JSONNode Parse(string text)
        {
            int at = 0;
            return Read(text, ref at);
        }

        static void Skip(string s, ref int at)
        {
            while (at < s.Length && char.IsWhiteSpace(s[at])) at++;
        }

        /// <summary>
        /// SimpleJSON itself also reads strings, fractions, true, false and null. Here the position
        /// stays on such a value, so in an object a string value makes the keys after it read
        /// wrongly.
        /// </summary>
        static JSONNode Read(string s, ref int at)
        {
            Skip(s, ref at);
            if (at >= s.Length) return new JSONNode();
            if (s[at] == '{' || s[at] == '[')
            {
                bool isObject = s[at] == '{';
                JSONNode node = isObject ? (JSONNode)new JSONObject() : new JSONArray();
                at++;
                Skip(s, ref at);
                while (at < s.Length && s[at] != '}' && s[at] != ']')
                {
                    if (isObject)
                    {
                        int start = s.IndexOf('"', at) + 1, end = s.IndexOf('"', start);
                        at = s.IndexOf(':', end) + 1;
                        node.Add(s.Substring(start, end - start), Read(s, ref at));
                    }
                    else node.Add(Read(s, ref at));
                    Skip(s, ref at);
                    if (at < s.Length && s[at] == ',') at++;
                    Skip(s, ref at);
                }
                at++;
                return node;
            }
            int first = at;
            while (at < s.Length && (char.IsDigit(s[at]) || s[at] == '-')) at++;
            return at > first ? new JSONNumber(int.Parse(s.Substring(first, at - first))) : new JSONNode();
        }
    }
}
