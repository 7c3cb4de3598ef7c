using UnityEngine;

using System.Collections.Generic;

using Newtonsoft.Json;
using Engine;

/// <summary>
/// Every reader returns default(T), which is null for these collection types, after logging
/// errorTip with the exception, so callers must check for null.
/// </summary>
public class JSONReader
{
	// read json file and return a instance of the class
	public static Dictionary<K, T> ReadConfigs<K, T>(string fileName, string errorTip = "") where T : new()
	{
        return ReadFile<Dictionary<K,T>>(fileName, errorTip);
    }

    // read json string and return a instance of the class
    public static Dictionary<K, T> ReadStrConfigs<K, T>(string fileStr, string errorTip = "") where T : new()
    {
        return Read<Dictionary<K, T>>(fileStr, errorTip);
    }

    // read json file and return a instance of the class
    public static T ReadFile<T>(string fileName, string errorTip = "") where T : new()
    {
        try
        {
            // This catch handles failures from GetText; parse errors are already caught inside
            // Read.
            return Read<T>(DataManager.Instance.GetText(fileName), errorTip);
        }
        catch (System.Exception e)
        {
            Debug.LogError(errorTip + " :: " + e);
        }

        return default(T);
    }

    // read json string and return a instance of the class
    public static T Read<T>(string json, string errorTip = "") where T : new()
    {
        try
        {
            T t = JsonConvert.DeserializeObject<T>(json);
            return t;
        }
        catch (System.Exception e)
        {
            Debug.LogError(errorTip + " :: " + e);
        }

        return default(T);
    }

    // read json file and return a List of configs
    public static List<T> ReadConfigs<T>(string fileName, string errorTip = "") where T : new()
    {
        return ReadFile<List<T>>(fileName, errorTip);
    }
}
