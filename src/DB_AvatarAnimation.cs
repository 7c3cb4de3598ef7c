/*
 * Plain data row for one avatar animation: ID, type, animation name, asset and bundle names, and
 * three room-mode integer values.
 */
using System;

public class DB_AvatarAnimation
{
    public int ID { get; set; }
    public int Type { get; set; }
    public string AnimName { get; set; }
    public string AssetName { get; set; }
    public string AssetBundleName { get; set; }
    public int RoomMode_Classic { get; set; }
    public int RoomMode_Challenge { get; set; }
    public int RoomMode_Lovers { get; set; }
}
