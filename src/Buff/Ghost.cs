/*
 * Leaves a trail of fading afterimages behind a target entity. Once InitEffect hooks OnUpdate into
 * the BuffEffectMgr updater, OnUpdate spawns a ghost every m_fT seconds. CreateMeshObject bakes
 * the body's skinned mesh into a static mesh object, copies the weapons and gives them a private
 * copy of the ghost material, and CreateGhost adds a handler to onObjUpdate that fades that
 * material's _Spark and destroys the ghost after m_fAliveTime. Clear only stops spawning; OnUpdate
 * calls RealClear one m_fAliveTime later, which unsubscribes and destroys whatever ghosts, meshes
 * and materials the two lists still hold.
 */
namespace Buff
{
    using System.Collections.Generic;
    using UnityEngine;

    public class Ghost : SpecialEffect
    {
        private LinkedList<GameObject> m_listSnapShots = new LinkedList<GameObject>();
        private LinkedList<Material> m_listSnapShotMats = new LinkedList<Material>();
        /// <summary>
        /// Shared template material; each ghost gets its own copy so every ghost fades on its own
        /// clock.
        /// </summary>
        private Material m_matGhostMat = Singleton<MaterialMgr>.Instance.GetMaterialByName("Ghost_00001", string.Empty);
        private float m_fFreq;
        /// <summary>
        /// Spawn interval in seconds, set from Freq and compared against Time.time differences in
        /// OnUpdate.
        /// </summary>
        private float m_fT;
        private float m_fAliveTime;
        private float m_fRadius;
        /// <summary>
        /// Starts at 0, so the first ghost appears on the first update where Time.time is at least
        /// m_fT.
        /// </summary>
        private float m_fLastGhostAddedTime;
        private float m_fMaxiumSpark;
        private EntityBase m_kTargetEntity;
        private bool m_bIsDeActivate;
        private float m_fDeActivateTime;
        /// <summary>
        /// Multicast of per-ghost fade handlers; each one removes itself when its ghost expires.
        /// </summary>
        private SINGLE_OBJ_UPDATE_FUNC onObjUpdate;

        public Ghost()
        {
            // Field initializers run before this body, so the template material is already loaded;
            // its _Spark value becomes the peak each ghost starts from.
            this.m_fMaxiumSpark = this.m_matGhostMat.GetFloat("_Spark");
        }

        /// <summary>
        /// Returns null, without adding anything to the lists, when the target has no Body object
        /// or Body lacks a SkinnedMeshRenderer.
        /// </summary>
        private GameObject CreateMeshObject(EntityBase target, Material mat, out Mesh meshBodySnapShot)
        {
            PropsProxy propsProxy = target.propsProxy;
            GameObject body = null;
            GameObject rightWeapon = null;
            GameObject leftWeapon = null;
            GameObject ghost = null;
            GameObject rightWeaponCopy = null;
            GameObject leftWeaponCopy = null;
            meshBodySnapShot = new Mesh();
            GameObject rightWeaponSlot = propsProxy.GetGameObject("Weapon_R");
            // A weapon is the first child of its slot; a missing or empty slot just means no
            // weapon copy.
            if ((rightWeaponSlot != null) && (rightWeaponSlot.transform.childCount >= 1))
            {
                rightWeapon = rightWeaponSlot.transform.GetChild(0).gameObject;
            }
            GameObject leftWeaponSlot = propsProxy.GetGameObject("Weapon_L");
            if ((leftWeaponSlot != null) && (leftWeaponSlot.transform.childCount >= 1))
            {
                leftWeapon = leftWeaponSlot.transform.GetChild(0).gameObject;
            }
            if (propsProxy.GetGameObject("Body") != null)
            {
                body = propsProxy.GetGameObject("Body");
            }
            else
            {
                return null;
            }
            ghost = new GameObject();
            ghost.name = "ghost";
            UtilsForLua.SetLayer(ghost, LayerName.iModelLayer);
            SkinnedMeshRenderer bodyRenderer = body.GetComponent<SkinnedMeshRenderer>();
            if (bodyRenderer == null)
            {
                return null;
            }
            // BakeMesh freezes the current animated pose into the new mesh, so the ghost keeps
            // this frame's pose.
            bodyRenderer.BakeMesh(meshBodySnapShot);
            MeshFilter meshFilter = ghost.AddComponent<MeshFilter>();
            meshFilter.mesh = meshBodySnapShot;
            MeshRenderer renderer = ghost.AddComponent<MeshRenderer>();
            renderer.sharedMaterial = mat;
            ghost.transform.position = body.transform.position;
            ghost.transform.rotation = body.transform.rotation;
            // The ghost has no parent, so copying the body's world scale (lossyScale) into
            // localScale matches its size in the world.
            ghost.transform.localScale = body.transform.lossyScale;
            if (rightWeapon != null)
            {
                // The copy stays inactive while it is placed, reparented under the ghost and given
                // the ghost material, then is switched on.
                rightWeaponCopy = GameObjectExt.Instantiate(rightWeapon, true) as GameObject;
                UtilsExtends.SetActiveExt(rightWeaponCopy, false);
                rightWeaponCopy.transform.position = rightWeapon.transform.position;
                rightWeaponCopy.transform.rotation = rightWeapon.transform.rotation;
                rightWeaponCopy.transform.localScale = rightWeapon.transform.localScale;
                UtilsExtends.SetParentExt(rightWeaponCopy.transform, ghost.transform, false);
                rightWeaponCopy.GetComponent<Renderer>().sharedMaterial = mat;
                UtilsExtends.SetActiveExt(rightWeaponCopy, true);
            }
            if (leftWeapon != null)
            {
                leftWeaponCopy = GameObjectExt.Instantiate(leftWeapon, true) as GameObject;
                UtilsExtends.SetActiveExt(leftWeaponCopy, false);
                leftWeaponCopy.transform.position = leftWeapon.transform.position;
                leftWeaponCopy.transform.rotation = leftWeapon.transform.rotation;
                leftWeaponCopy.transform.localScale = leftWeapon.transform.localScale;
                UtilsExtends.SetParentExt(leftWeaponCopy.transform, ghost.transform, false);
                leftWeaponCopy.GetComponent<Renderer>().sharedMaterial = mat;
                UtilsExtends.SetActiveExt(leftWeaponCopy, true);
            }
            this.m_listSnapShots.AddLast(ghost);
            this.m_listSnapShotMats.AddLast(mat);
            return ghost;
        }

        private void CreateGhost()
        {
            Mesh mesh;
            if ((this.m_kTargetEntity == null) || (this.m_kTargetEntity.propsProxy == null))
            {
                return;
            }
            // A per-ghost material copy, so setting _Spark on it leaves the template and the other
            // ghosts untouched.
            Material mat = new Material(this.m_matGhostMat);
            GameObject ghost = this.CreateMeshObject(this.m_kTargetEntity, mat, out mesh);
            float ghostSetUpTime = Time.time;
            float eplased = 0f;
            float spark = this.m_fMaxiumSpark;
            float halfMaxSpark = this.m_fMaxiumSpark / 2f;
            float PiMul2DivT = 3.1415927f / this.m_fAliveTime;
            // Declared as null first so the lambda can refer to itself when unsubscribing.
            SINGLE_OBJ_UPDATE_FUNC update_func = null;
            update_func = dt =>
            {
                float cosine;
                eplased += dt;
                // Expiry is measured in Time.time from spawn, while the fade uses the summed dt.
                if ((Time.time - ghostSetUpTime) >= this.m_fAliveTime)
                {
                    if (ghost != null)
                    {
                        this.m_listSnapShots.Remove(ghost);
                        UtilsExtends.Destroy(ghost);
                        ghost = null;
                    }
                    this.m_listSnapShotMats.Remove(mat);
                    GameObjectExt.Destroy(mesh);
                    GameObjectExt.Destroy(mat);
                    mat = null;
                    mesh = null;
                    // Removing a handler while onObjUpdate is running is fine because the running
                    // invocation list is fixed. The Clear call that follows ends spawning and
                    // starts the wait before RealClear.
                    this.onObjUpdate -= update_func;
                    this.Clear();
                }
                else
                {
                    // spark = half * cos(π · elapsed / aliveTime) + half falls from the peak to 0
                    // over the ghost's life; with a peak of 2 and an alive time of 1 s, elapsed
                    // 0.5 s gives cos(π/2) = 0 and spark 1.
                    cosine = Mathf.Cos(PiMul2DivT * eplased);
                    spark = (halfMaxSpark * cosine) + halfMaxSpark;
                    mat.SetFloat("_Spark", spark);
                }
            };
            this.onObjUpdate += update_func;
        }

        public override void InitEffect(object param = null)
        {
            // param must be a GhostEffectParam; any other value makes the cast or the reads that
            // follow throw.
            GhostEffectParam ghostParam = (GhostEffectParam) param;
            this.m_fFreq = ghostParam.Freq;
            this.m_fT = this.m_fFreq;
            this.m_fAliveTime = ghostParam.AliveTime;
            this.m_fRadius = ghostParam.Radius;
            this.m_kTargetEntity = ghostParam.TargetEntity;
            // OnUpdate starts running only from here, so no ghost appears before InitEffect.
            Singleton<BuffEffectMgr>.Instance.UpdateComp.onUpdate += new Updater.ON_UPDATE(this.OnUpdate);
        }

        public override void Clear()
        {
            // Spawning stops here; teardown waits for OnUpdate so the last ghost can finish
            // fading.
            this.m_bIsDeActivate = true;
            this.m_fDeActivateTime = Time.time;
        }

        private void RealClear()
        {
            // A new delegate over the same method and instance compares equal, so this removes the
            // one added in InitEffect.
            Singleton<BuffEffectMgr>.Instance.UpdateComp.onUpdate -= new Updater.ON_UPDATE(this.OnUpdate);
            // Ghosts still alive are destroyed here along with their baked meshes and materials,
            // and their expiry handlers are dropped.
            foreach (GameObject snapShot in this.m_listSnapShots)
            {
                if (snapShot != null)
                {
                    MeshFilter snapShotFilter = snapShot.GetComponent<MeshFilter>();
                    if (snapShotFilter != null)
                    {
                        GameObjectExt.Destroy(snapShotFilter.sharedMesh);
                    }
                    UtilsExtends.Destroy(snapShot);
                }
            }
            foreach (Material snapShotMat in this.m_listSnapShotMats)
            {
                GameObjectExt.Destroy(snapShotMat);
            }
            this.onObjUpdate = null;
            this.m_listSnapShots.Clear();
            this.m_listSnapShotMats.Clear();
        }

        /// <summary>
        /// Unsubscribes immediately and destroys ghosts still alive, with no grace period.
        /// </summary>
        public void ForceClear()
        {
            this.m_bIsDeActivate = true;
            this.RealClear();
        }

        private void OnUpdate(float dt)
        {
            // Per-ghost handlers run first, so a ghost that expires this frame is gone before any
            // new one is made.
            if (this.onObjUpdate != null)
            {
                this.onObjUpdate(dt);
            }
            if (!this.m_bIsDeActivate)
            {
                if ((Time.time - this.m_fLastGhostAddedTime) >= this.m_fT)
                {
                    this.m_fLastGhostAddedTime = Time.time;
                    this.CreateGhost();
                }
            }
            else if ((Time.time - this.m_fDeActivateTime) >= this.m_fAliveTime)
            {
                // Reached only after Clear, one full alive time later, so a ghost spawned just
                // before Clear can finish fading.
                this.RealClear();
            }
        }

        public delegate void SINGLE_OBJ_UPDATE_FUNC(float dt);
    }
}
