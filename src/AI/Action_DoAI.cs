/*
 * Switches between sub-AIs by health. Init builds one AIBase per threshold through AIMgr. Run
 * picks the first threshold that the current HpRate does not exceed.
 */
using System.Collections.Generic;
namespace AI
{
    public class Action_DoAI : BTNode<EntityBase>
    {
        public List<float> m_hppercentRateList;
        public List<int> m_aiidList;
        public List<List<object>> m_aiparamsList;
        private List<AIBase> m_aiList;
        public override void Init(object[] list)
        {
            this.m_hppercentRateList = (List<float>)list[0];
            this.m_aiidList = (List<int>)list[1];
            this.m_aiparamsList = (List<List<object>>)list[2];
            this.m_aiList = new List<AIBase>();
            AIMgr instance = AIMgr.Instance;
            // The loop runs over m_hppercentRateList.Count, so the id and parameter lists must be
            // at least that long. Extra entries in them are ignored.
            for (int i = 0; i != this.m_hppercentRateList.Count; i++)
            {
                this.m_aiList.Add(instance.CreateAI(this.m_aiidList[i], this.m_aiparamsList[i].ToArray()));
            }
        }
        public override bool Run(EntityBase obj)
        {
            float hpRate = obj.HpRate;
            // The first match in list order wins. With thresholds [0.3, 0.7, 1.0] and HpRate 0.5,
            // 0.3 fails and 0.7 matches, so the second AI runs. If no threshold is reached,
            // nothing runs, but the node still returns true.
            for (int i = 0; i != this.m_hppercentRateList.Count; i++)
            {
                if (hpRate <= this.m_hppercentRateList[i])
                {
                    this.m_aiList[i].Run(obj);
                    break;
                }
            }
            return true;
        }
    }
}
