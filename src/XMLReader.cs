using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Security;
using UnityEngine;

/// <summary>
/// Reads XML tables: each child element of the root is one row, each child element of a row sets
/// the field (or property) of that name; the row's first element is its key. Like JSONReader, a
/// failure logs errorTip with the exception and gives null.
/// </summary>
public class XMLReader
{
    public static Dictionary<K, V> ReadStrConfigs<K, V>(SecurityElement root, string errorTip = "") where V : new()
    {
        try
        {
            Dictionary<K, V> result = new Dictionary<K, V>();
            if (root.Children == null)
            {
                return result;
            }
            foreach (SecurityElement row in root.Children)
            {
                if (row.Children == null || row.Children.Count == 0)
                {
                    continue;
                }
                object vo = new V();
                foreach (SecurityElement cell in row.Children)
                {
                    SetMember(vo, cell.Tag, cell.Text ?? string.Empty);
                }
                string key = ((SecurityElement)row.Children[0]).Text;
                result[(K)Convert.ChangeType(key, typeof(K), CultureInfo.InvariantCulture)] = (V)vo;
            }
            return result;
        }
        catch (Exception e)
        {
            Debug.LogError(errorTip + " :: " + e);
        }
        return null;
    }

    private static void SetMember(object vo, string name, string text)
    {
        Type type = vo.GetType();
        FieldInfo field = type.GetField(name);
        if (field != null)
        {
            field.SetValue(vo, Convert.ChangeType(text, field.FieldType, CultureInfo.InvariantCulture));
            return;
        }
        PropertyInfo prop = type.GetProperty(name);
        if (prop != null && prop.CanWrite)
        {
            prop.SetValue(vo, Convert.ChangeType(text, prop.PropertyType, CultureInfo.InvariantCulture), null);
        }
    }
}
