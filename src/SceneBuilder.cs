/*
 * Holds a spawn request that pairs a Proto_p_object with world coordinates, plus a MonoBehaviour
 * that only exposes a scene id.
 */
using UnityEngine;
using DG.Tweening;

public class CollectParam
{
    public Proto_p_object proto;
    public float posX;
    public float posY;
    public float posZ;

    public CollectParam(Proto_p_object proto, float posX, float posY, float posZ)
    {
        this.proto = proto;
        this.posX = posX;
        this.posY = posY;
        this.posZ = posZ;
    }
}

public class SceneBuilder : MonoBehaviour {
	public int sceneid;
	// Use this for initialization
	void Start () 
	{
		
	}
}
