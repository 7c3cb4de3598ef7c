using System.Collections.Generic;

/// <summary>
/// Texts by string key, read once from the "language" table (a JSON object of key to text). A key
/// the table lacks gives the key itself.
/// </summary>
public static class Language
{
    private static Dictionary<string, string> m_dicTexts;

    public static string Get(string key)
    {
        if (m_dicTexts == null)
        {
            m_dicTexts = JSONReader.ReadFile<Dictionary<string, string>>("language", "语言文字表") ?? new Dictionary<string, string>();
        }
        string text;
        return m_dicTexts.TryGetValue(key, out text) ? text : key;
    }
}
