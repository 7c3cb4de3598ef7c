using System.Collections.Generic;
using UnityEngine;

namespace Engine
{
    /// <summary>
    /// One use of a skill by one caster. It fires the skill's timeline events (skillcfg) when their
    /// time comes and follows its states (skill_conf): the caster is held until the END state, or
    /// until the last event when there are no states. Hits of its AOEs, bullets and blink come to
    /// OnHit: the target shows the hit, and where this client owns fight results (no exact sync, or
    /// the judge) SkillSettle settles the damage and buffs of the skill level's "main" entry; else
    /// the server does and sends the new hp.
    /// </summary>
    public class SkillProgress
    {
        public delegate void ON_HIT(EntityBase target, Vector3 begin, Vector3 pos, Vector3 dir, int effect, bool end);
        public delegate void ON_CRIT(EntityBase target);

        private const string DAMAGE_KEY = "main";
        private const float HIT_EFFECT_TIME = 1.0f;

        public bool isActive;
        public bool isBroken;
        public int skillId;
        private int _skillLv;
        private int _camp;
        private bool _sync;
        private EntityBase _caster;
        private EntityBase _target;
        private Vector3 _beginPos;
        private Vector3 _dir;
        private Vector3 _endPos;
        private bool _hasEndPos;
        private float[] _attrs;
        private float _time;
        private float _holdTime;
        private float _endTime;
        private List<BaseSkillEvent> _events;
        private bool[] _fired;
        private Dictionary<SKILL_STATE_TYPE, SkillStateData> _states;
        private SkillStateData _curState;

        /// <summary>
        /// Missing points default to the caster's position, the direction to the target or the
        /// caster's facing, and the target's position or the point at the skill's range.
        /// </summary>
        public void Active(EntityBase caster, int id, int lv, int camp, EntityBase target, Vector3? beginPos, Vector3? beginDir, Vector3? endPos, bool sync, List<BaseSkillEvent> events)
        {
            isActive = true;
            isBroken = false;
            skillId = id;
            _skillLv = lv;
            _camp = camp;
            _sync = sync;
            _caster = caster;
            _target = target;
            _beginPos = beginPos ?? caster.position;
            Vector3 dir = beginDir ?? ((target != null) ? caster.position.DirOnXZ(target.position) : caster.forward);
            dir.y = 0;
            _dir = (dir == Vector3.zero) ? caster.forward : dir.normalized;
            SkillVo vo = DataEntry.skillModel.GetSkillConfig(id, lv);
            _hasEndPos = endPos.HasValue;
            _endPos = endPos ?? ((target != null) ? target.position : _beginPos + _dir * ((vo != null) ? vo.range : 0));

            // Attributes are taken now, so bullets still in flight hit with the values of the cast.
            _attrs = new float[RoleConst.ATTR_BLOCK + 1];
            for (int i = 0; i < _attrs.Length; ++i)
            {
                _attrs[i] = caster.GetRealFinalAttr(i);
            }

            _events = events;
            _fired = new bool[events.Count];
            _endTime = 0;
            for (int i = 0; i < events.Count; ++i)
            {
                _endTime = Mathf.Max(_endTime, events[i].time);
            }
            DataEntry.skillModel.GetSkillStates(id, lv, out _states);
            SkillStateData end;
            _holdTime = _states.TryGetValue(SKILL_STATE_TYPE.END, out end) ? end.beginTime : _endTime;
            _endTime = Mathf.Max(_endTime, _holdTime);
            _curState = null;
            _time = 0;
            Update(0);
        }

        /// <summary>
        /// The caster is still in the skill.
        /// </summary>
        public bool isHolding
        {
            get { return isActive && _time < _holdTime; }
        }

        public bool canBreak
        {
            get { return _curState == null || _curState.breakState != SKILL_BREAK_STATE.NONE; }
        }

        public void Update(float elapsedTime)
        {
            if (!isActive)
                return;

            _time += elapsedTime;
            UpdateState();
            bool waiting = false;
            for (int i = 0; i < _events.Count; ++i)
            {
                if (_fired[i])
                    continue;
                if (_events[i].time > _time)
                {
                    waiting = true;
                    continue;
                }
                _fired[i] = true;
                Fire(_events[i]);
                if (!isActive)
                    return;
            }
            if (!waiting && _time >= _endTime)
            {
                Finish();
            }
        }

        /// <summary>
        /// Stops the timeline. Objects already out (bullets, zones) go on; breakable effects end.
        /// </summary>
        public void Break()
        {
            if (!isActive)
                return;
            isBroken = true;
            Finish();
        }

        private void Finish()
        {
            isActive = false;
            _caster.RotationDenyBySkill(false);
        }

        private void UpdateState()
        {
            SkillStateData state = null;
            foreach (SkillStateData data in _states.Values)
            {
                if (data.beginTime <= _time && (state == null || data.beginTime > state.beginTime))
                    state = data;
            }
            if (state != null && state != _curState)
            {
                _curState = state;
                _caster.RotationDenyBySkill(state.rotateState != SKILL_ROTATE_STATE.FREE);
                _caster.SetGunHoldTypeOnSkilling(state.holdState);
            }
        }

        private bool OwnsResult()
        {
            SceneBase scene = _caster.Scene;
            return scene != null && (!scene.ExactSync || EntityMainRole.Instance.IsJudge);
        }

        private void Fire(BaseSkillEvent e)
        {
            Transform fire = _caster.GetSkillFireTrans(skillId);
            Vector3 firePos = (fire != null) ? fire.position : _caster.centerPos;

            if (e is SkillEventAction)
            {
                SkillEventAction action = e as SkillEventAction;
                _caster.ActionBegin(action.action);
                if (action.isSpeed)
                    _caster.SetActionSpeed(action.speedRate, action.speedTime);
            }
            else if (e is SkillEventAudio)
            {
                SkillEventAudio audio = e as SkillEventAudio;
                if (!string.IsNullOrEmpty(audio.soundId11))
                    SoundManager.Instance.PlaySoundId(audio.soundId11, 1u, _caster.gameObject);
            }
            else if (e is SkillEventEffect)
            {
                SkillEventEffect effect = e as SkillEventEffect;
                if (effect.effectId <= 0)
                    return;
                Vector3 dir = effect.useRoleDir ? _caster.forward : _dir;
                Singleton<SkillObjCtrl<SkillEffect>>.Instance.Get().Active(effect.effectId, firePos + Offset(dir, effect.posOffset), dir, effect.scale,
                    effect.canMove ? fire : null, effect.isLoop ? 0 : effect.playTime, this, effect.canBreak);
            }
            else if (e is SkillEventAOE)
            {
                SkillEventAOE aoe = e as SkillEventAOE;
                Vector3 dir = aoe.useRoleDir ? _caster.forward : _dir;
                Vector3 pos = firePos;
                switch (aoe.posType)
                {
                    case SKILL_AOE_POS_TYPE.自己中心: pos = _caster.centerPos; break;
                    case SKILL_AOE_POS_TYPE.自己位置: pos = _caster.position; break;
                    case SKILL_AOE_POS_TYPE.终点位置:
                    case SKILL_AOE_POS_TYPE.命中位置: pos = _endPos; break;
                    default: pos.y = _caster.position.y; break;
                }
                Singleton<SkillObjCtrl<AOE>>.Instance.Get().Active(aoe, _caster.gid, _camp, skillId, _skillLv, aoe.aoeLength, pos + Offset(dir, aoe.posOffset), dir, fire, OnHit);
            }
            else if (e is SkillEventBullet)
            {
                SkillEventBullet bullet = e as SkillEventBullet;
                // Flies at the caster's ground height, as AOEs are placed: the hit test measures from entities' feet.
                Vector3 pos = firePos;
                pos.y = _caster.position.y;
                Singleton<SkillObjCtrl<Bullet>>.Instance.Get().Active(bullet, _camp, pos, _dir, bullet.range, OnHit);
            }
            else if (e is SkillEventBlink)
            {
                SkillEventBlink blink = e as SkillEventBlink;
                Vector3 to = _hasEndPos ? _endPos : _caster.position + _dir * blink.range;
                _caster.SkillCtrl.blinkCtrl.Active(blink, _camp, skillId, _skillLv, _caster.position, _dir, to, _caster.position.DistanceOnXZ(to), OnHit, 0, _sync);
            }
            else if (e is SkillEventTurn)
            {
                _caster.SkillCtrl.turnCtrl.Active(e as SkillEventTurn, skillId, _skillLv);
            }
            else if (e is SkillEventDamage)
            {
                // Direct damage to the chosen target with the event's own values.
                SkillEventDamage damage = e as SkillEventDamage;
                if (_target != null)
                {
                    if (OwnsResult())
                        Singleton<SkillSettle>.Instance.Enter(_caster, _target, _camp, _attrs, damage.damageTpye, damage.hpValue, damage.hpFix, damage.buffs,
                            _beginPos, _target.centerPos, _dir, null);
                    ShowHit(_target);
                }
            }
            else if (e is SkillEventCamera)
            {
                // Only the own role's camera moves: its focus shakes along the event's direction (A, T, PSI) for its duration.
                SkillEventCamera cam = e as SkillEventCamera;
                if (_caster == EntityMainRole.Instance && _caster.Scene != null && _caster.Scene.fbCamera != null)
                    _caster.Scene.fbCamera.AddAttenuationSimpleHarmonicMotion(cam.targetDir, cam.duration, cam.A, cam.T, cam.PSI);
            }
            else if (e is SkillEventSummon)
            {
                // Summons are made where results are owned; the server sends them to the others.
                SkillEventSummon summon = e as SkillEventSummon;
                if (OwnsResult())
                    _caster.Scene.DoSummon(_caster, summon.objType, summon.objId, _caster.position, _dir, summon.lifeTime, summon.attrRate);
            }
        }

        /// <summary>
        /// X and Z of the offset scale with the direction, Y is added as is (as AOE does).
        /// </summary>
        private static Vector3 Offset(Vector3 dir, Vector3 offset)
        {
            return new Vector3(dir.x * offset.x, offset.y, dir.z * offset.z);
        }

        private void OnHit(EntityBase target, Vector3 begin, Vector3 pos, Vector3 dir, int effect, bool end)
        {
            if (effect > 0)
                Singleton<SkillObjCtrl<SkillEffect>>.Instance.Get().Active(effect, pos, dir, Vector3.one, null, HIT_EFFECT_TIME, null, false);
            if (target == null)
                return;

            SkillDamageData data;
            if (OwnsResult() && DataEntry.skillModel.GetSkillDamageData(skillId, _skillLv, DAMAGE_KEY, out data))
            {
                List<SkillBuffData> buffs;
                DataEntry.skillModel.GetSkillDamageBuffData(skillId, _skillLv, DAMAGE_KEY, out buffs);
                Singleton<SkillSettle>.Instance.Enter(_caster, target, _camp, _attrs, data.damageType, data.value, data.fix, buffs, begin, pos, dir, null);
            }
            ShowHit(target);
        }

        /// <summary>
        /// The hit reaction plays on a loaded model.
        /// </summary>
        private void ShowHit(EntityBase target)
        {
            if (target.IsLoaded)
                target.BeHit(_caster, skillId, _skillLv);
        }
    }
}
