/*
 * On PanelWork, plays the panel animation, turns its collider into a trigger so it no longer
 * blocks, and starts the linked BoxGoDown descent.
 */
using UnityEngine;

public class Panel : MonoBehaviour
{
    Animator anim;
    Collider2D Kollider;
    public BoxGoDown box;

    void Awake()
    {
        anim = GetComponent<Animator>();
        Kollider = GetComponent<Collider2D>();
    }
    public void PanelWork()
    {
        anim.SetTrigger("PanelWork");
        Kollider.isTrigger = true;
        box.GetComponent<BoxGoDown>().MakeTrue();
    }
}
