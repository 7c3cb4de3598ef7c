/*
 * Holds an entity's numeric attributes in parallel float arrays indexed by id 1 to 28, keeping the
 * initial fixed and percentage values next to the current ("real") fixed, percentage and final
 * values. Initialize allocates the arrays and must run before any other call. Release zeroes them
 * and sets a flag that turns the write methods into no-ops until Reset. Ids below D address the
 * fixed part, while ids at or above D address the percentage part of id minus D. Every write
 * clamps the value and then recomputes the final value, and ids 2 and 26 are capped by the final
 * values of 1 and 25.
 */
using System;
using UnityEngine;

namespace Engine
{
    public class AttrEle : IEntityElement
    {
        /// <summary>
        /// Offset that separates fixed ids from percentage ids. Id 103 means the percentage part of
        /// attribute 3, and valid fixed ids 1 to 28 always stay below it.
        /// </summary>
        public static readonly int D = 100;

        /// <summary>
        /// Set by Release and cleared by Reset. While it is set, InitAttr, SetAttr and UpdateAttr
        /// return without writing, but the getters still read the arrays.
        /// </summary>
        private bool _Release = false;
        private EntityBase _Master;
        /// <summary>
        /// Current fixed part, written unclamped by InitAttr and clamped by ReviseFixAttr.
        /// </summary>
        private float[] _RealAttrFix;
        private float[] _RealAttrPer;
        /// <summary>
        /// What GetRealFinalAttr returns. Only CalculateFinalAttr writes it, at the end of every
        /// write path.
        /// </summary>
        private float[] _RealAttrFinal;
        /// <summary>
        /// Values as first given to InitAttr. SetAttr and UpdateAttr never change them.
        /// </summary>
        private float[] _InitAttrFix;
        private float[] _InitAttrPer;


        public AttrEle()
        {
        }

        public void Initialize(EntityBase master)
        {
            _Master = master;

            // 29 slots let ids 1 to 28 index directly. Slot 0 is never touched because IsAttrValid
            // rejects 0.
            int length = 29;
            _RealAttrFix = new float[length];
            _RealAttrPer = new float[length];
            _RealAttrFinal = new float[length];
            _InitAttrFix = new float[length];
            _InitAttrPer = new float[length];
        }

        public void Update(float deltaTime)
        {

        }

        /// <summary>
        /// Only clears the flag, so a cached element starts again from the zeros Release left.
        /// After Release(false) the arrays are null, so Initialize has to run again before any use.
        /// </summary>
        public void Reset()
        {
            if (!_Release)
            {
                return;
            }
            _Release = false;
        }

        /// <summary>
        /// A second call does nothing until Reset. With cache true the zeroed arrays are kept for
        /// reuse; with false the arrays and the master are dropped.
        /// </summary>
        public void Release(bool cache = true)
        {
            if (_Release)
            {
                return;
            }
            _Release = true;

            Array.Clear(_RealAttrFix, 0, _RealAttrFix.Length);
            Array.Clear(_RealAttrPer, 0, _RealAttrPer.Length);
            Array.Clear(_RealAttrFinal, 0, _RealAttrFinal.Length);
            Array.Clear(_InitAttrFix, 0, _InitAttrFix.Length);
            Array.Clear(_InitAttrPer, 0, _InitAttrPer.Length);

            if (!cache)
            {
                _Master = null;

                _RealAttrFix = null;
                _RealAttrPer = null;
                _RealAttrFinal = null;
                _InitAttrFix = null;
                _InitAttrPer = null;
            }
        }

        /// <summary>
        /// Sets the initial and real values to the same numbers without passing through the
        /// clamping helpers. Setting id 1 also seeds id 2 when 2's initial fixed value is still 0
        /// or less: InitAttr(1, 500, 0.1) with slot 2 empty gives slot 2 fixed 500 and percent 0,
        /// while a slot 2 already initialised to 300 is left alone. Ids 25 and 26 follow the same
        /// rule. The recursion goes one level deep, since 2 and 26 trigger nothing. Ids at or above
        /// D are rejected here.
        /// </summary>
        public void InitAttr(int attrId, float fixVal, float perVal)
        {
            if (_Release)
            {
                return;
            }
            if (IsAttrValid(attrId))
            {
                _InitAttrFix[attrId] = fixVal;
                _InitAttrPer[attrId] = perVal;

                _RealAttrFix[attrId] = fixVal;
                _RealAttrPer[attrId] = perVal;

                CalculateFinalAttr(attrId, fixVal, perVal);

                if (attrId == 1 && _InitAttrFix[2] <= 0)
                {
                    InitAttr(2, fixVal, 0);
                }
                else if (attrId == 25 && _InitAttrFix[26] <= 0)
                {
                    InitAttr(26, fixVal, 0);
                }
            }
        }

        /// <summary>
        /// Callers must subtract D first for percentage ids; this check alone turns 105 into
        /// "invalid".
        /// </summary>
        private bool IsAttrValid(int attrId)
        {
            return attrId >= 1 && attrId <= 28;
        }

        /// <summary>
        /// Every write path ends here, so GetRealFinalAttr reflects a change immediately.
        /// </summary>
        private void CalculateFinalAttr(int attrId, float fixVal, float perVal)
        {
            _RealAttrFinal[attrId] = fixVal;
        }

        /// <summary>
        /// Ids 2 and 26 are capped at the current final value of 1 and 25, and every id is floored
        /// at 0. With final[1] = 500, a value of 650 for id 2 stores 500 and -20 stores 0. Lowering
        /// attribute 1 later does not touch 2; the cap applies on the next write to 2.
        /// </summary>
        private void ReviseFixAttr(int attrId, float value)
        {
            // 当血量发生改变时同时修正上限
            if (attrId == 2)
            {
                float maxVal = _RealAttrFinal[1];
                if (value > maxVal)
                {
                    value = maxVal;
                }
            }
            else if (attrId == 26)
            {
                float maxVal = _RealAttrFinal[25];
                if (value > maxVal)
                {
                    value = maxVal;
                }
            }

            if (value < 0)
            {
                value = 0;
            }
            _RealAttrFix[attrId] = value;
        }

        /// <summary>
        /// Percentages for ids 2 and 26 are forced to 0 whatever is passed. For other ids the floor
        /// is -1 and there is no upper bound, so 1.5 stays 1.5 and -1.3 becomes -1.
        /// </summary>
        private void RevisePerAttr(int attrId, float value)
        {
            if (attrId == 2 || attrId == 26)
            {
                if (value != 0)
                {
                    value = 0;
                }
            }

            // 百分比值修正
            if (value < -1f)
            {
                value = -1f;
            }
            _RealAttrPer[attrId] = value;
        }

        /// <summary>
        /// Overwrites the current value. SetAttr(105, 0.2) stores 0.2 as the percentage of
        /// attribute 5 and recomputes its final value. Ids 29 to 99, ids from 129 up and negative
        /// ids are silently ignored.
        /// </summary>
        public void SetAttr(int attrId, float value)
        {
            if (_Release)
            {
                return;
            }
            if (attrId < AttrEle.D)
            {
                if (IsAttrValid(attrId))
                {
                    ReviseFixAttr(attrId, value);
                    CalculateFinalAttr(attrId, _RealAttrFix[attrId], _RealAttrPer[attrId]);
                }
            }
            else
            {
                attrId -= AttrEle.D;
                if (IsAttrValid(attrId))
                {
                    RevisePerAttr(attrId, value);
                    CalculateFinalAttr(attrId, _RealAttrFix[attrId], _RealAttrPer[attrId]);
                }
            }
        }

        /// <summary>
        /// Adds delta to the current real value and then clamps it, so repeated negative deltas
        /// stop at the floor. A fixed value of 30 with delta -50 stores 0, and a later +10 gives
        /// 10.
        /// </summary>
        public void UpdateAttr(int attrId, float delta)
        {
            if (_Release)
            {
                return;
            }
            if (attrId < AttrEle.D)
            {
                if (IsAttrValid(attrId))
                {
                    ReviseFixAttr(attrId, _RealAttrFix[attrId] + delta);
                    CalculateFinalAttr(attrId, _RealAttrFix[attrId], _RealAttrPer[attrId]);
                }
            }
            else
            {
                attrId -= AttrEle.D;
                if (IsAttrValid(attrId))
                {
                    RevisePerAttr(attrId, _RealAttrPer[attrId] + delta);
                    CalculateFinalAttr(attrId, _RealAttrFix[attrId], _RealAttrPer[attrId]);
                }
            }
        }

        /// <summary>
        /// Unlike the other getters, this does not subtract D, so 105 returns 0. An invalid id also
        /// returns 0, which looks the same as a stored zero.
        /// </summary>
        public float GetInitFixAttr(int attrId)
        {
            if (IsAttrValid(attrId))
            {
                return _InitAttrFix[attrId];
            }
            return 0;
        }
        
        public float GetInitPerAttr(int attrId)
        {
            if (attrId >= AttrEle.D)
            {
                attrId -= AttrEle.D;
            }
            if (IsAttrValid(attrId))
            {
                return _InitAttrPer[attrId];
            }
            return 0;
        }

        /// <summary>
        /// Accepts both forms: 5 and 105 both read slot 5's final value.
        /// </summary>
        public float GetRealFinalAttr(int attrId)
        {
            if (attrId >= AttrEle.D)
            {
                attrId -= AttrEle.D;
            }
            if (IsAttrValid(attrId))
            {
                return _RealAttrFinal[attrId];
            }
            return 0;
        }

        /// <summary>
        /// Also maps 105 to slot 5, so passing a percentage id still returns the fixed part.
        /// </summary>
        public float GetRealFixAttr(int attrId)
        {
            if (attrId >= AttrEle.D)
            {
                attrId -= AttrEle.D;
            }
            if (IsAttrValid(attrId))
            {
                return _RealAttrFix[attrId];
            }
            return 0;
        }

        /// <summary>
        /// 5 and 105 both return the percentage part of attribute 5.
        /// </summary>
        public float GetRealPerAttr(int attrId)
        {
            if (attrId >= AttrEle.D)
            {
                attrId -= AttrEle.D;
            }
            if (IsAttrValid(attrId))
            {
                return _RealAttrPer[attrId];
            }
            return 0;
        }
    }
}
