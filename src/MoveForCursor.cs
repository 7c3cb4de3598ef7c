/*
 * Aligns an aiming fan with the main role's right-stick direction. Start sizes the fan mesh and
 * two side markers once from AimConst; Update then turns this object toward the stick direction,
 * so the fan and markers follow it.
 */
using UnityEngine;

public class MoveForCursor : MonoBehaviour {

    private FanMesh fan;
    private Transform sideStart;
    private Transform sideEnd;

    public Transform arraw;
    public float radius = 6.0f;
   
    void Start () {
        transform.forward = Vector3.forward;
        sideStart = transform.Find("pivot/SideStart");
        sideEnd = transform.Find("pivot/SideEnd");
        fan = arraw.GetComponent<FanMesh>();
        fan.radius = AimConst.DISTANCE;
        fan.angleDegree = AimConst.ANGLE;
        // The start angle is 90 minus half the fan angle, so an ANGLE of 60 gives 60.
        fan.startAngleDegree = 90.0f - AimConst.ANGLE / 2;
        sideStart.localScale = new Vector3(AimConst.DISTANCE, 1, 1);
        sideEnd.localScale = new Vector3(AimConst.DISTANCE, 1, 1);
        sideStart.localEulerAngles = new Vector3(0, -(90-AimConst.ANGLE/2), 0);
        sideEnd.localEulerAngles = new Vector3(0, -(90 + AimConst.ANGLE / 2), 0);
    }

   
    void Update () {
      
        if (null != EntityMainRole.Instance && EntityMainRole.Instance.transform)
        {
            var dir = EntityMainRole.Instance.JoyDir_RightRoll;
            // A zero stick direction keeps the last aim and avoids passing a zero vector to
            // LookRotation.
            if(dir == Vector3.zero)
                return;

            var ro = Quaternion.LookRotation(dir);
            if(ro == transform.rotation)
                return;

            transform.rotation = ro;
        }
    }
}
