/*
 * Represents a block entity that can be neither found nor attacked. Its model is one of two effect
 * prefabs chosen by camp. Once the model loads, every collider on it becomes a trigger.
 */
using UnityEngine;
using LuaFramework;

public class EntityBlock : EntityBase
{
	public Vector3 Scale;

	public EntityBlock(int gid)
	{
		m_gid = gid;
		m_entityType = (int)ENTITY_TYPE.TYPE_BLOCK;
	}

	/// <summary>
	/// 创建对像
	/// </summary>
	static public EntityBlock Creator(int gid)
	{
		EntityBlock obj = new EntityBlock(gid);
		return obj;
	}
	
	public void UpdateDataModel(BlockVo blockVo)
	{
		m_protoId = camp;
		// Proto id takes the camp value. The prefab is 6911 when camp equals AppConst.USERTEAM and
		// 6910 otherwise.
		m_prefabId = camp == AppConst.USERTEAM ? 6911:6910;
        CreateDefaultModel();
        LoadRes(null,URLConst.GetEffect(prefabId.ToString()));
    }

	protected override void OnResLoaded()
	{
		base.OnResLoaded();
        //缓存
        Scale = new Vector3(m_kMyTransform.localScale.x, m_kMyTransform.localScale.y, m_kMyTransform.localScale.z);

        UnGfx.SetLayerRecursively (this.gameObject, LayerName.iDefaultLayer);
		if (m_kMyCollider != null)
			m_kMyCollider.isTrigger = true;

		// GetComponentsInChildren also returns the object's own colliders, so the whole hierarchy
		// ends up as triggers and nothing in it physically stops other bodies.
		Collider[] temp = transform.GetComponentsInChildren<Collider>();

		for(int i=0;i<temp.Length;i++)
		{
			temp[i].isTrigger = true;
		}
	}

	public override bool CanFindOut()
	{
		return false;
	}

	public override bool CanBeAttacked()
	{
		return false;
	}
}
