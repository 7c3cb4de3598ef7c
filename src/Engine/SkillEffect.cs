/*
 * Each effect is taken from the SkillObjCtrl pool and started with Active, which creates an
 * IzCommonEffect and places it only once its model has loaded. The pool calls Update every frame,
 * which ends the effect when its owner is broken, its countdown runs out or its owner stops.
 * Deactive detaches and releases the effect, then returns this object to the pool.
 */
using UnityEngine;

namespace Engine
{
    /// <summary>
    /// A particle effect a skill shows (SkillEventEffect/Warn, hit and end effects). It plays for
    /// playTime seconds; with no play time it lasts while its skill runs. A breakable one also ends
    /// when its skill is broken.
    /// </summary>
    public class SkillEffect : SkillObj<SkillEffect>
    {
        private IzCommonEffect _effect;
        private SkillProgress _owner;
        private bool _canBreak;
        private float _time;

        public SkillEffect()
        {
        }

        public void Active(int effectId, Vector3 pos, Vector3 dir, Vector3 scale, Transform parent, float playTime, SkillProgress owner, bool canBreak)
        {
            // A second Active while active is ignored, so one pooled object never holds two
            // effects.
            if (_state == SKILL_OBJ_STATE.ACTIVE)
                return;

            _state = SKILL_OBJ_STATE.ACTIVE;
            _owner = owner;
            _canBreak = canBreak;
            // -1 means follow the owner; with no owner a play time of 0 stays 0 and ends at the
            // first update with elapsed time.
            _time = (playTime > 0 || owner == null) ? playTime : -1;
            IzCommonEffect effect = IzCommonEffectManager.ms_kSig.CreateEffect((uint)effectId);
            _effect = effect;
            effect.LoadResByType((IzCommonEffect kEffect, bool bSucceed, object kArg) =>
            {
                // A model that arrives after the effect ended is not shown.
                if (!bSucceed || _effect != kEffect)
                    return;
                kEffect.m_kTRS.position = pos;
                if (dir != Vector3.zero)
                    kEffect.m_kTRS.forward = dir;
                kEffect.m_kTRS.localScale = scale;
                if (parent != null)
                    kEffect.m_kTRS.SetParent(parent, true);
                kEffect.Play();
            });
        }

        public override void Deactive()
        {
            if (_state == SKILL_OBJ_STATE.DEACTIVE)
                return;
            _state = SKILL_OBJ_STATE.DEACTIVE;
            if (_effect != null)
            {
                // Unparented first, since it may be attached to the caster's fire point.
                if (_effect.m_kTRS != null)
                    _effect.m_kTRS.SetParent(null, true);
                _effect.Release();
                _effect = null;
            }
            _owner = null;
            Singleton<SkillObjCtrl<SkillEffect>>.Instance.Reclaim(this);
        }

        public override void Update(float elapsedTime)
        {
            if (_state == SKILL_OBJ_STATE.DEACTIVE)
                return;

            // Checked before the countdown, so a broken skill ends a breakable effect even with
            // time left.
            if (_canBreak && _owner != null && _owner.isBroken)
            {
                Deactive();
            }
            else if (_time >= 0)
            {
                _time -= elapsedTime;
                if (_time < 0)
                    Deactive();
            }
            else if (!_owner.isActive)
            {
                Deactive();
            }
        }
    }
}
