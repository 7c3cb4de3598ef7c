/*
 * Builds and tracks extra player entities created from the local role's data, separate from the
 * EntityMainRole singleton, and reclaims them together with all pooled skill objects and cached
 * mannequin and monster entities. It also creates a collidable ground cube.
 */
using UnityEngine;
using System.Collections.Generic;
using Engine;
using Engine.Utility;

//角色管理类
public class EntityMainRoleMgr : Singleton<EntityMainRoleMgr>
{
	List<EntityPlayer> m_kEntityPlayers = new List<EntityPlayer>();

	public EntityMainRoleMgr()
	{

	}


	/// <summary>
	/// Creates a PLAYER entity with gid 0 and feeds it view info from DataEntry.roleModel: career
	/// from ProtoId, HP truncated to int, and gun1 from the equipped weapon's proto. Render checks
	/// and shadow are turned off, and the entity is tracked for Reclaim.
	/// </summary>
	public EntityPlayer CreateLocalMainRole( int curWeaponPrefabId = -1)
	{
		EntityPlayer kPlayer = EntityManager.Instance.CreateEntity((int)SceneObjType.PLAYER, 0) as EntityPlayer;

		RoleModel roleModel = DataEntry.roleModel;

		Proto_p_human_obj_view_info msg = new Proto_p_human_obj_view_info();
		msg.career = (sbyte)roleModel.ProtoId;
		msg.roleName = roleModel.Name;
		msg.guildName = roleModel.LeagueName;
		msg.curhp = (int)roleModel.GetAttrFinal((int)PropertyDefine.HP);
		msg.gun1 = (short)roleModel.Equips[(int)EquipType.Weapon].protoId;
		msg.avatar = roleModel.Avatar;

		kPlayer.useRendererCheckMode = false;
        kPlayer.checkRender = false;
        kPlayer.showShadow = false;
		kPlayer.UpdateDataModel(msg);
		kPlayer.Scene = SceneController.Instance.CurrentScene;
		kPlayer.InitSkillTick();
		m_kEntityPlayers.Add(kPlayer);

		return kPlayer;
	}

	/// <summary>
	/// Builds a 100 x 1 x 100 cube on GroundLayer with the ShowSkillCube material and a
	/// BoxCollider.
	/// </summary>
	public GameObject CreateGround()
	{
		GameObject markPrefab = GameObject.CreatePrimitive(PrimitiveType.Cube);
		markPrefab.GetComponent<Renderer>().material = MaterialMgr.Instance.GetMaterialByName("ShowSkillCube", string.Empty);
		
		markPrefab.ResetAll();
		markPrefab.layer = LayerMask.NameToLayer("GroundLayer");
		var _BoxCollider = markPrefab.AddComponent<BoxCollider>();

		Vector3 vScale = new Vector3(100, 1, 100);
		markPrefab.transform.localScale = vScale;
		_BoxCollider.size = vScale;
		return markPrefab;
	}

	/// <summary>
	/// A null player skips removal and release, but every pooled AOE, bullet, progress and effect
	/// object is still reclaimed, and the mannequin and monster caches are still cleared.
	/// </summary>
	public void Reclaim(EntityPlayer kPlayer)
	{
		if (kPlayer != null)
		{
            kPlayer.checkRender = true;
            m_kEntityPlayers.Remove(kPlayer);
			kPlayer.Release(false);	

            SkillObjCtrl<AOE>.instance.ReclaimAll();
            SkillObjCtrl<Bullet>.instance.ReclaimAll();
            SkillProgressCtrl.instance.ReclaimAll();
            //清除掉绑定的特效
            SkillObjCtrl<SkillEffect>.instance.ReclaimAll();
		}

        EntityManager.Instance.ClearCacheListByType((int)SceneObjType.MANNEQUIN);
        EntityManager.Instance.ClearCacheListByType((int)SceneObjType.MONSTER);
        kPlayer = null;
	}

	public void ReclaimAll()
	{
		// Walks backward because Reclaim removes each entry from the list being iterated.
		for (int i = m_kEntityPlayers.Count - 1; i >= 0; --i )
		{
			Reclaim(m_kEntityPlayers[i]);
		}
		m_kEntityPlayers.Clear();

	}


}
