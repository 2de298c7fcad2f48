using UnityEngine;

/// <summary>
/// Toggles this object's own collider between solid and passable.
/// </summary>
public class ChangetoTrigger : MonoBehaviour
{
    Collider2D Kollider;
    void Awake()
    {
        Kollider = GetComponent<Collider2D>();
        // The object starts passable until a box script makes it solid.
        Kollider.isTrigger = true;

    }
    public void ToSolid()
    {
        Kollider.isTrigger = false;
    }
    public void ToPassable()
    {
        Kollider.isTrigger = true;
    }
}
