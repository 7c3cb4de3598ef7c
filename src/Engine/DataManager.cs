using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

namespace Engine
{
    /// <summary>
    /// Raw config tables. Table t is the file StreamingAssets/config/t.* (t.json for JSON tables,
    /// t.txt for text tables, t.bytes for binary ones); its bytes are kept until ClearTextAsset.
    /// </summary>
    public class DataManager : Singleton<DataManager>
    {
        private Dictionary<string, byte[]> m_dicTextAsset = new Dictionary<string, byte[]>();

        /// <summary>
        /// Null when the table is not shipped.
        /// </summary>
        public byte[] GetBytes(string tableName)
        {
            byte[] bytes;
            if (!m_dicTextAsset.TryGetValue(tableName, out bytes))
            {
                string[] files = Directory.GetFiles(Path.Combine(Application.streamingAssetsPath, "config"), tableName + ".*");
                if (files.Length == 0)
                {
                    return null;
                }
                bytes = File.ReadAllBytes(files[0]);
                m_dicTextAsset[tableName] = bytes;
            }
            return bytes;
        }

        /// <summary>
        /// Throws FileNotFoundException when the table is not shipped; the readers log it with their error tip.
        /// </summary>
        public string GetText(string tableName)
        {
            byte[] bytes = GetBytes(tableName);
            if (bytes == null)
            {
                throw new FileNotFoundException("config table not found: " + tableName);
            }
            return Encoding.UTF8.GetString(bytes);
        }

        /// <summary>
        /// The rows of the text table named after the row class, e.g. TriggerVo.
        /// </summary>
        public List<T> GetConfigVoList<T>() where T : new()
        {
            return TextReader.ReadConfigList<T>(typeof(T).Name, typeof(T).Name);
        }

        public void ClearTextAsset()
        {
            m_dicTextAsset.Clear();
        }
    }
}
