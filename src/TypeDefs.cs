/*
 * Small shared types: contracts for pooled objects, minimap views and collider callbacks, plus
 * plain data structs for power changes and button areas.
 */
using UnityEngine;

public struct PowerUpData {
	public int beforeValue;
	public int afterValue;
}

public interface ILockedPoolElement {
	void Reset ();
}

public interface IMiniMapView {
	bool UpdateView ();

	bool IsInView (bl_MiniMapItem item);
}

public interface IzPoolElement {
	/// <summary>
	/// Both init methods take an optional untyped param that defaults to null, so callers may omit
	/// it and implementers must cast it or handle null.
	/// </summary>
	void InitData (object param = null);

	void InitForUse (object param = null);

	void Clear ();

	void Destroy ();

	void Recycle ();
}

public interface IzCollider {
	void OnTriggerEnter (Collider kOther);

	void OnTriggerStay (Collider kOther);

	void OnTriggerExit (Collider kOther);

	void OnCollisionEnter (Collision kCol);

	void OnControllerColliderHit (ControllerColliderHit hit);
}

public enum PROGRESS_TYPE {
	INCREASE,
	DECREASE,
}

public struct ButtonInfo {
	public GameObject gameObject;
	public Vector2 centerPos;
	public float halfWidth;
	public float halfHeight;
	public float radiusSquare;
}
