/*
 * Turns an object graph into JSON-like text using reflection. ToJson resets the shared buffer and
 * the stack of objects in progress, then calls Serialize. Serialize picks a writer by runtime
 * type: strings, dictionaries, sequences, or objects with public properties. Those writers call
 * back into Serialize for their parts. Every writer appends to the single out_put field, so calls
 * on the singleton share one buffer and one ToJson must finish before the next starts.
 */
using System;
using System.Collections;
using System.Reflection;

public class AlsaRenJson
{
    /// <summary>
    /// Text buffer that every writer appends to; ToJson resets it at each call.
    /// </summary>
    private string out_put = "";
    // 正在解析的对象
    private Stack path = new Stack();
    // 静态只读实例
    public static readonly AlsaRenJson Instance = new AlsaRenJson();
    /**
     *  私有构造函数
     *  单例模式，外界不能创建此对象
    */
    private AlsaRenJson() { }

    /**
     *  解析json-解析对象的公共方法-解析入口
    */
    public string ToJson(object o)
    {
        // Every result begins with this prefix, ahead of the serialized value.
        out_put = "解析=";
        // Clearing the stack drops any objects left behind when an earlier call threw part-way;
        // otherwise those objects would never be expanded again.
        path.Clear();
        Serialize(o);
        return out_put;
    }
    /*
     *  序列化对象
     */
    private void Serialize(object obj)
    {
        // The order of checks matters: byte[] comes before the Array branch so it becomes Base64
        // text rather than a list of numbers, and IDictionary comes before ICollection so
        // dictionaries get key/value pairs.
        if (obj == null)
            out_put += "null";
        else if (obj is sbyte || obj is byte || obj is short || obj is ushort ||
            obj is int || obj is uint || obj is long || obj is ulong ||
            obj is decimal || obj is double || obj is float)
            out_put += Convert.ToString(obj);
        else if (obj is Boolean) out_put += obj.ToString().ToLower();
        else if (obj is char || obj is Enum || obj is Guid || obj is string)
            WriteString(obj.ToString());
        else if (obj is DateTime)
        {
            // Dates use a fixed 24-hour pattern and are appended without escaping.
            out_put += ((DateTime)obj).ToString("yyyy-MM-dd HH:mm:ss");
        }
        else if (obj is byte[])
            WriteString(Convert.ToBase64String((byte[])obj));
        else if (obj is IDictionary)
            WriteDictionary((IDictionary)obj);
        else if (obj is Array || obj is IList || obj is ICollection)
            WriteArray((IEnumerable)obj);
        else
            WriteObject(obj);
    }

    /*
     *  这个是解析对象-基础方法
     */
    private void WriteObject(object jsonObject)
    {
        // The type name is written before the cycle check, so a repeated object still shows as
        // {TypeName:}.
        out_put += "{" + jsonObject.GetType().Name + ":";
        // 正在解析的对象（值类型为同类型的对象）不再展开，避免无限递归
        foreach (object o in path)
            if (o == jsonObject || (jsonObject is ValueType && o.GetType() == jsonObject.GetType()))
            {
                // Each getter call boxes a value type into a new object, so reference equality
                // never matches. Comparing types instead stops a struct whose property returns the
                // same struct type from recursing forever.
                out_put += "}";
                return;
            }
        // The object stays on the stack only while its own properties are written, so only
        // ancestors are cut off. The same object appearing twice in a list is expanded both times.
        path.Push(jsonObject);
        // flag stays false until the first property is written, so commas go only between entries.
        Boolean flag = false;
        // 获取类中所有属性
        PropertyInfo[] pi = jsonObject.GetType().GetProperties();
        for (int i = 0; i < pi.Length; i++)
        {
            // 跳过没有公共get方法的属性和索引器
            if (pi[i].GetGetMethod() == null || pi[i].GetIndexParameters().Length > 0) continue;
            if (flag) out_put += ",";//添加分隔符"，"
            // 获取属性值
            object value = pi[i].GetGetMethod().Invoke(jsonObject, null);
            // 属性名称
            out_put = out_put + pi[i].Name + ":";
            Serialize(value);
            flag = true;
        }
        // If a getter throws, this Pop is skipped and the object stays on the stack until the next
        // ToJson clears it.
        path.Pop();
        out_put += "}";
    }
    /*
     *  解析-字符串
     */
    private void WriteString(string s)
    {
        foreach (char c in s)
        {
            switch (c)
            {
                case '\t':
                    out_put = out_put + "\\t";
                    break;
                case '\r':
                    out_put = out_put + "\\r";
                    break;
                case '\n':
                    out_put = out_put + "\\n";
                    break;
                case '"':
                case '\\':
                    out_put = out_put + "\\";
                    out_put = out_put + c;
                    break;
                default:
                    // Printable ASCII passes through unchanged. Control characters and anything
                    // from 128 up become four hex digits of the UTF-16 unit, so a surrogate pair
                    // becomes two escapes.
                    if (c >= ' ' && c < 128)
                        out_put = out_put + c;
                    else
                        out_put = out_put + "\\u" + ((int)c).ToString("X4");
                    break;
            }
        }
    }

    /*
     *  解析-基础
     */
    private void WriteDictionary(IDictionary dic)
    {
        // A dictionary becomes an array of k/v objects; for example, a map from 1 to "a" gives
        // [{k:1,v:a}].
        out_put = out_put + "[";
        Boolean flag = false;
        foreach (DictionaryEntry item in dic)
        {
            // 分隔符
            if (flag) out_put = out_put + ",";
            out_put = out_put + "{";
            WritePair("k", item.Key);
            out_put = out_put + ",";
            WritePair("v", item.Value);
            out_put = out_put + "}";
            flag = true;
        }
        out_put = out_put + "]";
    }
    /*
     *  解析-辅助
     */
    private void WritePair(string name, object value)
    {
        WriteString(name);
        out_put = out_put + ":";
        Serialize(value);
    }
    /*
     *  解析-数组
     */
    private void WriteArray(IEnumerable array)
    {
        // Any other collection becomes a bracketed, comma-separated list; for example, int[]{1,2}
        // gives [1,2].
        out_put = out_put + "[";
        Boolean flag = false;
        foreach (object item in array)
        {
            // 添加分隔符
            if (flag) out_put = out_put + ',';
            Serialize(item);
            flag = true;
        }
        out_put = out_put + "]";
    }
}
