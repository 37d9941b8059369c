// Stand-in for Easy Touch Controls' joystick. Not its code: the host pushes the stick (Push, -1 to 1 on each axis);
// it moves its Target at push times the axis speed per second and, each frame, raises OnMoveUp, OnMoveDown or
// OnMoveLevel, which the scene wires to what the ship does.
using System;
using UnityEngine;

public class ETCAxis
{
    public float speed;
}

public class ETCJoystick : MonoBehaviour
{
    public ETCAxis axisX = new ETCAxis(), axisY = new ETCAxis();
    public Transform Target;
    public Vector2 Push;
    public Action OnMoveUp, OnMoveDown, OnMoveLevel;

    void Update()
    {
        if (Target == null) return;
        Target.position += new Vector3(Push.x * axisX.speed, Push.y * axisY.speed, 0) * Time.deltaTime;
        (Push.y > 0 ? OnMoveUp : Push.y < 0 ? OnMoveDown : OnMoveLevel)?.Invoke();
    }
}
