using System.Collections.Generic;
using System.Globalization;

/// <summary>
/// Parses the parameter strings of the config tables (monster ai params, trigger params, buff ids, animation
/// event strings) into boxed values: "1,0.5,[2,3],true,name" gives int 1, float 0.5, List&lt;object&gt; {2, 3},
/// bool true and the string "name". A number with a '.' is a float, one without an int.
/// </summary>
public class BTTool : Singleton<BTTool>
{
    public object[] StrToList(string str)
    {
        List<object> list = new List<object>();
        if (!string.IsNullOrEmpty(str))
        {
            int index = 0;
            ReadList(str, ref index, list);
        }
        return list.ToArray();
    }

    private void ReadList(string str, ref int index, List<object> list)
    {
        while (index < str.Length)
        {
            char c = str[index];
            if (c == ']')
            {
                index++;
                return;
            }
            if (c == ',' || c == ' ')
            {
                index++;
            }
            else if (c == '[')
            {
                index++;
                List<object> sub = new List<object>();
                ReadList(str, ref index, sub);
                list.Add(sub);
            }
            else
            {
                int start = index;
                while (index < str.Length && str[index] != ',' && str[index] != ']')
                {
                    index++;
                }
                list.Add(ToValue(str.Substring(start, index - start).Trim()));
            }
        }
    }

    private object ToValue(string s)
    {
        int i;
        float f;
        if (int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out i))
        {
            return i;
        }
        if (float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out f))
        {
            return f;
        }
        if (s == "true" || s == "false")
        {
            return s == "true";
        }
        return s;
    }
}
