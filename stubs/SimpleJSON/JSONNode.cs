// Stand-in for the rest of the SimpleJSON library, which isn't on any registry: the base node, the
// nodes that a parse returns (object, array, string, number) and a small parser, written from the
// game's calls (JSON.Parse, node["key"], ToString giving the node's JSON text).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace SimpleJSON
{
    public enum JSONNodeType { Array, Object, String, Number, NullValue, Boolean }

    public enum JSONTextMode { Compact }

    public abstract class JSONNode
    {
        public abstract JSONNodeType Tag { get; }
        public virtual bool IsBoolean { get { return false; } }
        public virtual bool IsNull { get { return false; } }
        /// <summary>
        /// Every node's Value here is its JSON text, so a string comes back in quotes, where
        /// SimpleJSON gives the bare string. A set of Value is ignored here.
        /// </summary>
        public virtual string Value { get { return ToString(); } set { } }
        /// <summary>
        /// Gives false on any node that doesn't override it and ignores a set. SimpleJSON's AsBool
        /// parses Value instead, so there the text "true" reads as true.
        /// </summary>
        public virtual bool AsBool { get { return false; } set { } }
        public virtual JSONNode this[string aKey] { get { return null; } }
        public virtual void Serialize(System.IO.BinaryWriter aWriter) { }
        internal abstract void WriteToStringBuilder(StringBuilder aSB, int aIndent, int aIndentInc, JSONTextMode aMode);

        public override string ToString()
        {
            var sb = new StringBuilder();
            WriteToStringBuilder(sb, 0, 0, JSONTextMode.Compact);
            return sb.ToString();
        }

        public static JSONNode Parse(string aJSON)
        {
            int i = 0;
            JSONNode node = ParseValue(aJSON, ref i);
            SkipSpace(aJSON, ref i);
            if (i != aJSON.Length) throw new FormatException("JSON: text after the value at " + i);
            return node;
        }

        static void SkipSpace(string s, ref int i)
        {
            while (i < s.Length && char.IsWhiteSpace(s[i])) i++;
        }

        static JSONNode ParseValue(string s, ref int i)
        {
            SkipSpace(s, ref i);
            if (i >= s.Length) throw new FormatException("JSON: a value is missing");
            char c = s[i];
            if (c == '{')
            {
                var obj = new JSONObject();
                i++;
                SkipSpace(s, ref i);
                if (s[i] == '}') { i++; return obj; }
                while (true)
                {
                    SkipSpace(s, ref i);
                    string key = ParseString(s, ref i);
                    SkipSpace(s, ref i);
                    Expect(s, ref i, ':');
                    obj.Add(key, ParseValue(s, ref i));
                    SkipSpace(s, ref i);
                    if (s[i] == '}') { i++; return obj; }
                    Expect(s, ref i, ',');
                }
            }
            if (c == '[')
            {
                var array = new JSONArray();
                i++;
                SkipSpace(s, ref i);
                if (s[i] == ']') { i++; return array; }
                while (true)
                {
                    array.Add(ParseValue(s, ref i));
                    SkipSpace(s, ref i);
                    if (s[i] == ']') { i++; return array; }
                    Expect(s, ref i, ',');
                }
            }
            if (c == '"') return new JSONString(ParseString(s, ref i));
            if (Word(s, ref i, "true")) return new JSONBool(true);
            if (Word(s, ref i, "false")) return new JSONBool(false);
            if (Word(s, ref i, "null")) return new JSONNull();
            int start = i;
            while (i < s.Length && "+-0123456789.eE".IndexOf(s[i]) >= 0) i++;
            return new JSONNumber(double.Parse(s.Substring(start, i - start), NumberStyles.Float, CultureInfo.InvariantCulture));
        }

        static bool Word(string s, ref int i, string word)
        {
            if (string.CompareOrdinal(s, i, word, 0, word.Length) != 0) return false;
            i += word.Length;
            return true;
        }

        static void Expect(string s, ref int i, char c)
        {
            if (i >= s.Length || s[i] != c) throw new FormatException("JSON: '" + c + "' expected at " + i);
            i++;
        }

        static string ParseString(string s, ref int i)
        {
            Expect(s, ref i, '"');
            var sb = new StringBuilder();
            while (s[i] != '"')
            {
                char c = s[i++];
                if (c != '\\') { sb.Append(c); continue; }
                c = s[i++];
                switch (c)
                {
                    case 'b': sb.Append('\b'); break;
                    case 'f': sb.Append('\f'); break;
                    case 'n': sb.Append('\n'); break;
                    case 'r': sb.Append('\r'); break;
                    case 't': sb.Append('\t'); break;
                    case 'u': sb.Append((char)int.Parse(s.Substring(i, 4), NumberStyles.HexNumber)); i += 4; break;
                    default: sb.Append(c); break;
                }
            }
            i++;
            return sb.ToString();
        }

        internal static void Escape(StringBuilder aSB, string aText)
        {
            aSB.Append('"');
            foreach (char c in aText)
            {
                if (c == '"' || c == '\\') aSB.Append('\\').Append(c);
                else if (c < ' ') aSB.Append("\\u").Append(((int)c).ToString("x4"));
                else aSB.Append(c);
            }
            aSB.Append('"');
        }
    }

    public class JSONObject : JSONNode
    {
        readonly List<KeyValuePair<string, JSONNode>> m_Dict = new List<KeyValuePair<string, JSONNode>>();

        public override JSONNodeType Tag { get { return JSONNodeType.Object; } }
        /// <summary>
        /// Add appends, so a repeated key is kept twice and the indexer reads the first one;
        /// SimpleJSON replaces the old value instead.
        /// </summary>
        public void Add(string aKey, JSONNode aItem) { m_Dict.Add(new KeyValuePair<string, JSONNode>(aKey, aItem)); }

        public override JSONNode this[string aKey]
        {
            // A missing key gives null here, through Find's default pair, so reading .Value from
            // it throws. SimpleJSON instead returns a placeholder node that only compares equal to
            // null.
            get { return m_Dict.Find(p => p.Key == aKey).Value; }
        }

        internal override void WriteToStringBuilder(StringBuilder aSB, int aIndent, int aIndentInc, JSONTextMode aMode)
        {
            aSB.Append('{');
            for (int i = 0; i < m_Dict.Count; i++)
            {
                if (i > 0) aSB.Append(',');
                Escape(aSB, m_Dict[i].Key);
                aSB.Append(':');
                m_Dict[i].Value.WriteToStringBuilder(aSB, aIndent, aIndentInc, aMode);
            }
            aSB.Append('}');
        }
    }

    public class JSONArray : JSONNode
    {
        readonly List<JSONNode> m_List = new List<JSONNode>();

        public override JSONNodeType Tag { get { return JSONNodeType.Array; } }
        public void Add(JSONNode aItem) { m_List.Add(aItem); }

        internal override void WriteToStringBuilder(StringBuilder aSB, int aIndent, int aIndentInc, JSONTextMode aMode)
        {
            aSB.Append('[');
            for (int i = 0; i < m_List.Count; i++)
            {
                if (i > 0) aSB.Append(',');
                m_List[i].WriteToStringBuilder(aSB, aIndent, aIndentInc, aMode);
            }
            aSB.Append(']');
        }
    }

    public class JSONString : JSONNode
    {
        string m_Data;

        public JSONString(string aData) { m_Data = aData; }
        public override JSONNodeType Tag { get { return JSONNodeType.String; } }

        internal override void WriteToStringBuilder(StringBuilder aSB, int aIndent, int aIndentInc, JSONTextMode aMode)
        {
            Escape(aSB, m_Data);
        }
    }

    public class JSONNumber : JSONNode
    {
        double m_Data;

        public JSONNumber(double aData) { m_Data = aData; }
        public override JSONNodeType Tag { get { return JSONNodeType.Number; } }

        internal override void WriteToStringBuilder(StringBuilder aSB, int aIndent, int aIndentInc, JSONTextMode aMode)
        {
            aSB.Append(m_Data.ToString("R", CultureInfo.InvariantCulture));
        }
    }
}
