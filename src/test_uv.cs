using UnityEngine;
using DG.Tweening;

/// <summary> 纹理偏移动画测试
/// 附加在物体上,借于对物体渲染上的材质进行偏向动画
/// </summary>
public class test_uv : MonoBehaviour
{
	/// <summary> x轴偏移速度 </summary>
	public float xspeed;
	/// <summary> y轴偏移速度 </summary>
	public float yspeed;
	private Vector2 v2;
	private float tmpTime = 0;
	Renderer render = null;
	
	// Use this for initialization
	void Start () {
		// The offset restarts from zero and ignores the material's authored offset.
		v2 = Vector2.zero;
		tmpTime = Time.time;
		render = GetComponent<Renderer>();
	}
	
	// Update is called once per frame
	void Update ()
	{
		v2.x += Time.fixedDeltaTime * xspeed;
		v2.y += Time.fixedDeltaTime * yspeed;
		// Writing through material gives this renderer its own material copy, so other objects
		// sharing the material do not scroll.
		render.material.mainTextureOffset = v2;
	}
}
