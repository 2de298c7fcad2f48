using UnityEngine;

/// <summary>
/// Toggles this object's own collider. Note the inverted names: ToTrigger makes it solid.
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
    public void ToTrigger()
    {
        Kollider.isTrigger = false;
    }
    public void ToNotTrigger()
    {
        Kollider.isTrigger = true;
    }
}
