/*
 * Runs an area-of-effect skill hit as a pooled object. Active copies the caster, skill and shape
 * settings from a SkillEventAOE and calls Update once at the end. Update adds elapsed time and
 * runs a hit test each time the event's interval is passed. Once the event's hit count is reached,
 * it sends a final callback and returns itself to the SkillObjCtrl pool through Deactive. Each hit
 * test fills a reused target list through an EntityManager shape query and reports every target
 * through the ON_HIT callback, while SkillInfo reads and writes a skill id followed by its event
 * records.
 */
using UnityEngine;
using System;
using System.IO;
using System.Runtime.CompilerServices;
using Engine;
using System.Collections.Generic;

namespace Engine
{
    /// <summary>
    /// Holds a skill id and its events; the binary layout is the id, an event count, then each
    /// event's own serialized data.
    /// </summary>
    public class SkillInfo
    {
        public int id;
        public List<BaseSkillEvent> eventList;

        public SkillInfo()
        {
            eventList = new List<BaseSkillEvent>();
        }

        /// <summary>
        /// Each event is built by SkillUtils.InstSkillEvent with this skill as owner and its index
        /// i, then reads its own fields from the same reader, so the reader must be positioned at
        /// the id.
        /// </summary>
        public void Read(BinaryReader br)
        {
            id = br.ReadInt32();
            int len = br.ReadInt32();
            for (int i = 0; i < len; ++i)
            {
                var event_ = SkillUtils.InstSkillEvent(br, this, null, 0, i);
                event_.Deserialize(br);
            }
        }

        public void Write(FileStream stream)
        {
            BinaryWriter bw = new BinaryWriter(stream);
            bw.Write(id);

            bw.Write(eventList.Count);
            for (int j = 0; j < eventList.Count; ++j)
            {
                eventList[j].Serialize(bw);
            }

            // Closing the BinaryWriter also closes the FileStream passed in, so the caller cannot
            // write to it afterwards.
            bw.Close();
        }
    }
    #region AOE

    public class AOE : SkillObj<AOE>
    {
        private Engine.SkillEventAOE _aoeEvt;
        private Transform _firePoint;
        private int _casterId;
        private int _camp;
        private int _skillId;
        private int _skillLv;
        private Vector3 _pos;
        private Vector3 _dir;
        private float _total;
        /// <summary>
        /// _count counts hit tests done so far, and _time accumulates seconds since the last one.
        /// </summary>
        private float _count;
        private float _time;
        private float _aoeLength;
        /// <summary>
        /// Reused by every hit test and cleared at its start, so its contents are only meaningful
        /// during that test.
        /// </summary>
        List<EntityBase> targetList = new List<EntityBase>();


        private Engine.SkillProgress.ON_HIT _fnOnHit;

        private bool isDestroyDynamicObject;
        public AOE()
        {
        }

        #region skillObj interface
        /// <summary>
        /// A call while already active is ignored. _time starts at 10000 so that the Update(0) at
        /// the end passes the interval check at once and the first hit happens on activation; with
        /// times 3 and interval 0.5, hits come at activation and after each further span of more
        /// than 0.5 s, and the Update after the third hit ends the AOE.
        /// </summary>
        public void Active(Engine.SkillEventAOE evt, int casterId, int camp, int skillId, int skillLv, float aoelength, Vector3 pos, Vector3 dir, Transform firePoint, Engine.SkillProgress.ON_HIT fnOnHit)
        {
            if (_state == SKILL_OBJ_STATE.ACTIVE)
                return;

            _state = SKILL_OBJ_STATE.ACTIVE;
            _aoeEvt = evt;
            _casterId = casterId;
            _camp = camp;
            _skillId = skillId;
            _skillLv = skillLv;
            isDestroyDynamicObject = DataEntry.skillModel.IsDestroyDynamicObject(skillId, skillLv);
            _firePoint = firePoint;

            _fnOnHit = fnOnHit;
            _pos = pos;
            _aoeLength = aoelength;
            _dir = dir;
            _total = _aoeEvt.times;
            _count = 0;
            _time = 10000;
            Update(0);

        }
        /// <summary>
        /// The state check stops the object from being cleared and reclaimed into the
        /// SkillObjCtrl&lt;AOE&gt; pool twice.
        /// </summary>
        public override void Deactive()
        {
            if (_state == SKILL_OBJ_STATE.DEACTIVE)
                return;
            _state = SKILL_OBJ_STATE.DEACTIVE;
            this.Clear();
            Singleton<SkillObjCtrl<AOE>>.Instance.Reclaim(this);
        }
        #endregion

        private void Clear()
        {
            _aoeEvt = null;
            _firePoint = null;
            _fnOnHit = null;
        }

        public override void Update(float elapsedTime)
        {
            if (_state == SKILL_OBJ_STATE.DEACTIVE)
                return;

            // The final callback has a null target, effect 0 and true as its last argument. It
            // must run before Deactive, which clears _fnOnHit. If times is 0, this happens in the
            // Update called from Active, with no hit test.
            if (_count >= _aoeEvt.times)
            {
                _fnOnHit(null, _pos, _pos, _dir, 0, true);
                Deactive();
                return;
            }

            _time += elapsedTime;
            // Position follows its anchor before the interval check, so a hit test uses the
            // current position.
            if (_aoeEvt.canMove)
            {
                UpdatePos();
            }
            // The comparison is strict, so a hit needs more than interval seconds since the last
            // one; resetting _time to 0 drops any excess.
            if (_time > _aoeEvt.interval)
            {
                _time = 0;
                _count ++;
                aoeTest();
            }
        }

        /// <summary>
        /// The offset's x and z are scaled by the direction's x and z, and y is added unscaled;
        /// direction (0,0,1) and offset (2,1,3) add (0,1,3).
        /// </summary>
        private void UpdatePos()
        {
            EntityBase caster = null;
            switch(_aoeEvt.posType)
            {
                case SKILL_AOE_POS_TYPE.自己中心:
                    caster = EntityManager.Instance.GetEntity(_casterId);
                    if (caster != null)
                    {
                        _pos = caster.centerPos;
                        _dir = caster.forward;
                    }

                    _pos += new Vector3(_dir.x * _aoeEvt.posOffset.x, _aoeEvt.posOffset.y, _dir.z * _aoeEvt.posOffset.z);
                    break;
                case SKILL_AOE_POS_TYPE.自己位置:
                    caster = EntityManager.Instance.GetEntity(_casterId);
                    if (caster != null)
                    {
                        _pos = caster.position;
                        _dir = caster.forward;
                    }

                    _pos += new Vector3(_dir.x * _aoeEvt.posOffset.x, _aoeEvt.posOffset.y, _dir.z * _aoeEvt.posOffset.z);
                    break;
                // Unity's bool test on the transform is false once it is destroyed; the height is
                // then snapped to the caster's position.
                case SKILL_AOE_POS_TYPE.FirePoint:
                    caster = EntityManager.Instance.GetEntity(_casterId);
                    if (_firePoint)
                    {
                        _pos = _firePoint.position;
                        _dir = _firePoint.forward;
                    }
                    if (caster != null)
                        _pos.y = caster.position.y;

                    _pos += new Vector3(_dir.x * _aoeEvt.posOffset.x, _aoeEvt.posOffset.y, _dir.z * _aoeEvt.posOffset.z);
                    break;
                
                // These types keep the position and direction given to Active.
                case SKILL_AOE_POS_TYPE.终点位置:
                case SKILL_AOE_POS_TYPE.命中位置:
                    break;
            }
        }

        /// <summary>
        /// The radius or length used is the _aoeLength passed to Active, not the event's aoeLength.
        /// An aoeType other than the four handled finds nothing and reports no hits.
        /// </summary>
        private void aoeTest()
        {
            targetList.Clear();
            if (_aoeEvt.aoeType == SKILL_AOE_TYPE.圆形)
            {
                EntityManager.Instance.FindEntityInSkillCircle(_pos, _aoeLength, _aoeEvt.aoeHeight, ref targetList, _aoeEvt.hitType, _camp, false, false);
            }
            else if (_aoeEvt.aoeType == SKILL_AOE_TYPE.扇形)
            {
                EntityManager.Instance.FindEntityInSkillSector(_pos, _dir, _aoeEvt.aoeWidth, _aoeLength, _aoeEvt.aoeHeight, ref targetList, _aoeEvt.hitType, _camp, false);
            }
            else if (_aoeEvt.aoeType == SKILL_AOE_TYPE.矩形)
            {
                EntityManager.Instance.FindEntityInSkillRect(_pos, _dir, _aoeLength, _aoeEvt.aoeWidth, _aoeEvt.aoeHeight, ref targetList, _aoeEvt.hitType, _camp, false);
            }
            else if(_aoeEvt.aoeType == SKILL_AOE_TYPE.射线)
            {
                EntityManager.Instance.FindEntityInSkillRay(_pos, _dir, _aoeLength, ref targetList, _aoeEvt.hitType, _camp, false);
            }

            if (targetList.Count > 0)
            {
                for (int i=0; i<targetList.Count; i++)
                {
                    EntityBase target = targetList[i];

                    // Points from the AOE centre to the target on the XZ plane; a target exactly
                    // at the centre gives zero, so its reversed forward is used instead.
                    Vector3 dir = _pos.DirOnXZ(target.position); 
                    if (dir.Equals(Vector3.zero))
                    {
                        dir = -target.forward;
                    }
                    // Machine bodies get effectHitMachine and every other body type gets
                    // effectHitFlesh.
                    int effectId = target.bodyType == EntityBase.BODY_TYPE.MACHINE ? _aoeEvt.effectHitMachine : _aoeEvt.effectHitFlesh;
                    // If this skill does not destroy dynamic objects, a dynamic object gets no
                    // impact effect.
                    if (!isDestroyDynamicObject && target.entityType == ENTITY_TYPE.DynamicObject)
                    {
                        effectId = 0;
                    }
                    _fnOnHit(target, _pos, target.centerPos, dir, effectId, false);
                }
            }
        }
    }
    #endregion

    #region AOE_CTRL
    /// <summary>
    /// Adds nothing to SkillObjCtrl&lt;AOE&gt;.
    /// </summary>
    public class AOECtrl : SkillObjCtrl<AOE>
    {
        public AOECtrl()
        {
        }
    }
    #endregion

}
