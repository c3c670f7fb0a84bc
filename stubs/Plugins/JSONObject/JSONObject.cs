/*
 * Stand-in for the JSONObject plug-in: a JSON tree of objects, arrays, strings, numbers and booleans.
 * Parsing hands on to System.Text.Json's JsonDocument and writing to its Utf8JsonWriter. A parsed
 * value keeps the text it was parsed from in OriginalString.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.Json;

public class JSONObject
{
    public enum Type
    {
        NULL,
        STRING,
        NUMBER,
        OBJECT,
        ARRAY,
        BOOL
    }

    // An object's field names, in the order of its values in _list; an array has values only.
    private readonly List<string> _keys = new List<string>();
    private readonly List<JSONObject> _list = new List<JSONObject>();
    private bool _isInteger;
    private long _integer;
    private float _number;

    /// <summary>An empty value of type NULL; it becomes an object on AddField, an array on Add.</summary>
    public JSONObject()
    {
    }

    public JSONObject(Type t)
    {
        type = t;
    }

    /// <summary>Parses JSON text; empty text gives a value of type NULL.</summary>
    public JSONObject(string text)
    {
        OriginalString = text;
        if (string.IsNullOrWhiteSpace(text))
        {
            return;
        }

        using (JsonDocument document = JsonDocument.Parse(text))
        {
            Read(document.RootElement);
        }
    }

    private JSONObject(JsonElement element)
    {
        OriginalString = element.GetRawText();
        Read(element);
    }

    public Type type { get; private set; }

    public bool IsNull
    {
        get { return type == Type.NULL; }
    }

    /// <summary>The items of an array, or the field values of an object.</summary>
    public List<JSONObject> list
    {
        get { return _list; }
    }

    public string str { get; private set; }

    public float n
    {
        get { return _isInteger ? _integer : _number; }
    }

    public bool b { get; private set; }

    /// <summary>The JSON text this value was parsed from; null for a value built in code.</summary>
    public string OriginalString { get; private set; }

    /// <summary>The value of the field with this name, or null if there is none.</summary>
    public JSONObject this[string key]
    {
        get
        {
            int index = _keys.IndexOf(key);
            return index < 0 ? null : _list[index];
        }
    }

    public bool HasField(string key)
    {
        return _keys.Contains(key);
    }

    public void AddField(string name, JSONObject value)
    {
        if (type == Type.NULL)
        {
            type = Type.OBJECT;
        }
        _keys.Add(name);
        _list.Add(value);
    }

    public void AddField(string name, string value)
    {
        AddField(name, CreateString(value));
    }

    public void AddField(string name, int value)
    {
        AddField(name, CreateInteger(value));
    }

    public void AddField(string name, float value)
    {
        AddField(name, CreateFloat(value));
    }

    public void AddField(string name, bool value)
    {
        AddField(name, CreateBool(value));
    }

    public void Add(JSONObject value)
    {
        if (type == Type.NULL)
        {
            type = Type.ARRAY;
        }
        _list.Add(value);
    }

    public void Add(string value)
    {
        Add(CreateString(value));
    }

    /// <summary>
    /// The string, number and boolean fields of an object as text (strings unquoted); fields holding
    /// objects, arrays or null are left out. Null for a value that is not an object.
    /// </summary>
    public Dictionary<string, string> ToDictionary()
    {
        if (type != Type.OBJECT)
        {
            return null;
        }

        var result = new Dictionary<string, string>();
        for (int i = 0; i < _keys.Count; i++)
        {
            JSONObject value = _list[i];
            switch (value.type)
            {
                case Type.STRING:
                    result[_keys[i]] = value.str;
                    break;
                case Type.NUMBER:
                case Type.BOOL:
                    result[_keys[i]] = value.ToString();
                    break;
            }
        }
        return result;
    }

    /// <summary>The value as compact JSON text.</summary>
    public override string ToString()
    {
        using (var stream = new MemoryStream())
        {
            using (var writer = new Utf8JsonWriter(stream))
            {
                Write(writer);
            }
            return Encoding.UTF8.GetString(stream.ToArray());
        }
    }

    private static JSONObject CreateString(string value)
    {
        return new JSONObject(Type.STRING) { str = value };
    }

    private static JSONObject CreateInteger(long value)
    {
        return new JSONObject(Type.NUMBER) { _isInteger = true, _integer = value };
    }

    private static JSONObject CreateFloat(float value)
    {
        return new JSONObject(Type.NUMBER) { _number = value };
    }

    private static JSONObject CreateBool(bool value)
    {
        return new JSONObject(Type.BOOL) { b = value };
    }

    private void Read(JsonElement element)
    {
        switch (element.ValueKind)
        {
            case JsonValueKind.Object:
                type = Type.OBJECT;
                foreach (JsonProperty property in element.EnumerateObject())
                {
                    _keys.Add(property.Name);
                    _list.Add(new JSONObject(property.Value));
                }
                break;
            case JsonValueKind.Array:
                type = Type.ARRAY;
                foreach (JsonElement item in element.EnumerateArray())
                {
                    _list.Add(new JSONObject(item));
                }
                break;
            case JsonValueKind.String:
                type = Type.STRING;
                str = element.GetString();
                break;
            case JsonValueKind.Number:
                type = Type.NUMBER;
                _isInteger = element.TryGetInt64(out _integer);
                if (!_isInteger)
                {
                    _number = element.GetSingle();
                }
                break;
            case JsonValueKind.True:
            case JsonValueKind.False:
                type = Type.BOOL;
                b = element.GetBoolean();
                break;
            default:
                type = Type.NULL;
                break;
        }
    }

    private void Write(Utf8JsonWriter writer)
    {
        switch (type)
        {
            case Type.OBJECT:
                writer.WriteStartObject();
                for (int i = 0; i < _keys.Count; i++)
                {
                    writer.WritePropertyName(_keys[i]);
                    _list[i].Write(writer);
                }
                writer.WriteEndObject();
                break;
            case Type.ARRAY:
                writer.WriteStartArray();
                foreach (JSONObject item in _list)
                {
                    item.Write(writer);
                }
                writer.WriteEndArray();
                break;
            case Type.STRING:
                writer.WriteStringValue(str);
                break;
            case Type.NUMBER:
                if (_isInteger)
                {
                    writer.WriteNumberValue(_integer);
                }
                else
                {
                    writer.WriteNumberValue(_number);
                }
                break;
            case Type.BOOL:
                writer.WriteBooleanValue(b);
                break;
            default:
                writer.WriteNullValue();
                break;
        }
    }
}
