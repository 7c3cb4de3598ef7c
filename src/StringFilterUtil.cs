using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;

/// <summary>
/// Text checks and message texts: the banned-word filter (word list config/filter.txt, joined by
/// AdFilterUtil's weighted advert check, dictionary config/adfilter.txt), name checks, the
/// message texts by id (localization table) and by server code (message table), and formatting.
/// </summary>
public class StringFilterUtil
{
    /// <summary>
    /// The banned words.
    /// </summary>
    public static string[] _filter;

    public static void Init()
    {
        string dir = Path.Combine(Application.streamingAssetsPath, "config");
        List<string> words = new List<string>();
        foreach (string line in File.ReadAllLines(Path.Combine(dir, "filter.txt")))
        {
            if (line.Trim().Length > 0)
            {
                words.Add(line.Trim());
            }
        }
        _filter = words.ToArray();
        AdFilterUtil.DictionaryPath = Path.Combine(dir, "adfilter.txt");
    }

    /// <summary>
    /// True when source holds a banned word or reads as an advert.
    /// </summary>
    public static bool IsFilter(string source)
    {
        return FindFilterMsg(source) != string.Empty || !AdFilterUtil.IsValid(source);
    }

    /// <summary>
    /// The first banned word in source (case ignored), or an empty string.
    /// </summary>
    public static string FindFilterMsg(string source)
    {
        if (_filter == null)
        {
            Init();
        }
        foreach (string word in _filter)
        {
            if (source.IndexOf(word, StringComparison.OrdinalIgnoreCase) >= 0)
            {
                return word;
            }
        }
        return string.Empty;
    }

    /// <summary>
    /// source with every banned word replaced by as many '*'.
    /// </summary>
    public static string FilterMsg(string source)
    {
        if (_filter == null)
        {
            Init();
        }
        foreach (string word in _filter)
        {
            source = Regex.Replace(source, Regex.Escape(word), match => new string('*', match.Length), RegexOptions.IgnoreCase);
        }
        return source;
    }

    public static string FilterSpace(string source)
    {
        return Regex.Replace(source, "\\s", string.Empty);
    }

    /// <summary>
    /// The message for the first check a name fails, in the lobby's order: empty (1053), length
    /// outside minLength to maxLength (1054), banned word (1005); an empty string when the name may be used.
    /// </summary>
    public static string CanName(string source, int minLength, int maxLength)
    {
        if (string.IsNullOrEmpty(source))
        {
            return GetMsgByMessageID(1053);
        }
        if (source.Length < minLength || source.Length > maxLength)
        {
            return GetMsgByMessageID(1054);
        }
        if (IsFilter(source))
        {
            return GetMsgByMessageID(1005);
        }
        return string.Empty;
    }

    /// <summary>
    /// As CanName, but a name with a banned word gives the message followed by that word.
    /// </summary>
    public static string CanNameForWarnStr(string source, int minLength, int maxLength)
    {
        string msg = CanName(source, minLength, maxLength);
        string word = string.IsNullOrEmpty(source) ? string.Empty : FindFilterMsg(source);
        return word == string.Empty ? msg : msg + word;
    }

    /// <summary>
    /// A CJK ideograph (U+4E00 to U+9FA5).
    /// </summary>
    public static bool IsChinese(char c)
    {
        return c >= 0x4E00 && c <= 0x9FA5;
    }

    /// <summary>
    /// The localization table's text for messageID; an empty string when it has none.
    /// </summary>
    public static string GetMsgByMessageID(int messageID)
    {
        LocalizationVo vo = DataEntry.localizationModel.GetConfigByID(messageID);
        return vo == null ? string.Empty : vo.desc;
    }

    /// <summary>
    /// The message table's text for a server result code.
    /// </summary>
    public static string GetMsgByCode(int code)
    {
        return DataEntry.codeMessageModel.GetMsg(code);
    }

    public static string GetStringFormatMsg(string source, string arg1, string arg2, string arg3)
    {
        return string.Format(source, arg1, arg2, arg3);
    }

    public static string GetStringFormatMsgOne(string source, string arg1)
    {
        return string.Format(source, arg1);
    }

    /// <summary>
    /// A whole number from min up to but not including max.
    /// </summary>
    public static int GetRandomValue(int min, int max)
    {
        return UnityEngine.Random.Range(min, max);
    }

    public static void PlayEasyTween(GameObject go)
    {
        go.GetComponent<EasyTween>().OpenCloseObjectAnimation();
    }
}
