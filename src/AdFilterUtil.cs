/*
 * Checks a chat message against a weighted list of patterns read from a comma-separated file at
 * DictionaryPath, and rejects it once the weighted match count reaches 2.0. The file is read only
 * on the first IsValid call, so the path must already be set by the constructor or the property by
 * then.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;
using System;
using System.IO;
using System.Text.RegularExpressions;

public class AdFilterUtil
{
    static bool inited = false;

    private static string dictionaryPath = string.Empty;

    public static string DictionaryPath
    {
        get
        {
            return AdFilterUtil.dictionaryPath;
        }
        set
        {
            AdFilterUtil.dictionaryPath = value;
        }
    }

    static Dictionary<string, float> charctors;

    public AdFilterUtil(string dictPath)

    {

        dictionaryPath = dictPath;
    }


    static void init()
    {
        string[] lines = File.ReadAllLines(DictionaryPath, Encoding.Default);
        charctors = new Dictionary<string, float>();
        foreach (var line in lines)
        {
            string[] temp = line.Split(',');
            // Each line is split on commas: the first field is the pattern key and the second is
            // parsed as its float weight; a repeated key keeps the last weight.
            register(temp[0], float.Parse(temp[1]));
        }

        inited = true;
    }

    static void register(string regString, float value)
    {
        charctors[regString] = value;
    }

    public static bool IsValid(string msg)
    {
        if (!inited)
        {
            init();
        }
        float value = 0;
        int count = 0;
        foreach (KeyValuePair<string, float> temp in charctors)
        {
            // A backslash is put in front of the key, and its case-insensitive regex matches in
            // the whole message are counted.
            count = Regex.Matches(msg, "\\" + temp.Key, RegexOptions.IgnoreCase).Count;
            value += count * temp.Value;

            // The check stops early at the first pattern that brings the running total to 2.0.
            // Example: weight 0.5 with 4 matches gives 2.0, so the message is rejected.
            if (value >= 2.0f)
            {

                return false;
            }
        }
        return true;
    }

}
