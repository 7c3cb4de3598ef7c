/*
 * Serializable row type carrying only an integer id for PreLoadModel.
 */
using System;
using UnityEngine;

[Serializable]
public class PreLoadVo
{
    public int id;
}
