// Stand-in for the Unity "JSONObject" add-on, written only from how the scripts in src/ call it.
// Parsing is handed to System.Text.Json; ToString prints compact JSON that parses back the same.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.Json;

public class JSONObject
{
    enum Kind { Null, Object, Array, String, Number, Bool }

    Kind kind = Kind.Null;
    string text;                                          // string value, or number/bool as printed
    readonly List<string> keys = new List<string>();      // field names (objects only)
    readonly List<JSONObject> list = new List<JSONObject>(); // array elements or field values

    // Never filled, it prints "null" (Roullate_Mini_Manager.BET_SEND relies on that); the first
    // AddField makes it an object, the first Add an array.
    public JSONObject() { }

    // An empty string (PlayerPrefs.GetString of a missing key) gives the same value as new JSONObject().
    public JSONObject(string json)
    {
        if (json == null || json.Trim().Length == 0) return;
        using (JsonDocument doc = JsonDocument.Parse(json))
            Read(doc.RootElement);
    }

    JSONObject(Kind kind, string text)
    {
        if (text == null) return; // a null string is stored as JSON null
        this.kind = kind;
        this.text = text;
    }

    void Read(JsonElement e)
    {
        switch (e.ValueKind)
        {
            case JsonValueKind.Object:
                kind = Kind.Object;
                foreach (JsonProperty p in e.EnumerateObject())
                {
                    JSONObject v = new JSONObject();
                    v.Read(p.Value);
                    keys.Add(p.Name);
                    list.Add(v);
                }
                break;
            case JsonValueKind.Array:
                kind = Kind.Array;
                foreach (JsonElement item in e.EnumerateArray())
                {
                    JSONObject v = new JSONObject();
                    v.Read(item);
                    list.Add(v);
                }
                break;
            case JsonValueKind.String:
                kind = Kind.String;
                try { text = e.GetString(); }
                catch (InvalidOperationException) { text = Unquote(e.GetRawText()); } // lone surrogate escape
                break;
            case JsonValueKind.Number:
                kind = Kind.Number;
                text = Number(e.GetRawText());
                break;
            case JsonValueKind.True:
            case JsonValueKind.False:
                kind = Kind.Bool;
                text = e.ValueKind == JsonValueKind.True ? "true" : "false";
                break;
        }
    }

    // Decodes a JSON string literal by hand, for the one case System.Text.Json refuses.
    static string Unquote(string raw)
    {
        StringBuilder sb = new StringBuilder();
        for (int i = 1; i < raw.Length - 1; i++)
        {
            char c = raw[i];
            if (c != '\\') { sb.Append(c); continue; }
            c = raw[++i];
            switch (c)
            {
                case 'b': sb.Append('\b'); break;
                case 'f': sb.Append('\f'); break;
                case 'n': sb.Append('\n'); break;
                case 'r': sb.Append('\r'); break;
                case 't': sb.Append('\t'); break;
                case 'u':
                    sb.Append((char)int.Parse(raw.Substring(i + 1, 4), NumberStyles.HexNumber, CultureInfo.InvariantCulture));
                    i += 4;
                    break;
                default: sb.Append(c); break; // \" \\ \/
            }
        }
        return sb.ToString();
    }

    // Integers stay as written; other numbers print without a decimal point when they are whole
    // (so "500.0" reads back as "500" and int.Parse works), else as the shortest invariant form.
    static string Number(string raw)
    {
        if (raw.IndexOfAny(new char[] { '.', 'e', 'E' }) < 0) return raw;
        double d;
        if (!double.TryParse(raw, NumberStyles.Float, CultureInfo.InvariantCulture, out d) || double.IsInfinity(d))
            return raw;
        if (d == Math.Floor(d) && Math.Abs(d) < 9007199254740992.0)
            return ((long)d).ToString(CultureInfo.InvariantCulture);
        return d.ToString("R", CultureInfo.InvariantCulture);
    }

    // Only a never-filled (or cleared) value, or an empty container, can change kind.
    void Become(Kind k)
    {
        if (kind == k) return;
        if (kind != Kind.Null && !((kind == Kind.Object || kind == Kind.Array) && list.Count == 0))
            throw new InvalidOperationException("JSONObject: cannot turn a " + kind + " into a " + k);
        kind = k;
        text = null;
        keys.Clear();
        list.Clear();
    }

    void Field(string name, JSONObject value)
    {
        Become(Kind.Object);
        keys.Add(name);
        list.Add(value);
    }

    void Element(JSONObject value)
    {
        Become(Kind.Array);
        list.Add(value);
    }

    public void AddField(string name, string value) { Field(name, new JSONObject(Kind.String, value)); }
    public void AddField(string name, int value) { Field(name, new JSONObject(Kind.Number, value.ToString(CultureInfo.InvariantCulture))); }
    public void AddField(string name, bool value) { Field(name, new JSONObject(Kind.Bool, value ? "true" : "false")); }
    public void AddField(string name, JSONObject value) { Field(name, value ?? new JSONObject()); }

    public void Add(string value) { Element(new JSONObject(Kind.String, value)); }
    public void Add(int value) { Element(new JSONObject(Kind.Number, value.ToString(CultureInfo.InvariantCulture))); }

    // The first field with that name, or null when absent or when this is not an object.
    public JSONObject GetField(string name)
    {
        if (kind != Kind.Object) return null;
        int i = keys.IndexOf(name);
        return i < 0 ? null : list[i];
    }

    public bool HasField(string name) { return !(GetField(name) is null); }

    // The index-th array element, or the index-th field value of an object; throws out of range.
    public JSONObject this[int index] { get { return list[index]; } }

    // A never-filled value compares equal to null, as the scripts' `if (bet != null)` tests expect;
    // a filled one (an object or array, even emptied) does not.
    public static bool operator ==(JSONObject a, object b) { return b is null ? a is null || a.kind == Kind.Null : ReferenceEquals(a, b); }
    public static bool operator !=(JSONObject a, object b) { return !(a == b); }
    public override bool Equals(object o) { return this == o; }
    public override int GetHashCode() { return base.GetHashCode(); }

    public int Count { get { return kind == Kind.Object || kind == Kind.Array ? list.Count : 0; } }

    // A container keeps its kind with no items; anything else goes back to never-filled.
    public void Clear()
    {
        keys.Clear();
        list.Clear();
        text = null;
        if (kind != Kind.Object && kind != Kind.Array) kind = Kind.Null;
    }

    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        Write(sb);
        return sb.ToString();
    }

    void Write(StringBuilder sb)
    {
        switch (kind)
        {
            case Kind.Null: sb.Append("null"); break;
            case Kind.String: Quote(sb, text); break;
            case Kind.Number:
            case Kind.Bool: sb.Append(text); break;
            case Kind.Array:
                sb.Append('[');
                for (int i = 0; i < list.Count; i++)
                {
                    if (i > 0) sb.Append(',');
                    list[i].Write(sb);
                }
                sb.Append(']');
                break;
            case Kind.Object:
                sb.Append('{');
                for (int i = 0; i < list.Count; i++)
                {
                    if (i > 0) sb.Append(',');
                    Quote(sb, keys[i]);
                    sb.Append(':');
                    list[i].Write(sb);
                }
                sb.Append('}');
                break;
        }
    }

    static void Quote(StringBuilder sb, string s)
    {
        sb.Append('"');
        for (int i = 0; i < s.Length; i++)
        {
            char c = s[i];
            switch (c)
            {
                case '"': sb.Append("\\\""); break;
                case '\\': sb.Append("\\\\"); break;
                case '\n': sb.Append("\\n"); break;
                case '\r': sb.Append("\\r"); break;
                case '\t': sb.Append("\\t"); break;
                case '\b': sb.Append("\\b"); break;
                case '\f': sb.Append("\\f"); break;
                default:
                    if (c < ' ' || LoneSurrogate(s, i)) sb.Append("\\u").Append(((int)c).ToString("x4", CultureInfo.InvariantCulture));
                    else sb.Append(c);
                    break;
            }
        }
        sb.Append('"');
    }

    static bool LoneSurrogate(string s, int i)
    {
        if (char.IsHighSurrogate(s[i])) return i + 1 >= s.Length || !char.IsLowSurrogate(s[i + 1]);
        if (char.IsLowSurrogate(s[i])) return i == 0 || !char.IsHighSurrogate(s[i - 1]);
        return false;
    }
}
