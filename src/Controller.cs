using UnityEngine;

/// <summary>
/// Steers the player's movement while active.
/// </summary>
public abstract class Controller : MonoBehaviour
{
    protected bool active;
    protected StraightMovement me;

    public virtual void SetMovement(StraightMovement movement)
    {
        me = movement;
    }

    public void Activate()
    {
        active = true;
    }

    public void DeActivate()
    {
        active = false;
    }
}
