/*
 * Loads the avatar table from DataManager into two lookups: a default avatar id for each role type
 * from 1 to 4, and a list of bone names for each avatar id. If DataManager returns no bytes, both
 * lookups stay empty.
 */
using Engine;
using System.Collections.Generic;
using System.IO;

public class AvatarModel : BaseModel
{
    private Dictionary<int, int> _default;
    private Dictionary<int, string[]> _bones;

    public AvatarModel()
    {
        _bones = new Dictionary<int, string[]>();
        _default = new Dictionary<int, int>();
    }

    public void ParseConfig(string tableName, string errorTips)
    {
        byte[] bytes = Singleton<DataManager>.Instance.GetBytes(tableName);
        if (bytes != null)
        {
            MemoryStream stream = new MemoryStream(bytes);
            BinaryReader br = new BinaryReader(stream);

            //加载init表格  最多四个职业
            for (int i = 0; i < 4; ++i)
            {
                int id = br.ReadInt32();
                _default.Add(i + 1, id);
            }

            // After the four defaults come an Int32 count and then that many pairs of an Int32 id
            // and a length-prefixed string. For example, "a|b" becomes ["a","b"]. A repeated id
            // makes Add throw.
            int MaxLenth = br.ReadInt32();
            for (int i = 0; i < MaxLenth; i++)
            {
                int id = br.ReadInt32();
                _bones.Add(id, br.ReadString().Split('|'));
            }

            stream.Close();

            br.Close();
        }
    }
    public string[] GetBonesNames(int id)
    {
        return _bones.GetValue(id);
    }

    public int GetPlayerDefaultAvatar(int roleType)
    {
        return _default.GetValue(roleType);
    }
}
