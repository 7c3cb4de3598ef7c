/*
 * Cooldowns live in Skill objects created on a skill's first use. The cast in progress is a single
 * SkillProgress handed to SkillProgressCtrl. Every start path goes through Run, which breaks the
 * current cast first, so at most one progress belongs to this entity. Init must run before
 * anything else, since StartCD, Run and the movers all use _caster. Update drops the progress once
 * it stops holding, and caster.isUsingSkill follows the same holding state.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Engine
{
    /// <summary>
    /// Skills of one entity: cooldowns (Skill), the skill it is casting (SkillProgress) and its
    /// blink and turn movers. A use starts the cooldown and the skill's timeline; a new skill
    /// breaks the running one when its current state allows.
    /// </summary>
    public class SkillCtrl
    {
        private EntityBase _caster;
        private Dictionary<int, Skill> _skills = new Dictionary<int, Skill>();
        private SkillProgress _progress;
        /// <summary>
        /// Receives the skill id, its skillpos (0 without a config row) and the cooldown in
        /// seconds.
        /// </summary>
        private Action<int, int, float> _fnCDBegin;

        internal BlinkCtrl blinkCtrl = new BlinkCtrl();
        internal TurnCtrl turnCtrl = new TurnCtrl();

        public void Init(EntityBase caster)
        {
            _caster = caster;
            blinkCtrl.Init(caster);
            turnCtrl.Init(caster);
        }

        /// <summary>
        /// Called when the entity enters a scene: nothing running, every skill ready.
        /// </summary>
        public void InitTick()
        {
            // Order matters: the running cast is broken and the movers reset before the cooldown
            // table is cleared. Every skill then counts as ready, because a missing Skill reads as
            // cooled down.
            BreakSkill();
            blinkCtrl.Init(_caster);
            turnCtrl.Init(_caster);
            _skills.Clear();
        }

        public void Update()
        {
            blinkCtrl.Update(Time.deltaTime);
            turnCtrl.Update(Time.deltaTime);
            // Once the cast stops holding, it is released here and the caster no longer counts as
            // using a skill.
            if (_progress != null && !_progress.isHolding)
            {
                _progress = null;
                _caster.isUsingSkill = false;
            }
        }

        public void Dispose()
        {
            BreakSkill();
            blinkCtrl.Dispose();
            turnCtrl.Dispose();
            _skills.Clear();
        }

        public void SetCDBeginCallBack(Action<int, int, float> fnCDBegin)
        {
            _fnCDBegin = fnCDBegin;
        }

        public void UseSkill(int id, int lv, int camp, EntityBase target, Vector3? preBeginPos, Vector3? preBeginDir, Vector3? preEndPos, int comboId)
        {
            // The cooldown starts before the timeline, so the callback fires even when the skill
            // has no events.
            StartCD(id, lv);
            Run(id, lv, camp, target, preBeginPos, preBeginDir, preEndPos, false, null);
        }

        /// <summary>
        /// Another client's skill shown here; time is its start tick, the timeline starts now.
        /// </summary>
        public void SyncSkill(int id, int lv, int camp, EntityBase target, Vector3? preBeginPos, Vector3? preBeginDir, Vector3? preEndPos, float time, int comboId)
        {
            StartCD(id, lv);
            Run(id, lv, camp, target, preBeginPos, preBeginDir, preEndPos, true, null);
        }

        public void SyncBullet(int skillId, int skillLv, int groupId, int camp, EntityBase target, Vector3 pos, Vector3 dir, float range, int tick)
        {
            SkillEventBullet evt = DataEntry.skillsModel.GetSkillEventBullet(skillId, skillLv);
            if (evt != null)
            {
                // The end point is the position moved range units along the normalized direction.
                // For example, pos (0,0,0), dir (0,0,2) and range 5 give (0,0,5). Only the bullet
                // event runs, and no cooldown starts.
                Run(skillId, skillLv, camp, target, pos, dir, pos + dir.normalized * range, true, new List<BaseSkillEvent> { evt });
            }
        }

        public void SyncBlink(int skillId, int skillLv, int groupId, int camp, Vector3 dir, Vector3 pos, int tick)
        {
            SkillEventBlink evt = DataEntry.skillsModel.GetSkillEventBlink(skillId, skillLv);
            if (evt != null)
            {
                // The blink runs from the caster's current position to the given pos. Only the
                // blink event runs, with no cooldown.
                Run(skillId, skillLv, camp, null, _caster.position, dir, pos, true, new List<BaseSkillEvent> { evt });
            }
        }

        private void Run(int id, int lv, int camp, EntityBase target, Vector3? beginPos, Vector3? beginDir, Vector3? endPos, bool sync, List<BaseSkillEvent> events)
        {
            // Breaking first keeps one cast per entity; the old progress is told to Break before
            // the new one is made.
            BreakSkill();
            if (events == null)
            {
                SkillInfo info = DataEntry.skillsModel.GetSkillInfo(id);
                // An id without skill info still creates a progress, with an empty event list.
                events = (info != null) ? info.eventList : new List<BaseSkillEvent>();
            }
            _progress = new SkillProgress();
            _progress.Active(_caster, id, lv, camp, target, beginPos, beginDir, endPos, sync, events);
            Singleton<SkillProgressCtrl>.Instance.Add(_progress);
            // isUsingSkill is true only while the new progress holds.
            _caster.isUsingSkill = _progress.isHolding;
        }

        private void StartCD(int id, int lv)
        {
            Skill skill = GetSkill(id);
            if (skill == null)
            {
                skill = new Skill(id);
                // A Skill entry is created only here, on first use. Ids never used have no entry.
                _skills.Add(id, skill);
            }
            // Table cooldown times the caster's rate for that skill and level. For example, 10 ×
            // 0.8 gives 8 seconds.
            float cd = DataEntry.skillModel.GetSkillCD(id, lv) * _caster.GetSkillCDRate(id, lv);
            skill.StartCD(lv, cd);
            if (_fnCDBegin != null)
            {
                SkillVo vo = DataEntry.skillModel.GetSkillConfig(id, lv);
                _fnCDBegin(id, (vo != null) ? vo.skillpos : 0, cd);
            }
        }

        public void BreakSkill()
        {
            if (_progress != null)
            {
                _progress.Break();
                _progress = null;
            }
            // The movers are stopped even when no cast is running.
            blinkCtrl.Deactive();
            turnCtrl.Deactive();
            if (_caster != null)
            {
                _caster.isUsingSkill = false;
            }
        }

        /// <summary>
        /// False while the running skill is in a state that cannot be broken.
        /// </summary>
        public bool CanUseSkill(SkillVo skillVo)
        {
            // True when nothing runs, when the cast no longer holds, or when it is in a breakable
            // state.
            return _progress == null || !_progress.isHolding || _progress.canBreak;
        }

        public bool IsSkillCDCoolDown(int id)
        {
            Skill skill = GetSkill(id);
            // A skill never used has no entry and counts as ready.
            return skill == null || skill.IsCDCoolDown();
        }

        public void ResetAllCD()
        {
            foreach (Skill skill in _skills.Values)
            {
                skill.ResetCD();
            }
        }

        public void ResetSpecifySkillCD(int id)
        {
            Skill skill = GetSkill(id);
            if (skill != null)
            {
                skill.ResetCD();
            }
        }

        public Skill GetSkill(int id)
        {
            Skill skill;
            _skills.TryGetValue(id, out skill);
            return skill;
        }

        /// <summary>
        /// The skill the entity is casting, or -1.
        /// </summary>
        public int GetExeSkillId()
        {
            return isUsingSkill() ? _progress.skillId : -1;
        }

        public bool isUsingSkill()
        {
            return _progress != null && _progress.isHolding;
        }
    }
}
