/*
 * Holds one static read-only string, BUTTON, that callers read but cannot reassign.
 */
using UnityEngine;

public class ATLAS_TYPE
{
    public static readonly string BUTTON="btn";
}
