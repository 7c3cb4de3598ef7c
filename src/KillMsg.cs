/*
 * Plain data record for one kill message: two ids, a team type and text.
 */
using UnityEngine;
using UnityEngine.UI;

public class KillMsg
{
    public int killerId1;
    public int killerId2;
    public int teamType;
    public string msg;
}
