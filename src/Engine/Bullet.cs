using System.Collections.Generic;
using UnityEngine;

namespace Engine
{
    /// <summary>
    /// A bullet of a SkillEventBullet. Each update it moves speed * time along its direction and
    /// tests the stretch it covered; the first enemy in it is hit and the bullet ends, as it does
    /// after range. The end is reported to the callback with a null target and end true.
    /// </summary>
    public class Bullet : SkillObj<Bullet>
    {
        private SkillEventBullet _bulletEvt;
        private int _camp;
        private Vector3 _beginPos;
        private Vector3 _pos;
        private Vector3 _dir;
        private float _range;
        private float _moved;
        private SkillProgress.ON_HIT _fnOnHit;
        private List<EntityBase> targetList = new List<EntityBase>();

        public Bullet()
        {
        }

        public void Active(SkillEventBullet evt, int camp, Vector3 pos, Vector3 dir, float range, SkillProgress.ON_HIT fnOnHit)
        {
            if (_state == SKILL_OBJ_STATE.ACTIVE)
                return;

            _state = SKILL_OBJ_STATE.ACTIVE;
            _bulletEvt = evt;
            _camp = camp;
            _beginPos = pos;
            _pos = pos;
            dir.y = 0;
            _dir = dir.normalized;
            _range = range;
            _moved = 0;
            _fnOnHit = fnOnHit;
        }

        public override void Deactive()
        {
            if (_state == SKILL_OBJ_STATE.DEACTIVE)
                return;
            _state = SKILL_OBJ_STATE.DEACTIVE;
            _bulletEvt = null;
            _fnOnHit = null;
            Singleton<SkillObjCtrl<Bullet>>.Instance.Reclaim(this);
        }

        public override void Update(float elapsedTime)
        {
            if (_state == SKILL_OBJ_STATE.DEACTIVE)
                return;

            float step = Mathf.Min(_bulletEvt.speed * elapsedTime, _range - _moved);
            targetList.Clear();
            EntityManager.Instance.FindEntityInSkillRect(_pos, _dir, step, 0f, 2f, ref targetList, SKILL_HIT_TYPE.敌方, _camp, false);

            // The nearest target along the flight is the one struck.
            EntityBase target = null;
            for (int i = 0; i < targetList.Count; ++i)
            {
                if (target == null || _pos.DistanceOnXZSquare(targetList[i].position) < _pos.DistanceOnXZSquare(target.position))
                {
                    target = targetList[i];
                }
            }

            _moved += step;
            _pos += _dir * step;
            if (target != null)
            {
                _fnOnHit(target, _beginPos, target.centerPos, _dir, 0, false);
            }
            if (_state == SKILL_OBJ_STATE.ACTIVE && (target != null || _moved >= _range))
            {
                _fnOnHit(null, _beginPos, _pos, _dir, 0, true);
                Deactive();
            }
        }
    }
}
