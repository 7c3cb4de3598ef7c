using Foundation;
using System;
using UnityEngine;
using com.game;

[Serializable]
public class PreLoadVo
{
    /// <summary>
    /// The only field of a preload entry.
    /// </summary>
    public int id;
}
