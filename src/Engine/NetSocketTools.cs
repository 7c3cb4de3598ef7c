/*
 * Unity component that samples NetSocket traffic once per second into two rolling arrays sized to
 * the screen width and keeps the running peak. It also tracks the average and maximum delay of
 * skill-use packets from other roles.
 */
using UnityEngine;

namespace Engine
{
public class NetSocketTools : MonoBehaviour{
	private Material material;
	private float[] listSend;
	private float[] listReceive;
	private float sizeSend;
	private float sizeReceive;
	
	private int delay;
	private int num;
	private int totaldelay;
	private int maxdelay;
	
	private void Awake () 
	{	
		if (!material)
		{
			// Builds a blended, unlit line material from inline shader source, hidden and never
			// saved with the scene.
			material = new Material("Shader \"Lines/Colored Blended\" {SubShader { Pass {  Blend SrcAlpha OneMinusSrcAlpha  ZWrite Off Cull Off Fog { Mode Off }  BindChannels { Bind \"vertex\", vertex Bind \"color\", color }} } }");
			material.hideFlags = HideFlags.HideAndDontSave;
			material.shader.hideFlags = HideFlags.HideAndDontSave;
		}
	}

	int LENGTH = 500;
	float INTERVAL = 3f;
	float peakValue = 1f;

	private void Start()
	{
		// One sample per 3 pixels of width: a 1920-pixel screen gives 640 slots.
		LENGTH = (int)(Screen.width / INTERVAL);

		// Baselines taken here let the first Update report only the traffic since Start.
		sizeSend = NetSocketManager.Instance.mNetSocket.SendSize;
		sizeReceive = NetSocketManager.Instance.ReceiveSize;
		
		listSend = new float[LENGTH];
		listReceive = new float[LENGTH];
		
		_time = Time.time;
    }

    protected void On_S2C_Scene_Skill_use(ProtoBase proto)
    {
        Proto_S2C_Scene_Skill_use p = proto as Proto_S2C_Scene_Skill_use;
        if (p.gid == DataEntry.roleModel.RoleId)
        {
            return;
        }
        // Delay is server tick minus packet tick, averaged in integers: delays of 4 and 7 give a
        // total of 11 over 2 samples, so the average is 5.
        int delayTime = TimeManager.Instance.ServerTick - p.tick;
        num++;
        totaldelay += delayTime;
        delay = totaldelay/num;
        if (maxdelay < delayTime)
        {
            maxdelay = delayTime;
        }
    }

	float _time = 0;
	private void Update()
	{
		// Once per second, both arrays shift left by one slot and the newest per-second delta goes
		// in the last slot.
		if (Time.time - _time >=1.0F)
		{	
			// The peak restarts at 1 and is recomputed over the shifted samples, before the new
			// deltas are written.
			peakValue = 1;
			_time = Time.time;
        	float deltaSend = NetSocketManager.Instance.mNetSocket.SendSize - sizeSend;
			float deltaReceive = NetSocketManager.Instance.ReceiveSize - sizeReceive;

			sizeSend = NetSocketManager.Instance.mNetSocket.SendSize;
			sizeReceive = NetSocketManager.Instance.ReceiveSize;
			for(int i=0; i<LENGTH-1; i++)
			{
				listSend[i]= listSend[i+1];
				if(peakValue<listSend[i])
				{
					peakValue = listSend[i];
				}
			}
			
			for(int i=0; i<LENGTH-1; i++)
			{
				listReceive[i]= listReceive[i+1];
				if(peakValue<listReceive[i])
				{
					peakValue = listReceive[i];
				}
			}			

			listSend[LENGTH-1] = deltaSend;
			listReceive[LENGTH-1] = deltaReceive;
		}
	}
}
}
