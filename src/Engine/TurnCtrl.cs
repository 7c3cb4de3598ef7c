/*
 * Turns a caster step by step over time for a skill turn event. Init binds the caster and starts
 * inactive. Active stores the event and skill data, resets the counters and restarts the run if
 * one is already going. Update, fed elapsed seconds, adds up time; at each interval it counts a
 * turn, may rotate the caster's forward and stops once the count reaches the event's times.
 */
using UnityEngine;

namespace Engine
{
    public class TurnCtrl
    {
        public enum TURN_STATE
        {
            ACTIVE = 1,
            DEACTIVE,
        }
        
        TURN_STATE _type;
        EntityBase _caster;
        Engine.SkillEventTurn _turnEvt;
        int _skillId;
        int _skillLv;
        float _turnCount;
        float _turnTotal;
        float _turnTick;

        public bool isActive
        {
            get { return (_type == TURN_STATE.ACTIVE); }
        }
        
        public TurnCtrl()
        {
            
        }

        public void Init(EntityBase caster)
        {
            _type = TURN_STATE.DEACTIVE; 
            _caster = caster;
        }

        public void Active(SkillEventTurn evt, int skillId, int skillLv)
        {
            if (_type == TURN_STATE.ACTIVE)
                Deactive();

            _type = TURN_STATE.ACTIVE;
            _turnEvt = evt;
            _skillId = skillId;
            _skillLv = skillLv;
            _turnCount = 0.0f;
            _turnTick = 0.0f;
            // With times 3 and interval 0.5, the third tick, about 1.5 seconds in, deactivates.
            _turnTotal = _turnEvt.times; 
        }
        
        public void Update(float elapsedTime)
        {
            if (_type == TURN_STATE.DEACTIVE)
                return;
            
            _turnTick += elapsedTime;
            if (_turnTick >= _turnEvt.interval)
            {
                // The tick resets to zero rather than subtracting the interval, so time beyond the
                // interval is dropped.
                _turnTick = 0.0f;
                _turnCount++;
                
                if (_turnEvt.turnType == SKILL_TURN_TYPE.角速度转向)
                {
                   // 現状Yだけ
                    Vector3 org = _caster.forward;
                    // Rotates the current forward about the world Y axis by angle degrees, so each
                    // tick adds another angle step.
                    Vector3 dir = Quaternion.Euler(0.0f, _turnEvt.angle, 0.0f) * org;
                    
                    Turn(dir);
                }

                if(_turnCount >= _turnTotal)
                    Deactive();
            }
        }

        public void Turn(Vector3 dir)
        {
            _caster.transform.forward = dir;
        }
        
        public void Deactive()
        {
            if (_type == TURN_STATE.DEACTIVE)
                return;
            
            _type = TURN_STATE.DEACTIVE;
            _turnEvt = null;
        }

        public void Dispose() 
        {
            if (_type == TURN_STATE.DEACTIVE)
                return;
            
            _type = TURN_STATE.DEACTIVE;
            _caster = null;
            _turnEvt = null;
        }


    }

}
