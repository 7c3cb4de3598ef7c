/*
 * Walks an entity along a fixed list of waypoints, advancing once within 0.5 on XZ and publishing
 * the current point as AIMemory.veryPos. Loop type 0 stops at the last point, 1 wraps to the
 * first, and 2 ping-pongs. An m_curDir of 0 marks the finished state and turns Run into a no-op.
 */
using System.Collections.Generic;

using UnityEngine;

namespace AI
{
	public class Action_Sweep : BTNode<EntityBase>
	{
		public List<Vector3> m_points;
		public int m_loopType;
		private int m_curIndex;
		private int m_curDir;
		private Vector3 m_curPoint;

		public override void Init(object[] list)
		{
			this.m_points = (List<Vector3>)list[0];
			this.m_loopType = (int)list[1];
			this.m_curIndex = 0;
			m_curDir = 1;
			this.m_curPoint = this.m_points[this.m_curIndex];
		}
		
		public override bool Run(EntityBase obj)
		{
			if(this.m_curDir == 0)
            {
				return true;
            }
			AIMemory aiInfo = obj.GetAIMemory();
			aiInfo.veryPos = this.m_curPoint;
			bool needMove = false;
			float toPointDis = UtilsExtends.DistanceOnXZ(obj.position, this.m_curPoint);
			if (toPointDis < 0.5f)
			{
				if(this.m_curIndex == 0 && this.m_curDir == -1)
				{
					//回到起点立即转换方向
					this.m_curDir = 1;
				}
				// At the last point: a single-point list stops, type 2 reverses, type 1 sets the
				// index to -1 so the addition below lands on 0, and type 0 stops.
				if(this.m_curIndex == this.m_points.Count - 1)
				{
					if(m_points.Count == 1)
					{
						this.m_curDir = 0;
						this.m_curIndex = 0;
						obj.MoveStop(true);
						needMove = true;
					}
					else if(this.m_loopType == 2)
					{
						this.m_curDir = -1;
					}
					else if(this.m_loopType == 1)
					{
						this.m_curIndex = -1;
					}
					else if(this.m_loopType == 0)
					{
						obj.MoveStop(true);
						this.m_curDir = 0;
						//终点处理
						needMove = true;
					}
				}
				// With direction 0 the index stays put, so the final point is kept.
				this.m_curIndex += this.m_curDir;
				this.m_curPoint = this.m_points[this.m_curIndex];
				aiInfo.veryPos = this.m_curPoint;
			}
			if(!needMove)
            {
				obj.MoveTo(this.m_curPoint);
			}
			return true;
		}
	}
}
