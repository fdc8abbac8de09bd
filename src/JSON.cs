/*
 * Parses JSON-like text into a tree of JObject nodes by recursive descent over a shared read
 * position. The constructor sets p to zero and calls GetObject once. GetObject pulls tokens from
 * GetNext, which advances p, and recurses for each value. Objects fill a JObject's dictionary,
 * arrays fill its list base, and every other token becomes a leaf whose StrValue holds the token
 * text.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

public class JSON
{
    public JObject JOBJECT;
    private string Json;
    /// <summary>
    /// Read position in Json, shared by GetObject and GetNext; it only ever moves forward.
    /// </summary>
    private int p;
    public JSON(string json)
    {
        p = 0;
        this.Json = json;
        this.JOBJECT = this.GetObject();
    }

    private JObject GetObject()
    {
        string next;
        next = GetNext();
        // Leading commas are skipped here, so the object and array loops below need no separator
        // handling of their own.
        while (next == ",")
        {
            next = GetNext();
        }
        if (next == "{")
        {
            JObject jo = new JObject();
            while (true)
            {
                // Keys are parsed as ordinary values; a closing brace yields null, which ends the
                // object and returns what was collected so far.
                JObject key = GetObject();
                if (key == null)
                {
                    return jo;
                }
                // Anything other than a colon after a key makes the whole object null.
                if (GetNext() != ":")
                {
                    return null;
                }
                string strkey = key.StrValue;
                jo.Add(strkey, GetObject());
            }
        }
        else if (next == "[")
        {
            JObject jo = new JObject();
            while (true)
            {
                JObject item = GetObject();
                // A closing bracket or the end of input yields null and ends the array; items go
                // into the List base, not into dict.
                if (item == null)
                {
                    return jo;
                }
                jo.Add(item);
            }
        }
        else if (next == "]" || next == null)
        {
            return null;
        }
        else if (next == "}")
        {
            return null;
        }
        else
        {
            // A quoted token arrives as "abc with its opening quote kept and its closing quote
            // dropped, and TrimStart leaves abc; bare tokens such as true or 42 stay as they are.
            JObject jo = new JObject(next.TrimStart('\"'));
            return jo;
        }
    }

    private string GetNext()
    {
        // Characters that end a bare token.
        string exChar = "{}[],: \r\n\t";
        int index;
        string ret;
        if (p >= Json.Length)
        {
            return null;
        }
        while (p < Json.Length && (Json[p] == '\t' || Json[p] == '\r' || Json[p] == '\n' || Json[p] == ' '))
        {
            p++;
        }
        if (p >= Json.Length)
        {
            return null;
        }
        char cc = Json[p];
        switch (cc)
        {
            case '\"':
                // The closing quote is the next quote character, so an escaped quote inside a
                // string ends it early. The opening quote is kept, so a quoted "," is no separator.
                index = Json.IndexOf('\"', p + 1);
                if (index < 0)
                {
                    return null;
                }
                ret = Json.Substring(p, index - p);
                p = index + 1;
                break;
            case '{':
            case '}':
            case '[':
            case ']':
            case ',':
            case ':':
                ret = Json[p].ToString();
                p++;
                break;
            default:
                index = p;
                // A bare token runs until the next delimiter or whitespace: for 42} the scan stops
                // at the brace, returns 42, and leaves p on the brace for the next call.
                while (exChar.IndexOf(Json[index]) < 0)
                {
                    index++;
                    if (index == Json.Length)
                    {
                        return null;
                    }
                }
                ret = Json.Substring(p, index - p);
                p = index;
                break;
        }
        return ret;
    }
}

public class JObject : List<JObject>
{
    /// <summary>
    /// Only the parameterless constructor creates this, so leaf nodes have it null and the indexer
    /// returns null for them.
    /// </summary>
    private Dictionary <string, JObject> dict;
    public int IntValue
    {
        get
        {
            // Goes through Tools.Str2Int, so null, empty or non-numeric text gives -1.
            return Tools.Str2Int(StrValue);
        }
    }
    public string StrValue { get; private set; }
    public JObject()
    {
        dict = new Dictionary<string, JObject>();
    }
    public JObject(string x)
    {
        StrValue = x;
    }

    public JObject this[string x]
    {
        get
        {
            if (dict == null)
            {
                return null;
            }
            JObject ok;
            // A missing key yields null instead of an exception.
            if (dict.TryGetValue(x, out ok))
            {
                return ok;
            }
            return null;
        }
    }
    public void Add(string key, JObject value)
    {
        // Dictionary.Add throws on a duplicate key, so an object with a repeated member name
        // raises an exception while parsing.
        dict.Add(key, value);
    }
}
