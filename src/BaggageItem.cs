/*
 * Holds one avatar bag entry: its id, type, count, wearing state and time fields. All of these
 * start at zero and Normal, and ToString gives the form used in the bag's log lines.
 */
using UnityEngine;

public class BaggageItem 
{
    public enum State
    {
        Normal = 0,
        Wearing,
        OutOfDate,
    }
    public int itemID;
    public int itemType;
    public int count;
    public State state;  //物品状态
    public int obtaintime;  //获取时间
    public int remainingTime;  //剩余时间（-1:永久;  0:已过期）

    public BaggageItem()
    {
        itemID = 0;
        itemType = 0;
        count = 0;
        state = State.Normal;
        obtaintime = 0;
        remainingTime = 0;
    }

    override public string ToString()
    {
        return string.Format("Item[id:{0}, type:{1}, count:{2}, state:{3}, leftTime:{4}]", itemID, itemType, count, state, remainingTime);
    }
}
