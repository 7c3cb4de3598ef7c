/*
 * Loads robot prototypes and AI configurations, then groups the AI entries by their degree value
 * so that GetAI can return a random entry for a given degree. ParseConfig has to run before any
 * lookup. Each call replaces both collections and falls back to an empty collection when a read
 * returns null. Prototype lookups and GetAllRobots return the dictionary that the most recent call
 * produced.
 */
using System.Collections.Generic;

public class RobotModel : BaseModel
{
    private List<RobotAIVo> ais = new List<RobotAIVo>();
    private Dictionary<int,List<RobotAIVo>> aiDict = new Dictionary<int,List<RobotAIVo>>();
    public RobotModel()
    {
        name = "robot_clothes";
    }

    public void ParseConfig(string errorTips)
    {
        robotProtos = JSONReader.ReadConfigs<string,RobotProtoVo>(name,errorTips);
        if(robotProtos == null)
        {
            robotProtos = new Dictionary<string,RobotProtoVo>();
        }
        // The grouping is cleared before it is rebuilt, so calling ParseConfig again does not add
        // the same entries to each degree list a second time.
        aiDict.Clear();
        ais = JSONReader.ReadFile<List<RobotAIVo>>("AIConf","读取AI配置失败");
        if(ais == null)
        {
            ais = new List<RobotAIVo>();
        }
        else
        {
            for (int i = 0; i < ais.Count; i++)
            {
                RobotAIVo aiVo = ais[i];
                List<RobotAIVo> list;
                // Entries that share a degree go into one list in file order. For example, degrees
                // 1, 2, 1 give two entries under key 1.
                if (!aiDict.TryGetValue(aiVo.degree, out list))
                {
                    list = new List<RobotAIVo>();
                    aiDict.Add(aiVo.degree, list);
                }
                list.Add(aiVo);
            }
        }
    }

    public RobotAIVo GetAI(int degree)
    {
        List<RobotAIVo> list;
        if (aiDict.TryGetValue(degree, out list))
        {
            if (list.Count == 0)
            {
                return null;
            }
            // The integer overload of Range excludes its maximum, so a list of 3 yields index 0, 1
            // or 2.
            return list[UnityEngine.Random.Range(0, list.Count)];
        }
        return null;  
    }

    public RobotProtoVo GetRobotProtoVo(int protoId) {
        // Prototypes are keyed by the decimal text of the id, so id 12 looks up "12".
        RobotProtoVo vo = robotProtos.GetValue(protoId.ToString());
        return vo;
    }

    private Dictionary<string,RobotProtoVo> robotProtos = new Dictionary<string,RobotProtoVo>();

    public Dictionary<string,RobotProtoVo> GetAllRobots() {
        return robotProtos;
    }
}
