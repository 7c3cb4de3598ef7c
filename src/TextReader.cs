/*
 * ReadConfigList splits the table text from DataManager into lines, matches each header name to a
 * public field of V by reflection, and fills one new V per data row. ReadConfigs runs it and keys
 * the rows by GetKey, so with a duplicate key the later row wins.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using Engine;

/// <summary>
/// Reads the tab-separated text tables: the first line names the columns (the row class's fields),
/// every further non-empty line is one row. Like JSONReader, a failure logs errorTip with the
/// exception and returns null.
/// </summary>
public class TextReader
{
    public static Dictionary<K, V> ReadConfigs<K, V>(string tableName, string errorTip = "") where V : IConfig<K>, new()
    {
        List<V> list = ReadConfigList<V>(tableName, errorTip);
        if (list == null)
        {
            return null;
        }
        Dictionary<K, V> dic = new Dictionary<K, V>();
        for (int i = 0; i < list.Count; i++)
        {
            dic[list[i].GetKey()] = list[i];
        }
        return dic;
    }

    public static List<V> ReadConfigList<V>(string tableName, string errorTip = "") where V : new()
    {
        try
        {
            // Carriage returns are dropped so tables saved with CRLF endings split into clean
            // lines.
            string[] lines = DataManager.Instance.GetText(tableName).Replace("\r", "").Split('\n');
            FieldInfo[] columns = Array.ConvertAll(lines[0].Split('\t'), name => typeof(V).GetField(name.Trim()));
            List<V> list = new List<V>();
            for (int i = 1; i < lines.Length; i++)
            {
                if (lines[i].Trim().Length == 0)
                {
                    continue;
                }
                // The row is boxed as object so that SetValue writes stick when V is a struct.
                object row = new V();
                string[] cells = lines[i].Split('\t');
                for (int c = 0; c < cells.Length && c < columns.Length; c++)
                {
                    // A header name that matches no field gives a null column, and an empty cell
                    // leaves the field at its default; a cell that cannot convert throws, and the
                    // whole table returns null.
                    if (columns[c] != null && cells[c].Length > 0)
                    {
                        columns[c].SetValue(row, Convert.ChangeType(cells[c], columns[c].FieldType, CultureInfo.InvariantCulture));
                    }
                }
                list.Add((V)row);
            }
            return list;
        }
        catch (Exception e)
        {
            Debug.LogError(errorTip + " :: " + e);
        }
        return null;
    }
}
