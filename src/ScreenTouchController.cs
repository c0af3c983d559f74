/*
 * Tap-to-move control: while the primary pointer is held, it casts a ray from the main camera
 * through the pointer onto the board layer and sends the hit point to the controlled mover. Input
 * is ignored when the controller is inactive or has nothing to move.
 */
using UnityEngine;

public class ScreenTouchController : Controller
{
    private RaycastHit hit;
    private Ray ray;

    private Vector3 lastTouchedWorld;

    private readonly int layerMask = 1 << Constants.LayerBaord;
    
    public override void SetMovement(StraightMovement movement)
    {
        base.SetMovement(movement);

        if (movement != null)
        {
            // Seeds the last point with the mover's position, so LastTouchedPoint is meaningful
            // before any touch.
            lastTouchedWorld = movement.transform.position;
        }
    }

    void Update()
    {
        if (!active || me == null)
        {
            return;
        }

        if (Input.GetMouseButton(0))
        {
            ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hit, 250f, layerMask))
            {
                // The height is flattened to 0; a ray that misses the board within 250 units
                // leaves the last point and the destination unchanged.
                lastTouchedWorld = new Vector3(hit.point.x, 0f, hit.point.z);
                me.MoveTo(lastTouchedWorld);    
            }
        }
    }

    public Vector3 LastTouchedPoint()
    {
        return lastTouchedWorld;
    }
}
