/*
 * Moves a caster along a skill's dash or instant blink and reports what it hits on the way. Init
 * must run first, since it sets the caster and the hit list. Active saves the skill data, borrows
 * or adds a CharacterController, turns it on and, in server scenes, sends a move-start message.
 * Each Update moves the caster toward an eased point along _blinkDir, hit-testing enemies if the
 * event asks for it, and when time runs out it snaps to the target, reports the end and calls
 * Deactive. Deactive grounds the caster, sends the final position and restores the controller's
 * earlier enabled state.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

namespace Engine
{
	public class BlinkCtrl
	{
		public enum TURN_STATE
		{
			/// <summary>
			/// 激活状态
			/// </summary>
			ACTIVE = 1,
			/// <summary>
			/// 未激活状态
			/// </summary>
			DEACTIVE = 2,
		}

		private EntityBase _caster;
		private GameObject _gameObject;
		private CharacterController _character;
		private bool _enabled;
		/// <summary>
		/// Targets already reported in the current activation, so each is hit once until Deactive
		/// clears the list.
		/// </summary>
		private List<EntityBase> _hasHitList;
		private TURN_STATE _type;
		private SkillEventBlink _blinkEvt;
		private bool _isSync;
		private int _camp;
		private int _skillId;
		private int _skillLv;
		private float _time;
		private float _range;
		private Vector3 _beginPos;
		private Vector3 _blinkDir;
		private Vector3 _targetPos;

		private SkillProgress.ON_HIT _fnOnHit;

		/// <summary>
		/// When false, hits on dynamic objects are still reported, but with effect 0.
		/// </summary>
		private bool isDestroyDynamicObject;

		public BlinkCtrl()
		{

		}

		public void Init(EntityBase caster)
		{
			_type = TURN_STATE.DEACTIVE;
			_hasHitList = new List<EntityBase>();
			_caster = caster;
		}

		public void Active(SkillEventBlink evt, int camp, int skillId, int skillLv, Vector3 beginPos, Vector3 beginDir, Vector3 targetPos, float range, SkillProgress.ON_HIT fnOnHit, float time, bool isSync)
		{
			// Activating during a blink first ends the old one, so its controller state is
			// restored and its stop message sent.
			if (_type == TURN_STATE.ACTIVE)
				Deactive();

			_type = TURN_STATE.ACTIVE;
			_gameObject = _caster.gameObject;
			_character = _gameObject.GetComponent<CharacterController>();

			if (_character == null)
			{
				// A controller added here is disabled again by Deactive, because its earlier state
				// counts as off.
				_enabled = false;

				_character = _gameObject.AddComponent<CharacterController>();

				BoxCollider boxCollider = _caster.collider as BoxCollider;
				if (boxCollider != null)
				{
					_character.height = boxCollider.size.y;
					// Radius is half the smaller horizontal size; a box of (1, 2, 0.6) gives
					// height 2 and radius 0.3.
					_character.radius = Mathf.Min(boxCollider.size.x, boxCollider.size.z) / 2f;
					_character.center = boxCollider.center;
				}
			}
			else
			{
				_enabled = _character.enabled;
			}
			_character.enabled = true;

			_blinkEvt = evt;
			_isSync = isSync;
			_camp = camp;
			_skillId = skillId;
			_skillLv = skillLv;
			isDestroyDynamicObject = DataEntry.skillModel.IsDestroyDynamicObject(skillId, skillLv);

			_fnOnHit = fnOnHit;
			_beginPos = beginPos;
			_blinkDir = beginDir;
			_targetPos = targetPos;
			_range = range;

			//快速移动
			_time = Mathf.Max(_blinkEvt.duration - time, 0f);

			if (SceneController.Instance.CurrentScene is SceneServerCtrl)
			{
				NetSender.Send<Protocol.cs_skill_move_start>(new SprotoType.cs_skill_move_start.request { userindex = _caster.gid }, null, 0);
			}
		}

		public void Update(float elapsedTime)
		{
			if (_type == TURN_STATE.DEACTIVE)
				return;

			// This type zeroes the remaining time, so the first Update finishes the blink at once.
			if (_blinkEvt.blinkType == SKILL_BLINK_TYPE.瞬移)
				_time = 0;

			if (_time >= 0)
			{
				_time -= elapsedTime;
				if (_time < 0f)
				{
					// When the remaining time goes below zero, the step runs to _targetPos and the
					// callback gets a null target with effectEnd and true to mark the end.
					Vector3 curPos = _targetPos;
					Vector3 step = curPos - _caster.position;
					Move(step);
					_fnOnHit(null, _beginPos, _caster.position, _blinkDir, _blinkEvt.effectEnd, true);
					Deactive();
				}
				else
				{
					// Active sets _time to duration minus the time already used, never below 0.
					// With duration 0.5 and 0.25 left, percent is 0.5, and with pow 2 the point is
					// 0.25 * _range past _beginPos.
					float percent = 1 - _time / _blinkEvt.duration;
					Vector3 curPos = _beginPos + _blinkDir * Mathf.Pow(percent, _blinkEvt.pow) * _range;
					Vector3 step = curPos - _caster.position;
					Move(step);
				}
			}
		}

		private void Move(Vector3 step)
		{
			// Only horizontal movement is applied.
			step.y = 0;

			// The hit test covers the step's length from the current position, before moving.
			if (_blinkEvt.isCollision)
				OnHitTest(_caster.position, step.magnitude);

			// Skips NaN steps; a zero duration with zero elapsed time gives 0/0 in percent.
			if (!float.IsNaN(step.x) && !float.IsNaN(step.y) && !float.IsNaN(step.z) && !step.Equals(Vector3.zero))
				_character.Move(step);
		}

		private void OnHitTest(Vector3 currentPos, float length)
		{
			float width = 0;
			float height = 0;
			float radius = 0;

			if (_character)
			{
				radius = _character.radius;
				height = _character.height;
				width = radius * 2;
				// The box is lengthened by the radius so it reaches the front of the capsule.
				length += radius;
			}

			List<EntityBase> list = new List<EntityBase>();
			EntityManager.Instance.FindEntityInSkillRect(currentPos, _blinkDir, length, width, height, ref list, SKILL_HIT_TYPE.敌方, _camp, false);

			if (list.Count > 0)
			{
				for (int i = 0; i < list.Count; ++i)
				{
					EntityBase target = list[i];
					if (_hasHitList.Contains(target)) continue;

					_hasHitList.Add(target);
					Vector3 pos = target.centerPos;
					Vector3 beginDir = _blinkDir;
					int effectHit = target.bodyType == EntityBase.BODY_TYPE.MACHINE ? _blinkEvt.effectHitMachine : _blinkEvt.effectHitFlesh;
					// Dynamic objects keep their hit but lose the effect unless the skill destroys
					// them.
					if (!isDestroyDynamicObject && target.entityType == ENTITY_TYPE.DynamicObject)
					{
						effectHit = 0;
					}

					_fnOnHit(target, _beginPos, pos, _blinkDir, effectHit, false);
				}
			}
		}

		public void Deactive()
		{
			if (_type == TURN_STATE.DEACTIVE)
				return;

			_type = TURN_STATE.DEACTIVE;

			//修正位置
			if (_caster != null && _caster != null && _caster.transform != null && _character != null && !_character.isGrounded)
			{
				_caster.transform.position = GameTools.GetHitGroundPositionInScene (_caster.position);
			}

			if (_caster != null)
			{
				if (SceneController.Instance.CurrentScene is SceneServerCtrl)
				{
					SprotoType.cs_skill_move_stop.request request = new SprotoType.cs_skill_move_stop.request();
					request.userindex = _caster.gid;
					SprotoType.Position position = new SprotoType.Position();
					// Positions are sent as whole thousandths; x = 1.2345 becomes 1234 because the
					// cast truncates.
					position.x = (long)(_caster.position.x * 1000);
					position.y = (long)(_caster.position.y * 1000);
					position.z = (long)(_caster.position.z * 1000);
					request.pos = position;
					NetSender.Send<Protocol.cs_skill_move_stop>(request, null, 0);
				}
			}

			_hasHitList.Clear();

			if (_character != null)
			{
				_character.enabled = _enabled;
				_character = null;
			}

			_gameObject = null;
			_blinkEvt = null;
			_fnOnHit = null;
		}

		/// <summary>
		/// Ends like Deactive but without grounding or a network message, and drops _caster, so
		/// Init must run again before Active.
		/// </summary>
		public void Dispose()
		{
			if (_type == TURN_STATE.DEACTIVE)
				return;
			_type = TURN_STATE.DEACTIVE;
			_hasHitList.Clear();
			_character.enabled = _enabled;
			_character = null;
			_gameObject = null;
			_caster = null;
			_blinkEvt = null;
			_fnOnHit = null;
		}
	}
}
