/*
 * Plays an entity's spawn sequence: a dissolve fade-in on its material, then an optional action,
 * after which the entity is released from its born state. Active loads the effect data for a type
 * and starts the dissolve. Update must be called every frame to advance the timers, and ActionEnd
 * from the entity can end the action early. Missing effect data ends the sequence at once.
 */
using UnityEngine;

namespace Engine
{
    public class EntityBornEffect
    {
        // 变化总时长
        public const float ETICK_TOTAL = 6f;
        // 出生特效数据
        private AppearEffectVo _effectVo;
        // 对象
        private EntityBase _caster;
        // 材质
        private Material _material;
        // 时间
        private float _tick;
        // 动作计时
        private float _eTick;
        // 是否可用
        private bool _isActive;
        // 是否开始消融变化
        private bool _isDissolveTrigger;
        // 是否消融变化完成
        private bool _isDissolveComplete;
        // 是否开始动作
        private bool _isActionTrigger;
        // 是否动作完成
        private bool _isActionComplete;
        // 是否释放了特效
        private bool _isEffectTrigger;
        // 默认Shader
        private Shader _defaultShader;
        // 消融渐现Shader
        private Buff.DissolveAppearShader _dissolveShader;
        // 消融因子
        private float _dissolveFactor = 1f;

        /// <summary>
        /// The dissolve shader is built once with its preset parameters and reused by every
        /// activation.
        /// </summary>
        public EntityBornEffect(EntityBase entity)
        {
            _caster = entity;
            _dissolveShader = new Buff.DissolveAppearShader();
            _dissolveShader.SetParams(Singleton<Buff.ShaderParams>.Instance.GetParams(Buff.SHADER_PARAM_TYPE.DISSOLVE_APPEAR));
        }

        public void Active(int type)
        {
            if (_isActive) return;

            _isActive = true;
            if (_caster.reander != null)
            {
                _material = _caster.reander.material;
                _defaultShader = _material.shader;
            }
            _effectVo = DataEntry.objEffectModel.GetObjEffectVo(type);
            if (_effectVo == null)
            {
                // For an unknown type, the entity is released from the born state at once and the
                // effect turns off.
                CallBack();
                Deactive();
                return;
            }
            // The dissolve always lasts 0.5 seconds whatever the data holds, so the dissolve is
            // always started below.
            _effectVo.dissolveTime = 0.5f;
            _tick = 0;
            _eTick = 0;
            _isEffectTrigger = false;
            _isActionTrigger = false;
            _isDissolveTrigger = false;
            // An action id of 0 means there is no action to wait for.
            _isActionComplete = _effectVo.actionId == 0;
            _isDissolveComplete = _effectVo.dissolveTime <= 0;
            if(!_isDissolveComplete)
            {
                DissolveTrigger();
            }
            // A zero-time update lets an effect whose delay is 0 fire during this same call.
            Update(0f);
        }

        public void Deactive()
        {
            if (!_isActive) return;
            _isActive = false;
            _effectVo = null;
            _material = null;
            _defaultShader = null;
        }

        public void ActionBegin(int actionId)
        {
            if (!_isActive || actionId != _effectVo.actionId) return;
        }

        public void ActionEnd(int actionId)
        {
            if (!_isActive || actionId != _effectVo.actionId) return;
            _isActionComplete = true;
        }

        // 更新
        public void Update(float dt)
        {
            if (!_isActive) return;
            _tick += dt;
            // 释放特效
            if (!_isEffectTrigger && _tick >= _effectVo.effectDelay)
            {
                _isEffectTrigger = true;
                PlayEffect();
            }
            // Before actionDelay, nothing happens apart from the effect trigger.
            if (_tick < _effectVo.actionDelay)
                return;
            if (_isDissolveComplete && _isActionComplete)
            {
                CallBack();
                Deactive();
                return;
            }
            // 消融特效
            if(!_isDissolveComplete)
            {
                // The first frame past actionDelay only arms the dissolve; the fade runs from the
                // next frame on, timed from actionDelay.
                if(!_isDissolveTrigger)
                {
                    _isDissolveTrigger = true;
                }
                else
                {
                    DissolveUpdate(_tick - _effectVo.actionDelay);
                }
            }
            // 动作
            if (!_isActionComplete && _isDissolveComplete && !_isActionTrigger)
            {
                _isActionTrigger = true;// 动作开始播放
                _caster.ActionBegin(_effectVo.actionId, true);
            }
            if (_isActionTrigger)
            {
                // If ActionEnd never arrives, the action counts as complete after more than 6
                // seconds of accumulated time.
                _eTick += dt;
                if (_eTick > ETICK_TOTAL)
                {
                    _isActionComplete = true;
                }
            }
        }

        // 消融变化开始
        private void DissolveTrigger()
        {
            // Without a material, the dissolve is skipped and marked complete.
            if (_material == null)
            {
                _isDissolveComplete = true;
                return;
            }
            _dissolveShader.ApplyShader(_material);
            // A starting factor of 0.9 writes 0.1 to _DissolveFactor.
            _dissolveFactor = 0.9f;
            _material.SetFloat("_DissolveFactor", 1.0f - _dissolveFactor);
        }

        // 消融变化更新
        private void DissolveUpdate(float dt)
        {
            // Once the elapsed time reaches dissolveTime, the dissolve is complete, HideMe(true)
            // is called and the original shader is restored.
            if(dt >= _effectVo.dissolveTime)
            {
                _isDissolveComplete = true;
                if(_material != null && _defaultShader != null)
                {
                    _caster.HideMe(true);
                    _material.shader = _defaultShader;
                }
                
            }
            // LerpAngle clamps its fraction, so the factor runs from 1 to 0: 0.25 s into a 0.5 s
            // dissolve gives a factor of 0.5 and _DissolveFactor 0.5, and past the end
            // _DissolveFactor stays at 1.
            _dissolveFactor = Mathf.LerpAngle(1f, 0f, dt / _effectVo.dissolveTime);
            _material.SetFloat("_DissolveFactor", 1.0f - _dissolveFactor);
        }

        // 回调
        private void CallBack()
        {
            // Clears IsBorning and calls HideMe(true), as the end of the dissolve also does.
            _caster.IsBorning = false;
            _caster.HideMe(true);
        }
        // 播放技能特效
        public void PlayEffect()
        {
        }

        public bool isActive { get { return _isActive; } }
    }
}
