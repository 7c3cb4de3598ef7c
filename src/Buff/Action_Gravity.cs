/*
 * Pulls the entity in context slot 2 toward a point read from the buff's parameter string, using
 * speed m_v and radius m_radius, and ends the pull on quit.
 */
using UnityEngine;

namespace Buff {
    public class Action_Gravity : BTNode<BuffEventContext>
    {
        public float m_v;
        public float m_radius;
        public float m_dx;
        public float m_dy;
        public float m_dz;

        public Action_Gravity()
        {
        }

        public override void Init(params object[] list)
        {
            m_v = (float)list[0];
            m_radius = (float)list[1];
        }

        public override bool Run(BuffEventContext context)
        {           
            EntityBase entity = context.Who(2);
            string skilldestP = context.buff.paramStr;
            // paramStr must hold "x,y,z", e.g. "1.5,0,-3" gives (1.5, 0, -3); fewer than three
            // parts throws, extra parts are ignored, and float.Parse uses the current culture.
            string [] p = skilldestP.Split(',');
            Vector3 dest = Vector3.zero;
            dest.Set(float.Parse(p[0]), float.Parse(p[1]), float.Parse(p[2]));
			entity.BeginGravity(dest, m_v, m_radius);
			Debug.Log("@@@@@@@@@@@吸引："+dest+":"+m_v+":"+m_radius);
            return true;
        }

        public override void On_Quit(BuffEventContext context)
        {
            EntityBase entity = context.Who(2);
			entity.EndGravity();            
        }
    }
}
