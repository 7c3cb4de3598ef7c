/*
 * Holds one chest entry's id, number, VTime and rate, each zero by default, with a readable
 * ToString.
 */
using UnityEngine;

public class ChestItem 
{
    public int ItemID = 0;
    public int ItemNum = 0;
    public int ItemVTime = 0;
    public int ItemRate = 0;

    public override string ToString()
    {
        return string.Format("ChestItem[ID:{0}, Num:{1}, VTime:{2}, Rate:{3}]", ItemID, ItemNum, ItemVTime, ItemRate);
    }
}
