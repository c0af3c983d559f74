/*
 * Joystick control anchored at a fixed screen point. While the pointer is held, its offset from
 * that point steers the mover; on release the mover stops and the direction is cleared.
 */
using UnityEngine;

public class VirtualJoystickController : Controller
{
	private Vector3 orignPoint;
    private Vector3 dir;

	// Use this for initialization
	void Start()
    {
        // The origin is the horizontal center at 20% of screen height, for example (540, 384) on a
        // 1080 by 1920 screen.
        orignPoint = new Vector3(Screen.width * 0.5f, Screen.height * 0.2f, 0f);	
	}

    public Vector3 GetOriginPoint()
    {
        return orignPoint;
    }

    // Update is called once per frame
    void Update ()
    {
        if (!active || me == null)
        {
            return;
        }
		
        if (Input.GetMouseButton(0))
        {
            // Screen x and y map to world x and z: a touch at (740, 484) gives dir (200, 0, 100),
            // which sets a target that far from the mover.
            dir = new Vector3(Input.mousePosition.x-orignPoint.x, 0f, Input.mousePosition.y-orignPoint.y);

            me.MoveTo(me.transform.position + dir);
        }
        else
        {
            me.Stop();
            dir = Vector3.zero;
        }
    }

    public Vector3 GetDir()
    {
        return dir;
    }
}
