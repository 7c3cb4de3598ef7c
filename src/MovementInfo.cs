/*
 * Holds one movement snapshot: a direction, a start position, a server tick and a movement type.
 * Callers refill an existing instance in place through the two Reset overloads instead of creating
 * a new one.
 */
using UnityEngine;

public class MovementInfo
{
    public MovementInfo(int tick)
    {
        moveDirection = Vector3.zero;
        startPosition = Vector3.zero;
        serverTick = tick;
        moveType = 0;
    }

    public void Reset(float px, float py, float pz, int tick)
    {
        moveDirection = Vector3.zero;
        startPosition.x = px;
        startPosition.y = py;
        startPosition.z = pz;
        serverTick = tick;
        moveType = 0;
    }

    public void Reset(sbyte mtype, float mx, float mz, float px, float py, float pz, int tick)
    {
        moveDirection.x = mx;
        // The vertical component is always forced to zero, so only horizontal direction is stored.
        moveDirection.y = 0;
        moveDirection.z = mz;
        startPosition.x = px;
        startPosition.y = py;
        startPosition.z = pz;
        serverTick = tick;
        moveType = mtype;
    }

    public Vector3 moveDirection;
    public Vector3 startPosition;
    public int serverTick;
    public sbyte moveType;
}
